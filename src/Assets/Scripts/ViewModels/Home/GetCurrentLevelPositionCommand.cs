/*
 * A uFrame view-model command without an argument; it adds no members.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class GetCurrentLevelPositionCommand : ViewModelCommand
    {
    }
}
