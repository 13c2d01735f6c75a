namespace RenleDor.AEX
{
    public class SettingScreenController : SettingScreenControllerBase
    {
        public SettingScreenController()
        {
        }
    }
}
