/*
 * Three sketch modes, numbered 0, 1 and 2 in declaration order.
 */
namespace RenleDor.AEX
{
    public enum MiniMapSketchType
    {
        VIDEO,
        VIDEO_CENTER,
        START_SCREEN,
    }
}
