/*
 * Creates the payment-platform selection panel once and keeps it in sync with the view-model. On
 * the first AddScreenUIContainerCmd it instantiates the prefab under MenuCanvas, finds its widgets
 * and subscribes the texts to the view-model's Describe and Price streams. Each new description
 * also resizes the content box. The Ali and WX buttons run the pay command with their platform,
 * and Close runs the cancel command. The panel starts hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.IOC;
using uFrame.Attributes;
using UniRx;

namespace RenleDor.AEX
{
	/// <summary>
	/// Im a CN pay screen view.
	///<para>国服买钻界面视图。</para>
	/// </summary>
	public class CNPayScreenView : CNPayScreenViewBase
	{
		public GameObject MenuCanvas;

		public Button AliButton;
		public Button WXButton;
		public Text PriceText;
		public Text DescribeText;
		public Button CloseButton;
		public RectTransform Content;

		/// <summary>
		/// Handles reiceveing local and remote events after the view-model has been bound
		/// </summary>
		protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
		{
			base.InitializeViewModel(model);
		}

		/// <summary>
		/// The base height of 387 fits a description up to 45 units tall; taller text grows the box
		/// by the excess. For example, a preferredHeight of 105 gives 387 + 105 - 45 = 447, and 30
		/// gives 387.
		/// </summary>
		private void SetContentSize()
		{
			if(DescribeText.preferredHeight > 45f)
			{
				var h = 387f + DescribeText.preferredHeight - 45f;
				Content.sizeDelta = new Vector2(Content.sizeDelta.x,h);
			}
			else{
				Content.sizeDelta = new Vector2(Content.sizeDelta.x,387f);
			}
		}

		/// <summary>
		/// Handles binding properties, collections, and commands on the view to properties, collections, and commands on the view-model
		/// </summary>
		public override void Bind()
		{
			base.Bind();
		}

		public override void AddScreenUIContainerCmdExecuted (AddScreenUIContainerCmdCommand command)
		{
			base.AddScreenUIContainerCmdExecuted (command);

			// This guard stops a repeated command from creating a second panel and a second set of
			// subscriptions and button handlers.
			if(ScreenUIContainer == null)
			{
				var UI = (GameObject)AssetBundleManager.GetAssetByType("guicanvas","PlatformSelectPanel",typeof(GameObject),"Artworks");
				var newScreen = GameObject.Instantiate(UI, MenuCanvas.transform) as GameObject;
				// As the last sibling, the panel draws above the other children of MenuCanvas.
				newScreen.transform.SetAsLastSibling();
				newScreen.transform.localScale = Vector3.one;
				newScreen.GetComponent<RectTransform>().offsetMax = Vector2.zero;
				newScreen.GetComponent<RectTransform>().offsetMin = Vector2.zero;
				ScreenUIContainer = newScreen;

				ScreenUIContainer.transform.AddLocalize();

				Content = ScreenUIContainer.transform.FindChild("Content").GetComponent<RectTransform>();
				AliButton = ScreenUIContainer.transform.FindChild("Content/AliButton").GetComponent<Button>();
				WXButton = ScreenUIContainer.transform.FindChild("Content/WXButton").GetComponent<Button>();
				CloseButton = ScreenUIContainer.transform.FindChild("Content/CloseButton").GetComponent<Button>();
				PriceText = ScreenUIContainer.transform.FindChild("Content/PriceText").GetComponent<Text>();
				DescribeText = ScreenUIContainer.transform.FindChild("Content/DescribeText").GetComponent<Text>();
				DescribeText.AddLocalize();
				PriceText.AddLocalize();

				// The text is set before SetContentSize so that preferredHeight measures the new
				// description, not the previous one.
				CNPayScreen.Describe.Subscribe(str=>{
					DescribeText.text = str;
					SetContentSize();
				});

				CNPayScreen.Price.Subscribe(str=>{
					PriceText.text = str;
				});

				this.BindButtonToHandler(AliButton,()=>{
					CNPayScreen.ExecuteCNPayCmd(PayPlatform.AliPay);
				});
				this.BindButtonToHandler(WXButton,()=>{
					CNPayScreen.ExecuteCNPayCmd(PayPlatform.WXPay);
				});
				this.BindButtonToHandler(CloseButton,()=>{
					CNPayScreen.ExecuteCancelPayCmd ();
				});
				// The panel stays hidden until something else activates the container.
				ScreenUIContainer.SetActive(false);
			}
		}
	}
}
