/*
 * Command carrying a StageInfo Argument, which the LevelEntry controller forwards to SelectLevel.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class SelectLevelCommand : ViewModelCommand
    {
        public StageInfo Argument { get; set; }
    }
}
