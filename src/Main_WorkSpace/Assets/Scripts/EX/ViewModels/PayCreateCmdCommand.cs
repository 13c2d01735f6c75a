/*
 * View-model command whose Argument is a callback taking one bool.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class PayCreateCmdCommand : ViewModelCommand
    {
        public System.Action<bool> Argument { get; set; }
    }
}
