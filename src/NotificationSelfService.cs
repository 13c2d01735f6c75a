/*
 * After the base handler for either the iOS or the Android native registration event runs, one
 * local reminder is scheduled through AndroidNotificationManager. It has a localized title and
 * text, a sound, small and large icons, and a delay of one day.
 */
using I2.Loc;

namespace RenleDor.AEX {
    /// <summary>
    /// 本机通知: 注册后经原生插件排定回归提醒 (本地通知), 玩家一天没有回到游戏时提醒; 每次注册重新排定, 同一编号只留最新的一条
    /// </summary>
    public class NotificationSelfService : NotificationSelfServiceBase {
        // 回归提醒的编号与延迟秒数
        public const int ComebackNotificationId = 1;
        /// <summary>
        /// 24 × 60 × 60 = 86400 seconds.
        /// </summary>
        public const int ComebackDelaySeconds = 24 * 60 * 60;

        public override void N_RegisterIOSNativeHandler(N_RegisterIOSNative data) {
            base.N_RegisterIOSNativeHandler(data);
            ScheduleComebackNotification();
        }

        public override void N_RegisterAndroidNativeHandler(N_RegisterAndroidNative data) {
            base.N_RegisterAndroidNativeHandler(data);
            ScheduleComebackNotification();
        }

        void ScheduleComebackNotification() {
            // The title and text are looked up when scheduling runs, so they follow the language
            // active at registration.
            AndroidNotificationBuilder notice = new AndroidNotificationBuilder(ComebackNotificationId,
                ScriptLocalization.Get("Noti/LOC_LocalNoti_Title"), ScriptLocalization.Get("Noti/LOC_LocalNoti_Comeback"), ComebackDelaySeconds);
            notice.SetSoundName("snailcurious");
            notice.SetIconName("icon_noti_m");
            notice.SetLargeIcon("icon_noti_l");

            AndroidNotificationManager.Instance.ScheduleLocalNotification(notice);
        }
    }
}
