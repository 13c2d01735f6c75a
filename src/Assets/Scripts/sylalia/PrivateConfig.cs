/*
 * PlayFab account name and password held in LogSystem's private settings.
 */
namespace sylalia
{
    public class PrivateConfig
    {
        public string PlayFabUserName;
        public string PlayFabPassword;
    }
}
