/*
 * Drives the in-game HUD for a uFrame MVVM view model, GameHudScreen, using uGUI, DOTween
 * animations and UniRx timers. Bind connects the buttons to view-model commands and makes two
 * tutorial sections turn the model's input flags off and back on. AfterBind then reads the star
 * target positions from the screen container. Property-changed overrides update stars, heart and
 * timer text, the level-progress line and the tutorial box layout. Command overrides show tip
 * popups, the tutorial text background and a flying box clone. Several handlers disable a button
 * and use a timer to turn it back on.
 */
using DarkTonic.MasterAudio;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using RenleDor.AEX;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using DG.Tweening;
using I2.Loc;

namespace RenleDor.AEX
{
public class GameHudScreenView : GameHudScreenViewBase
{
	public const string LogTag = "GameHudScreenView";

	public Sprite[] GASprites = new Sprite[3];

	public Sprite[] GBSprites = new Sprite[3];

	public Sprite[] GCSprites = new Sprite[3];

	public Sprite[] SkillSprites = new Sprite[3];

	public Image GAImage;

	public Image GBImage;

	public Image GCImage;

	public Button PauseButton;

	public Button ReplayButton;

	public Button RefreshButton;

	public Text HeartText;

	public Transform WinScreenStar1;

	public Transform WinScreenStar2;

	public Transform WinScreenStar3;

	public Transform ToPos1;
	public Transform ToPos2;
	public Transform ToPos3;

	public Transform FlyProp1;
	public Transform FlyProp2;
	public Transform FlyProp3;

	public Animator FingerAnimator;

	public GameObject[] Stars = new GameObject[3];

	public GameObject[] GrayStars = new GameObject[3];

	/// <summary>
	/// Last committed level progress. It starts at -1 so the first change, even to 0, is never
	/// skipped. It changes only when a progress tween completes or on a reset to 0.
	/// </summary>
	private int CurrrentLevelProgress = -1;
	/// <summary>
	/// Holds only the latest delayed icon refresh. A reset to 0 disposes it, but a later non-zero
	/// change overwrites it without disposing it.
	/// </summary>
	private IDisposable levelProgressTimer;

	public GameObject HeartButton;

	private Image flyPropImage = null;

	public GameObject StepButton;

	public Text TiiText;

	public GameObject TextBG;

	public GameObject RecordButtonFinger;

	public Button RecordButton;

	private GameObject ClickTutorialBtn;

	/// <summary>
	/// Copies FromTran's sprite into flyProp and places flyProp at FromTran at 1.5x scale. It hides
	/// FromTran and ScreenProp, then tweens flyProp to ToTran over 0.7 s. On completion ScreenProp
	/// reappears and flyProp is hidden and reset to scale one. FromTran stays hidden afterwards.
	/// </summary>
	public void LogisticeProp(Transform FromTran, Transform flyProp, Transform ToTran,Transform ScreenProp)
	{
		flyProp.gameObject.SetActive(true);
		flyProp.localScale = Vector3.one * 1.5f;
		flyPropImage = flyProp.GetComponent<Image>();
		flyPropImage.sprite = FromTran.GetComponent<Image>().sprite;
		flyPropImage.SetNativeSize();
		flyProp.position = FromTran.position;
		FromTran.gameObject.SetActive(false);
		ScreenProp.gameObject.SetActive(false);
		// This tween has no id, so DOTween.Kill(this) in LevelProgressChanged does not stop it.
		var tw = flyProp.DOMove(ToTran.transform.position, 0.7f, false);
		tw.OnComplete(delegate 
		{
			ScreenProp.gameObject.SetActive(true);
			flyProp.localScale = Vector3.one;
			flyProp.gameObject.SetActive(false);
		});
	}

	public GameObject MenuCanvas;
	private GameObject BlackHoleContent;
	private Text BlackHoleText;
	private Image BlackHoleTipImage;
	private Button BlackHoleButton;
	private Animator BlackHoleAnim;

	public RectTransform GameHuLineContent;
	public GameObject BoxImage;
    public GameObject GameHudLine;

    public Image LineImage;

	/// <summary>
	/// At most one clone exists. FlyBoxAtTutorialCmdExecuted replaces it and
	/// DeleteCloneBoxCmdExecuted destroys it.
	/// </summary>
	private GameObject BoxClone;

    protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
	{
		base.InitializeViewModel(model);
	}

	public override void Bind()
	{
		base.Bind();

		// Hides the finger hint and disables the button for one second so repeated taps cannot
		// queue several rerecord commands.
		this.BindButtonToHandler(RecordButton, () =>
		{
			if (RecordButtonFinger.activeSelf)
			{
				RecordButtonFinger.SetActive(false);
			}
			RecordButton.enabled = false;
			Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ =>
			{
				RecordButton.enabled = true;
			});
			MasterAudio.PlaySound("NormalButton");
			GameHudScreen.ExecutePlayTutorialRerecordCmd();
		});
		this.BindButtonToHandler(PauseButton, () =>
		{
			// In tutorial levels, the pause screen is told to replay the tutorial animation on
			// resume only if StageDemoContainer currently has children. That object is found by
			// name on every click.
			if (GameController.GetGame().IsTutorialLevel)
			{
				PauseScreenViewModel vm = MenuService.Instance.GetMenuScreenViewModel(typeof(PauseScreenViewModel)) as PauseScreenViewModel;
				if (GameObject.Find("StageDemoContainer").transform.childCount > 0)
				{
					vm.ResumeNeedTutorialAnim = true;
				}
				else
				{
					vm.ResumeNeedTutorialAnim = false;
				}
			}

			MasterAudio.PlaySound("NormalButton");
			GameHudScreen.ExecuteGameHudPauseCmd();
		});
		this.BindButtonToHandler(ReplayButton, () =>
		{
			MasterAudio.PlaySound("NormalButton");
			// The callback runs after the replay command. Outside tutorial levels it plays the
			// heart animation and blocks pause for 2.5 s.
			GameHudScreen.ExecuteGameHudReplayCmd(() =>
			{
				if (!GameController.GetGame().IsTutorialLevel)
				{
					this.ClickReplayAnim();
					PauseButton.enabled = false;
					Observable.Timer(TimeSpan.FromSeconds(2.5f)).Subscribe(_ =>
					{
						PauseButton.enabled = true;
					});
				}
			});
		});

		// The begin of section "ts3ex-2" locks input until the end of section "ts3ex-4" unlocks
		// it; other ids do nothing. These handlers are added on every Bind call.
		GameHudScreen.tiiService.On_TiiSectionBegin += delegate (string id)
		{
			switch (id)
			{
				case "ts3ex-2":
					GameHudScreen.CanReceiveEvent = false;
					GameHudScreen.ReceiveEventLock = true;
					break;
			}
		};
		GameHudScreen.tiiService.On_TiiSectionEnd += delegate (string id)
		{
			switch (id)
			{
				case "ts3ex-4":
					GameHudScreen.ReceiveEventLock = false;
					GameHudScreen.CanReceiveEvent = true;
					break;
			}
		};
		GameHudScreen.TiiDescribeProperty.SubscribeToText(TiiText);
	}

    /// <summary>
    /// On quit, if input is allowed, the HUD is active and the level is not a tutorial, it
    /// simulates a pause click so the normal pause handler runs.
    /// </summary>
    public override void QuitScreenCmdExecuted(QuitScreenCmdCommand command)
    {
        base.QuitScreenCmdExecuted(command);
        if (GameHudScreen.CanReceiveEvent && GameHudScreen.IsActive && !GameHudScreen.IsTutorialLevel)
        {
            PauseButton.onClick.Invoke();
        } 
    }

    public override void AfterBind()
	{
		base.AfterBind();
		// Star fly targets are world positions of fixed child paths under the screen container.
		GameHudScreen.TargetPosition1 = ScreenUIContainer.transform.FindChild("GameHudStarPos/Star1").position;
		GameHudScreen.TargetPosition2 = ScreenUIContainer.transform.FindChild("GameHudStarPos/Star2").position;
		GameHudScreen.TargetPosition3 = ScreenUIContainer.transform.FindChild("GameHudStarPos/Star3").position;
		RecordButtonFinger = RecordButton.transform.FindChild("Finger").gameObject;
		RecordButton.gameObject.SetActive(true);
	}

	/// <summary>
	/// Shows the GB image while GBRemainTime is positive, otherwise the heart image and count text.
	/// After one second on the time-scale-independent main-thread scheduler, so it still fires
	/// while the game is paused, it reloads HeartCount from the user's Physical value if no timer
	/// is running. It re-enables Replay and switches the animator back only if the container is
	/// still active.
	/// </summary>
	public void ClickReplayAnim()
	{
		HeartButton.transform.FindChild("GBImage").gameObject.SetActive(GameHudScreen.GBRemainTime > 0);
		HeartButton.transform.FindChild("Image").gameObject.SetActive(GameHudScreen.GBRemainTime <= 0);
		HeartButton.transform.FindChild("Text (1)").gameObject.SetActive(GameHudScreen.GBRemainTime <= 0);
		HeartButton.SetActive(true);
		HeartButton.GetComponent<Animator>().SetAnimatorBoolWithEnable("HeartSwitcher", true);
		ReplayButton.interactable = false;
		Observable.Timer(TimeSpan.FromSeconds(1), Scheduler.MainThreadIgnoreTimeScale).Subscribe(_ =>
		{
			if (GameHudScreen.GBRemainTime <= 0)
			{
				GameHudScreen.HeartCount = DataService.instance.UserCommonInfo.Physical;
			}
			ReplayButton.interactable = true;
			if (ScreenUIContainer.activeSelf)
			{
				HeartButton.GetComponent<Animator>().SetAnimatorBoolWithEnable("HeartSwitcher", false);
			}
		});
	}

    /// <summary>
    /// Count 0 hides all three stars. Counts 1 to 3 show and animate only the star at that position
    /// and expect the lower stars to be lit already. Going 0 to 2 directly lights only Stars[1];
    /// other values do nothing.
    /// </summary>
    public override void StarCountChanged(int arg1)
	{
		int i;
		switch (arg1)
		{
			case 0:
				for (i = 0; i < 3; i++)
				{
					this.Stars[i].SetActive(false);
				}
				break;
			case 1:
				this.Stars[0].SetActive(true);
				this.Stars[0].GetComponent<Animator>().enabled = true;
				break;
			case 2:
				this.Stars[1].SetActive(true);
				this.Stars[1].GetComponent<Animator>().enabled = true;
				break;
			case 3:
				this.Stars[2].SetActive(true);                
                this.Stars[2].GetComponent<Animator>().enabled = true;
				break;
		}
	}

	/// <summary>
	/// arg1 is a 1-based sprite index and 0 hides the image. For example arg1 = 2 selects
	/// sprites[1].
	/// </summary>
	public void ChangeImage(int arg1, Image GImage,Sprite[] sprites)
	{
		if (arg1 == 0)
		{
			GImage.gameObject.SetActive(false);
			return;
		}
		GImage.gameObject.SetActive(true);
		GImage.sprite = sprites[arg1-1];
		GImage.SetNativeSize();
	}

	public override void GATypeChanged(int arg1)
	{
	}

	public override void GBTypeChanged(int arg1)
	{
	}

	public override void GCTypeChanged(int arg1)
	{
	}

	public override void FlyStarCmdExecuted(FlyStarCmdCommand command)
	{
    }

	/// <summary>
	/// Activation refreshes the screen and hides the heart button. The tutorial button, if present,
	/// follows the active state both ways.
	/// </summary>
	public override void IsActiveChanged(bool arg1)
	{
		base.IsActiveChanged(arg1);
        FingerAnimator.enabled = arg1;
        if (arg1)
        {
            GameHudScreen.ExecuteRefreshScreenCmd();
            HeartButton.SetActive(false);
			StepButton.SetActive(!GameController.GetGame().IsTutorialLevel);
		}
		if (ClickTutorialBtn)
		{
			ClickTutorialBtn.SetActive(arg1);
		}
	}

	public override void RemainPhysicalCountChanged(int arg1)
	{
	}

	/// <summary>
	/// Writes the count only while no GB timer runs, so it does not overwrite the mm:ss text set by
	/// GBRemainTimeChanged.
	/// </summary>
	public override void HeartCountChanged(int arg1)
	{
        if (GameHudScreen.GBRemainTime <= 0)
		{
			HeartText.text = arg1.ToString()+string.Empty;
		}
	}

	private void Awake()
	{
		// Adds a Localize component at Awake with secondary term LOC_FONT.
		Localize TxtLocalize = TiiText.gameObject.AddComponent<Localize>();
		TxtLocalize.SecondaryTerm = "LOC_FONT";
	}

	public override void ShowReplayButtonExecuted(ShowReplayButtonCommand command)
	{
		RecordButtonFinger.SetActive(command.Argument);
	}

	public override void ShowTiiTextExecuted(ShowTiiTextCommand command)
	{
		// An empty description hides the background whatever the argument is.
		if (string.IsNullOrEmpty(GameHudScreen.TiiDescribe))
		{
			TextBG.SetActive(false);
			return;
		}
		if(command.Argument)
		{
			TextBG.SetActive(true);
			// The width is first set to canvas width minus 300, and only then is
			// TiiText.preferredHeight read.
			TextBG.transform.rectTransform().sizeDelta = new Vector2(MenuCanvas.transform.rectTransform().sizeDelta.x - 300, TextBG.transform.rectTransform().sizeDelta.y);
			Debug.Log("<color=red>preferredHeight=</color>" + TiiText.preferredHeight);
			// Text under 50 units tall gets a box fitted to its width plus 120. Taller text keeps
			// the full width. Height is always text height plus 15.6. For example, 200 x 30 text
			// gives 320 x 45.6.
			if (TiiText.preferredHeight < 50)
			{
				TextBG.transform.rectTransform().sizeDelta = new Vector2(TiiText.preferredWidth + 120, 15.6f + TiiText.preferredHeight);
			}
			else
			{
				TextBG.transform.rectTransform().sizeDelta = new Vector2(MenuCanvas.transform.rectTransform().sizeDelta.x - 300, 15.6f + TiiText.preferredHeight);
			}
		}
		else
		{
			TextBG.SetActive(false);
		}
	}

	public override void GBRemainTimeChanged(int arg1)
	{
		if (arg1 > 0)
		{
			// Seconds shown as mm:ss, for example 125 becomes "02:05". At 0 or below the text is
			// left for HeartCountChanged.
			HeartText.text = string.Format("{0:00}:{1:00}", arg1 / 60, arg1 % 60);
		}
	}

	private void OnClickBlackHoleTipButton(GameObject BlackHoleContent,Button button)
	{
		// Lifts the input lock set by ShowGameTipCmdExecuted.
		GameHudScreen.ReceiveEventLock = false;
		GameHudScreen.CanReceiveEvent = true;
	}

    private void LimitGameFunc(bool limit)
	{
		GameController.GetGame().GameLimit.CanNotDrawAnything = limit;
    }

    public override void ShowGameTipCmdExecuted(ShowGameTipCmdCommand command)
    {
        base.ShowGameTipCmdExecuted(command);
		Debug.Log("展示gametip2");
        // Blocks drawing and event input before publishing the popup. The popup's NextAction
        // restores input and confirms the tip, but re-enables drawing only when Info is
        // "BlackHole".
        LimitGameFunc(true);
		GameHudScreen.CanReceiveEvent = false;
		GameHudScreen.ReceiveEventLock = true;
        ShowPopupScreen info = new ShowPopupScreen();
        info.Position = command.Argument.Position;
        info.ShowText = command.Argument.TipText;
        info.ShowImage = command.Argument.TipImage;
        info.LocalScale = command.Argument.LocalScale;
        info.PopupType = PopupType.Button;
        info.NextAction = new Action(() =>
		{
			OnClickBlackHoleTipButton(BlackHoleContent, BlackHoleButton);
			TiiUITipManager.Instance.InvokeTipEnsureButtonFun();
			if (command.Argument.Info == "BlackHole")
			{
				LimitGameFunc(false);
			}		
        });
        Publish(info);
	}

	public void SetNoBoxState()
	{
		// Without the box, the content is 540 wide and the line's last child, the box slot, is
		// hidden. SetHaveBoxState widens it to 648 and shows the slot.
		GameHuLineContent.sizeDelta = new Vector2(540, 100);
		GameHudLine.transform.GetChild(GameHudLine.transform.childCount - 1).gameObject.SetActive(false);	
	}

	public void SetHaveBoxState()
	{
		GameHuLineContent.sizeDelta = new Vector2(648, 100);
		GameHudLine.transform.GetChild(GameHudLine.transform.childCount - 1).gameObject.SetActive(true);		
	}

	public override void HaveTutorialBoxChanged(bool arg1)
	{
        if (arg1)
        {
            SetHaveBoxState();
        }
        else
        {
            SetNoBoxState();
        }
    }

	public override void LevelProgressChanged(int arg1)
	{
        // A repeated value is ignored. A value of 0 resets at once: it kills tweens with id this,
        // drops the pending timer and sets the icons and fill to zero.
        if (CurrrentLevelProgress == arg1) return;
        if (arg1 == 0)
        {
            DOTween.Kill(this);
            if (levelProgressTimer != null) levelProgressTimer.Dispose();
            TotalLevelProgress(arg1);
            SetImageProgress(arg1);
            CurrrentLevelProgress = arg1;
        }
        else
        {
            // Tweens fill from the committed value to arg1 over one second, and the icons update
            // after 0.8 s. Without a box, 2 to 3 moves fill from 0.4 to 0.6. A change arriving
            // mid-tween starts from the old committed value.
            float lastValue = CurrrentLevelProgress;
            DOTween.To(() => lastValue, (v) =>
             {
                 lastValue = v;
                 SetImageProgress(v);
             }, arg1, 1f).SetId(this).OnComplete(() =>
             {
                 CurrrentLevelProgress = arg1;
             });
            levelProgressTimer = Observable.Timer(TimeSpan.FromSeconds(0.8f)).Subscribe(_ =>
            {
                TotalLevelProgress(arg1);
            });
        }
    }

	public override void ShowLevelProgressChanged(bool arg1)
	{
		GameHuLineContent.gameObject.SetActive(arg1);
	}

	public override void ShowPauseButtonChanged(bool arg1)
	{
		PauseButton.gameObject.SetActive(arg1);
	}

	public override void IsTutorialLevelChanged(bool arg1)
	{
		StepButton.SetActive(!arg1);
	}

	/// <summary>
	/// Children before LevelProgress are shown complete. The child at LevelProgress pops in: BG
	/// over 0.3 s and CurrentImage after a 0.2 s delay. Later children show their Text. The last
	/// child's Text is never touched. With progress 2 and six children, 0 and 1 are complete, 2
	/// animates and 3 to 5 are pending.
	/// </summary>
	public void TotalLevelProgress(int LevelProgress)
	{
		for (int i = 0; i < GameHudLine.transform.childCount; i++)
		{
		    if (i < LevelProgress)
		    {
		        GameHudLine.transform.GetChild(i).FindChild("CurrentImage").gameObject.SetActive(false);
		        GameHudLine.transform.GetChild(i).FindChild("CompleteImage").gameObject.SetActive(true);
		        GameHudLine.transform.GetChild(i).FindChild("BG").gameObject.SetActive(true);
		        if (i != GameHudLine.transform.childCount - 1)
		        {
		            GameHudLine.transform.GetChild(i).FindChild("Text").gameObject.SetActive(false);
		        }
		    }
		    else if (i == LevelProgress)
		    {
		        Transform BG = GameHudLine.transform.GetChild(i).FindChild("BG");
		        GameHudLine.transform.GetChild(i).FindChild("CompleteImage").gameObject.SetActive(false);
		        Transform Current = GameHudLine.transform.GetChild(i).FindChild("CurrentImage");
		        BG.gameObject.SetActive(true);
		        BG.localScale = Vector3.zero;
		        Current.gameObject.SetActive(true);
		        Current.localScale = Vector3.zero;
		        BG.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutExpo);
		        Current.DOScale(Vector3.one, 0.3f).SetDelay(0.2f).SetEase(Ease.OutExpo);
		        if (i != GameHudLine.transform.childCount - 1)
		        {
		            GameHudLine.transform.GetChild(i).FindChild("Text").gameObject.SetActive(false);
		        }
		    }
		    else
		    {
		        GameHudLine.transform.GetChild(i).FindChild("CurrentImage").gameObject.SetActive(false);
		        GameHudLine.transform.GetChild(i).FindChild("CompleteImage").gameObject.SetActive(false);
		        GameHudLine.transform.GetChild(i).FindChild("BG").gameObject.SetActive(false);
		        if (i != GameHudLine.transform.childCount - 1)
		        {
		            GameHudLine.transform.GetChild(i).FindChild("Text").gameObject.SetActive(true);
		        }
		    }
		}
	}

	public void SetImageProgress(float Progress)
	{
		// LineImage is fetched lazily from GameHudLine, and the call returns silently if neither
		// exists.
		if (LineImage == null)
		{
            if (GameHudLine == null)
            {
                return;
            }
			LineImage = GameHudLine.GetComponent<Image>();
		}
		// The line has 6 segments with the tutorial box and 5 without, so progress 5 fills 5/6 or
		// all of it.
		LineImage.fillAmount = Progress / (GameHudScreen.HaveTutorialBox? 6 : 5);
	}

	public override void FlyBoxAtTutorialCmdExecuted(FlyBoxAtTutorialCmdCommand command)
    {
        // Destroys any previous clone so repeated commands leave at most one.
        if (BoxClone != null)
        {
        	Destroy(BoxClone);
        	BoxClone = null;
        }
        BoxClone = Instantiate(BoxImage, MenuCanvas.transform) as GameObject;
        BoxImage.SetActive(false);
        // Places the clone second from last among MenuCanvas children, under the last child. It
        // then moves to anchored (0, -106) and scales to 1.4 over one second.
        BoxClone.transform.SetSiblingIndex(MenuCanvas.transform.childCount - 2);
        BoxClone.transform.rectTransform().DOAnchorPos3D(new Vector3(0, -106, 0), 1f, false);
        BoxClone.transform.rectTransform().DOScale(new Vector3(1.4f, 1.4f, 1), 1f);
        BoxClone.transform.FindChild("Image").DOScale(Vector3.one, 1f);
    }

    public override void DeleteCloneBoxCmdExecuted(DeleteCloneBoxCmdCommand command)
	{
		if (BoxClone != null)
		{
			Destroy(BoxClone);
			BoxClone = null;
		}
	}
}
}
