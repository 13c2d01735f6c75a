/*
 * Two states; Normal is 0, so it is the value of any unset field.
 */
namespace RenleDor.AEX {
    public enum MainObjectOriginStatus {
        Normal,
        Silent,
    }
}
