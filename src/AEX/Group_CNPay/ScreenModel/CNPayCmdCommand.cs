/*
 * A command holding one PayPlatform; CNPayScreenViewModel.ExecuteCNPayCmd fills it and sends it.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class CNPayCmdCommand : ViewModelCommand
    {
        public PayPlatform Argument { get; set; }
    }
}
