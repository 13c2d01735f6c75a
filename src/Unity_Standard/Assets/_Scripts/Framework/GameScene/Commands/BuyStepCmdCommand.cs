/*
 * A view model command whose only payload is an integer Argument.
 */
using System;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class BuyStepCmdCommand : ViewModelCommand
    {
        public int Argument { get; set; }
    }
}
