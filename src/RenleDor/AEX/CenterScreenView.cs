/*
 * Hosts the center screen, which uses the Role and Video toggles to switch
 * CenterScreen.CurrentScreenType and slides a Pointer to the selected toggle. Activation changes
 * fan out from IsActiveChanged to the black-background command, the video sub-screen minimap, the
 * mask object, toggle restoration and a one-time save. Start and end events from tiiService lock
 * and release event handling for specific section ids. Bind wires all handlers and shows the
 * container.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.IOC;
using uFrame.Attributes;
using System;
using System.Linq;
using UniRx;

namespace RenleDor.AEX
{
	/// <summary>
	/// A view that supports overriding binding and control configuration
	/// </summary>
	public class CenterScreenView : CenterScreenViewBase
	{
		public Button CloseButton;
		public Toggle RoleToggle;
		public Toggle VideoToggle;
		public Toggle FriendToggle;
		public Toggle RequestToggle;

		public GameObject Pointer;

		public GameObject VideosSubPanel_Viewport;

		public GameObject prefab_mask;
		public GameObject PanelButtonForScreen;

		protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
		{
			base.InitializeViewModel(model);
		}

		public override void QuitScreenCmdExecuted(QuitScreenCmdCommand command)
		{
			base.QuitScreenCmdExecuted(command);
			// CanBack is required in addition, so quitting is ignored while the screen forbids
			// going back.
			if(CenterScreen.IsActive && CenterScreen.CanReceiveEvent && CenterScreen.CanBack)
			{
				CloseButton.onClick.Invoke();
			}
		}

		public override void Bind()
		{
			base.Bind();

			// Closing returns to the main screen, tries to advance anchor tasks "task_015" and
			// "task_011" at step 3, then plays the close sound.
			this.BindButtonToHandler(CloseButton, new Action(()=>{
				CenterScreen.CloseToMain.OnNext(new CloseToMainCommand(){});
				TaskManager.Instance.TryStepNextAnchorTask("task_015",3);
				TaskManager.Instance.TryStepNextAnchorTask("task_011",3);
				DarkTonic.MasterAudio.MasterAudio.PlaySound("CloseButton");
			}));

			// The two toggles are kept mutually exclusive by hand. The screen type changes only
			// when it differs, so reselecting the same toggle replays neither the command nor the
			// sound. Child 1 of each toggle is shown only while that toggle is on.
			this.BindToggleToHandler(RoleToggle, new Action<bool>((b)=>{
				if(b)
				{
					VideoToggle.isOn = false;
					if(CenterScreen.CurrentScreenType != typeof(RoleScreenViewModel))
					{
						CenterScreen.ExecuteChangeCurrentScreenType(typeof(RoleScreenViewModel));
						DarkTonic.MasterAudio.MasterAudio.PlaySound("SwitchButton");
					}

					// SetUpdate(true) runs the tween on unscaled time, so the pointer still moves
					// when Time.timeScale is 0.
					Pointer.transform.DOLocalMoveY(RoleToggle.transform.localPosition.y,0.5f).SetUpdate(true);

					RoleToggle.transform.GetChild(1).gameObject.SetActive(true);

				}
				else{
					RoleToggle.transform.GetChild(1).gameObject.SetActive(false);
				}

			}));

			this.BindToggleToHandler(VideoToggle, new Action<bool>((b)=>{
				if(b)
				{
					RoleToggle.isOn = false;
					// The video screen is selected only when the role screen is current; any other
					// current type is left unchanged.
					if(CenterScreen.CurrentScreenType == typeof(RoleScreenViewModel))
					{
						CenterScreen.ExecuteChangeCurrentScreenType(typeof(VideoScreenViewModel));
						DarkTonic.MasterAudio.MasterAudio.PlaySound("SwitchButton");
					}

					Pointer.transform.DOLocalMoveY(VideoToggle.transform.localPosition.y, 0.5f).SetUpdate(true);

					VideoToggle.transform.GetChild(1).gameObject.SetActive(true);

				}
				else{
					VideoToggle.transform.GetChild(1).gameObject.SetActive(false);
				}
			}));

			// These handlers are added on every Bind call.
			CenterScreen.tiiService.On_TiiSectionBegin += SetCenterForTiiStart;
			CenterScreen.tiiService.On_TiiSectionEnd += SetCenterForTiiEnd;

			ScreenUIContainer.SetActive(true);
		}

		/// <summary>
		/// Deactivates every child screen whose runtime type differs from type, then activates the
		/// first match with OpenType 1. Further screens of the same type keep their state, and if
		/// nothing matches, all the others end up inactive.
		/// </summary>
		public void OpenCenterChildScreen(Type type)
		{
			var list = CenterScreen.CenterScreens;
			var open = list.FirstOrDefault(s=>s.GetType() == type);

			list.Where(s=>s.GetType() != type).ToList().ForEach(s=>{
				s.IsActive = false;
			});

			if(open != null)
			{
				open.OpenType = 1;
				open.IsActive = true;
			}
		}

		/// <summary>
		/// Each VideoSubScreenViewModel in the list receives ActiveMinMapCmd 0.2 seconds after the
		/// activity change.
		/// </summary>
		public void ActiveVideoSubScreen(bool arg1)
		{
			for(int i = 0;i < CenterScreen.CenterScreens.Count;i++)
			{
				if(CenterScreen.CenterScreens[i].GetType() == typeof(VideoSubScreenViewModel))
				{
					var videoSub = CenterScreen.CenterScreens[i] as VideoSubScreenViewModel;
					Observable.Timer(TimeSpan.FromSeconds(0.2)).Subscribe(_=>{
						videoSub.ExecuteActiveMinMapCmd(arg1);
					});
				}
			}
		}
		
		public override void IsActiveChanged(bool arg1)
		{
			base.IsActiveChanged(arg1);

			// The black background is told to follow this screen's activity.
			ActiveBlackBGCmd cmd = new ActiveBlackBGCmd();
			cmd.IsActive = arg1;
			cmd.ScreenType = typeof(CenterScreenViewModel);
			this.Publish(cmd);

			ActiveVideoSubScreen(arg1);
			if(arg1)
			{
				prefab_mask.SetActive(true);
			}
			else{
				// The mask hides only if the screen is still inactive one second later, so
				// reopening within that second keeps it visible.
				Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_=>{
					if(!CenterScreen.IsActive)
					{
						prefab_mask.SetActive(false);
					}
				});
			}

			// Toggle restoration is deferred rather than run inside this callback. Setting isOn
			// fires the toggle handler only if the value actually changes.
			Observable.Timer(TimeSpan.FromTicks(1)).Subscribe(_=>{
				if(arg1)
				{
					if(CenterScreen.CurrentScreenType == typeof(RoleScreenViewModel))
					{
						RoleToggle.isOn = true;
					}
					else if(CenterScreen.CurrentScreenType == typeof(VideoScreenViewModel))
					{
						VideoToggle.isOn = true;
					}
					CenterScreen.RefreshScreenCmd.OnNext(new RefreshScreenCmdCommand());
				}
			});

			// The save is published once per close and only when requested; the flag is cleared so
			// that later closes do not save again.
			if(!arg1 && CenterScreen.ShouldSaveWhenClose)
			{
				this.Publish(new D_Save());
				CenterScreen.ShouldSaveWhenClose = false;
			}
		}
		
		public override void GUIAnimationFlagChanged (string arg1)
		{
			switch(arg1)
			{
				case "Open_Start":
				{
					break;
				}
				// Once the open animation ends, the view asks for the character to drop into the
				// "CenterScreenRolePanel" holder.
				case "Open_Ended":
				{
					var command = new RequestCharacterInGUICommand();
					command.GUIHolderFlag = "CenterScreenRolePanel";
					command.AnimationSequenceFlag = "DropInCenter";
					this.Publish(command);
					break;
				}
			}
		}

		/// <summary>
		/// Only section "ts3ex3-1" disables and locks event receipt; any other id is ignored.
		/// </summary>
		public void SetCenterForTiiStart(string id)
		{
			switch(id)
			{
				case "ts3ex3-1":
				{
					CenterScreen.CanReceiveEvent = false;
					CenterScreen.ReceiveEventLock = true;
					break;
				}
			}
		}

		/// <summary>
		/// Only the end of section "ts3ex3-7" releases the lock set for "ts3ex3-1" and re-enables
		/// events.
		/// </summary>
		public void SetCenterForTiiEnd(string id)
		{
			switch(id)
			{
				case "ts3ex3-7":
				{
					CenterScreen.ReceiveEventLock = false;
					CenterScreen.CanReceiveEvent = true;
					break;
				}
			}
		}
	}
}
