/*
 * Declares a uFrame view-model command whose only payload is the integer heart_count.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class Friend_OnReceiveLifesSucceedCommand : ViewModelCommand
    {
        public int heart_count { get; set; }
    }
}
