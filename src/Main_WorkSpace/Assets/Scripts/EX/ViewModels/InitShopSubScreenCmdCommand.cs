/*
 * View-model command without an argument of its own.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class InitShopSubScreenCmdCommand : ViewModelCommand
    {
    }
}
