/*
 * Builds the buy-tip panel and drives its buttons. AddScreenUIContainerCmdExecuted loads the panel
 * prefab from an asset bundle under MenuCanvas, looks up its widgets by child path and wires the
 * close button. StateChanged then sets the tip button's action and image for the current
 * BuyTipState. StateChanged does nothing until that container exists, so the add-container command
 * has to run first. QuitScreenCmd reuses the close button's handler.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.IOC;
using uFrame.Attributes;

namespace RenleDor.AEX
{
	/// <summary>
	/// Buy tip screen view.
	///<para>购买提示界面</para>
	/// </summary>
	public class BuyTipScreenView : BuyTipScreenViewBase
	{
		/// <summary>
		/// These inspector fields are overwritten by AddScreenUIContainerCmdExecuted with the
		/// widgets found inside the instantiated panel.
		/// </summary>
		public Text Title;
		public Text Describe;
		public Button CloseButton;
		public Button TipButton;
		public Image ShopImage;
		/// <summary>
		/// Cached from Title and Describe the first time StateChanged runs after those texts are
		/// set.
		/// </summary>
		private I2.Loc.Localize TitleLocalize;
		private I2.Loc.Localize DescribeLocalize;

		public GameObject MenuCanvas;

		public override void QuitScreenCmdExecuted(QuitScreenCmdCommand command)
		{
			base.QuitScreenCmdExecuted(command);
			// Invoking onClick runs the handler bound in AddScreenUIContainerCmdExecuted, so
			// quitting publishes Close and plays the close sound exactly as a tap would. It does
			// so only while the screen is active and accepting events.
			if(BuyTipScreen.IsActive && BuyTipScreen.CanReceiveEvent)
			{
				CloseButton.onClick.Invoke();
			}
		}

		public override void StateChanged(BuyTipState arg1)
		{
			// Before the panel is instantiated the widget references are not set, so state changes
			// that arrive earlier are dropped.
			if(ScreenUIContainer == null)
			{
				return;
			}
			if(Title != null && TitleLocalize == null)
				TitleLocalize = Title.GetComponent<I2.Loc.Localize>();
			if(Describe != null && DescribeLocalize == null)
				DescribeLocalize = Describe.GetComponent<I2.Loc.Localize>();

			switch(arg1)
			{
				case BuyTipState.BuyDiamond:
					// Listeners are cleared first so that repeated BuyDiamond states do not stack
					// handlers; otherwise one tap would fire BuyDiamondCmd once per earlier state
					// change.
					TipButton.onClick.RemoveAllListeners();
					TipButton.onClick.AddListener(()=>{
						DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");
						BuyTipScreen.BuyDiamondCmd.OnNext(new BuyDiamondCmdCommand(){ });
					});
					ShopImage.sprite = AssetBundleManager.GetAssetByType<Sprite>("guiimages","BuyTipPanel-DiamondCar");
					break;
				// BuyRecord leaves the button's action and the image as they were.
				case BuyTipState.BuyRecord:
					break;
			}
		}
		/// <summary>
		/// Handles reiceveing local and remote events after the view-model has been bound
		/// </summary>
		protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
		{
			base.InitializeViewModel(model);
		}

		/// <summary>
		/// Handles binding properties, collections, and commands on the view to properties, collections, and commands on the view-model
		/// </summary>
		public override void Bind()
		{
			base.Bind();
		}

		/// <summary>
		/// Runs after all bindings have been completed.
		/// </summary>
		public override void AfterBind()
		{
			base.AfterBind();
		}

		public override void AddScreenUIContainerCmdExecuted (AddScreenUIContainerCmdCommand command)
		{
			base.AddScreenUIContainerCmdExecuted (command);

			var UI = (GameObject)AssetBundleManager.GetAssetByType("guicanvas","BuyTipPanel",typeof(GameObject),"Artworks");
			GameObject newScreen = GameObject.Instantiate(UI, MenuCanvas.transform) as GameObject;
			// Sibling index 9 fixes the panel's draw order among MenuCanvas's children; later
			// siblings render on top of it.
			newScreen.transform.SetSiblingIndex(9);
			newScreen.transform.localScale = Vector3.one;
			// Zero offsets put the rect's edges on its anchors, so with stretched anchors the
			// panel fills MenuCanvas.
			newScreen.transform.rectTransform().offsetMax = Vector2.zero;
			newScreen.transform.rectTransform().offsetMin = Vector2.zero;

			newScreen.transform.AddLocalize();
			ScreenUIContainer = newScreen;
			// These lookups depend on the prefab's hierarchy. If a child is renamed, FindChild
			// returns null and GetComponent throws a NullReferenceException.
			Title = ScreenUIContainer.transform.FindChild("Content/Title").GetComponent<Text>();
			Describe = ScreenUIContainer.transform.FindChild("Content/Text").GetComponent<Text>();
			CloseButton = ScreenUIContainer.transform.FindChild("Content/CloseButton").GetComponent<Button>();
			ShopImage = ScreenUIContainer.transform.FindChild("Content/Button/Image").GetComponent<Image>();
			TipButton = ScreenUIContainer.transform.FindChild("Content/Button").GetComponent<Button>();

			ScreenUIContainer.GetComponent<Canvas>().sortingLayerName = "GFXSortingLayer";

			// The close handler publishes Close to the view-model and then plays the close sound.
			this.BindButtonToHandler(CloseButton,()=>{
				BuyTipScreen.Close.OnNext(new CloseCommand(){});
				DarkTonic.MasterAudio.MasterAudio.PlaySound("CloseButton");
			});
		}
	}
}
