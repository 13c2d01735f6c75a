/*
 * A marker command with no members of its own; only its type distinguishes it.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ShowGetStageSkinEffectCommand : ViewModelCommand
    {
    }
}
