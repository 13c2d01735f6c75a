namespace RenleDor.AEX
{
    /// <summary>
    /// The intro scene's part of the scene flow.
    /// </summary>
    public class IntroSceneFlow
    {
        // ask for the Android permissions at the next intro: the first one, and again when the developer codes set it
        public static bool need_check_permission = true;
    }
}
