/*
 * View-model command whose Argument carries one integer to its handler.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class UsePropCmdCommand : ViewModelCommand
    {
        public int Argument { get; set; }
    }
}
