using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using uFrame.IOC;
using UniRx;

namespace RenleDor.AEX {
    /// <summary>
    /// Facebook 服务: 登录, 注销, 邀请, 分享与好友头像. 本构建中没有 Facebook 账户, 登录总是回答未登录
    /// </summary>
    public class FacebookService : FacebookServiceBase {

        [Inject]
        public static FacebookService Instance;

        public bool IsInitialized;
        public bool IsLoggedIn;

        // 登录成功后的 Facebook 访问令牌与用户 ID
        public string TokenString;
        public string PFUserId;

        // FacebookId -> 头像
        public Dictionary<string, Sprite> cached_user_picture_texs = new Dictionary<string, Sprite>();

        public override void Setup() {
            base.Setup();
            Instance = this;
        }

        public string PictureCachePathWithFacebookId(string facebookId) {
            return Path.Combine(Application.persistentDataPath, "fb_pictures" + Path.DirectorySeparatorChar + facebookId + ".png");
        }

        public override void F_InitHandler(F_Init data) {
            base.F_InitHandler(data);
            IsInitialized = true;
            if (data.OnInitComplete != null) {
                data.OnInitComplete();
            }
        }

        public override void F_LoginHandler(F_Login data) {
            base.F_LoginHandler(data);
            IsLoggedIn = false;
            TokenString = null;
            PFUserId = null;
            if (data.ErrorCallback != null) {
                data.ErrorCallback("#not logged in");
            }
        }

        public override void F_LogoutHandler(F_Logout data) {
            base.F_LogoutHandler(data);
            IsLoggedIn = false;
            TokenString = null;
            PFUserId = null;
            if (data.LogoutCallback != null) {
                data.LogoutCallback("#logout");
            }
        }

        public override void F_AppInviteHandler(F_AppInvite data) {
            base.F_AppInviteHandler(data);
            if (data.ErrorCallback != null) {
                data.ErrorCallback("#not logged in");
            }
        }

        public override void F_ShareLinkHandler(F_ShareLink data) {
            base.F_ShareLinkHandler(data);
            if (data.ErrorCallback != null) {
                data.ErrorCallback("#not logged in");
            }
        }

        /// <summary>
        /// 取得好友头像: 只有已缓存的头像可取得 (下载需要登录); 回调参数为 FacebookId, 头像存于 cached_user_picture_texs
        /// </summary>
        public override void F_RetrieveUserPictureHandler(F_RetrieveUserPicture data) {
            base.F_RetrieveUserPictureHandler(data);
            string facebookId = data.FacebookId;
            if (string.IsNullOrEmpty(facebookId)) {
                if (data.ErrorCallback != null) {
                    data.ErrorCallback("#no facebook id");
                }
                return;
            }

            if (cached_user_picture_texs.ContainsKey(facebookId)) {
                if (data.ResultCallback != null) {
                    data.ResultCallback(facebookId);
                }
                return;
            }

            if (data.ErrorCallback != null) {
                data.ErrorCallback("#not logged in");
            }
        }
    }
}
