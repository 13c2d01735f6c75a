/*
 * A uFrame view-model command with no fields; its type alone is sent.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ShowExploreEffectCmdCommand : ViewModelCommand
    {
    }
}
