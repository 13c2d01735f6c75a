/*
 * Declares an empty class that inherits all of its members from Noti_PostNotificationBase.
 */
namespace RenleDor.AEX {
    public class Noti_PostNotification : Noti_PostNotificationBase {
    }
}
