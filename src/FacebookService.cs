/*
 * Handles Facebook requests that arrive as published events: initialization, login, logout, app
 * invite, link sharing and fetching a user's picture. Login, invite, share and picture download
 * all go through WithInit. WithInit runs the request at once if the SDK is ready; otherwise it
 * publishes an F_Init and runs the request from the init callback. Login results are stored in
 * public fields. Pictures are cached as sprites in a dictionary keyed by Facebook id and are also
 * written as PNG files under the persistent data path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Facebook.Unity;
using UnityEngine;

namespace RenleDor.AEX {
    /// <summary>
    /// Facebook 服务: 初始化, 登录, 注销, 邀请, 分享与好友头像 (经 Facebook SDK)
    /// </summary>
    public class FacebookService : FacebookServiceBase {

        /// <summary>
        /// Assigned in Setup, so it is null until a FacebookService has been set up, and afterwards
        /// it refers to the most recent one.
        /// </summary>
        public static FacebookService Instance;

        // 邀请与分享所用的 App Link
        public string AppLinkUrl = "https://fb.me/renledor.aex";

        /// <summary>
        /// Set to FB.IsInitialized once an F_Init has been handled.
        /// </summary>
        public bool IsInitialized;
        /// <summary>
        /// True only after a login callback that was neither cancelled nor failed. Logout sets it
        /// back to false.
        /// </summary>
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
            // For id "123" this yields persistentDataPath, then fb_pictures, then 123.png, joined
            // with the platform's separator.
            return Path.Combine(Application.persistentDataPath, "fb_pictures" + Path.DirectorySeparatorChar + facebookId + ".png");
        }

        // 取消时为 "#cancelled", 出错时为错误内容, 成功时为 null
        static string ErrorOf(IResult result) {
            // Cancellation is checked first, so a cancelled result that also carries an error
            // message still reports "#cancelled".
            return result.Cancelled ? "#cancelled" : string.IsNullOrEmpty(result.Error) ? null : result.Error;
        }

        // FB 未初始化时先初始化, 再执行 then
        void WithInit(Action then) {
            if (FB.IsInitialized) {
                then();
                return;
            }
            // When the SDK is not ready, then runs only once F_InitHandler's FB.Init callback
            // fires.
            F_Init init = new F_Init();
            init.OnInitComplete = then;
            Publish(init);
        }

        public override void F_InitHandler(F_Init data) {
            base.F_InitHandler(data);
            // If the SDK is already initialized, FB.Init is skipped and the completion callback
            // runs immediately.
            if (FB.IsInitialized) {
                IsInitialized = true;
                if (data.OnInitComplete != null) {
                    data.OnInitComplete();
                }
                return;
            }
            FB.Init(() => {
                // IsInitialized is read again inside the callback because initialization may not
                // have succeeded. OnInitComplete runs either way, so requests deferred by WithInit
                // still proceed.
                IsInitialized = FB.IsInitialized;
                if (data.OnInitComplete != null) {
                    data.OnInitComplete();
                }
            }, (isUnityShown) => {
                if (data.OnHideUnity != null) {
                    data.OnHideUnity(isUnityShown);
                }
            });
        }

        public override void F_LoginHandler(F_Login data) {
            base.F_LoginHandler(data);
            // Login asks only for the public_profile and user_friends read permissions.
            WithInit(() => FB.LogInWithReadPermissions(new List<string> { "public_profile", "user_friends" }, (result) => {
                string error = ErrorOf(result);
                IsLoggedIn = error == null;
                // On failure the token and user id are cleared rather than kept from an earlier
                // login.
                TokenString = IsLoggedIn ? result.AccessToken.TokenString : null;
                PFUserId = IsLoggedIn ? result.AccessToken.UserId : null;
                if (IsLoggedIn) {
                    // LoginCallback and ErrorCallback are invoked without a null check, so the
                    // sender must set whichever one can fire.
                    data.LoginCallback(PFUserId);
                } else {
                    data.ErrorCallback(error);
                }
            }));
        }

        public override void F_LogoutHandler(F_Logout data) {
            base.F_LogoutHandler(data);
            if (FB.IsLoggedIn) {
                // FB.LogOut is called only when the SDK reports a session. The local state is
                // reset and LogoutCallback fires with "#logout" in every case.
                FB.LogOut();
            }
            IsLoggedIn = false;
            TokenString = null;
            PFUserId = null;
            data.LogoutCallback("#logout");
        }

        public override void F_AppInviteHandler(F_AppInvite data) {
            base.F_AppInviteHandler(data);
            // The invite uses AppLinkUrl with a null preview image. A cancel goes to ErrorCallback
            // as "#cancelled".
            WithInit(() => FB.Mobile.AppInvite(new Uri(AppLinkUrl), null, (result) => {
                string error = ErrorOf(result);
                if (error == null) {
                    data.SuccessCallback();
                } else {
                    data.ErrorCallback(error);
                }
            }));
        }

        public override void F_ShareLinkHandler(F_ShareLink data) {
            base.F_ShareLinkHandler(data);
            WithInit(() => FB.ShareLink(new Uri(AppLinkUrl), (result) => {
                string error = ErrorOf(result);
                if (error == null) {
                    data.SuccessCallback();
                } else {
                    data.ErrorCallback(error);
                }
            }));
        }

        /// <summary>
        /// 取得好友头像: 先找内存中的, 再找本地缓存文件, 都没有时从 Facebook 下载并存入缓存; 回调参数为 FacebookId, 头像存于 cached_user_picture_texs
        /// </summary>
        public override void F_RetrieveUserPictureHandler(F_RetrieveUserPicture data) {
            base.F_RetrieveUserPictureHandler(data);
            string facebookId = data.FacebookId;
            // An empty or null id ends the request here. For this request ErrorCallback is
            // optional, while ResultCallback is assumed to be set.
            if (string.IsNullOrEmpty(facebookId)) {
                if (data.ErrorCallback != null) {
                    data.ErrorCallback("#no facebook id");
                }
                return;
            }

            // On a memory hit the sprite is already in cached_user_picture_texs, so the callback
            // gets just the id.
            if (cached_user_picture_texs.ContainsKey(facebookId)) {
                data.ResultCallback(facebookId);
                return;
            }

            string path = PictureCachePathWithFacebookId(facebookId);
            if (File.Exists(path)) {
                // LoadImage resizes the texture to the decoded image, so the 2 by 2 starting size
                // does not matter.
                Texture2D tex = new Texture2D(2, 2);
                tex.LoadImage(File.ReadAllBytes(path));
                CachePicture(facebookId, tex);
                data.ResultCallback(facebookId);
                return;
            }

            WithInit(() => FB.API("/" + facebookId + "/picture?type=square", HttpMethod.GET, (result) => {
                string error = ErrorOf(result);
                if (error != null) {
                    if (data.ErrorCallback != null) {
                        data.ErrorCallback(error);
                    }
                    return;
                }
                // The fb_pictures directory is created before the first write. The file is saved
                // before the sprite is cached, so a later run finds the picture on disk without
                // downloading it.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, result.Texture.EncodeToPNG());
                CachePicture(facebookId, result.Texture);
                data.ResultCallback(facebookId);
            }));
        }

        void CachePicture(string facebookId, Texture2D tex) {
            // The sprite spans the whole texture with a centred pivot. An existing entry for the
            // same id is overwritten.
            cached_user_picture_texs[facebookId] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        }
    }
}
