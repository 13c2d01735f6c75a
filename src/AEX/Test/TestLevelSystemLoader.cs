namespace RenleDor.AEX
{
    /// <summary>
    /// The concrete class for TestLevelSystemLoader: the test level's scene holds it with its TestLevelRoot panel.
    /// </summary>
    public class TestLevelSystemLoader : TestLevelSystemLoaderBase
    {
        public override void Load()
        {
            base.Load();
        }
    }
}
