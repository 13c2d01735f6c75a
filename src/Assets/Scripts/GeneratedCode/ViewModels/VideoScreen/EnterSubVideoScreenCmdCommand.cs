/*
 * A command whose only payload is StageNumber, which stays 0 unless the sender sets it.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class EnterSubVideoScreenCmdCommand : ViewModelCommand
    {
        public int StageNumber { set; get; }
    }
}
