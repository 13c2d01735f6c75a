/*
 * A payload-free command raised to initialize a record item.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class InitRecordItemCmdCommand : ViewModelCommand
    {
    }
}
