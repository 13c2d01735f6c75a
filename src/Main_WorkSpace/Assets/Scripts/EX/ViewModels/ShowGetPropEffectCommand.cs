/*
 * View-model command that has no argument beyond its sender.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ShowGetPropEffectCommand : ViewModelCommand
    {
    }
}
