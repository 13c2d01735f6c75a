namespace RenleDor.AEX
{
    /// <summary>
    /// Sets the game's play modes when a standalone stage scene (tutorial, test stage) starts: such a scene is no
    /// in-game incubator (TII) stage, so the TII mode is switched off; the scene switches on its own mode itself.
    /// </summary>
    public static class ModeSwitcher
    {
        public static void InitMode()
        {
            TIIService.StandaloneMode = false;
        }
    }
}
