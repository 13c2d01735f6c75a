/*
 * A uFrame view-model command whose Argument is a LevelPosInfo stage-and-node pair.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class UpdateCharacterPositionCommand : ViewModelCommand
    {
        public LevelPosInfo Argument { get; set; }
    }
}
