/*
 * A payload-free command raised when a record item is clicked.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ClickRecordItemCmdCommand : ViewModelCommand
    {
    }
}
