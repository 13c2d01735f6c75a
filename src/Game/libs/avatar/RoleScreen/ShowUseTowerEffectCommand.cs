/*
 * View-model command without payload; its handler sees only the sender.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ShowUseTowerEffectCommand : ViewModelCommand
    {
    }
}
