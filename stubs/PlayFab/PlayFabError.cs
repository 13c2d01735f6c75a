// Stand-in for the PlayFab client SDK: the error an answer carries, its codes, and the title settings.
using System.Collections.Generic;

namespace PlayFab
{
    public class PlayFabError
    {
        public PlayFabErrorCode Error;
        public string ErrorMessage;
        public Dictionary<string, List<string>> ErrorDetails;

        public PlayFabError() { }

        public PlayFabError(PlayFabErrorCode error, string errorMessage)
        {
            Error = error;
            ErrorMessage = errorMessage;
        }

        public override string ToString()
        {
            return "PlayFabError " + Error + " (" + (int)Error + "): " + ErrorMessage;
        }
    }

    // The callers compare two codes as numbers: 1000 is read as a display name out of limits, 1012 as a
    // Facebook account that another player already holds. The others only need to differ.
    public enum PlayFabErrorCode
    {
        Success = 0,
        InvalidParams = 1000,
        LinkedAccountAlreadyClaimed = 1012,
        AccountNotFound = 2001,
        AccountAlreadyLinked,
        AccountNotLinked,
        FacebookAPIError,
        NotAuthenticated,
        UsernameNotAvailable,
        InvalidUsernameOrPassword,
        NameNotAvailable,
        UsersAlreadyFriends
    }

    public static class PlayFabSettings
    {
        public static string TitleId { get; set; }
    }
}
