/*
 * Stage content controller with injected level loader and data services and a page size of 30
 * levels. Its initialization, stage level loading and entry update overrides each pass straight to
 * the base controller.
 */
namespace RenleDor.AEX
{
    using UnityEngine.Events;
    using uFrame.Kernel;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.IOC;
    using UniRx;


    public class StageContentController : StageContentControllerBase
    {
        [uFrame.IOC.InjectAttribute()]
        public LevelLoaderService LevelLoaderService;

        [uFrame.IOC.InjectAttribute()]
        public DataService dataService;

        private int StageLevelCount = 30;

        public StageContentController()
        {
        }

        public override void InitializeStageContent(StageContentViewModel viewModel)
        {
            base.InitializeStageContent(viewModel);
        }

        public override void LoadStageLevels(StageContentViewModel viewModel)
        {
            base.LoadStageLevels(viewModel);
        }

        public override void UpdateAllEntrys(StageContentViewModel viewModel)
        {
            base.UpdateAllEntrys(viewModel);
        }
    }
}
