/*
 * Role screen view with two sliding panels, snail skins and compounding. A pair of toggles tweens
 * Content between x=-499 and x=0 and fades each panel's CanvasGroup. Prop buttons 2 and 3 mark GB
 * or GC as in use, disable themselves and run UsePropCmd. The add button hides the center screen
 * and then requests the skin shop. Skin items are built from an asset-bundle prefab into a toggle
 * group, tutorial section events move CompoundB between containers, and heart and tower props play
 * fly-to-target effects. Bind caches the CanvasGroups and the prefab that IsActiveChanged and
 * SkinItemCollectionCreateView rely on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Attributes;
using RenleDor.AEX;
using DG.Tweening;
using uFrame.MVVM.Bindings;
using UniRx;

namespace RenleDor.AEX
{
	public class RoleScreenView : RoleScreenViewBase
	{
		public UnityEngine.UI.Toggle ShellsToggle;
		public UnityEngine.UI.Toggle MagicToggle;
		public UnityEngine.RectTransform Content;
		public UnityEngine.UI.Button AddSnailButton;
		public UnityEngine.UI.Button AddGABtn;
		public UnityEngine.UI.Button AddGBBtn;
		public UnityEngine.UI.Button AddGCBtn;

		public UnityEngine.UI.Image GAImage;
		public UnityEngine.UI.Image GBImage;
		public UnityEngine.UI.Image GCImage;
		public UnityEngine.UI.Text GACountText;
		public UnityEngine.UI.Text GBCountText;
		public UnityEngine.UI.Text GCCountText;

		public UnityEngine.Transform SnailSkinContent;
		public UnityEngine.GameObject CompoundPanel;
		public UnityEngine.GameObject SnailSkinPanel;
		public UnityEngine.Transform CompoundB;
		public UnityEngine.Transform PanelContainer;
		public UnityEngine.UI.Button PayToCompoundButton;
		public UnityEngine.UI.Button UseProp2Button;
		public UnityEngine.UI.Button UseProp3Button;

		public UnityEngine.Transform TowerFlyTarget;
		public UnityEngine.Transform HeartFlyTarget;
		public UnityEngine.Transform PositionPanel;
		public UnityEngine.UI.Text UseProp2ButtonText;
		public UnityEngine.UI.Text UseProp3ButtonText;

		/// <summary>
		/// Holds the running panel slide so that a new toggle switch can kill it before starting
		/// another.
		/// </summary>
		private Tweener tweenr = null;

		/// <summary>
		/// ChangeImage indexes these arrays by count minus one, so three sprites cover counts 1 to
		/// 3.
		/// </summary>
		public UnityEngine.Sprite[] GASprites = new UnityEngine.Sprite[3];
		public UnityEngine.Sprite[] GBSprites = new UnityEngine.Sprite[3];
		public UnityEngine.Sprite[] GCSprites = new UnityEngine.Sprite[3];
		public UnityEngine.CanvasGroup SnailSkinGroup;
		public UnityEngine.CanvasGroup CompoundGroup;
		public UnityEngine.GameObject SnailSkinItemPrefab;

		/// <summary>
		/// SetPropButtonState uses index 0 when a prop is usable and index 1 when it is not.
		/// </summary>
		public UnityEngine.Sprite[] GBButtonSprites;
		public UnityEngine.Sprite[] GCButtonSprites;

		protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
		{
			base.InitializeViewModel(model);
		}

		public override void Bind()
		{
			base.Bind();
			// Length of the panel slide in seconds.
			var time = 0.3f;
			SnailSkinGroup = SnailSkinPanel.GetComponent<CanvasGroup>();
			CompoundGroup = CompoundPanel.GetComponent<CanvasGroup> ();
			// Turning shells on locks its own toggle and frees the other, then slides Content to
			// -499 to show the skin panel. OnStart makes both panels visible during the slide, and
			// OnComplete leaves only the skin panel visible.
			this.BindToggleToHandler (ShellsToggle, (b) => {
				if (b) {
					ShellsToggle.interactable = false;
					MagicToggle.interactable = true;
					DarkTonic.MasterAudio.MasterAudio.PlaySound ("SwitchButton");
					tweenr.Kill ();
					tweenr = Content.DOAnchorPos (new Vector2 (-499, 0), time).SetEase (Ease.InOutSine).OnComplete (() => {
						SnailSkinGroup.alpha = 1;
						CompoundGroup.alpha = 0;
					});
					tweenr.OnStart (() => {
						SnailSkinGroup.alpha = 1;
						CompoundGroup.alpha = 1;
					});
				}
			});

			// Mirrors the shells toggle: it slides to 0 and ends with only the compound panel
			// visible.
			this.BindToggleToHandler (MagicToggle, (b) => {
				if(b) {
					DarkTonic.MasterAudio.MasterAudio.PlaySound("SwitchButton");
					ShellsToggle.interactable = true;
					MagicToggle.interactable = false;
					tweenr.Kill ();
					tweenr = Content.DOAnchorPos (new Vector2 (-0, 0), time).SetEase (Ease.InOutSine).OnComplete (() => {
						SnailSkinGroup.alpha  = 0;
						CompoundGroup.alpha = 1;
					});
					tweenr.OnStart (() => {
						SnailSkinGroup.alpha = 1;
						CompoundGroup.alpha = 1;
					});
				}
			});

			// The button is disabled for one second. The center screen is hidden at once, and the
			// shop request for SnailSkinScreenViewModel is published 0.8 s later.
			this.BindButtonToHandler (AddSnailButton, () => {
				AddSnailButton.interactable = false;
				UniRx.Observable.Timer (System.TimeSpan.FromSeconds (1)).Subscribe (_ => {
					AddSnailButton.interactable = true;
				});
				var parentOfCommonScreenMenu = RenleDor.AEX.MenuService.Instance.GetMenuScreenViewModel (typeof(RenleDor.AEX.CenterScreenViewModel));
				parentOfCommonScreenMenu.IsActive = false;

				UniRx.Observable.Timer (System.TimeSpan.FromSeconds (0.8)).Subscribe (_ => {
					var request = new RequestShopScreenCommand();
					request.ScreenType = typeof(RenleDor.AEX.SnailSkinScreenViewModel);
					this.Publish(request);
				});
			});

			// Advances anchor task task_015 with 2 before marking GB as in use, disabling the
			// button and running prop command 2.
			this.BindButtonToHandler(UseProp2Button, () => {
				TaskManager.Instance.TryStepNextAnchorTask("task_015" , 2);
				RoleScreen.GBIsUsing = true;
				UseProp2Button.interactable = false;
				RoleScreen.ExecuteUsePropCmd(2);
			});

			// Same sequence for prop 3 and GC, without the task step.
			this.BindButtonToHandler(UseProp3Button, () => {
				RoleScreen.GCIsUsing = true;
				UseProp3Button.interactable = false;
				RoleScreen.ExecuteUsePropCmd(3);
			});


			// Section begin and end events from the view model's service drive SetRoleTiiBegin and
			// SetRoleTiiEnd for as long as this view stays subscribed.
			this.RoleScreen.tiiService.On_TiiSectionBegin += SetRoleTiiBegin;
			this.RoleScreen.tiiService.On_TiiSectionEnd += SetRoleTiiEnd;
			SnailSkinItemPrefab = AssetBundleManager.GetAssetByType<GameObject>("guicanvas", "SnailSkinItem","Artworks");

			UIExpandTool.AddLocalize (UseProp2ButtonText);
			UIExpandTool.AddLocalize (UseProp3ButtonText);

			// The two prop labels show the view model's tip text properties and get a Localize
			// component first.
			this.BindTextToProperty (UseProp2ButtonText, RoleScreen.GBTipTextShowProperty);
			this.BindTextToProperty (UseProp3ButtonText, RoleScreen.GCTipTextShowProperty);
		}
		public override void AfterBind()
		{
			base.AfterBind();
			// Makes the screen's UI container active once bindings are complete.
			ScreenUIContainer.SetActive(true);
		}
		public override void IsActiveChanged(System.Boolean arg1)
		{
			base.IsActiveChanged(arg1);
			// On opening, the panel is chosen from MagicOpen, and the position and alphas are set
			// directly so the chosen panel shows without a slide.
			if (arg1) {
				animator.enabled = true;
				animator.SetBool ("OpenPanelSwitcher", true);
				if (RoleScreen.MagicOpen) {
					this.Content.anchoredPosition = new Vector2 (0, 0);
					SnailSkinGroup.alpha = 0;
					CompoundGroup.alpha = 1;
					MagicToggle.isOn = true;
				} else {
					this.Content.anchoredPosition = new Vector2 (-499, 0);
					SnailSkinGroup.alpha = 1f;
					CompoundGroup.alpha = 0f;
					ShellsToggle.isOn	= true;
				}
			}
		}

		/// <summary>
		/// An arg1 of 0 hides the image. Otherwise sprites[arg1-1] is shown, so 2 shows sprites[1],
		/// and arg1 must not exceed sprites.Length.
		/// </summary>
		public void ChangeImage(int arg1 , Image GImage , Image Fill ,Sprite[] sprites){
			if (arg1 == 0) {
				GImage.gameObject.SetActive (false);
			} else {
				GImage.gameObject.SetActive (true);
				GImage.sprite = sprites [arg1 - 1];
				GImage.SetNativeSize ();
			}
		}

		public override void GACountChanged(System.Int32 arg1)
		{
			GACountText.text = arg1.ToString ();
		}

		public override void GBCountChanged(System.Int32 arg1)
		{
			GBCountText.text = arg1.ToString ();
		}

		public override void GCCountChanged(System.Int32 arg1)
		{
			GCCountText.text = arg1.ToString ();
		}


		/// <summary>
		/// Each skin item is cloned from the prefab loaded in Bind. Its view model is attached
		/// silently before SetupBindings, so the bindings see it.
		/// </summary>
		public override ViewBase SkinItemCollectionCreateView(ViewModel viewModel) {
			var vm = viewModel as SnailSkinItemViewModel;
			
			var gameObject = (GameObject)Instantiate (SnailSkinItemPrefab);
			var view = ViewBindings.EnsureComponent<SnailSkinItemView>(gameObject);
			
			view.SetViewModelObjectSilently(viewModel);
			view.SetIdentifierSilently(view.Identifier);
			view.SetupBindings();
			return view;
		}
		
		public override void SkinItemCollectionAdded(ViewBase view) {
			// Joining the content's ToggleGroup lets only one skin item be on at a time. Scale and
			// position are reset after reparenting.
			view.transform.GetComponent<Toggle> ().group = SnailSkinContent.GetComponent<ToggleGroup> ();
			view.transform.SetParent(SnailSkinContent);
			view.transform.localScale = Vector3.one;
			view.transform.rectTransform().anchoredPosition3D = Vector3.zero;
		}
		public void SetRoleTiiBegin(string id){
			// Section ts3ex3-1 blocks screen events and sets the lock. Sections 2 to 6 alternate
			// CompoundB between PanelContainer and ScreenUIContainer, and all other ids are
			// ignored.
			switch (id) {
				
			case "ts3ex3-1":
				RoleScreen.CanReceiveEvent = false;
				RoleScreen.ReceiveEventLock = true;
				break;
			case "ts3ex3-2":
				CompoundB.SetParent (PanelContainer);
				break;
			case "ts3ex3-3":
				CompoundB.SetParent (ScreenUIContainer.transform);
				break;
			case "ts3ex3-4":
				CompoundB.SetParent (PanelContainer);
				break;
			case "ts3ex3-5":
				CompoundB.SetParent (ScreenUIContainer.transform);
				break;
			case "ts3ex3-6":
				CompoundB.SetParent (PanelContainer);
				break;
			
			}
		}


		public void SetRoleTiiEnd(string id){
			switch (id) {
			// The end of ts3ex3-7 returns CompoundB to ScreenUIContainer and releases the lock set
			// at ts3ex3-1.
			case "ts3ex3-7":
				CompoundB.SetParent (ScreenUIContainer.transform);
				RoleScreen.ReceiveEventLock = false;
				RoleScreen.CanReceiveEvent = true;
				break;
			}
		}

		public override ViewBase OpenBoxItemCollectionCreateView(ViewModel viewModel) {
			return InstantiateView(viewModel);
		}

		public override void OpenBoxItemCollectionAdded(ViewBase view) {
		}

		public override void OpenBoxItemCollectionRemoved(ViewBase view) {
		}

		public override void ShowUseHeartEffectExecuted(ShowUseHeartEffectCommand command){
			// The heart starts at GBImage and grows to 1.4 over 0.3 s. It then flies for 0.8 s
			// along a curved path to HeartFlyTarget and is destroyed, and 0.3 s into the flight it
			// shrinks to 0.8 over 0.5 s.
			GameObject heartPrefab = (GameObject)AssetBundleManager.GetAssetByType ("guicanvas", "HeartPrefab", typeof(UnityEngine.GameObject), "Artworks");
			GameObject Heart = (GameObject)Instantiate (heartPrefab);
			Heart.transform.SetParent (PositionPanel);
			Heart.transform.localScale = Vector3.one;
			Heart.transform.position = GBImage.transform.position;
			Heart.transform.DOScale (new Vector3 (1.4f, 1.4f, 1), 0.3f).OnComplete (delegate () {
				Heart.transform.DOPath(GeneralFlyManager.GetPath(Heart.transform.position, HeartFlyTarget.position, -0.1f), 0.8f, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.InQuart).OnComplete (() => {
					Destroy (Heart);
				});
				UniRx.Observable.Timer(System.TimeSpan.FromSeconds(0.3)).Subscribe(_ => {
					Heart.transform.DOScale(new UnityEngine.Vector3(0.8f , 0.8f , 1) , 0.5f);
				});
			});
		}

		public override void ShowUseTowerEffectExecuted(ShowUseTowerEffectCommand command){
			base.ShowUseTowerEffectExecuted(command);
			// The tower starts at GCImage and grows to 1.4 over 0.3 s. 3.4 s after the start it
			// flies for 0.6 s to TowerFlyTarget and is destroyed.
			GameObject towerPrefab = (GameObject)AssetBundleManager.GetAssetByType ("guicanvas", "TowerPrefab", typeof(UnityEngine.GameObject), "Artworks");
			GameObject tower = (GameObject)Instantiate (towerPrefab);
			tower.transform.SetParent (PositionPanel);
			tower.transform.localScale = Vector3.one;
			tower.transform.position = GCImage.transform.position;
			tower.transform.DOScale (new Vector3 (1.4f, 1.4f, 1), 0.3f);

			UniRx.Observable.Timer (System.TimeSpan.FromSeconds (3.4)).Subscribe (_ => {
				tower.transform.DOPath (GeneralFlyManager.GetPath (tower.transform.position, TowerFlyTarget.position, 0.1f), 0.6f, PathType.CatmullRom, PathMode.Full3D).SetEase (Ease.InQuart).OnComplete (() => {
					Destroy (tower);
				});
			});

		}

		/// <summary>
		/// When usable, the button shows Image_BG, sprite 0 and the shadow. When not, it hides the
		/// background by scaling it to zero, shows sprite 1 and turns the shadow off, so each array
		/// needs at least two sprites.
		/// </summary>
		void SetPropButtonState(Button button , bool interactable , Sprite[] buttonSprites){
			button.interactable = interactable;
			button.transform.FindChild("Image_BG").localScale = interactable ? Vector3.one:Vector3.zero;
			button.transform.FindChild("Image").GetComponent<Image>().sprite =  buttonSprites[interactable?0:1];
			button.transform.FindChild("Image").GetComponent<Shadow>().enabled = interactable;
		}

		/// <summary>
		/// Prop 2's button follows CanUseGB, and prop 3's follows CanUseGC.
		/// </summary>
		public override void CanUseGBChanged(bool arg1){
			SetPropButtonState (UseProp2Button, arg1, GBButtonSprites);
		}

		public override void CanUseGCChanged(bool arg1){
			SetPropButtonState (UseProp3Button, arg1, GCButtonSprites);
		}

	}
}
