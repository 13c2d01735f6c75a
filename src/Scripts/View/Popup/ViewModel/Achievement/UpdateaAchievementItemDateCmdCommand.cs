/*
 * A parameterless uFrame command class; it holds no state of its own.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class UpdateaAchievementItemDateCmdCommand : ViewModelCommand
    {
    }
}
