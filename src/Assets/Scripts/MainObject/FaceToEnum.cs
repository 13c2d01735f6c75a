/*
 * Two facing directions; Left is 0, so it is the value of any unset field.
 */
namespace RenleDor.AEX {
    public enum FaceToEnum {
        Left,
        Right,
    }
}
