/*
 * Empty command routed by the LevelEntry controller to PlayEffect.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class PlayEffectCommand : ViewModelCommand
    {
    }
}
