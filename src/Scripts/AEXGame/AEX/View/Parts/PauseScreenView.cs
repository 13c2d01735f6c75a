/*
 * Drives the pause screen: each button fires its view-model command and plays a click sound. The
 * sound and effect toggles mute or unmute the music playlist and the "SFX" bus, store the choice
 * on the view model and swap their on/off images. Each time the screen's active state changes, it
 * publishes a black-background command carrying that state. On opening, it also refreshes the
 * screen, copies the stored sound settings onto the toggles and requests a "Pause" character
 * animation. A quit command resumes play by simulating a click on Resume.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;

namespace RenleDor.AEX
{
    public class PauseScreenView : PauseScreenViewBase
    {
		public Button MenuButton;
		public Button ReplayButton;
		public Button ResumeButton;
        public Toggle SoundToggle, EffectToggle;
        public GameObject SoundCloseImage, SoundOpenImage;
        public GameObject EffectCloseImage, EffectOpenImage;
        public GameObject PanelButtonForScreen;

		protected override void InitializeViewModel(ViewModel model)
		{
			base.InitializeViewModel(model);
		}

		public override void QuitScreenCmdExecuted (QuitScreenCmdCommand command)
		{
			base.QuitScreenCmdExecuted (command);

			// Resume is simulated only while the screen is shown and accepting events, so a quit
			// command at any other time does nothing; invoking onClick runs both the bound resume
			// command and the click sound.
			if (PauseScreen.IsActive && PauseScreen.CanReceiveEvent == true) {
				ResumeButton.onClick.Invoke ();
			}
		}

		public override void Bind()
		{
			base.Bind();
			// put any custom binding logic only called the first time this is initialized or re-initialized here... 

			this.BindButtonToCommand (MenuButton, PauseScreen.PauseMainMenuCmd);

			this.BindButtonToHandler (MenuButton, () => {
				#region Audio effect
				DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");
				#endregion
			});

			this.BindButtonToCommand (ReplayButton, PauseScreen.PauseReplayCmd);
			this.BindButtonToHandler (ReplayButton, () => {
				#region Audio effect
				DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");
				#endregion
			});

			this.BindButtonToCommand (ResumeButton, PauseScreen.PauseResumeCmd);
			this.BindButtonToHandler (ResumeButton, () => {
				#region Audio effect
				DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");
				#endregion
			});

            this.BindToggleToHandler(SoundToggle, (b) => {
				#region Audio effect
				DarkTonic.MasterAudio.MasterAudio.PlaySound("ToggleButton");
				#endregion

                if (b)
                {
                	DarkTonic.MasterAudio.MasterAudio.UnmutePlaylist();
                }
                else
                {
                	DarkTonic.MasterAudio.MasterAudio.MutePlaylist();
                }

                // The guard skips writing the value back when the view model already holds it, for
                // example when IsActiveChanged has just copied SoundIsOn onto the toggle.
                if (PauseScreen.SoundIsOn != b)
                {
                    PauseScreen.SoundIsOn = b;
                }
                OnSwitch(SoundToggle, b, SoundOpenImage, SoundCloseImage);
            });
            // The handler only runs on later changes, so the images are set here to match the
            // toggle's state at bind time.
            OnSwitch(SoundToggle, SoundToggle.isOn, SoundOpenImage, SoundCloseImage);

            this.BindToggleToHandler(EffectToggle, (b) => {
				#region Audio effect
				DarkTonic.MasterAudio.MasterAudio.PlaySound("ToggleButton");
				#endregion

                if (b)
                {
                	DarkTonic.MasterAudio.MasterAudio.UnmuteBus("SFX");
                }
                else
                {
                	DarkTonic.MasterAudio.MasterAudio.MuteBus("SFX");
                }

                if (PauseScreen.EffectIsOn != b)
                {
                    PauseScreen.EffectIsOn = b;
                }
                OnSwitch(EffectToggle, b, EffectOpenImage, EffectCloseImage);
            });
            OnSwitch(EffectToggle, EffectToggle.isOn, EffectOpenImage, EffectCloseImage);
		}

        /// <summary>
        /// Shows exactly one of the two images: with b true, open is shown and close is hidden;
        /// with b false, the reverse.
        /// </summary>
        public void OnSwitch(Toggle toggle, bool b, GameObject open, GameObject close)
        {
            open.SetActive(b);
            close.SetActive(!b);
        }

        public override void PauseMainMenuCmdExecuted (PauseMainMenuCmdCommand command)
		{
            // Sets game time back to normal speed (scale 1) when leaving through the main menu;
            // replay does the same below.
            Time.timeScale = 1f;
        }

		public override void PauseReplayCmdExecuted (PauseReplayCmdCommand command)
		{
            Time.timeScale = 1f;
        }

		public override void IsActiveChanged (bool arg1)
		{
			base.IsActiveChanged(arg1); 

            // Published on both open and close, with IsActive carrying the new state and no delay,
            // so the background follows this screen.
            ActiveBlackBGCmd cmd = new ActiveBlackBGCmd();
            cmd.IsActive = arg1;
            cmd.ScreenType = typeof(PauseScreenViewModel);
            cmd.DelayTime = 0f;
            Publish(cmd);

			if (arg1) {
				// refresh screen
				PauseScreen.ExecuteRefreshScreenCmd ();
                // This runs after the refresh, so the toggles show the stored values as they stand
                // after it; a toggle whose value changes fires its handler, which reapplies the
                // mute state.
                SoundToggle.isOn = PauseScreen.SoundIsOn;
                EffectToggle.isOn = PauseScreen.EffectIsOn;

                // Sent only on opening; it asks for the character in the "PauseScreen" holder to
                // play the "Pause" sequence.
                RequestCharacterInGUICommand cmd2 = new RequestCharacterInGUICommand();
                cmd2.GUIHolderFlag = "PauseScreen";
                cmd2.AnimationSequenceFlag = "Pause";
                Publish(cmd2);
			}
		}

		public override void OnOpenAnimEnd ()
		{
			base.OnOpenAnimEnd ();
		}

		public override void OnCloseAnimEnd ()
		{
			base.OnCloseAnimEnd ();
		}
	}
}
