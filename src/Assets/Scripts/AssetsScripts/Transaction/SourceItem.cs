/*
 * Item sources: achievements, ads, boxes, little games and the newbie gift pack.
 */
namespace RenleDor.AEX
{
    public enum SourceItem
    {
        Achievement,
        Ads,
        Box,
        LittleGame,
        NewbieGiftPack
    }
}
