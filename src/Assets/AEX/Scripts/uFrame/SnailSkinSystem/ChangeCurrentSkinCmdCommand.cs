/*
 * Empty command that ExecuteChangeCurrentSkinCmd sends through the item's signal.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ChangeCurrentSkinCmdCommand : ViewModelCommand
    {
    }
}
