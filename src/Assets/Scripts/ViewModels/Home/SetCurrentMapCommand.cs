/*
 * A uFrame view-model command whose only data is one integer Argument.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class SetCurrentMapCommand : ViewModelCommand
    {
        public int Argument { get; set; }
    }
}
