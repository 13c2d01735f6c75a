/*
 * Declares a uFrame command carrying a no-argument success callback, an error callback taking a
 * string, and the force_new_day flag.
 */
using System;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class GetFriendsCanBeSendCommand : ViewModelCommand
    {
        public Action SuccessCallback { get; set; }

        public Action<string> ErrorCallback { get; set; }

        public bool force_new_day { get; set; }
    }
}
