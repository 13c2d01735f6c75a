/*
 * A command with no payload; its handler casts the sender to the popup.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class InitTutorialCmdCommand : ViewModelCommand
    {
    }
}
