using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class TutorialService : SystemServiceMonoBehavior
    {
        // True while the first-run tutorial scene (or a test stage) is played instead of a level of the map.
        public static bool StandaloneMode;

        // The tutorial scene opens the test stage instead of its first stage.
        public static bool EnterTestStage;

        // The asset bundles the tutorial needs are loaded.
        public static bool AssetsReady;

        // The tutorial goes past the login mode choice.
        public static bool SkipLoginModeChoose;

        [Inject("TutorialRoot")]
        public TutorialRootViewModel TutorialRoot;

        public GameViewModel GameVM
        {
            get
            {
                return TutorialRoot == null ? null : TutorialRoot.Game;
            }
        }

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<TS_StartDraw>().Where(_ => StandaloneMode).Subscribe(TS_StartDrawHandler);
            this.OnEvent<TS_DrawSth>().Where(_ => StandaloneMode).Subscribe(TS_DrawSthHandler);
            this.OnEvent<TS_CutSth>().Where(_ => StandaloneMode).Subscribe(TS_CutSthHandler);
            this.OnEvent<TS_EmptyClicked>().Where(_ => StandaloneMode).Subscribe(TS_EmptyClickedHandler);
            this.OnEvent<TS_Failed>().Where(_ => StandaloneMode).Subscribe(TS_FailedHandler);
            this.OnEvent<TS_GetATargetStone>().Where(_ => StandaloneMode).Subscribe(TS_GetATargetStoneHandler);
            this.OnEvent<IntroFinishedEvent>().Subscribe(IntroFinishedEventHandler);
        }

        // The start's loading is done (the loading scene's end): a tutorial scene waiting in its first state goes on.
        public virtual void IntroFinishedEventHandler(IntroFinishedEvent data)
        {
            AssetsReady = true;
            if (StandaloneMode && TutorialRoot.FlowStatus is TFS_Assets)
            {
                (EnterTestStage ? TutorialRoot.FlowStatusProperty.TFST_AssetsReadyForTest : TutorialRoot.FlowStatusProperty.TFST_AssetsReady).OnNext(true);
            }
        }

        public virtual void TS_StartDrawHandler(TS_StartDraw data)
        {
            TutorialRoot.FlowStatusProperty.TFST_StartDraw.OnNext(true);
        }

        public virtual void TS_DrawSthHandler(TS_DrawSth data)
        {
            TutorialRoot.FlowStatusProperty.TFST_DrawSth.OnNext(true);
        }

        public virtual void TS_CutSthHandler(TS_CutSth data)
        {
            TutorialRoot.FlowStatusProperty.TFST_CutSth.OnNext(true);
        }

        public virtual void TS_EmptyClickedHandler(TS_EmptyClicked data)
        {
            TutorialRoot.FlowStatusProperty.TFST_ClickAndNext.OnNext(true);
        }

        public virtual void TS_FailedHandler(TS_Failed data)
        {
            TutorialRoot.FlowStatusProperty.TFST_ResetStage.OnNext(true);
        }

        public virtual void TS_GetATargetStoneHandler(TS_GetATargetStone data)
        {
            TutorialRoot.FlowStatusProperty.TFST_WinGame.OnNext(true);
        }
    }
}
