/*
 * An empty command type; only inherited ViewModelCommand members exist.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class GetTicketCmdCommand : ViewModelCommand
    {
    }
}
