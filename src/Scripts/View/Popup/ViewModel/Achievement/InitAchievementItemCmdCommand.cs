/*
 * A command type with no members, used only as a signal payload.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class InitAchievementItemCmdCommand : ViewModelCommand
    {
    }
}
