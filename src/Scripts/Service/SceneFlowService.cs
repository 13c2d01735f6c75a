using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using uFrame.IOC;
using uFrame.Kernel;

namespace RenleDor.AEX
{
    /// <summary>
    /// The game's flow from its start: once the kernel has loaded, the level-design data is requested, the platform
    /// services start, the player's data loads (after Facebook's init), the server data revision is checked, and the
    /// next scene is asked for: TutorialScene while the tutorial is not passed, else MapScene and MenuScene.
    /// </summary>
    public class SceneFlowService : SystemServiceMonoBehavior
    {
        [Inject] public DataService DSrv;

        // what the start counts down: the sign-in (2+2+2), the title data and the friends (3+3), the level data (1)
        private const int StartLoadingOperations = 13;

        private bool levelDataRequested;
        private bool nextSceneRequested;
        // a stage scene opened on its own (the test stage) asks for the loading alone, not for the next scenes
        private bool standaloneMode;
        // read before the data load, which keeps a switched player's value
        private int tutorialPassed;

        public int LoadingOperationsCount;
        public int LoadingOperationsDone;

        public float LoadingProgress
        {
            get { return LoadingOperationsCount == 0 ? 1f : Mathf.Clamp01((float)LoadingOperationsDone / LoadingOperationsCount); }
        }

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<KernelLoadedEvent>().Subscribe(KernelLoadedEventHandler);
            this.OnEvent<SFS_SetStandaloneMode>().Subscribe(data => standaloneMode = data.value);
            this.OnEvent<AddLoadingOperationsCount>().Subscribe(data =>
            {
                LoadingOperationsCount += data.OperationsCount;
                Publish(new LoadingProgressEvent());
            });
            this.OnEvent<RemoveLoadingOperationsCount>().Subscribe(data =>
            {
                LoadingOperationsDone += data.OperationsCount;
                Publish(new LoadingProgressEvent());
            });
            this.OnEvent<TS_FinishTutorial>().Subscribe(data => FinishTutorial());
        }

        public virtual void KernelLoadedEventHandler(KernelLoadedEvent data)
        {
            if (levelDataRequested)
            {
                return;
            }

            levelDataRequested = true;
            tutorialPassed = PlayerPrefs.GetInt("tutorial_passed", 0);
            Publish(new AddLoadingOperationsCount { OperationsCount = StartLoadingOperations + AssetBundleSettings.Instance.resPreloadAssets.Count(r => r.enable) });
            Publish(new RequestDesignerLevelDataCommand());

            if (IntroSceneFlow.need_check_permission)
            {
                IntroSceneFlow.need_check_permission = false;
                Instantiate(Resources.Load<GameObject>("AndroidPermissionScreen/AndroidPermissionTip"));
            }

            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Publish(new GC_InitGameCenter());
                Publish(new N_RegisterIOSNative());
            }
            else
            {
                Publish(new GP_InitGooglePlay());
                Publish(new N_RegisterAndroidNative());
            }

            Publish(new F_Init { OnInitComplete = DataLoad });
        }

        /// <summary>
        /// The player's data load: at the start, and again once the server data is updated.
        /// </summary>
        public void DataLoad()
        {
            var load = new D_Load();
            load.SuccessCallback = s =>
            {
                var check = new PF_CheckAndUpdateUserDataRevision();
                check.SuccessCallback = _ => IntroFinished();
                // an updated revision loads the data again itself (PlayFabService)
                check.FailureCallback = f => Debug.Log("SceneFlowService: " + f);
                Publish(check);
            };
            load.FailureCallback = f => Debug.Log("SceneFlowService: the data load failed: " + f);
            Publish(load);
            // D_Load clears the flag that this sets, so it comes after
            DSrv.LoadToGeneralInfoFromLocal();
        }

        private void IntroFinished()
        {
            if (nextSceneRequested)
            {
                return;
            }

            nextSceneRequested = true;
            Publish(new IntroFinishedEvent());
            if (standaloneMode)
            {
                Publish(new TSS_FinishedAssetsLoading());
                return;
            }
            if (tutorialPassed == 0)
            {
                Publish(new LoadSceneCommand { SceneName = "TutorialScene" });
            }
            else
            {
                OpenMapAndMenu();
            }
        }

        // The tutorial's end: its scene goes, the map and the menu follow.
        private void FinishTutorial()
        {
            TutorialService.StandaloneMode = false;
            SceneManager.UnloadScene("TutorialScene");
            SceneManager.UnloadScene("LoadingScene");
            OpenMapAndMenu();
        }

        private void OpenMapAndMenu()
        {
            // the story of the first menu start has no scene here: it counts as shown, and the menu starts (MenuRootView)
            if (DSrv.story_showed_times == 0)
            {
                DSrv.story_showed_times = 1;
                PlayerPrefs.SetInt("story_showed_times", 1);
            }
            Publish(new LoadSceneCommand { SceneName = "MapScene" });
            Publish(new LoadSceneCommand { SceneName = "MenuScene" });
        }

        public void ResetSceneFlowService()
        {
            levelDataRequested = false;
            nextSceneRequested = false;
            LoadingOperationsCount = 0;
            LoadingOperationsDone = 0;
        }
    }
}
