/*
 * A uFrame view-model command carrying a single integer Argument to its handler.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class AddCurrentStageCommand : ViewModelCommand
    {
        public int Argument { get; set; }
    }
}
