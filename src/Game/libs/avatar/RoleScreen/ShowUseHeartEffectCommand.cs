/*
 * Plain view-model command; carries nothing besides the sending view model.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ShowUseHeartEffectCommand : ViewModelCommand
    {
    }
}
