/*
 * An empty uFrame view-model command that adds no data to its base.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class GetAwardCommand : ViewModelCommand
    {
    }
}
