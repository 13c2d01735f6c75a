namespace RenleDor.AEX {
    public enum DrawTipMode {
        Init,
        Out,
        Pause,
        Resume,
        Disable,
    }
}
