/*
 * Six draw-tip states that GamePlayScreen_DrawTipCommand carries in Value.
 */
namespace RenleDor.AEX {
    public enum DrawTipMode {
        Init,
        In,
        Out,
        Pause,
        Resume,
        Disable,
    }
}
