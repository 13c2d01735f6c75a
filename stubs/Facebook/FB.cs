// Stand-in for the Facebook SDK for Unity (Facebook.Unity): signs this device's one Facebook user in and answers on the next frame.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod { GET }

    public interface IResult { string Error { get; } bool Cancelled { get; } }
    public interface ILoginResult : IResult { AccessToken AccessToken { get; } }
    public interface IAppInviteResult : IResult { }
    public interface IShareResult : IResult { }
    public interface IGraphResult : IResult { Texture2D Texture { get; } }

    sealed class Result : ILoginResult, IAppInviteResult, IShareResult, IGraphResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public AccessToken AccessToken { get; set; }
        public Texture2D Texture { get; set; }
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; private set; }
        public string TokenString { get; private set; }
        public string UserId { get; private set; }
        internal string UserName;

        static readonly Dictionary<string, AccessToken> issued = new Dictionary<string, AccessToken>();

        // The device's one Facebook user, a 15-digit id drawn from the device id.
        internal static string DeviceUserId
        {
            get
            {
                byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(SystemInfo.deviceUniqueIdentifier));
                return (100000000000000UL + BitConverter.ToUInt64(hash, 0) % 900000000000000UL).ToString();
            }
        }

        // A new token for the device's user, kept so that a server given it knows whose it is.
        internal static AccessToken Issue()
        {
            string id = DeviceUserId;
            var token = new AccessToken { TokenString = "EAA" + Guid.NewGuid().ToString("N"), UserId = id, UserName = "Facebook User " + id.Substring(11) };
            issued[token.TokenString] = token;
            return CurrentAccessToken = token;
        }

        internal static AccessToken Of(string tokenString)
        {
            AccessToken token;
            issued.TryGetValue(tokenString ?? "", out token);
            return token;
        }

        internal static void Forget() { CurrentAccessToken = null; }

        internal static void Reset() { CurrentAccessToken = null; issued.Clear(); }
    }

    public static class FB
    {
        // Stand-in only, for tests: the links shared and the app links invited to in this run.
        public static readonly List<Uri> SharedLinks = new List<Uri>(), Invites = new List<Uri>();

        public static bool IsInitialized { get; private set; }

        internal static void Reset()
        {
            IsInitialized = false;
            SharedLinks.Clear();
            Invites.Clear();
            AccessToken.Reset();
        }
        public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

        // No dialog ever hides the game, so onHideUnity is not called.
        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            NextFrame.Post(() => { IsInitialized = true; onInitComplete(); });
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            Answer(callback, () => new Result { AccessToken = AccessToken.Issue() });
        }

        public static void LogOut() { AccessToken.Forget(); }

        public static void ShareLink(Uri contentURL, FacebookDelegate<IShareResult> callback)
        {
            Answer(callback, () => { SharedLinks.Add(contentURL); return new Result(); });
        }

        // Knows one query: "/{user id}/picture", a blank 50 x 50 picture of the device's user.
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
        {
            Answer(callback, () =>
            {
                string[] path = query.Split('?')[0].Trim('/').Split('/');
                if (path.Length == 2 && path[1] == "picture" && path[0] == AccessToken.DeviceUserId) return new Result { Texture = new Texture2D(50, 50) };
                return new Result { Error = "Unsupported get request: " + query };
            });
        }

        public static class Mobile
        {
            public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl, FacebookDelegate<IAppInviteResult> callback)
            {
                Answer(callback, () => { Invites.Add(appLinkUrl); return new Result(); });
            }
        }

        // Every call needs FB.Init first.
        static void Answer<T>(FacebookDelegate<T> callback, Func<Result> serve) where T : IResult
        {
            Result result = IsInitialized ? serve() : new Result { Error = "FB.Init() has not been called." };
            NextFrame.Post(() => callback((T)(object)result));
        }
    }
}
