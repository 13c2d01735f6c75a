/*
 * The view for a screen that presents a newly earned skin. When the AddScreenUIContainer command
 * arrives, it loads the screen prefab from an asset bundle under MenuCanvas, looks up its widgets
 * and wires both buttons. Activation hides the content until the ShowGetStageSkinScreenEffect
 * command reveals it. Pressing either button runs UseSkinCmd and flies the skin toward
 * CenterButton; only the Use button equips the skin.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;

namespace RenleDor.AEX
{
	public class GetStageSkinScreenView : GetStageSkinScreenViewBase
	{	
		public Image SkinImage;

		public Transform SkinContent;

		public Button UseSkinButton;

		public Button CollectSkinButton;

		public GameObject PanelButton;

        public Transform CenterButton;

        public GameObject MenuCanvas;

        protected override void InitializeViewModel(ViewModel model)
		{
			base.InitializeViewModel(model);
		}

        /// <summary>
        /// Quitting while the screen is active and accepting events runs the Use button's handler,
        /// so the skin is equipped and flown out rather than just dismissed.
        /// </summary>
        public override void QuitScreenCmdExecuted(QuitScreenCmdCommand command)
        {
            base.QuitScreenCmdExecuted(command);
            if (GetStageSkinScreen.IsActive && GetStageSkinScreen.CanReceiveEvent)
            {
                UseSkinButton.onClick.Invoke();
            }
        }

        public override void Bind()
		{
			base.Bind();
		}

        /// <summary>
        /// Flies SkinContent along a CatmullRom path to a point 1.5 units right of and above
        /// CenterButton over 0.5 seconds, with the buttons hidden during the flight.
        /// </summary>
        public void FLySkinContent(bool needChangeSkin)
        {
            // Saved so the completion callback can put the content back at its starting spot for
            // the next showing.
            Vector3 Pos = SkinContent.transform.position;
            HidAndShowButtons(false);
            // Turns the black background off as soon as the flight starts, not when it ends.
            ActiveBlackBGCmd active = new ActiveBlackBGCmd();
            active.IsActive = false;
            active.ScreenType = typeof(GetStageSkinScreenViewModel);
            Publish(active);
            Vector3 v = CenterButton.transform.position + new Vector3(1.5f, 1.5f, 0f);
            SkinContent.DOPath(GeneralFlyManager.GetPath(SkinContent.transform.position, v, 0.2f), 0.5f, PathType.CatmullRom, PathMode.Full3D, 10).SetEase(Ease.InQuart).OnComplete(() =>
            {
                SkinContent.gameObject.SetActive(false);
                SkinContent.transform.position = Pos;
                GetStageSkinScreen.IsActive = false;
                if (needChangeSkin)
                {
                    // GetSkinId must hold a numeric string here for int.Parse to succeed.
                    SnailSkinUIService.Instance.ChangedCurrentEquipSkin(int.Parse(GetStageSkinScreen.GetSkinId));
                }
                Publish(new D_Save());
                // With no stage unlocked, the flow ends after saving.
                if (!GetStageSkinScreen.IsUnLockStageSkin)
                {
                    return;
                }
                // The level select view model is fetched through the map service so it can play
                // the new-stage effect for UnLockStageId.
                LevelSelectScreenViewModel map = (GetStageSkinScreen.mapService.GetMapScreenViewModel(typeof(LevelSelectScreenViewModel)) as LevelSelectScreenViewModel);
                map.ExecuteShowOpenNewStageEffectCmd(GetStageSkinScreen.UnLockStageId);
            });
        }

        /// <summary>
        /// Unlike HidAndShowButtons, this also toggles SkinContent itself.
        /// </summary>
        private void HidAndShowContent(bool active)
        {
	        UseSkinButton.gameObject.SetActive(active);
	        CollectSkinButton.gameObject.SetActive(active);
	        SkinContent.gameObject.SetActive(active);
        }

        private void HidAndShowButtons(bool active)
        {
            UseSkinButton.gameObject.SetActive(active);
            CollectSkinButton.gameObject.SetActive(active);
        }

        public override void IsActiveChanged(bool arg1)
		{
			base.IsActiveChanged(arg1);
            // On activation the buttons and content stay hidden until ShowGetStageSkinScreenEffect
            // shows them. On deactivation nothing is toggled here, because FLySkinContent has
            // already hidden them.
            if(arg1) HidAndShowContent(false);
            ActiveBlackBGCmd active = new ActiveBlackBGCmd();
            active.IsActive = arg1;
            active.ScreenType = typeof(GetStageSkinScreenViewModel);
            Publish(active);
            active = new ActiveBlackBGCmd();
            active.IsActive = arg1;
            active.ScreenType = typeof(GetStageSkinScreenViewModel);
            Publish(active); 
		}

		public override void GetSkinIdChanged(string arg1)
		{
			// A null or empty id leaves the current sprite unchanged.
			if (!string.IsNullOrEmpty(arg1))
			{
				SkinImage.sprite = DataService.instance.GetShellSkinImageWithShellID(int.Parse(arg1));
			}
		}

		public override void ShowGetStageSkinScreenEffectExecuted(ShowGetStageSkinScreenEffectCommand command)
		{
            HidAndShowContent(true);
		}

	    /// <summary>
	    /// The lookups depend on the prefab's child names SkinContent, SkinContent/SkinImage,
	    /// UseButton and CollectButton. They replace any widgets assigned in the inspector.
	    /// </summary>
	    private void AddScreenUIContainer()
        {
            GameObject RepeatPropUI = (GameObject)AssetBundleManager.GetAssetByType("guicanvas", "GetStageSkinScreen",
            typeof(GameObject), "Artworks");
            GameObject ScreenPrefab = UnityEngine.Object.Instantiate(RepeatPropUI, MenuCanvas.transform) as GameObject;
            ScreenPrefab.name = "GetStageSkinScreen";
            ScreenPrefab.transform.SetSiblingIndex(20);
            ScreenPrefab.transform.localScale = Vector3.one;
            ScreenUIContainer = ScreenPrefab;
            SkinImage = ScreenUIContainer.transform.FindChild("SkinContent/SkinImage").GetComponent<Image>();
            SkinContent = ScreenUIContainer.transform.FindChild("SkinContent");
            UseSkinButton = ScreenUIContainer.transform.FindChild("UseButton").GetComponent<Button>();
            CollectSkinButton = ScreenUIContainer.transform.FindChild("CollectButton").GetComponent<Button>();
            ScreenUIContainer.transform.FindChild("CollectButton").AddLocalize();
            ScreenUIContainer.transform.FindChild("UseButton").AddLocalize();
            // Collect runs the same UseSkinCmd but passes false, so the skin is not equipped.
            this.BindButtonToHandler(CollectSkinButton, () => {
                MasterAudio.PlaySound("NormalButton");
                GetStageSkinScreen.ExecuteUseSkinCmd();
                FLySkinContent(false);
            });
            this.BindButtonToHandler(UseSkinButton, () => {
                MasterAudio.PlaySound("NormalButton");
                GetStageSkinScreen.ExecuteUseSkinCmd();
                FLySkinContent(true);
            });
        }

        public override void AddScreenUIContainerCmdExecuted(AddScreenUIContainerCmdCommand command)
        {
            // The base handler runs before the container is built here.
            base.AddScreenUIContainerCmdExecuted(command);
            AddScreenUIContainer();
        }

    }
}
