/*
 * Restart prompt view. The restart button runs the restart command and plays a click sound. The
 * tutorial button plays the sound and runs the tutorial command. A quit-screen command is turned
 * into a restart click, but only while the screen is active and accepting events. Every change in
 * activity is published as an ActiveBlackBGCmd.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Attributes;
using RenleDor.AEX;
using uFrame.MVVM.Bindings;

namespace RenleDor.AEX
{
	public class RestartScreenView : RestartScreenViewBase
	{
		public UnityEngine.UI.Button RestartButton;
		public UnityEngine.UI.Button TutorialButton;
		public UnityEngine.GameObject PanelButtonForScreen;
		protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
		{
			base.InitializeViewModel(model);
		}

		public override void QuitScreenCmdExecuted(RenleDor.AEX.QuitScreenCmdCommand command)
		{
			base.QuitScreenCmdExecuted(command);
			// Invoking onClick runs the handlers bound to RestartButton in Bind, as a real press
			// would, so quitting here means restarting.
			if (RestartScreen.IsActive && RestartScreen.CanReceiveEvent) {
				RestartButton.onClick.Invoke ();
			}
		}

		public override void Bind()
		{
			base.Bind();

			this.BindButtonToHandler (RestartButton, () => {
				RestartScreen.ExecuteRestartCmd();
			});

			this.BindButtonToHandler (RestartButton, () => {
				DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");
			});

			this.BindButtonToHandler (TutorialButton, () => {
				DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");
			});


			this.BindButtonToHandler (TutorialButton, () => {
				RestartScreen.ExecutePlayTutorialCmd();
			});
		}


		public override void IsActiveChanged(System.Boolean arg1)
		{
			base.IsActiveChanged(arg1);
			// The command carries the new active flag and this screen's view model type.
			var cmd = new RenleDor.AEX.ActiveBlackBGCmd();
			cmd.IsActive = arg1;
			cmd.ScreenType = typeof(RestartScreenViewModel);
			this.Publish(cmd);
		}
	}
}
