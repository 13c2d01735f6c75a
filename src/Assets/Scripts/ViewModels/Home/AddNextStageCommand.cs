/*
 * A uFrame view-model command with no fields; sending it is the whole message.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class AddNextStageCommand : ViewModelCommand
    {
    }
}
