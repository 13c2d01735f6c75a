/*
 * A uFrame view-model command carrying no data of its own at all.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ResetLevelSelectScreenCmdCommand : ViewModelCommand
    {
    }
}
