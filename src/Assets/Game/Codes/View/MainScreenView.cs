/*
 * Drives the main menu screen of a uFrame MVVM view model. It shows currency and heart counters,
 * the experience bar and next-level reward list, the three-task panel, a tutorial pointer finger,
 * and the ads, gift and free-diamond buttons. Bind wires buttons to view model commands and
 * handlers and starts per-frame input polls. AfterBind binds texts to view model properties and
 * subscribes to its streams. The Changed and Executed overrides update widgets as the view model
 * changes, often through a delayed DOTween number tween that clears the view model's "play
 * animation" flag when it finishes. Tutorial section events from tiiService lock and unlock input
 * on the screen.
 */
using System;
using System.Linq;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.Kernel;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System.Threading;
using RenleDor.AEX;
using PogoTools;
using UnityEngine.EventSystems;
using DarkTonic.MasterAudio;
using I2.Loc;
namespace RenleDor.AEX
{
	/// <summary>
	/// View half of the main screen; MainScreen is the bound view model, and most overrides below
	/// are called by the base class when a matching view model property changes or a command
	/// executes.
	/// </summary>
	public class MainScreenView : MainScreenViewBase
	{
        /// <summary>
        /// One prop slot: its image object plus three child texts found by child name on first read
        /// and cached in private fields. Because this is a struct, the cache persists only when the
        /// getters are called on the field itself (as GAProp.PropCountText is); a copy in a local
        /// variable caches into the copy.
        /// </summary>
        [Serializable]
        public struct PropContent
        {
            /// <summary>
            /// Backing field for IsUsing, kept under its existing name.
            /// </summary>
            bool m_isUseing;

            public bool Having
            {
                get
                {
                    return m_having;
                }
                set
                {
                    m_having = value;
                }
            }

            public bool IsUsing
            {
                get
                {
                    return m_isUseing;
                }
                set
                {						
                    if (m_isUseing != value)
                    {
                        m_isUseing = value;
                    }
                }
            }

            public GameObject PropImage;

            Animator m_propImageAnimator;

            /// <summary>
            /// Looked up on PropImage the first time it is read, so PropImage must be assigned
            /// before then.
            /// </summary>
            public Animator PropImageAnimator
            {
                get
                {
                    if (m_propImageAnimator == null)
                    {
                        m_propImageAnimator = PropImage.GetComponent<Animator>();
                    }
                    return m_propImageAnimator;
                }
            }

            Text m_propRemainCountText;

            /// <summary>
            /// Relies on a direct child named "Text"; if the prefab child is renamed, FindChild
            /// returns null and the GetComponent call throws.
            /// </summary>
            public Text PropRemainCountText
            {
                get
                {
                    if (m_propRemainCountText == null)
                    {
                        m_propRemainCountText = PropImage.transform.FindChild("Text").GetComponent<Text>(); ;
                    }
                    return m_propRemainCountText;
                }
            }

            Text m_propCountText;
            /// <summary>
            /// Same lazy lookup as PropRemainCountText, using the child "CountText"; the GA, GB, GC
            /// and GBox count handlers write into this text.
            /// </summary>
            public Text PropCountText
            {
                get
                {
                    if (m_propCountText == null)
                    {
                        m_propCountText = PropImage.transform.FindChild("CountText").GetComponent<Text>(); ;
                    }
                    return m_propCountText;
                }
            }

            Text m_propTimeText;

            /// <summary>
            /// Same lazy lookup, using the child "TimeText".
            /// </summary>
            public Text PropTimeText
            {
                get
                {
                    if (m_propTimeText == null)
                    {
                        m_propTimeText = PropImage.transform.FindChild("TimeText").GetComponent<Text>(); ;
                    }
                    return m_propTimeText;
                }
            }

            bool m_having;
		}

        private const string k_OpenMessageStateName = "OpenMessage";
        private const string k_CloseMessageStateName = "CloseMessage";
        private const string k_MessageSwitcherVarName = "OpenMessageSwitcher";

        public Button DiamondOpenShopButton;
        public Button HeartOpenButton;
        public Button PanelButton;
        public Transform HeartText;
        public Text txt_CoinCount;
        public Text txt_DiamondCount;
        public Text txt_HeartCount;
        public Text RemainTimeText;
        public Text PlayerLevel;
        public GameObject MainInfo;
        public Animator MainInfoAnim;
        public Button SettingButton;
        public Button AchievementButton;
        public Button PhysicalInteractionButton;
        public Button CenterButton;
        public GameObject InfoButtonContent;
        public Button LineLevelButton;
        public Text ExpText;
        public Text LineLengthText;
        public Image ExpProgress;
        public Animator LineLevelInfoAnim;

        public Button PropButton;

        public GameObject AchievementTip;
        public GameObject AchievementNormal;

        public Transform MenuCanvas;

        public Sprite GASprite;
        public Sprite GAGreySprite;
        public Sprite GBSprite;
        public Sprite GBGreySprite;
        public Sprite GCSprite;
        public Sprite GCGreySprite;

        public Sprite GBoxSprite;
        public Sprite GBoxGreySprite;

        /// <summary>
        /// Prop slots whose count texts are set by GACountChanged, GBCountChanged, GCCountChanged
        /// and GBoxCountChanged. GAProp's image is also the landing point of the ticket fly path.
        /// </summary>
        public PropContent GAProp = new PropContent();
        public PropContent GBProp = new PropContent();
        public PropContent GCProp = new PropContent();
        public PropContent GBoxProp = new PropContent();

        public Button TaskTutorialButton1;
        public Button TaskTutorialButton2;
        public Button TaskTutorialButton3;
        public Button GameCenterButton;
        public Text TaskRemainTimeText;
        public Text TaskDescribe1;
        public Text TaskDescribe2;
        public Text TaskDescribe3;
        public Text CompleteTaskDescribe1;
        public Text CompleteTaskDescribe2;
        public Text CompleteTaskDescribe3;

        public Toggle TaskToggle;

        public Text CurrentTaskProgress1;
        public Text CurrentTaskProgress2;
        public Text CurrentTaskProgress3;

        public Text CompleteTaskProgress1;
        public Text CompleteTaskProgress2;
        public Text CompleteTaskProgress3;

        public GameObject Image_Complete1;
        public GameObject Image_Complete2;
        public GameObject Image_Complete3;


        public GameObject TaskToNextRemainTimeContent;
        public GameObject TaskCompleteContent;
        public GameObject TaskContainer;
        public Text TaskToNextRemainTimeText;


        public RectTransform ExpInfoContainer;
        public Button GiftButton;
        public Text GiftRemainTimeText;
        public Button WatchAdsButton;

        public GameObject GCTipGameObject;
        public Text GCRemainCountText;
        public Text GCRemainTimeText;
        public GameObject TicketFlyPrefab;

        public Button GetTaskRewardButton;
        /// <summary>
        /// Indexed by position in RefreshExpContent: 0 line length, 1 ticket production, 2 heart
        /// production, 3 explorer production. It needs at least four entries, each with
        /// Text_CurrentNum and Text_NextLevelNum children.
        /// </summary>
        public GameObject[] NextLevelReward = new GameObject[4];

        public GameObject CollectionGameTipContent;

        public Button FreeDiamondButton;

        public Text UserNameTitle;
        public Text GiftBoxNameText;

        public Animator XpAnimator;

        /// <summary>
        /// Mirrors the view model's LevelInfoAnimSwitcher. It is written only in
        /// LevelInfoAnimSwitcherChanged and read by the level button handler and by the
        /// click-outside poll in Bind.
        /// </summary>
        bool OpenLeveTab = false;

        public GameObject NextLevelTitleObg;

        bool ShowTaskCompleteTip = false;
        bool HaveShowTaskComplete = false;
        public Transform FlyBoxTarget;

        public readonly float Posy1 = -162f;
        public readonly float Posy2 = -296f;

        /// <summary>
        /// Per-frame click subscription created by the collection tip in
        /// ShowCollectionTipEffectExecuted; the tip's close button disposes it.
        /// </summary>
        IDisposable id;

        /// <summary>
        /// Gate for that click subscription: it is set one second after the tip opens and cleared
        /// once the second text page is shown, so only the first click advances the tip.
        /// </summary>
        bool ShowNextLine = false;
        /// <summary>
        /// Per-frame subscription from CompleteTaskShouldShow. Each call disposes the previous one,
        /// so at most one is alive.
        /// </summary>
        IDisposable Idis_Task;

        public InputField NamePlayerInputFild;
        public Text NameInputFildText;
        public Text PlayerName;

		protected override void InitializeViewModel (uFrame.MVVM.ViewModel model)
		{
			base.InitializeViewModel(model);
		
		}
		
		/// <summary>
		/// Runs after Bind. Starts music, ads and IAP setup, binds text properties, and subscribes
		/// to view model streams that control the spinner and free-diamond button visibility.
		/// </summary>
		public override void AfterBind()
		{
			base.AfterBind();
            MainScreen.menuservice.CPTimerTool();
            MasterAudio.TriggerPlaylistClip("GameMap");
            Publish(new TII_TryStart_MainScreen());
            MenuService.Instance.InitAds();
            // Escape is polled every frame and passed to MenuService's back action.
            Observable.EveryUpdate().Subscribe(_ =>
            {
                if (Input.GetKeyUp(KeyCode.Escape))
                {
                    MenuService.Instance.GameBackAction();
                }
            });

            // A language switch reruns ChangeLanguage so the experience texts are rebuilt with the
            // new translation and the image-font sprites are resized.
            MenuService.Instance.ChangeLanguageEvent += ChangeLanguage;

            // Gives both texts of every reward row a Localize component with the font secondary
            // term. AddLocalize skips objects that already have one, so running this again adds
            // nothing.
            for (int i = 0; i < NextLevelReward.Length; i++)
            {
                AddLocalizeToNextLevelReward(NextLevelReward[i]);
            }

            AddLocalize(LineLengthText.gameObject);
            AddLocalize(ExpText.gameObject);
            PurchaserManager.Instance.GetIAPButtons();
            // Each task button maps to a fixed slot (0, 1, 2) of TaskManager's task list through
            // StartAnchorTask.
            TaskTutorialButton1.BindButtonToHandler(this, () => {
                MasterAudio.PlaySound("NormalButton");
                StartAnchorTask(0);
            });
            TaskTutorialButton2.BindButtonToHandler(this, () => {
                MasterAudio.PlaySound("NormalButton");
                StartAnchorTask(1);
            });
            TaskTutorialButton3.BindButtonToHandler(this, () => {
                MasterAudio.PlaySound("NormalButton");
                StartAnchorTask(2);
            });
            RemainTimeText.BindTextToProperty(this, MainScreen.HeartTimeTextShowProperty);
            PlayerName.BindTextToProperty(this, MainScreen.NameTextShowProperty);
            GiftRemainTimeText.BindTextToProperty(this, MainScreen.GiftRemainTimeTextShowProperty);
            TaskRemainTimeText.BindTextToProperty(this, MainScreen.CurrentTaskRemainTextProperty);
            TaskToNextRemainTimeText.BindTextToProperty(this, MainScreen.NextTaskRemainTextProperty);

            // Writes each item's position back into it. The cast assumes every entry in
            // TaskInfoCollection is a TaskItemViewModel.
            for (int i = 0; i < MainScreen.TaskInfoCollection.Count; i++)
            {
                ((TaskItemViewModel)MainScreen.TaskInfoCollection[i]).Index = i;
            }

            // Static flag raised only after the bindings above are in place.
            MainScreenViewModel.AfterBindInvoked = true;

            MainScreen.GiftBoxName.Subscribe(SetGiftBoxName);
            // Also subscribed to language changes, because the translated title can change width
            // and the name must move with it.
            MenuService.Instance.ChangeLanguageEvent += ChangePlayerNamePos;
            ChangePlayerNamePos();

            // Spinner under the ads button, shown while IsWaitingAds is true.
            var loadingProgress = WatchAdsButton.transform.FindChild("AdsContent/LoadingProgress").gameObject;

            MainScreen.IsWaitingAds.Subscribe(
                b => UIExpandTool.SetActiveDetectSelf(loadingProgress, b));

            MainScreen.ShowFreeDiamondButton.Subscribe(
                b => UIExpandTool.SetActiveDetectSelf(FreeDiamondButton.gameObject, b)
                );

            // In the shown code, both TicketContentSelect and SetGiftBoxTextShowSelect are called
            // only with true, so the image-font variants are the ones made visible.
            TicketContentSelect(true);

            FreeDiamondButton.BindButtonToHandler(this, () =>
            {
                MainScreen.ExecuteGetFreeDiamondCmd();
                MasterAudio.PlaySound("NormalButton");
            });
            SetGiftBoxTextShowSelect(true);

        }

        /// <summary>
        /// isCN true shows the image-font child and hides both plain text children; false does the
        /// reverse. The children are found by their exact names under GiftButton.
        /// </summary>
        void SetGiftBoxTextShowSelect(bool isCN)
        {
            UIExpandTool.SetActiveDetectSelf(GiftButton.transform.FindChild("Text (1)").gameObject, !isCN);
            UIExpandTool.SetActiveDetectSelf(GiftButton.transform.FindChild("Text").gameObject, !isCN);
            UIExpandTool.SetActiveDetectSelf(GiftButton.transform.FindChild("LOC_ImageFont_GiftPack").gameObject, isCN);

        }

        /// <summary>
        /// Switches the ads button between its AdsContent and CNContent children; exactly one of
        /// them ends up active.
        /// </summary>
        void TicketContentSelect(bool isCN)
        {
            UIExpandTool.SetActiveDetectSelf(WatchAdsButton.transform.FindChild("AdsContent").gameObject, !isCN);
            UIExpandTool.SetActiveDetectSelf(WatchAdsButton.transform.FindChild("CNContent").gameObject, isCN);
        }

        /// <summary>
        /// The position is computed in a timer callback rather than inline, so it reads the title
        /// width after the current call returns. The name is placed 15 units right of the title's
        /// preferred width, and its y is kept: a title width of 120 puts the name at x = 135.
        /// </summary>
        public void ChangePlayerNamePos()
        {
            Observable.Timer(TimeSpan.FromTicks(1)).Subscribe(_ =>
            {
                PlayerName.transform.rectTransform().anchoredPosition3D = new Vector3(UserNameTitle.preferredWidth + 15,
                PlayerName.transform.rectTransform().anchoredPosition3D.y, 0);
            });
        }

        /// <summary>
        /// A null or empty name leaves the previous gift box text as it is.
        /// </summary>
        void SetGiftBoxName(string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                UIExpandTool.AddLocalize(GiftBoxNameText, name);
            }
        }

        /// <summary>
        /// Leaves tutorial step 2 first, then starts the anchor task in slot index (0–2). Slot
        /// "task_012" is started as "task_012_2" when the view model's AdsButtonActive is false.
        /// </summary>
        public void StartAnchorTask(int index)
        {
            TaskUIService.Instance.GoOutTaskTutorial(2);

            if (TaskManager.Instance.data.taskItems[index].task_id == "task_012")
            {
                if (MainScreen.AdsButtonActive)
                {
                    TaskManager.Instance.StartAnchorTask("task_012");
                }
                else
                {
                    TaskManager.Instance.StartAnchorTask("task_012_2");
                }

            }
            else
            {
                TaskManager.Instance.StartAnchorTask(TaskManager.Instance.data.taskItems[index].task_id);
            }

        }

        /// <summary>
        /// 切换语言时执行的方法
        /// </summary>
        public void ChangeLanguage()
        {
            //更新经验
            RefreshExpContent();
            //更新等级
            LineLengthText.text = ScriptLocalization.Get("LOC_ExpInfo_Length of line:")+ string.Format("{0}cm", (int)DataService.instance.CurrentGradeInfo.LineLength);
            // Shows experience as total over the current level's requirement, after the localized
            // title; the same format is used by EXPShow.
            ExpText.text = ScriptLocalization.Get("LOC_ExpInfo_ExpTitle") +string.Format("{0}/{1}", MainScreen.TotalExp, MainScreen.CurrentLevelExp);

            //渲染通行证图片
            Observable.TimerFrame(1).Subscribe(l =>
            {
                // Runs one frame later, after the language change has swapped sprites, so
                // SetNativeSize sizes each image to its new sprite.
                GiftButton.transform.FindChild("LOC_ImageFont_GiftPack").GetComponent<Image>().SetNativeSize();
                WatchAdsButton.transform.FindChild("CNContent/Image_Item/LOC_ImageFont_OnSell").GetComponent<Image>().SetNativeSize();
                FreeDiamondButton.transform.FindChild("Image_Item/LOC_ImageFont_AdFree").GetComponent<Image>().SetNativeSize();
            });

        }
        public override void Bind()
		{
            base.Bind();
            // The hash is computed once here and used by InfoContentStateChanged, so Bind must run
            // before that handler fires.
            RemainTimeSwitcher = Animator.StringToHash("OpenTimerSwitcher");
            // Replaces any animator assigned in the inspector with the one on ScreenUIContainer.
            MainInfoAnim = ScreenUIContainer.GetComponent<Animator>();
            // A button can carry both a command binding and a handler; both run on click. Here the
            // handler also advances tutorial task "task_002".
            SettingButton.BindButtonToCommand(MainScreen.OpenSettingScreenCmd);
            SettingButton.BindButtonToHandler(this, () => {
                
                TaskManager.Instance.TryStepNextAnchorTask("task_002", 1);
                MasterAudio.PlaySound("NormalButton");
            });
            CenterButton.BindButtonToHandler(this, () => {
                // The center button does nothing unless the tutorial data flag user_center_on
                // exists and is true. Before opening it sets the role sub-screen's MagicOpen to
                // false; PropButton opens the same screen with it set to true.
                if(MainScreen.tiiService.DoesDDExistAndTrue(TIIService.user_center_on))
                {
					RoleScreenViewModel roleScreen = (RoleScreenViewModel)MenuService.Instance.GetCenterScreenSubScreen(typeof(RoleScreenViewModel));
					roleScreen.MagicOpen = false;
                    MainScreen.ExecuteOpenCenterScreenCmd();
                    MasterAudio.PlaySound("NormalButton");
                    TII_SpecialCmdSuccess success = new TII_SpecialCmdSuccess();
                    success.tsn_id = "ts3ex3-0.clicktip";
                    Publish(success);
                }
            });
            GetTaskRewardButton.BindButtonToHandler(this, () => {
                MainScreen.ExecuteGetTaskAwardCmd();
                // Disabled at once so a second tap cannot send the command again.
                // SetTaskContainer(TaskComplete) and TaskCompleteShouldShowChanged turn it back
                // on.
                GetTaskRewardButton.interactable = false;
                TaskUIService.Instance.GoOutTaskTutorial(3);
            });

            LineLevelButton.BindButtonToHandler(this, () => {
                
                MasterAudio.PlaySound("NormalButton");
                // Toggles based on OpenLeveTab, which only updates when the view model echoes the
                // new switcher value into LevelInfoAnimSwitcherChanged.
                if (!OpenLeveTab)
                {
                    TaskManager.Instance.TryStepNextAnchorTask("task_001", 1);

                    MainScreen.LevelInfoAnimSwitcher = true;
                }
                else
                {
                    MainScreen.LevelInfoAnimSwitcher = false;
                }
            });

            // Closes the level panel on any mouse press while it is open, except when the press
            // selects the level button (its own handler toggles it) or the name field. The whole
            // check is skipped while IsNaming is true.
            Observable.EveryUpdate().Subscribe(_ =>
            {
                if (!MainScreen.IsNaming)
                    if (Input.GetMouseButtonDown(0) && OpenLeveTab)
                    {
                        //当选按钮不是等级按钮时
                        if (EventSystem.current.currentSelectedGameObject != LineLevelButton.gameObject && 
                        EventSystem.current.currentSelectedGameObject != NamePlayerInputFild.gameObject)
                        {
                            MainScreen.LevelInfoAnimSwitcher = false;
                            MasterAudio.PlaySound("NormalButton");
                        }
                    }
            });

            GiftButton.BindButtonToHandler(this, () =>
            {
                MasterAudio.PlaySound("NormalButton");
                MainScreen.ExecuteOpenGiftScreenCmd();
            });

            AchievementButton.BindButtonToCommand(MainScreen.OpenAchievementScreenCmd);
            AchievementButton.BindButtonToHandler(this, () => {
                TaskManager.Instance.TryStepNextAnchorTask("sb_9",1);
                MasterAudio.PlaySound("NormalButton");
            });

            PhysicalInteractionButton.BindButtonToCommand(MainScreen.OpenPhysicalInterationScreenCmd);
            PhysicalInteractionButton.BindButtonToHandler(this, () => {
                TaskManager.Instance.TryStepNextAnchorTask("task_014",1);
                TaskManager.Instance.TryStepNextAnchorTask("sb_14",1);
                TaskManager.Instance.TryStepNextAnchorTask("sb_15",1);
                MasterAudio.PlaySound("NormalButton");
            });

            DiamondOpenShopButton.BindButtonToCommand(MainScreen.OpenDiamondCmd);
            DiamondOpenShopButton.BindButtonToHandler(this,()=> {
                MasterAudio.PlaySound("NormalButton");
                TaskManager.Instance.TryStepNextAnchorTask("task_012_2", 1);
            });

            // Section start events go to SetMainSceenForTII. Of the end events, only
            // "ts1ex-5.starttip" is handled; it restores the input that ts1 start blocked.
            MainScreen.tiiService.On_TiiSectionBegin += SetMainSceenForTII;
            MainScreen.tiiService.On_TiiSectionEnd += (id) => {
                switch (id)
                {
                    case "ts1ex-5.starttip":
                        {
                            MainScreen.ReceiveEventLock = false;
                            MainScreen.CanReceiveEvent = true;
                            InfoButtonContent.GetComponent<CanvasGroup>().blocksRaycasts = true;
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            };
            // Opens the center screen on its MagicOpen page and offers the click to several
            // tutorial steps; each TryStepNextAnchorTask call is made regardless of the others.
            PropButton.BindButtonToHandler(this, () => {
                RoleScreenViewModel roleScreen = (RoleScreenViewModel)MenuService.Instance.GetCenterScreenSubScreen(typeof(RoleScreenViewModel));
                roleScreen.MagicOpen = true;
                MainScreen.ExecuteOpenCenterScreenCmd();
                TaskManager.Instance.TryStepNextAnchorTask("task_015",1);
                TaskManager.Instance.TryStepNextAnchorTask("task_011", 1);
                TaskManager.Instance.TryStepNextAnchorTask("sb_3", 1);
                TaskManager.Instance.TryStepNextAnchorTask("sb_5", 1);
                TaskManager.Instance.TryStepNextAnchorTask("sb_8", 1);
                TaskManager.Instance.TryStepNextAnchorTask("sb_11",1);
                MasterAudio.PlaySound("NormalButton");
            });

            
            // Closes the open task toggle every frame in which something other than the toggle is
            // selected, including when nothing is selected. It is held off while the anchor
            // tutorial is shown, so the task list stays open for the finger.
            Observable.EveryUpdate().Subscribe((_) =>
            {
                if (TaskToggle.isOn)
                    if (EventSystem.current.currentSelectedGameObject != TaskToggle.gameObject)
                    {
                        if (MainScreen.TaskTutorialClickAnchorShow)
                            return;
                        TaskToggle.isOn = false;
                        MasterAudio.PlaySound("NormalButton");
                    }
            });
            // The DecIn animator bool is set only once the animator is initialized. Opening the
            // toggle moves the task tutorial from step 1 to step 2.
            TaskToggle.BindToggleToHandler(this, (b) =>
            {
                MasterAudio.PlaySound("NormalButton");
                if (TaskContainer.GetComponent<Animator>().isInitialized)
                {
                    UIExpandTool.SetAnimatorBoolWithEnable(TaskContainer.GetComponent<Animator>(), "DecIn", b, true);
                }
                if (b == true)
                {
                    TaskUIService.Instance.GoOutTaskTutorial(1);
                    TaskUIService.Instance.TryGoInTaskTutorial(2);
                }
            });
            WatchAdsButton.BindButtonToHandler(this, () =>
            {
                // The Button component itself is disabled for one second to absorb repeated taps,
                // and a timer turns it back on.
                WatchAdsButton.enabled = false;

                Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ => {
                    WatchAdsButton.enabled = true;
                });
                MainScreen.ExecuteWatchAdsGetAwardCmd();
            });

            // onEndEdit fires when editing ends. IsNaming is set before the command is sent, which
            // also halts the level-panel click poll.
            NamePlayerInputFild.onEndEdit.AddListener((name)=> 
                {
                    MainScreen.IsNaming = true;
                    MainScreen.ExecuteNamePlayerCmd(name);
                }
            );

            GameCenterButton.gameObject.SetActive(false);

            // I2 calls these callbacks by method name, so renaming OnModifyTaskDescribeText1–3
            // silently breaks the substitution of task target values.
            TaskDescribe1.gameObject.GetComponent<I2.Loc.Localize>().LocalizeCallBack = new I2.Loc.EventCallback() { Target = this, MethodName = "OnModifyTaskDescribeText1" };            
            TaskDescribe2.gameObject.GetComponent<I2.Loc.Localize>().LocalizeCallBack = new I2.Loc.EventCallback() { Target = this, MethodName = "OnModifyTaskDescribeText2" };
            TaskDescribe3.gameObject.GetComponent<I2.Loc.Localize>().LocalizeCallBack = new I2.Loc.EventCallback() { Target = this, MethodName = "OnModifyTaskDescribeText3" };

            // Ads and gift buttons start hidden; AdsButtonActiveChanged and HaveGiftBoxChanged
            // show them later.
            WatchAdsButton.gameObject.SetActive(false);
            GiftButton.gameObject.SetActive(false);

        }

        /// <summary>
        /// 修改任务描述文本
        /// </summary>
        public void OnModifyTaskDescribeText1()
        {
            // Called during localization of the first task text. It replaces "{0}" in the
            // translation being applied with TaskTargetValue1: "Win {0} games" with a target of 3
            // becomes "Win 3 games". An empty translation is left untouched.
            if (string.IsNullOrEmpty(Localize.MainTranslation))
            {
                return;
            }
            I2.Loc.Localize.MainTranslation = Localize.MainTranslation.Replace("{0}", MainScreen.TaskTargetValue1.ToString());
        }

        /// <summary>
        /// Same substitution as OnModifyTaskDescribeText1, using TaskTargetValue2.
        /// </summary>
        public void OnModifyTaskDescribeText2()
        {
            if (string.IsNullOrEmpty(Localize.MainTranslation))
            {
                return;
            }
            I2.Loc.Localize.MainTranslation = Localize.MainTranslation.Replace("{0}", MainScreen.TaskTargetValue2.ToString());
        }

        /// <summary>
        /// Same substitution, using TaskTargetValue3.
        /// </summary>
        public void OnModifyTaskDescribeText3()
        {
            if (string.IsNullOrEmpty(Localize.MainTranslation))
            {
                return;
            }
            I2.Loc.Localize.MainTranslation = Localize.MainTranslation.Replace("{0}", MainScreen.TaskTargetValue3.ToString());
        }
        /// <summary>
        /// Diamond count handler. With PlayGDTextAnim set, it waits CDWaitTime on a
        /// time-scale-independent timer and counts the text from its current value to arg1 over 0.6
        /// s. For example, "120" to 150 passes through each integer. SetUpdate(true) keeps the
        /// tween running when Time.timeScale is 0, and the flag is cleared when it ends.
        /// </summary>
        public override void CDChanged(int arg1)
        {
            if (MainScreen.PlayGDTextAnim)
            {
                // The start value is parsed from the displayed text, so that text must hold a
                // plain integer or int.Parse throws.
                int old = int.Parse(txt_DiamondCount.text);

                Observable.Timer(TimeSpan.FromSeconds(MainScreen.CDWaitTime), Scheduler.MainThreadIgnoreTimeScale).Subscribe(_ => {
                    DOTween.To(v => txt_DiamondCount.text = ((int)v).ToString() + string.Empty, old, arg1, 0.6f).OnComplete(() =>
                    {

                        MainScreen.PlayGDTextAnim = false;

                    }).SetUpdate(true);
                });
            }
            else
            {
                this.txt_DiamondCount.text = string.Empty + arg1;
            }
        }



        /// <summary>
        /// The heart display caps at 99: a count of 130 shows "99", and 42 shows "42".
        /// </summary>
        public void IntSetCpText(int count)
        {
            if (count > 99)
            {
                txt_HeartCount.text = "99";
            }
            else
            {
                txt_HeartCount.text = count.ToString();
            }
        }
        /// <summary>
        /// Ignores arg1 and reads Physical from DataService when the animation starts. If the
        /// display is already capped at "99", the tween is skipped and the final value is set at
        /// once; otherwise it counts from the shown value over 0.6 s and clears PlayGPTextAnim.
        /// </summary>
        public override void CPChanged(int arg1)
        {

            if (MainScreen.PlayGPTextAnim)
            {
                Observable.Timer(TimeSpan.FromSeconds(MainScreen.CPWaitTime)).Subscribe(_ => {
                    MasterAudio.PlaySound("DiamondAdded_2");
                    if (txt_HeartCount.text == "99")
                    {
                        IntSetCpText(DataService.instance.UserCommonInfo.Physical);
                        MainScreen.PlayGPTextAnim = false;
                        return;
                    }
                    int old = int.Parse(txt_HeartCount.text);
                    DOTween.To(v => IntSetCpText((int)v), old, DataService.instance.UserCommonInfo.Physical, 0.6f).OnComplete(() =>
                    {
                        MainScreen.PlayGPTextAnim = false;
                    });
                });
                
            }
            else
            {
                IntSetCpText(DataService.instance.UserCommonInfo.Physical); 
            }
        }

        public override void LineLevelChanged(int arg1)
        {
            // Shows the new level number and refreshes the line-length text from the current grade
            // data.
            this.PlayerLevel.text = arg1 + string.Empty;
            LineLengthText.text = ScriptLocalization.Get("LOC_ExpInfo_Length of line:") + string.Format("{0}cm", (int)DataService.instance.CurrentGradeInfo.LineLength);
        }

        void EXPShow(float value, float fillAmount)
        {
            ExpText.text = ScriptLocalization.Get("LOC_ExpInfo_ExpTitle") + string.Format("{0}/{1}", value, MainScreen.CurrentLevelExp);

            ExpProgress.fillAmount = fillAmount;
        }
        /// <summary>
        /// Fill is arg1 divided by CurrentLevelExp, so 30 of 120 gives 0.25; CurrentLevelExp must
        /// be nonzero. The fill is computed now, and the tween starts after XPWaitTime from
        /// whatever fill the bar shows at that moment.
        /// </summary>
        public override void TotalExpChanged(int arg1)
        {
            float fillAmount = (float)arg1 / (float)MainScreen.CurrentLevelExp;

            if (MainScreen.NeedPlayXPAnim)
            {
                Observable.Timer(TimeSpan.FromSeconds(MainScreen.XPWaitTime)).Subscribe(_ => {
                    float curValue = ExpProgress.fillAmount;

                    bool needLevelUp = MainScreen.HaveLevelUp;
                    //播放动画,普通特效
                    if (needLevelUp)
                    {
                        // On level-up the target goes past 1. From a bar at 0.9 and a new fill of
                        // 0.25, the tween runs 0.9 → 1.25 and shows v % 1, so the bar fills, wraps
                        // to 0 and climbs to 0.25.
                        fillAmount += 1;
                    }

                    //动画淡入
                    if (XpAnimator.isInitialized)
                    {
                        UIExpandTool.SetAnimatorBoolWithEnable(XpAnimator, "PlayAnim", true, true);
                    }
                    DOTween.To(v =>
                    {
                        ExpProgress.fillAmount = (float)v % 1;

                        // The first tween step above 1 raises LineLevel by one; needLevelUp is
                        // cleared right away so later steps cannot raise it again.
                        if (v > 1)
                        {
                            if (needLevelUp)
                            {
                                MainScreen.LineLevel += 1;
                                needLevelUp = false;
                            }
                        }

                    }, curValue, fillAmount, 1.5f).OnComplete(() =>
                    {
                        //动画淡出
                        if (XpAnimator.isInitialized)
                        {
                            UIExpandTool.SetAnimatorBoolWithEnable(XpAnimator, "PlayAnim", false, true);
                        }
                        // Clears the animation flag so the next change shows its value immediately
                        // unless the flag is set again.
                        MainScreen.NeedPlayXPAnim = false;

                        ExpText.text = string.Format("{0}/{1}", arg1, MainScreen.CurrentLevelExp);
                    });

                });

            }
            else
            {
                EXPShow(arg1, fillAmount);
            }
        }

        public override void UserCommonInfoChanged(UserCommonInfo arg1)
        {
        }

        /// <summary>
        /// Only "Open_Ended" does anything: it asks for the character to roll into the main screen
        /// GUI. Other flags are ignored.
        /// </summary>
        public override void GUIAnimationFlagChanged(string arg1)
        {
            switch (arg1)
            {
                case "Open_Ended":
                    {
						RequestCharacterInGUICommand request = new RequestCharacterInGUICommand();
                        request.GUIHolderFlag = "MainScreen";
                        request.AnimationSequenceFlag = "RollIn";
                        this.Publish(request);
                        break;
                    }
                case "Closed_Start":
                    {
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        public override void IsActiveChanged(bool arg1)
        {
            base.IsActiveChanged(arg1);
            // Each activation change resets the currency and heart buttons' visibility from the
            // tutorial flags.
            DiamondOpenShopButton.gameObject.SetActive(MainScreen.tiiService.DoesDDExistAndTrue(TIIService.user_currency_panel_on));
            PhysicalInteractionButton.gameObject.SetActive(MainScreen.tiiService.DoesDDExistAndTrue(TIIService.user_heart_panel_on));

            // When a task is complete and the screen becomes active, the task-complete animation
            // plays after one second.
            if (MainScreen.TaskComplete)
            {
                if (arg1)
                    Observable.Timer(TimeSpan.FromSeconds(1f)).Subscribe(_ => {
                        TaskContainerDoWhenTaskComplete();
                    });
            }
        }

        public void PlayUserPhysicalAnim()
        {
            // Shows the heart effect child for 0.3 s and then hides it again; its Animator is
            // enabled each time.
            Transform heartAnim = HeartOpenButton.transform.FindChild("HeartAnim");
            heartAnim.gameObject.SetActive(true);
            heartAnim.gameObject.GetComponent<Animator>().enabled = true;
            Observable.Timer(TimeSpan.FromSeconds(0.3f))
                .Subscribe(_ => { heartAnim.gameObject.SetActive(false); });
        }

        public override void FunctionTypeChanged(int arg1)
        {
            base.FunctionTypeChanged(arg1);

            // Returns if the screen container is not assigned yet. Function type 1 disables the
            // center button, and any other value enables it.
            if (this.ScreenUIContainer == null)
                return;

            if (arg1 == 1)
            {
                CenterButton.interactable = false;
            }
            else
            {
                CenterButton.interactable = true;
            }
            
        }

        public override void PlayUseCpAnimCmdExecuted(PlayUseCpAnimCmdCommand command)
        {
            PlayUserPhysicalAnim();
        }

        /// <summary>
        /// Exactly one of the two achievement icons is active: the tip icon when a new achievement
        /// is complete, otherwise the normal one.
        /// </summary>
        void AchievementTipState(bool IsHaveNew)
        {
            AchievementTip.SetActive(IsHaveNew);
            AchievementNormal.SetActive(!IsHaveNew);
        }
        public override void HaveNewAchievementComlpleteChanged(bool arg1)
        {
            AchievementTipState(arg1);
        }

        /// <summary>
        /// Adds a Localize with the font secondary term only, so the font follows the language
        /// while the text stays whatever code writes. Objects that already have a Localize are left
        /// unchanged.
        /// </summary>
        public void AddLocalize(GameObject text)
        {
            if(text.GetComponent<Localize>() == null)
            {
                Localize t = text.gameObject.AddComponent<Localize>();
                t.SecondaryTerm = "LOC_FONT";
            }
        }

        public void AddLocalizeToNextLevelReward(GameObject nextLevelReward)
        {
            AddLocalize(nextLevelReward.transform.FindChild("Text_CurrentNum").gameObject);
            AddLocalize(nextLevelReward.transform.FindChild("Text_NextLevelNum").gameObject);
        }

        public void RefreshExpContent()
        {
            // pos counts rows shown so far. Each shown row is placed at x 20, y −40 × pos, so
            // hidden rows leave no gap.
            int pos = 0;
            //是否显示线长升级条目
            NextLevelReward[0].gameObject.SetActive(MainScreen.NextLevelLineLength > 0);
            if (MainScreen.NextLevelLineLength > 0)
            {
                NextLevelReward[0].transform.rectTransform().anchoredPosition = new Vector2(20, -40 * pos);
                NextLevelReward[0].transform.FindChild("Text_CurrentNum").GetComponent<Text>().text =
                    ScriptLocalization.Get("LOC_ExpInfo_Length :")
                    + (int)DataService.instance.CurrentGradeInfo.LineLength + "cm";
                NextLevelReward[0].transform.FindChild("Text_NextLevelNum").GetComponent<Text>().text =
                    ScriptLocalization.Get("LOC_ExpInfo_Length :") + (int)DataService.instance.NextGradeInfo.LineLength + "cm";

                pos++;
            }
            
            //是否显示通行证条目
            NextLevelReward[1].gameObject.SetActive(MainScreen.NextLevelTicketProductCount > 0);
            // Ticket row: shows current and next grade ticket production, placed below the
            // line-length row if that row is shown.
            if (MainScreen.NextLevelTicketProductCount > 0)
            {
                NextLevelReward[1].transform.rectTransform().anchoredPosition = new Vector2(20, -40 * pos);
                NextLevelReward[1].transform.FindChild("Text_CurrentNum").GetComponent<Text>().text =
                    ScriptLocalization.Get("LOC_ExpInfo_Product :") +
                    DataService.instance.CurrentGradeInfo.p_ticket;
                NextLevelReward[1].transform.FindChild("Text_NextLevelNum").GetComponent<Text>().text =
                    ScriptLocalization.Get("LOC_ExpInfo_Product :") +
                    DataService.instance.NextGradeInfo.p_ticket;
                pos++;
            }
           
            //是否显示泪滴条目
            NextLevelReward[2].gameObject.SetActive(MainScreen.NextLevelHeartProductCount > 0);
            // Heart row, using the grades' p_infinite values.
            if (MainScreen.NextLevelHeartProductCount > 0)
            {
                NextLevelReward[2].transform.rectTransform().anchoredPosition = new Vector2(20, -40 * pos);
                NextLevelReward[2].transform.FindChild("Text_CurrentNum").GetComponent<Text>().text =
                    ScriptLocalization.Get("LOC_ExpInfo_Product :") +
                    DataService.instance.CurrentGradeInfo.p_infinite;

                NextLevelReward[2].transform.FindChild("Text_NextLevelNum").GetComponent<Text>().text =
                    ScriptLocalization.Get("LOC_ExpInfo_Product :") +
                    DataService.instance.NextGradeInfo.p_infinite;
                pos++;
            }
            
            //是否显示探险券条目
            NextLevelReward[3].gameObject.SetActive(MainScreen.NextLevelExploreProductCount > 0);
            // Explorer row, using the grades' p_explorer values.
            if (MainScreen.NextLevelExploreProductCount > 0)
            {
                NextLevelReward[3].transform.rectTransform().anchoredPosition = new Vector2(20, -40 * pos);
                NextLevelReward[3].transform.FindChild("Text_CurrentNum").GetComponent<Text>().text =
                    ScriptLocalization.Get("LOC_ExpInfo_Product :") +
                    DataService.instance.CurrentGradeInfo.p_explorer;
                NextLevelReward[3].transform.FindChild("Text_NextLevelNum").GetComponent<Text>().text =
                    ScriptLocalization.Get("LOC_ExpInfo_Product :") +
                    DataService.instance.NextGradeInfo.p_explorer;
                pos++;
            }
            
            //是否显示标题
            if (pos == 0)
            {
                // With no rows, the title is hidden and the container height is 220. Otherwise the
                // height is 285 + 60 per row: two rows give 405, four give 525.
                UIExpandTool.SetActiveDetectSelf(NextLevelTitleObg, false);
                ExpInfoContainer.sizeDelta = new Vector2(ExpInfoContainer.sizeDelta.x, 220);
            }
            else
            {
                UIExpandTool.SetActiveDetectSelf(NextLevelTitleObg, true);
                ExpInfoContainer.sizeDelta = new Vector2(ExpInfoContainer.sizeDelta.x, 285 + pos * 60);
            }
        }

        /// <summary>
        /// Handles tutorial section start ids. ts1 start and finish block input and info-button
        /// raycasts until the end handler in Bind restores them. "ts3ex3-0.clicktip" moves
        /// CenterButton under MenuCanvas, and "ts3ex3-1" moves it back under ScreenUIContainer.
        /// Unknown ids are ignored.
        /// </summary>
        void SetMainSceenForTII(string id)
        {
            switch (id)
            {
                case "ts1-start":
                case "ts1ex-0.ts1finish":
                    {
                        print("mainscreen响应ts1");
                        MainScreen.CanReceiveEvent = false; // 不允许用户点击其他界面
                        MainScreen.ReceiveEventLock = true;
                        InfoButtonContent.GetComponent<CanvasGroup>().blocksRaycasts = false;
                        break;
                    }
                case "ts1ex-3.id":
                    {
                        print("触发ts1ex-3.id");
                        PhysicalInteractionButton.gameObject.SetActive(false);
                        break;
                    }
                case "ts1ex-4.currency":
                    {
                        DiamondOpenShopButton.gameObject.SetActive(true);
                        break;
                    }
                case "ts3-0.start":
                    {
                        InfoButtonContent.gameObject.SetActive(true);
                        PhysicalInteractionButton.gameObject.SetActive(true);
                        break;
                    }
                case "t3.ts1-1.selectfinger":
                    {
                        MainScreen.CanReceiveEvent = false;
                        MainScreen.ReceiveEventLock = true;
                        break;
                    }
                case "t3.ts1-2.startscreen":
                    {
                        MainScreen.ReceiveEventLock = false;
                        MainScreen.CanReceiveEvent = true;
                        break;
                    }
                case "ts3ex3-0.clicktip":
                    {
                        DiamondOpenShopButton.gameObject.SetActive(true);
                        PhysicalInteractionButton.gameObject.SetActive(true);
                        MainScreen.CanReceiveEvent = false;
                        CenterButton.transform.SetParent(MenuCanvas);
                        break;
                    }
                case "ts3ex3-1":
                    {
                        CenterButton.transform.SetParent(this.ScreenUIContainer.transform);
                        DiamondOpenShopButton.gameObject.SetActive(true);
                        PhysicalInteractionButton.gameObject.SetActive(true);
                        MainScreen.CanReceiveEvent = false;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        public override void UseGCRemainTimeChanged(int arg1)
        {
            // Seconds as mm:ss: 125 shows "02:05".
            GCRemainTimeText.text = string.Format("{0:00}:{1:00}", arg1 / 60, arg1 % 60);
        }

        public override void IsUsingGBPropChanged(bool arg1)
        {
            // While the GB prop is in use, the heart button shows its max marker instead of its
            // normal image, and the heart shop button is not interactable.
            HeartOpenButton.transform.FindChild("HeartMax").gameObject.SetActive(arg1);
            PhysicalInteractionButton.interactable = !arg1;
            HeartOpenButton.transform.FindChild("Image").gameObject.SetActive(!arg1);
        }
        public override void IsUsingGCPropChanged(bool arg1)
        {
            // The tip is only activated or deactivated when its state differs from arg1.
            if (arg1)
            {
                if (!GCTipGameObject.activeSelf)
                {
                    GCTipGameObject.SetActive(true);
                }
            }
            else
            {

                if (GCTipGameObject.activeSelf)
                {
                    GCTipGameObject.SetActive(false);
                }
            }
        }


        #region currentTime
        /// <summary>
        /// Animator parameter hash, set in Bind.
        /// </summary>
        private int RemainTimeSwitcher;

        /// <summary>
        /// Parses the text's current integer now, waits delayTime on a time-scale-independent
        /// timer, plays a sound, and counts up to newCount over 0.6 s. onComplete must not be null;
        /// it usually clears the view model's animation flag.
        /// </summary>
        private void PlayTextAnim(Text text, int newCount, double delayTime, Action onComplete)
        {
            int old = int.Parse(text.text);

            Observable.Timer(TimeSpan.FromSeconds(delayTime), Scheduler.MainThreadIgnoreTimeScale).Subscribe(_ => {
                MasterAudio.PlaySound("DiamondAdded_2");
                DOTween.To(v => text.text = ((int)v).ToString(), old, newCount, 0.6f).OnComplete(() =>
                {
                    onComplete.Invoke();
                }).SetUpdate(true);
            });

        }

        public override void GACountChanged(int arg1)
        {
            if (MainScreen.NeedPlayTicketAnim)
            {
                // Animates only while NeedPlayTicketAnim is set; the flag is cleared after the
                // tween, so later changes are shown at once.
                PlayTextAnim(GAProp.PropCountText, arg1, MainScreen.TicketWaitTime, () => { MainScreen.NeedPlayTicketAnim = false; });
            }
            else
            {
                GAProp.PropCountText.text = arg1.ToString();
            }
        }
        public override void GBCountChanged(int arg1)
        {
            if (MainScreen.NeedPlayHeartAnim)
            {
                PlayTextAnim(GBProp.PropCountText, arg1, MainScreen.HeartWaitTime, () => { MainScreen.NeedPlayHeartAnim = false; });
            }
            else
            {
                GBProp.PropCountText.text = arg1.ToString();
            }
        }
        public override void GBoxCountChanged(int arg1)
        {
            // The box count is always set directly, without animation.
            GBoxProp.PropCountText.text = arg1.ToString();
        }

        public override void GCCountChanged(int arg1)
        {
            if (MainScreen.NeedPlayTowerAnim)
            {
                PlayTextAnim(GCProp.PropCountText, arg1, MainScreen.TowerWaitTime, () => { MainScreen.NeedPlayTowerAnim = false; });
            }
            else
            {
                GCProp.PropCountText.text = arg1.ToString();
            }
        }

        //Task
        public void TaskContainerDoWhenTaskComplete()
        {
            // Enables the animator, then clears DecIn and sets Complete, switching the task panel
            // to its complete state.
            var _animator = TaskContainer.GetComponent<Animator>();
            _animator.enabled = true;
            UIExpandTool.SetAnimatorBoolWithEnable(_animator, "DecIn", false, true);
            UIExpandTool.SetAnimatorBoolWithEnable(_animator, "Complete", true, true);
        }

        void SetLocalizeText(GameObject obj, string str)
        {
            Localize localize = obj.GetComponent<Localize>();
            localize.Term = str;
        }

        /// <summary>
        /// Does nothing when closeContent is already inactive, so in that case openContent is not
        /// shown either. Otherwise it triggers Out and swaps the two after 0.3 s.
        /// </summary>
        public void CloseTaskContainer(GameObject closeContent, GameObject openContent)
        {
            if(closeContent.activeSelf)
            {
                UIExpandTool.SetAnimatorTriggerWithEnable(closeContent.GetComponent<Animator>(), "Out", true);

                Observable.Timer(TimeSpan.FromSeconds(0.3f)).Subscribe(_ => {
                    closeContent.SetActive(false);
                    openContent.SetActive(true);
                });
            }
        }

        /// <summary>
        /// Task panel states for SetTaskContainer, which has no case for CompleteShouldEffect;
        /// passing it changes nothing.
        /// </summary>
        public enum TaskState
        {
            WaitNextTask,
            CurrentTaskNotComplete,
            TaskComplete,
            CompleteShouldEffect
        }

        /// <summary>
        /// Each state hides whichever of the three task panels is visible, using the Out animation,
        /// and shows the target; if none is visible, the target is shown at once.
        /// </summary>
        public void SetTaskContainer(TaskState state)
        {
            switch (state)
            {
                case TaskState.WaitNextTask:
                {
                        if (TaskCompleteContent.activeSelf || TaskContainer.activeSelf)
                        {
                            if(TaskContainer.activeSelf)
                                CloseTaskContainer(TaskContainer, TaskToNextRemainTimeContent);
                            if (TaskCompleteContent.activeSelf)
                            {
                                // The complete panel switches after 1.8 s, the same length as the
                                // reward fly sequence in ShowGetTaskAward.
                                Observable.Timer(TimeSpan.FromSeconds(1.8)).Subscribe(x => {
                                    TaskToNextRemainTimeContent.SetActive(true);
                                    TaskCompleteContent.SetActive(false);
                                });
                            }
                        }
                        else
                        {
                            TaskToNextRemainTimeContent.SetActive(true);
                        }
                        break;
                    }
                case TaskState.TaskComplete:
                    {
                        // Turns the reward button back on, since a click disables it.
                        GetTaskRewardButton.interactable = true;
                        if (TaskToNextRemainTimeContent.activeSelf || TaskContainer.activeSelf)
                        {
                            CloseTaskContainer(TaskToNextRemainTimeContent, TaskCompleteContent);
                            CloseTaskContainer(TaskContainer, TaskCompleteContent);
                        }
                        else
                        {
                            TaskCompleteContent.SetActive(true);
                        }
                        break;
                    }
                case TaskState.CurrentTaskNotComplete:
                    {
                        if (TaskCompleteContent.activeSelf || TaskToNextRemainTimeContent.activeSelf)
                        {
                            CloseTaskContainer(TaskToNextRemainTimeContent, TaskContainer);
                            CloseTaskContainer(TaskCompleteContent, TaskContainer);
                        }
                        else
                        {
                            TaskContainer.SetActive(true);
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// With a running task, the time is shown as minutes and seconds: 125 gives "02m05s". While
        /// waiting for the next task, it is shown as hours, minutes and seconds: 3725 gives
        /// "01:02:05".
        /// </summary>
        public override void TaskRemainTimeChanged(int arg1)
        {
            if (MainScreen.HaveTask)
            {
                TaskRemainTimeText.text = string.Format("{0:00}m{1:00}s",
                    arg1 / 60,
                    arg1 % 60);
            }
            else
            {
                TaskToNextRemainTimeText.text = String.Format("{0:00}:{1:00}:{2:00}",
                            arg1 / 3600,
                            arg1 % 3600 / 60,
                            arg1 % 60);
            }
        }
        #endregion

        #region GameCenter
        public override void UseGCRemainCountChanged(int arg1)
        {
            // Shown as count over the view model's GC limit, for example "2/5".
            GCRemainCountText.text = string.Format("{0}/{1}", arg1, MainScreen.GCLimitCount);
        }

        #region GetTaskAward
        public void ShowGetTaskAward()
        {
            // The box is reset to its start position before the Fly trigger.
            var moveObj = TaskCompleteContent.transform.FindChild("box");
            moveObj.gameObject.SetActive(false);
            moveObj.rectTransform().anchoredPosition = new Vector2(0, 5f);
            var taskAnim = TaskCompleteContent.GetComponent<Animator>();
            taskAnim.SetTrigger("Fly");

            Observable.Timer(TimeSpan.FromSeconds(0.6f)).Subscribe(_ => {
                MasterAudio.PlaySound("StarCollected2");
                // Three-point Catmull-Rom path: from the box, through the midpoint toward
                // FlyBoxTarget lowered by one world unit, to the target. It lasts 0.9 s and starts
                // after 0.6 s; with the 0.3 s wait after Arrive, the sequence ends at 1.8 s.
                Vector3[] path = new[] { moveObj.transform.position,
                        (moveObj.transform.position + FlyBoxTarget.transform.position)/2 + Vector3.down,
                        FlyBoxTarget.transform.position};

                moveObj.DOPath(path, 0.9f, PathType.CatmullRom, PathMode.Full3D,10
                    ).SetEase(Ease.OutQuint).OnComplete(() => {
                        taskAnim.SetTrigger("Arrive");
                        Observable.Timer(TimeSpan.FromSeconds(0.3f)).Subscribe(l => {
                            UIExpandTool.SetActiveDetectSelf(TaskCompleteContent, false);
                        });
                    });
            });
           
            // Runs on its own 1.8 s clock, not after the path. It refreshes task state, resets the
            // box, and sets GBoxCount to the number of treasure chest items.
            Observable.Timer(TimeSpan.FromSeconds(1.8f)).Subscribe(_ => {
                TaskUIService.Instance.SetTaskStateFormTaskStatus();
                moveObj.rectTransform().anchoredPosition = new Vector2(0, 5f);
                moveObj.gameObject.SetActive(false);
                MainScreen.GBoxCount = TaskManager.Instance.data.treasureChestsItems.Count();
            });
        }
        public override void ShowGetTaskAwardEffectExecuted(ShowGetTaskAwardEffectCommand command)
        {
            // The reward fly only plays when the complete panel is visible.
            if(TaskCompleteContent.activeSelf)
                ShowGetTaskAward();
        }
        #endregion

        #region watchAdtoGetTicket

        /// <summary>
        /// Start point of the ticket fly, under the ads button's CN or non-CN content.
        /// </summary>
        Transform GetFlyTicketStartTransform(bool IsCN)
        {
            if (IsCN)
            {
                return WatchAdsButton.transform.FindChild("CNContent/Image_Item");
            }
            else
            {

                return WatchAdsButton.transform.FindChild("AdsContent/Image_Item");
            }
        }

        /// <summary>
        /// The context menu entry lets the effect be run from the inspector; this always uses the
        /// CN variant.
        /// </summary>
        [ContextMenu("飞吧电影票")]
        public void ShowGetWatchAdsAwardEffect()
        {
            GetTicketEffect_CN();
        }

        /// <summary>
        /// Hides the real ads button and flies a clone to the GA prop image over 1.3 s. The clone
        /// shrinks to 0.3 scale from 1.1 s and is destroyed at 2 s; on arrival GACount is taken
        /// from the user data.
        /// </summary>
        void GetTicketEffect_Ads()
        {
            WatchAdsButton.gameObject.SetActive(false);
            var clone = Instantiate(WatchAdsButton.gameObject, WatchAdsButton.transform.parent) as GameObject;
            clone.SetActive(true);
            clone.transform.FindChild("AdsContent/Image_Item/LOC_ImageFont_AdFree").gameObject.SetActive(false);

            var startTransfom = GetFlyTicketStartTransform(false);

            Observable.Timer(TimeSpan.FromSeconds(1.1f)).Subscribe(_ => {
                clone.transform.DOScale(Vector3.one * 0.3f, 0.6f);
            });

            Observable.Timer(TimeSpan.FromSeconds(2f)).Subscribe(_ => {
                Destroy(clone);
            });

            clone.transform.DOPath(GeneralFlyManager.GetPath(startTransfom.transform.position, GAProp.PropImage.transform.position, -0.1f),
               1.3f, PathType.CatmullRom, PathMode.Full3D, 10).SetEase(Ease.OutQuint).
               OnComplete(()=> {
                   clone.GetComponent<Animator>().SetTrigger("ClickGet");
                   MainScreen.CanWatchAdsGetProp = false;
                   MainScreen.GACount = DataService.instance.UserCommonInfo.GA3;
               });
        }

        /// <summary>
        /// Starts the ticket fly effect from the ads button, then has MenuService refresh main
        /// screen data with the ticket animation; both calls are passed 0.8.
        /// </summary>
        void GetTicketEffect_CN()
        {
            FlyCEffectManager.Instance.GetExtraCFlayEffect(FlyObjectType.Ticket, 
                10,
                WatchAdsButton.transform,
                0.8f);
            MenuService.Instance.RefreshMainScreenDataAndPlayAnim(FlyObjectType.Ticket, 0.8, true);
        }

        public override void ShowGetWatchAdsAwardEffectExecuted(ShowGetWatchAdsAwardEffectCommand command)
        {
            // The reward effect starts 0.5 s after the command.
            Observable.Timer(TimeSpan.FromSeconds(0.5f)).Subscribe(_ => {
                ShowGetWatchAdsAwardEffect();
            });
        }
        #endregion

        public override void ShowCollectionTipEffectExecuted(ShowCollectionTipEffectCommand command)
        {
            // Only a true argument does anything. Each call instantiates a new tip from the asset
            // bundle under the screen container's parent and stores it in
            // CollectionGameTipContent.
            if (command.Argument)
            {
                var prefab = (GameObject)AssetBundleManager.GetAssetByType("guicanvas", "CollectionGameTipContent", typeof(GameObject), "Artworks");
                CollectionGameTipContent = Instantiate(prefab, ScreenUIContainer.transform.parent) as GameObject;
                var tipTransform = CollectionGameTipContent.transform;
                tipTransform.rectTransform().localScale = Vector3.one;
                UIExpandTool.AddLocalize(tipTransform);
                tipTransform.rectTransform().anchoredPosition = new Vector2(-386, -12);

                // Counts are copied from the view model once, when the tip opens; they do not
                // update while it is shown.
                tipTransform.FindChild("PropContent/BoxImage/CountText").GetComponent<Text>().text = MainScreen.GBoxCount.ToString();
                tipTransform.FindChild("PropContent/GAImage/CountText").GetComponent<Text>().text = MainScreen.GA3.ToString();
                tipTransform.FindChild("PropContent/GBImage/CountText").GetComponent<Text>().text = MainScreen.GB3.ToString();
                tipTransform.FindChild("PropContent/GCImage/CountText").GetComponent<Text>().text = MainScreen.GC3.ToString();

                var closeButton = tipTransform.FindChild("Panel/Button").GetComponent<Button>();
                var panel = tipTransform.FindChild("Panel").rectTransform();
                // Page one uses a 283×300 panel with images hidden and no close button.
                panel.sizeDelta = new Vector2(283f, 300f);

                var imageContent = tipTransform.FindChild("Panel/ImageContent").gameObject;
                UIExpandTool.SetActiveDetectSelf(imageContent, false);

                var describeText = tipTransform.FindChild("Panel/DescribeText").GetComponent<Text>();
                AddLocalize(describeText.gameObject);
                describeText.text = ScriptLocalization.Get("GameEndTii/LOC_Describe_01");

                var tipText = tipTransform.FindChild("Panel/TipText").GetComponent<Text>();
                var tipAnimator = CollectionGameTipContent.GetComponent<Animator>();

                UIExpandTool.SetAnimatorBoolWithEnableAndValue(tipAnimator, "ScaleOne", true, true);
                closeButton.gameObject.SetActive(false);
                describeText.gameObject.SetActive(true);
                tipText.gameObject.SetActive(true);

                Observable.Timer(TimeSpan.FromSeconds(1f)).Subscribe(l =>
                {
                    ShowNextLine = true;
                    // Armed one second after opening. The first mouse press while ShowNextLine is
                    // set scales the tip out and, one second later, types the second description
                    // over 1 s.
                    id = Observable.EveryUpdate().Subscribe(_ =>
                    {
                        if (!Input.GetMouseButtonDown(0) || !ShowNextLine)
                            return;

                        UIExpandTool.SetAnimatorBoolWithEnableAndValue(tipAnimator, "ScaleOne", false, true);

                        Observable.Timer(TimeSpan.FromSeconds(1f)).Subscribe(secondLine =>
                        {
                            describeText.text = string.Empty;
                            describeText.DOText(ScriptLocalization.Get("GameEndTii/LOC_Describe_02"), 1f);
                            describeText.gameObject.SetActive(true);
                            tipText.gameObject.SetActive(false);
                            closeButton.gameObject.SetActive(true);
                            // Clears any listeners on the prefab's close button before adding the
                            // one that ends the tip.
                            closeButton.onClick.RemoveAllListeners();
                            ShowNextLine = false;

                            closeButton.onClick.AddListener(() =>
                            {
                                // Closing disposes the click poll, plays the out animation, ends
                                // the collection game if one exists, and deactivates the tip one
                                // second later.
                                if (id == null)
                                    return;

                                id.Dispose();
                                UIExpandTool.SetAnimatorBoolWithEnableAndValue(tipAnimator, "ScaleOne", false, true);
                                CollectionGameTipContent.GetComponent<Animator>().SetTrigger("IsOut");
                                if (GameController.GetGame() != null)
                                    GameController.GetGame().ExecuteCollectOver();

                                Observable.Timer(TimeSpan.FromSeconds(1f)).Subscribe(hide =>
                                {
                                    CollectionGameTipContent.SetActive(false);
                                });
                            });

                            UIExpandTool.SetAnimatorBoolWithEnableAndValue(tipAnimator, "ScaleOne", true, true);
                            // Page two enlarges the panel to 283×490 and shows the image content.
                            panel.sizeDelta = new Vector2(283f, 490f);
                            UIExpandTool.SetActiveDetectSelf(imageContent, true);
                        });
                    });
                });

                CollectionGameTipContent.SetActive(true);
            }
        }

        [ContextMenu("展示任务完成")]
        public void CompleteTaskShouldShow()
        {
            // Shows the description, then replaces any earlier click poll. The new poll hides the
            // description on every later mouse press and stays alive until the next call replaces
            // it.
            UIExpandTool.SetAnimatorBoolWithEnable(TaskCompleteContent.GetComponent<Animator>(), "DescIn", true, true);

            if (Idis_Task != null)
            {
                Idis_Task.Dispose();
                Idis_Task = null;
            }

            Idis_Task = Observable.EveryUpdate().Subscribe(_ => {
                if(Input.GetMouseButtonDown(0))
                {
                    if (TaskCompleteContent.GetComponent<Animator>().isInitialized)
                    {
                        UIExpandTool.SetAnimatorBoolWithEnable(TaskCompleteContent.GetComponent<Animator>(), "DescIn", false, true);
                    }
                }
            });
        }

        #endregion

        #region 界面显示

        public override void AdsButtonActiveChanged(bool arg1)
        {
            // Shows or hides the ads button directly from the view model flag.
            WatchAdsButton.gameObject.SetActive(arg1);
        }       

        public override void InfoContentStateChanged(InfoContentState arg1)
        {
            // Drives the main info animator bool through the hashed RemainTimeSwitcher; other
            // states are ignored.
            switch (arg1)
            {
                case InfoContentState.ShowHaveTime:
                    {
                        UIExpandTool.SetAnimatorBoolWithEnable(MainInfoAnim, RemainTimeSwitcher, true, true);
                        break;
                    }
                case InfoContentState.ShowNoRemainTime:
                    {
                        UIExpandTool.SetAnimatorBoolWithEnable(MainInfoAnim, RemainTimeSwitcher, false, true);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        public override void GiftAndAdsButtonLayoutChanged(GiftAndAdsLayout arg1)
        {
            // A single button sits at (60, −146.4). With both, the gift button takes that slot and
            // the ads button goes 79.6 units lower, at −226.
            switch (arg1)
            {
                case GiftAndAdsLayout.Ads:
                    {
                        WatchAdsButton.transform.rectTransform().anchoredPosition = new Vector2(60, -146.4f);
                        break;
                    }
                case GiftAndAdsLayout.Gift:
                    {
                        GiftButton.transform.rectTransform().anchoredPosition = new Vector2(60, -146.4f);
                        break;
                    }
                case GiftAndAdsLayout.GiftAndAds:
                    {
                        GiftButton.transform.rectTransform().anchoredPosition = new Vector2(60, -146.4f);
                        WatchAdsButton.transform.rectTransform().anchoredPosition = new Vector2(60, -226f);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        public override void HaveGiftBoxChanged(bool arg1)
        {
            UIExpandTool.SetActiveDetectSelf(GiftButton.gameObject, arg1);
        }

        #endregion

        public override void LevelInfoAnimSwitcherChanged(bool arg1)
        {
            // Also mirrors the value into OpenLeveTab, which the level button and the
            // click-outside poll read.
            UIExpandTool.SetAnimatorBoolWithEnable(LineLevelInfoAnim, "Switcher", arg1, true);
            OpenLeveTab = arg1;
        }

        #region TaskInfo

        public override ViewBase TaskInfoCollectionCreateView(ViewModel viewModel)
        {
            // Each task item view model gets a view created from the view's prefab mapping.
            return InstantiateView(viewModel);
        }

        public override void TaskInfoCollectionAdded(ViewBase view)
        {
        }

        public override void TaskInfoCollectionRemoved(ViewBase view)
        {
        }
        #endregion

        #region taskTutorial

        /// <summary>
        /// 玩家当前已经创建的手指
        /// </summary>
        public GameObject GetFinger
        {
            // Creates the finger on first read under TaskUIManager's FingerParent, at unit scale.
            // While FingerParent is null it returns null; ExitTaskTutrial checks for that before
            // using it.
            get
            {
                /// 手指为空时才能创建
                if (finger == null)
                {
                    if (TaskUIManager.Instance.FingerParent != null)
                    {
                        /// 创建手指
                        GameObject fingerPrefab = AssetBundleManager.GetAssetByType<GameObject>("guicanvas", "FingerPrefab", "Artworks");
                        finger = Instantiate(fingerPrefab);
                        finger.transform.SetParent(TaskUIManager.Instance.FingerParent);
                        finger.transform.localScale = Vector3.one;
                    }
                }
                return finger;
            }
        }
        /// <summary>
        /// Holds the created finger; GetFinger only creates one while this is null.
        /// </summary>
        public GameObject finger;

        /// <summary>
        /// Showing is immediate. Hiding triggers Out and deactivates after delay: 0.3 s by default,
        /// 0.5 s for the task progress panel.
        /// </summary>
        private void ActiveTaskContainer(GameObject content, bool active, float delay = 0.3f) {

            if (active == true)
            {
                UIExpandTool.SetActiveDetectSelf(content, true);
            }
            else
            {
                UIExpandTool.SetAnimatorTriggerWithEnable(content.GetComponent<Animator>(), "Out", true);
                Observable.Timer(TimeSpan.FromSeconds(delay)).Subscribe(_ => {
                    content.SetActive(false);
                });
            }
        }

        public override void TaskWaitContentActiveChanged(bool arg1)
        {
            ActiveTaskContainer(TaskToNextRemainTimeContent, arg1);

        }

        public override void TaskProgreessContentActiveChanged(bool arg1)
        {
            ActiveTaskContainer(TaskContainer, arg1, 0.5f);
        }

        public override void TaskCompleteContentActiveChanged(bool arg1)
        {
            ActiveTaskContainer(TaskCompleteContent, arg1);
        }

        public override void TaskCompleteShouldShowChanged(bool arg1)
        {

            // One-shot: after showing, it sets the view model flag back to false, which calls this
            // handler again with false and does nothing, and re-enables the reward button.
            if (arg1)
            {
                CompleteTaskShouldShow();

                MainScreen.TaskCompleteShouldShow = false;

                GetTaskRewardButton.interactable = true;
            }
        }
        #endregion
        #region TaskTutorial

        /// <summary>
        /// Re-enables both screens and hides the finger.
        /// </summary>
        void ExitTaskTutrial() {
            TaskUIManager.Instance.EnableLevelSelectScreen(true);
            TaskUIManager.Instance.EnableMainScreen(true);
            if (GetFinger != null)
            {
                GetFinger.SetActive(false);
            }
        }

        /// <summary>
        /// 指引进度条
        /// </summary>
        public override void TaskTutorialClickProgressShowChanged(bool arg1)
        {
            // Locks both screens, enables the task toggle and the three go buttons, and points the
            // finger at the task panel.
            if (arg1 == true)
            {
                TaskUIManager.Instance.EnableMainScreen(false);
                TaskUIManager.Instance.EnableLevelSelectScreen(false);
                TaskToggle.enabled = true;
                GetFinger.SetActive(true);
                TaskTutorialButton1.enabled = true;
                TaskTutorialButton2.enabled = true;
                TaskTutorialButton3.enabled = true;
                GetFinger.transform.position = TaskContainer.transform.position;
            }
            else
            {
                ExitTaskTutrial();
            }
        }

        /// <summary>
        /// 指引任务前往按钮
        /// </summary>
        public override void TaskTutorialClickAnchorShowChanged(bool arg1)
        {
            if (arg1 == true)
            {
                TaskUIManager.Instance.EnableMainScreen(false);
                TaskUIManager.Instance.EnableLevelSelectScreen(false);
                TaskTutorialButton1.enabled = true;
                TaskTutorialButton2.enabled = true;
                TaskTutorialButton3.enabled = true;

                // Checks all three task slots; taskItems must have at least three entries. The
                // finger moves to each anchor task's button, so with several anchor tasks the last
                // one wins.
                for (int i = 0; i < 3; i++)
                {
                    GetFinger.SetActive(true);

                    if (TaskManager.Instance.IsAnchorTask(TaskManager.Instance.data.taskItems[i].task_id))
                    {
                        switch (i)
                        {
                            case 0:
                                GetFinger.transform.position = TaskTutorialButton1.transform.GetChild(0).transform.position;
                                continue;
                            case 1:
                                GetFinger.transform.position = TaskTutorialButton2.transform.GetChild(0).transform.position;
                                continue;
                            case 2:
                                GetFinger.transform.position = TaskTutorialButton3.transform.GetChild(0).transform.position;
                                continue;
                        }
                    }
                }
            }
            else
            {
                ExitTaskTutrial();
            }

        }

        /// <summary>
        /// 指引收获按钮
        /// </summary>
        public override void TaskTutorialClickCompleteShowChanged(bool arg1)
        {
            // Locks both screens, enables the reward button, and points the finger at the complete
            // panel.
            if (arg1 == true)
            {
                TaskUIManager.Instance.EnableMainScreen(false);
                TaskUIManager.Instance.EnableLevelSelectScreen(false);
                GetTaskRewardButton.enabled = true;
                GetFinger.SetActive(true);
                GetFinger.transform.position = TaskCompleteContent.transform.position;

                TaskUIManager.Instance.EnableLevelSelectScreen(false);
            }
            else
            {
                ExitTaskTutrial();
            }
        }
        #endregion

        public override void CanNamePlayerChanged(bool arg1)
        {
            base.CanNamePlayerChanged(arg1);
            // The name input field and the name text are shown alternately, never together.
            UIExpandTool.SetActiveDetectSelf(NamePlayerInputFild.gameObject,arg1);
            UIExpandTool.SetActiveDetectSelf(PlayerName.gameObject, !arg1);
        }

        public override void NamePlyaerCallBackCmdExecuted(NamePlyaerCallBackCmdCommand command)
        {
            base.NamePlyaerCallBackCmdExecuted(command);
            Debug.Log("<color=yellow>取消命名1</color>");
            // A false argument clears whatever was typed in the name field.
            if (!command.Argument)
            {
                NamePlayerInputFild.text = string.Empty;
                
                Debug.Log("<color=yellow>取消命名2</color>");
            }
        }

        public override void RefreshLineLevelInfoCmdExecuted(RefreshLineLevelInfoCmdCommand command)
        {
            RefreshExpContent();
        }

        #region FlyFreeDimaondEffect
        [ContextMenu("飞钻石效果")]
        void FlyFreeDimaondEffect()
        {
            // Hides the real button and flies a clone from its Image_Item to the diamond button's
            // image over 1.3 s with OutQuint easing. The clone shrinks to 0.3 scale between 1.1 s
            // and 1.7 s and is destroyed at 2 s, 0.7 s after it arrives.
            FreeDiamondButton.gameObject.SetActive(false);
            var clone = Instantiate(FreeDiamondButton.gameObject, FreeDiamondButton.transform.parent) as GameObject;
            clone.SetActive(true);
            clone.transform.FindChild("Image_Item/LOC_ImageFont_AdFree").gameObject.SetActive(false);

            var startTransform = FreeDiamondButton.transform.FindChild("Image_Item");


            Observable.Timer(TimeSpan.FromSeconds(1.1f)).Subscribe(_ => {
                clone.transform.DOScale(Vector3.one * 0.3f, 0.6f);
            });

            Observable.Timer(TimeSpan.FromSeconds(2f)).Subscribe(_ => {
                Destroy(clone);
            });

            clone.transform.DOPath(GeneralFlyManager.GetPath(startTransform.position, DiamondOpenShopButton.transform.FindChild("Image").transform.position, -0.1f),
               1.3f, PathType.CatmullRom, PathMode.Full3D, 10).SetEase(Ease.OutQuint).
               OnComplete(() =>
               {
                   clone.GetComponent<Animator>().SetTrigger("ClickGet");
                   // Setting the stream to false keeps the real button hidden through the
                   // AfterBind subscription, then diamond data is refreshed with its count
                   // animation.
                   MainScreen.ShowFreeDiamondButton.Value = false;
                   
                   MenuService.Instance.RefreshMainScreenDataAndPlayAnim(FlyObjectType.CD, 0, true);
               });
        }
        #endregion

        public override void FreeDiamondCallBackCmdExecuted(FreeDiamondCallBackCmdCommand command)
        {
            // The fly effect starts when the free-diamond command's callback executes.
            FlyFreeDimaondEffect();
        }
    }
}
