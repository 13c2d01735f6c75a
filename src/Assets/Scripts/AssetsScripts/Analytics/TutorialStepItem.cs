/*
 * Tutorial milestones: start, finishing each of levels 1 to 6, and opening the gift box.
 */
namespace RenleDor.AEX {
    public enum TutorialStepItem {
        Start,
        Level_1_Finished,
        Level_2_Finished,
        Level_3_Finished,
        Level_4_Finished,
        Level_5_Finished,
        Level_6_Finished,
        GiftBox_Open
    }
}
