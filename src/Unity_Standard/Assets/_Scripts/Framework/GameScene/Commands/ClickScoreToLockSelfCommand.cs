/*
 * A view model command with no data beyond its own type.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ClickScoreToLockSelfCommand : ViewModelCommand
    {
    }
}
