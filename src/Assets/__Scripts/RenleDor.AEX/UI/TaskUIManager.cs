/*
 * Keeps one globally reachable MonoBehaviour holding Inspector references to the game's screen
 * views, and locks or unlocks their controls. Awake publishes the first instance through the
 * static Instance field, which other methods here also read. Most Enable methods gather the active
 * Button and Toggle components under a screen's container and flip their enabled flag. The level
 * select screen is locked through its CanvasGroup instead. A separate wait state, opened by
 * RegistWaiteToQuitState and closed by CancelWaitToQuitState, makes Update forward each left mouse
 * press to TaskManager with the stored task id and step.
 */
using UnityEngine;
using UnityEngine.UI;
using RenleDor.AEX;

public class TaskUIManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to run Awake; later instances leave it pointing at the first.
    /// </summary>
    public static TaskUIManager Instance;
    public MainScreenView MainScreen;
    public LeaderboardScreenView LeaderboardScreen;
    public GameHudScreenView GameHudScreen;
    public LevelManagerGUIView LevelManagerGUI;
    public GameHudDataView GameHudData;
    public PauseScreenView PauseScreen;
    public StartScreenView StartScreen;
    public SettingScreenView SettingScreen;
    public CenterScreenView CenterScreen;
    public WinScreenView WinScreen;
    public LoseScreenView LoseScreen;
    public RecordHudScreenView RecordHudScreen;
    public RoleScreenView RoleScreen;
    public CompoundAItemView CompoundAItem;
    public CompoundBItemView CompoundBItem;
    public CompoundCItemView CompoundCItem;
    public VideoScreenView VideoScreen;
    public VideoSubScreenView VideoSubScreen;
    public StepScreenView StepScreen;
    public ShopScreenView ShopScreen;
    public DiamondScreenView DiamondScreen;
    public SnailSkinScreenView SnailSkinScreen;
    public AchievementScreenView AchievementScreen;
    public PhysicalInteractionScreenView PhysicalInteractionScreen;
    public LevelUpScreenView LevelUpScreen;
    public BuyTipScreenView BuyTipScreen;
    public SkeletonCharacterView SnailInGUI;
    public RestartScreenView RestartScreen;
    public OpenBoxScreenView OpenBoxScreen;
    public TipScreenView TipScreen;
    public GiftBoxScreenView GiftScreen;
    public EnsureScreenView EnsureScreen;
    public DiamondBuyTipPanelView DiamondBuyTipPanel;
    public GetStageSkinScreenView GetStageSkinScreen;

    /// <summary>
    /// Three item slots for the open-box screen, assigned in the Inspector like the screen fields
    /// above.
    /// </summary>
    public OpenBoxItemView OpenBoxItemContent1;
    public OpenBoxItemView OpenBoxItemContent2;
    public OpenBoxItemView OpenBoxItemContent3;
    /// <summary>
    /// Cache for LevelSelect, filled on first read and not looked up again while it stays non-null.
    /// </summary>
    private LevelSelectScreenView levelSelect;

    public Button DiamondAdsButton;


    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }


    /// <summary>
    /// Looks up the scene object named "LevelSelectScreen" on first use, so that object must exist
    /// by then; the result is cached.
    /// </summary>
    public LevelSelectScreenView LevelSelect
    {
        get
        {
            if (levelSelect == null)
            {
                levelSelect = GameObject.Find("LevelSelectScreen").GetComponent<LevelSelectScreenView>();
            }
            return levelSelect;
        }
    }

    public Transform FingerParent;

    Transform leaderboardFingerPosition;

    public Transform LeaderboardFingerPosition
    {
        get
        {
            if (leaderboardFingerPosition == null)
            {
                // Uses the name Unity gives an instantiated copy of MenuCanvas, then walks a
                // relative path to the finger anchor; the first result is cached.
                Transform menuCanvas = GameObject.Find("MenuCanvas(Clone)").transform;
                leaderboardFingerPosition = menuCanvas.FindChild("PanelContainer/LeaderBoardScreenPositionPanel/FingerPosition");
            }
            return leaderboardFingerPosition;
        }
    }

    #region 开始界面相关Button锁定设置
    /// <summary>
    /// Toggles all four start-screen buttons; EnableStartScreen below covers only three of them,
    /// leaving ScoreLockButton untouched.
    /// </summary>
    public void SetStartScreenAllButton(bool enabled)
    {
        StartScreen.CloseButton.enabled = enabled;
        StartScreen.PlayButton.enabled = enabled;
        StartScreen.ScoreLockButton.enabled = enabled;
        StartScreen.PlayRecordButton.enabled = enabled;
    }


    #endregion

    #region 胜利界面相关Button锁定设置
    public void SetWinScreenAllButton(bool enabled)
    {
        WinScreen.MainMenuButton.enabled = enabled;
        WinScreen.NextButton.enabled = enabled;
        WinScreen.ReplayButton.enabled = enabled;
        WinScreen.WatchRecordButton.enabled = enabled;
    }

    #endregion

    #region 设置界面相关Button锁定设置
    public void SetSettingScreenButton(bool enabled)
    {
        SettingScreen.EffectToggle.enabled = enabled;
        SettingScreen.SoundToggle.enabled = enabled;
        SettingScreen.CloseButton.enabled = enabled;
        // Loops over every language button, so an empty array just leaves the close button and
        // toggles as set above.
        for (int i = 0; i < SettingScreen.LanguageButtons.Length; i++)
        {
            SettingScreen.LanguageButtons[i].enabled = enabled;
        }
    }

    #endregion

    /// <summary>
    /// 主界面新增加lock界面的库存的设置
    /// </summary>
    /// <param name="enabled"></param>
    public void EnableMainScreen(bool enabled)
    {
        // GetComponentsInChildren skips inactive children by default, so buttons on hidden objects
        // keep their old enabled state and stay that way once shown.
        Button[] buttons = Instance.MainScreen.ScreenUIContainer.transform.GetComponentsInChildren<Button>();
        foreach (var button in buttons)
        {
            // Disabling the component stops the button reacting to clicks; the button stays
            // visible.
            button.enabled = enabled;
        }

        // The info button area is scanned separately from ScreenUIContainer, but its toggles are
        // not scanned.
        Button[] buttons2 = Instance.MainScreen.InfoButtonContent.transform.GetComponentsInChildren<Button>();
        foreach (var button in buttons2)
        {
            button.enabled = enabled;
        }

        Toggle[] toggles = MainScreen.ScreenUIContainer.GetComponentsInChildren<Toggle>();
        foreach (var toggle in toggles)
        {
            toggle.enabled = enabled;
        }
    }

    public void EnableLeaderboard(bool enabled)
    {
        Button[] buttons = Instance.LeaderboardScreen.ScreenUIContainer.transform.GetComponentsInChildren<Button>();
        foreach (var button in buttons)
        {
            button.enabled = enabled;
        }

    }

    public void EnableLevelSelectScreen(bool enabled)
    {
        // Blocking raycasts on the CanvasGroup shuts off clicks for every child at once, without
        // changing any component's enabled flag.
        LevelSelect.ScreenUIContainer.GetComponent<CanvasGroup>().blocksRaycasts = enabled;
    }

    /// <summary>
    /// 游戏HUD界面的是否可点击
    /// </summary>
    /// <param name="enabled"></param>
    public void EnableGameHudScreen(bool enabled)
    {
        Button[] buttons = GameHudScreen.ScreenUIContainer.GetComponentsInChildren<Button>();
        foreach (var button in buttons)
        {
            button.enabled = enabled;
        }
    }
    /// <summary>
    /// 中间roleScreen界面的是否可点击
    /// </summary>
    /// <param name="enabled"></param>
    public void EnableCenterScreen(bool enabled)
    {
        Button[] buttons = CenterScreen.ScreenUIContainer.GetComponentsInChildren<Button>();
        foreach (var button in buttons)
        {
            button.enabled = enabled;
        }

        Toggle[] toggles = CenterScreen.ScreenUIContainer.GetComponentsInChildren<Toggle>();
        foreach (var toggle in toggles)
        {
            toggle.enabled = enabled;
        }
    }

    public void EnableSettingScreen(bool enabled)
    {
        Button[] buttons = SettingScreen.ScreenUIContainer.GetComponentsInChildren<Button>();
        foreach (var button in buttons)
        {
            button.enabled = enabled;
        }

        Toggle[] toggles = SettingScreen.ScreenUIContainer.GetComponentsInChildren<Toggle>();
        foreach (var toggle in toggles)
        {
            toggle.enabled = enabled;
        }
    }
    /// <summary>
    /// 中间physical界面的是否可点击
    /// </summary>
    public void EnablePhysicalScreen(bool enabled)
    {
        Button[] buttons = PhysicalInteractionScreen.ScreenUIContainer.GetComponentsInChildren<Button>();
        foreach (var button in buttons)
        {
            button.enabled = enabled;
        }

        Toggle[] toggles = PhysicalInteractionScreen.ScreenUIContainer.GetComponentsInChildren<Toggle>();
        foreach (var toggle in toggles)
        {
            toggle.enabled = enabled;
        }
    }
    /// <summary>
    /// 开始界面是不是可以点击了
    /// </summary>
    public void EnableStartScreen(bool enable)
    {
        // Reaches the start screen through Instance rather than this object.
        Instance.StartScreen.PlayRecordButton.enabled = enable;
        Instance.StartScreen.PlayButton.enabled = enable;
        Instance.StartScreen.CloseButton.enabled = enable;
    }

    public void EnableLeaderboardScreen(bool enable)
    {
        // Only the FB button is switched; other leaderboard controls are handled by
        // EnableLeaderboard.
        LeaderboardScreen.FBButton.enabled = enable;
    }

    /// <summary>
    /// 等待退出主界面
    /// </summary>
    public void RegistWaiteToQuitState(string taskId, int step)
    {
        // Stores the task id and step passed later by Update, then turns on click detection.
        currentTaskId = taskId;
        isWaiteToQuitState = true;
        currentStep = step;
    }

    private string currentTaskId;

    /// <summary>
    /// Step number passed back to TaskManager on the next click while waiting.
    /// </summary>
    private int currentStep = 0;
    /// <summary>
    /// 等待退出超时取消点击检测
    /// </summary>
    public void CancelWaitToQuitState()
    {
        // Only clears the flag; the stored task id and step stay until the next registration.
        isWaiteToQuitState = false;
    }

    private bool isWaiteToQuitState = false;
    private void Update()
    {
        // The flag is not cleared here, so each further left press calls TryStepNextAnchorTask
        // again until CancelWaitToQuitState runs.
        if (isWaiteToQuitState && Input.GetMouseButtonDown(0))
        {
            TaskManager.Instance.TryStepNextAnchorTask(currentTaskId, currentStep);
        }
    }
    /// <summary>
    /// 商店界面是不是可以点击了
    /// </summary>
    public void EnableShopScreen(bool enable)
    {
        // Same pattern as the other Enable methods: active buttons, then active toggles, under the
        // shop's container.
        Button[] buttons = ShopScreen.ScreenUIContainer.GetComponentsInChildren<Button>();
        foreach (Button button in buttons)
        {
            button.enabled = enable;
        }

        Toggle[] toggles = ShopScreen.ScreenUIContainer.GetComponentsInChildren<Toggle>();
        foreach (Toggle toggle in toggles)
        {
            toggle.enabled = enable;
        }
    }
}
