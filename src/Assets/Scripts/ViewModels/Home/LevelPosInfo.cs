/*
 * A pair of stage index and node index, set together by the constructor, changeable afterwards,
 * and passed as UpdateCharacterPositionCommand's Argument.
 */
namespace RenleDor.AEX
{
    public class LevelPosInfo
    {
        public LevelPosInfo(int stageIndex, int nodeIndex)
        {
            StageIndex = stageIndex;
            NodeIndex = nodeIndex;
        }

        public int StageIndex { get; set; }

        public int NodeIndex { get; set; }
    }
}
