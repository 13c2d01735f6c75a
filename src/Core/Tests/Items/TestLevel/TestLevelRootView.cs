namespace RenleDor.AEX
{
    // The test level's panel the scene holds: its level is the one set on the panel.
    public class TestLevelRootView : TestLevelRootViewBase
    {
        protected override int CalculateLevelId()
        {
            return _LevelId;
        }
    }
}
