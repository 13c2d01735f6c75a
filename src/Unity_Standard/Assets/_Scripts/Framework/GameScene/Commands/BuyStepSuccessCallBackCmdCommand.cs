/*
 * A payload-free view model command; receivers act on its type alone.
 */
using System;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class BuyStepSuccessCallBackCmdCommand : ViewModelCommand
    {
    }
}
