namespace sylalia
{
    // Holds the developer's private settings (test accounts); none are set in a shipped build.
    public class LogSystem
    {
        private static LogSystem _instance;

        public PrivateConfig MyPrivateConfig = new PrivateConfig();

        public static LogSystem GetInstance()
        {
            if (_instance == null)
            {
                _instance = new LogSystem();
            }
            return _instance;
        }
    }
}
