/*
 * A uFrame view-model command that carries no data of its own.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class AddAllStageCommand : ViewModelCommand
    {
    }
}
