/*
 * A uFrame view-model command that holds no payload, only its type.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class AddPrevStageCommand : ViewModelCommand
    {
    }
}
