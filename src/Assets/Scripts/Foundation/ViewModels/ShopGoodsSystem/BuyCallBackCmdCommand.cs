/*
 * uFrame view-model command carrying one bool Argument, which is false unless set.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class BuyCallBackCmdCommand : ViewModelCommand
    {
        private bool _Argument;

        public bool Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }
}
