namespace RenleDor.AEX
{
    /// <summary>
    /// The intro scene's part of the scene flow.
    /// </summary>
    public class IntroSceneFlow
    {
        // ask for the Android permissions again at the next intro (set from the developer codes)
        public static bool need_check_permission;
    }
}
