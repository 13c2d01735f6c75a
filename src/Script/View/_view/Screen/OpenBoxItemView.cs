/*
 * Drives two copies of the same box widget, RoleBoxItem and BoxTipItem, from a single view model.
 * Each OpenBoxItemContent finds its child widgets by fixed paths under its TargetContent. A change
 * of OpenBoxItemState reaches OpenBoxItemStateChanged, which redraws both copies by switching
 * children on or off and firing an animator trigger. Diamond and remaining-time values are written
 * into both copies at once. Button clicks run a view-model command chosen from the state at the
 * moment of the click.
 */
using System;
using PogoTools;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using DarkTonic.MasterAudio;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace RenleDor.AEX{

	#region BoxItem内容
	//Box界面状态描述
	[Serializable]
	public struct OpenBoxItemContent{

		//需要的钻石
		public Text NeedDiamondText;

		//支付收取
		public GameObject PayToCollectContent;

		//免费打开
		public GameObject FreeOpenContent;

		//剩余时间
		public Text RemainTimeText;

		//打开宝箱
		public Button OpenBoxButton;

		//收取宝箱
		public GameObject CollectContent;

		//无宝箱
		public GameObject NoneBoxText;

		//点击收取 
		public GameObject ClickCollectText;

		//宝箱图片Content
		public GameObject BoxImage;

		//该Case物体对象
		public GameObject TargetContent;

		//Box物体动画
		public Animator BoxAnimator;

		//BindScreen的时候重新获取上面子物体引用
		public void FefreshBoxItemQuote(){
			// With no TargetContent the fields keep whatever references they already held.
			if (TargetContent != null) {
				// These paths are relative to TargetContent; if a child is renamed or moved in the
				// prefab, FindChild returns null and the following GetComponent or gameObject
				// access throws.
				NeedDiamondText = TargetContent.transform.FindChild ("Button/DiamondContent/Text").GetComponent<Text> ();
				PayToCollectContent = TargetContent.transform.FindChild ("Button/DiamondContent").gameObject;
				FreeOpenContent = TargetContent.transform.FindChild ("Button/OpenContent").gameObject;
				RemainTimeText = TargetContent.transform.FindChild ("Button/DiamondContent/TimeText").GetComponent<Text> ();
				// The diamond, open and collect contents all sit under this "Button" node, so
				// hiding the button also hides them regardless of their own active flags.
				OpenBoxButton = TargetContent.transform.FindChild ("Button").GetComponent<Button> ();
				CollectContent = TargetContent.transform.FindChild ("Button/ClickToCollect").gameObject;
				NoneBoxText = TargetContent.transform.FindChild ("NoneBoxText").gameObject;
				ClickCollectText = TargetContent.transform.FindChild ("CollectText").gameObject;
				BoxImage = TargetContent.transform.FindChild ("BoxContainer").gameObject;
				// BoxImage and BoxAnimator are the same BoxContainer node, so hiding BoxImage also
				// stops that animator's object.
				BoxAnimator = TargetContent.transform.FindChild ("BoxContainer").GetComponent<Animator> ();
			}
		}
	}

	#endregion

	//宝箱Item视图部分
	public class OpenBoxItemView : OpenBoxItemViewBase {

		//宝箱部分Content，包括打开、收取以及baseCase部分显示等
		public OpenBoxItemContent RoleBoxItem;

		//宝箱提示界面部分Content
		public OpenBoxItemContent BoxTipItem;

		//宝箱正在打开或已打开提示
		public GameObject BoxIsOpeningTip;

		//切换宝箱打开状态,状态只可能单向变化，不会回退
		public void SwitchRoleOpenBoxContentState(OpenBoxState state){
			//点击switch，不需要改变GUIStyle，所以写在Bing中不便与点击触发的区分
			bool BoxAnimatorActiveStatus = false;
			// Each case sets every relevant child for that state; NoneBox hides the button and box
			// image and leaves only the none text showing.
			switch (state) {
			case OpenBoxState.NoneBox:
				RoleBoxItem.OpenBoxButton.gameObject.SetActive (false);
				RoleBoxItem.BoxImage.SetActive (false);
				RoleBoxItem.NoneBoxText.SetActive (true);

				RoleBoxItem.ClickCollectText.SetActive (false);
				RoleBoxItem.CollectContent.SetActive (false);
				break;
			case OpenBoxState.CanNotOpen:
				RoleBoxItem.OpenBoxButton.gameObject.SetActive (false);
				RoleBoxItem.BoxImage.SetActive (true);
				// The animator's enabled flag is saved, forced on for the trigger call, then
				// restored, so an animator that was disabled still gets the trigger but stays
				// disabled; the other cases repeat this.
				BoxAnimatorActiveStatus = RoleBoxItem.BoxAnimator.enabled;
				if (!BoxAnimatorActiveStatus) {
					RoleBoxItem.BoxAnimator.enabled = true;
				}
				RoleBoxItem.BoxAnimator.SetAnimatorTriggerWithEnable ("Idle", true);
				if (!BoxAnimatorActiveStatus) {
					RoleBoxItem.BoxAnimator.enabled = false;
				}
				RoleBoxItem.NoneBoxText.SetActive (false);

				RoleBoxItem.ClickCollectText.SetActive (false);
				RoleBoxItem.CollectContent.SetActive (false);
				break;
			case OpenBoxState.HaveBoxNotOpen:
				RoleBoxItem.OpenBoxButton.gameObject.SetActive (false);
				RoleBoxItem.PayToCollectContent.SetActive (false);
				RoleBoxItem.FreeOpenContent.SetActive (true);
				RoleBoxItem.BoxImage.SetActive (true);

				BoxAnimatorActiveStatus = RoleBoxItem.BoxAnimator.enabled;
				if (!BoxAnimatorActiveStatus) {
					RoleBoxItem.BoxAnimator.enabled = true;
				}
				RoleBoxItem.BoxAnimator.SetAnimatorTriggerWithEnable ("Idle", true);
				if (!BoxAnimatorActiveStatus) {
					RoleBoxItem.BoxAnimator.enabled = false;
				}
				RoleBoxItem.NoneBoxText.SetActive (false);

				RoleBoxItem.ClickCollectText.SetActive (false);
				RoleBoxItem.CollectContent.SetActive (false);
				break;
			case OpenBoxState.OpenNotComplete:
				// OpenNotComplete shows the button with its diamond price and plays the
				// "Collectting" trigger instead of "Idle".
				RoleBoxItem.OpenBoxButton.gameObject.SetActive (true);
				RoleBoxItem.PayToCollectContent.SetActive (true);
				RoleBoxItem.FreeOpenContent.SetActive (false);
				RoleBoxItem.BoxImage.SetActive (true);

				BoxAnimatorActiveStatus = RoleBoxItem.BoxAnimator.enabled;
				if (!BoxAnimatorActiveStatus) {
					RoleBoxItem.BoxAnimator.enabled = true;
				}
				RoleBoxItem.BoxAnimator.SetAnimatorTriggerWithEnable ("Collectting", true);
				if (!BoxAnimatorActiveStatus) {
					RoleBoxItem.BoxAnimator.enabled = false;
				}
				RoleBoxItem.NoneBoxText.SetActive (false);

				RoleBoxItem.ClickCollectText.SetActive (false);
				RoleBoxItem.CollectContent.SetActive (false);
				break;
			case OpenBoxState.OpenComplete:
				RoleBoxItem.FreeOpenContent.SetActive (false);
				RoleBoxItem.PayToCollectContent.SetActive (false);
				// OpenComplete swaps both price contents for the collect content and also shows
				// ClickCollectText, the only state that does.
				RoleBoxItem.CollectContent.SetActive (true);
				RoleBoxItem.OpenBoxButton.gameObject.SetActive (true);
				RoleBoxItem.BoxImage.SetActive (true);

				//设置此动画会导致整个Animator重新初始化
				BoxAnimatorActiveStatus = RoleBoxItem.BoxAnimator.enabled;
				if (!BoxAnimatorActiveStatus) {
					RoleBoxItem.BoxAnimator.enabled = true;
				}
				RoleBoxItem.BoxAnimator.SetAnimatorTriggerWithEnable ("ClickToCollect", true);
				if (!BoxAnimatorActiveStatus) {
					RoleBoxItem.BoxAnimator.enabled = false;
				}
				RoleBoxItem.NoneBoxText.SetActive (false);

				RoleBoxItem.ClickCollectText.SetActive (true);
				break;
			}
		}

		public void SwitchBoxTipOpenBoxContentState(OpenBoxState state){
			//状态更改，状态没有改变，BoxTipItem先从非None状态转为None状态，
			//写在switch case里，case OpenBoxState.NoneBox会转为disable状态，
			//写在外面，switch case 为HaveBoxNotOpen，OpenNotComplete的状态变为enable
			bool BoxAnimatorActiveStatus = BoxTipItem.BoxAnimator.enabled;
			switch (state) {
			case OpenBoxState.NoneBox:
				BoxTipItem.OpenBoxButton.gameObject.SetActive (false);
				BoxTipItem.BoxImage.SetActive (false);
				BoxTipItem.NoneBoxText.SetActive (true);

				BoxTipItem.ClickCollectText.SetActive (false);
				BoxTipItem.CollectContent.SetActive (false);
				break;
			case OpenBoxState.CanNotOpen:
				BoxTipItem.OpenBoxButton.gameObject.SetActive (false);
				BoxTipItem.BoxImage.SetActive (true);
				BoxTipItem.BoxAnimator.SetAnimatorTriggerWithEnable ("Idle", true);
				if (!BoxAnimatorActiveStatus) {
					BoxTipItem.BoxAnimator.enabled = false;
				}
				BoxTipItem.NoneBoxText.SetActive (false);

				BoxTipItem.ClickCollectText.SetActive (false);
				BoxTipItem.CollectContent.SetActive (false);
				break;
			case OpenBoxState.HaveBoxNotOpen:
				BoxTipItem.OpenBoxButton.gameObject.SetActive (false);
				BoxTipItem.PayToCollectContent.SetActive (true);
				BoxTipItem.FreeOpenContent.SetActive (false);
				//CanNotOpen状态下就已经打开这个界面，需要试用这个方法，StateChanged检测不到为这个动画变化趋势
				BoxTipItem.BoxImage.SetActive (true);
				BoxTipItem.BoxAnimator.SetAnimatorTriggerWithEnable ("Idle", true);
				if (!BoxAnimatorActiveStatus) {
					BoxTipItem.BoxAnimator.enabled = false;
				}
				BoxTipItem.NoneBoxText.SetActive (false);

				BoxTipItem.ClickCollectText.SetActive (false);
				BoxTipItem.CollectContent.SetActive (false);
				//没有购买宝箱没有剩余时间
				BoxTipItem.RemainTimeText.gameObject.SetActive (false);
				//试用宝箱计算最大钻石
				BoxTipItem.NeedDiamondText.text = MenuService.Instance.GetOpenBoxNeedMaxDiamond ().ToString ();
				break;
			case OpenBoxState.OpenNotComplete:
				BoxTipItem.OpenBoxButton.gameObject.SetActive (true);
				BoxTipItem.PayToCollectContent.SetActive (true);
				BoxTipItem.FreeOpenContent.SetActive (false);
				//CanNotOpen状态下就已经打开这个界面，需要试用这个方法，StateChanged检测不到为这个动画变化趋势
				BoxTipItem.BoxImage.SetActive (true);
				BoxTipItem.BoxAnimator.SetAnimatorTriggerWithEnable ("Collectting", true);
				if (!BoxAnimatorActiveStatus) {
					BoxTipItem.BoxAnimator.enabled = false;
				}
				BoxTipItem.NoneBoxText.SetActive (false);

				BoxTipItem.ClickCollectText.SetActive (false);
				BoxTipItem.CollectContent.SetActive (false);
				//有购买宝箱，剩余时间开始计算
				BoxTipItem.RemainTimeText.gameObject.SetActive (true);
				break;
			case OpenBoxState.OpenComplete:
				BoxTipItem.FreeOpenContent.SetActive (false);
				BoxTipItem.PayToCollectContent.SetActive (false);
				BoxTipItem.CollectContent.SetActive (true);
				BoxTipItem.OpenBoxButton.gameObject.SetActive (true);
				//CanNotOpen状态下就已经打开这个界面，需要试用这个方法，StateChanged检测不到为这个动画变化趋势
				BoxTipItem.BoxImage.SetActive (true);
				BoxTipItem.BoxAnimator.SetAnimatorTriggerWithEnable ("ClickToCollect", true);
				if (!BoxAnimatorActiveStatus) {
					BoxTipItem.BoxAnimator.enabled = false;
				}
				BoxTipItem.NoneBoxText.SetActive (false);

				BoxTipItem.ClickCollectText.SetActive (true);
				break;
			}
		}

		//只要BoxTipItem相关的属性发生变化，外部事件可能性很多，无法通过ExcuteCommand控制
		public override void NeedDiamondChanged (System.Int32 arg1){
			// Only the role item's text is checked for null, yet both texts receive the same
			// string.
			if (RoleBoxItem.NeedDiamondText != null) {
				var valueString = arg1.ToString ();
				RoleBoxItem.NeedDiamondText.text = valueString;
				BoxTipItem.NeedDiamondText.text = valueString;
			}
		}

		public override void RemainTimeChanged (System.Int32 arg1)
		{
			if (RoleBoxItem.RemainTimeText != null) {
				// The value is in seconds: 3725 gives 3725/3600 = 1, (3725%3600)/60 = 125/60 = 2
				// and 3725%60 = 5, shown as "01:02:05". Hours are not capped, so 90000 shows
				// "25:00:00".
				var valueString = string.Format ("{0:00}:{1:00}:{2:00}", arg1 / 3600, (arg1 % 3600) / 60, arg1 % 60);
				RoleBoxItem.RemainTimeText.text = valueString; 
				BoxTipItem.RemainTimeText.text = valueString; 
			}
		}

		#region Model Binding
		protected override void InitializeViewModel (ViewModel model)
		{
			base.InitializeViewModel (model);
		}

		public override void Bind ()
		{
			base.Bind ();
			//点击Role部分宝箱按钮后的反应，需要反映到boxTipItem的对应操作
			this.BindButtonToHandler (RoleBoxItem.OpenBoxButton, delegate {
				MasterAudio.PlaySound ("NormalButton");
				switch (OpenBoxItem.OpenBoxItemState) {
				case OpenBoxState.HaveBoxNotOpen:
					OpenBoxItem.ExecuteOpenBoxFree ();
					break;
				case OpenBoxState.OpenNotComplete:
					OpenBoxItem.ExecutePayForOpenBox ();
					break;
				case OpenBoxState.OpenComplete:
					OpenBoxItem.ExecuteCollectBox ();
					break;
				default:
					break;
				}
			});

			//点击收取时，宝箱按钮上的反应
			this.BindButtonToHandler (BoxTipItem.OpenBoxButton, delegate {
				MasterAudio.PlaySound ("NormalButton");
				// In the tip copy, both HaveBoxNotOpen and OpenNotComplete go through the same pay
				// command, unlike the role button, which opens for free in HaveBoxNotOpen.
				switch (OpenBoxItem.OpenBoxItemState) {
				case OpenBoxState.HaveBoxNotOpen:
					OpenBoxItem.ExecuteTipScreenPayForOpenBox ();
					break;
				case OpenBoxState.OpenComplete:
					OpenBoxItem.ExecuteCollectBoxAtBoxTipScreen ();
					break;
				case OpenBoxState.OpenNotComplete:
					//支付钻石的优先级大于时间过了直接打开
						OpenBoxItem.ExecuteTipScreenPayForOpenBox ();
					break;
				default:
					break;
				}
			});
			// The lookup happens at bind time, so RoleBoxItem.TargetContent must already be set
			// when Bind runs.
			var BoxBgButton = RoleBoxItem.TargetContent.transform.FindChild ("BoxContainer/BgCase").GetComponent<Button> ();
			this.BindButtonToHandler (BoxBgButton, delegate {
				// The activeSelf check keeps further clicks from starting another timer while the
				// tip is shown; the timer hides it after 2.5 seconds.
				if (OpenBoxItem.OpenBoxItemState == OpenBoxState.CanNotOpen && !BoxIsOpeningTip.activeSelf) {
					BoxIsOpeningTip.SetActive(true);
					Observable.Timer(TimeSpan.FromSeconds(2.5)).Subscribe(_ =>
						{
						BoxIsOpeningTip.SetActive(false);
						});
				}
			});
		}

		public override void RefreshOpenBoxItemExecuted (RefreshOpenBoxItemCommand command)
		{
			base.RefreshOpenBoxItemExecuted (command);
			if (RoleBoxItem.TargetContent == null) {
				//如果没有装boxcontent的gameobject
				return;
			}
		}

		//StateChanged的时候更新界面,HorScreen立马加载后C# UI效果
		public override void OpenBoxItemStateChanged (OpenBoxState arg1)
		{
			// The argument is not used; the state is read from the view model, and both copies are
			// always redrawn together.
			SwitchRoleOpenBoxContentState (OpenBoxItem.OpenBoxItemState);
			SwitchBoxTipOpenBoxContentState (OpenBoxItem.OpenBoxItemState);
		}
		#endregion
	}
}
