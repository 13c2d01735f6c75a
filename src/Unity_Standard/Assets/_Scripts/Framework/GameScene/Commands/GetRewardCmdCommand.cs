/*
 * A view model command without payload; only its type is signalled.
 */
using System;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class GetRewardCmdCommand : ViewModelCommand
    {
    }
}
