/*
 * Empty command; its handler only passes the sending LevelEntry view model on.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class IniitLevelEntryCommand : ViewModelCommand
    {
    }
}
