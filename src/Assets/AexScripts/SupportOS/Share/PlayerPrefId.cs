/*
 * Holds PlayerPrefs key names; XXX_CLOUD_SAVED is a format string whose {0} is filled in by
 * callers.
 */
namespace RenleDor.AEX
{
    public static class PlayerPrefId
    {
        public static readonly string PLAYFAB_ID = "playfab_id";
        public static readonly string XXX_CLOUD_SAVED = "{0}_cloud_saved";
        public static readonly string FACEBOOK_LOGIN_PATH_PRIORITY = "facebook_login_path_priority";
    }
}
