/*
 * Empty command whose handler makes the controller set the localized SkinName.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class RefreshItemFontCommand : ViewModelCommand
    {
    }
}
