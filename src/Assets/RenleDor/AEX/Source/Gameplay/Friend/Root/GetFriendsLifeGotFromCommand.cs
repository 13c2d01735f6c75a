/*
 * Declares a uFrame command carrying a no-argument success callback and an error callback that
 * takes a string message.
 */
using System;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class GetFriendsLifeGotFromCommand : ViewModelCommand
    {
        public Action SuccessCallback { get; set; }

        public Action<string> ErrorCallback { get; set; }
    }
}
