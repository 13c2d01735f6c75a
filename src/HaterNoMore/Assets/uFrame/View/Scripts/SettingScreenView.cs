/*
 * Drives the settings screen: it wires buttons and toggles to view-model commands, sound muting,
 * account linking, language choice and purchase restore, and keeps the widgets in step with
 * view-model state. Bind does the wiring, and it also fixes some layout and pulls the saved sound
 * and effect state into the toggles. Setting a toggle's isOn runs its handler, so the all-sound
 * button, Bind and IsActiveChanged all go through those handlers. Property-change overrides then
 * update text, localization terms and layout as the view model changes. Activation and
 * animation-end flags are published as commands for the background and the on-screen character.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.IOC;
using uFrame.MVVM.Bindings;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using DarkTonic.MasterAudio;
using I2.Loc;
using PogoTools;
using System;
using DG.Tweening.Core;
namespace RenleDor.AEX
{
    public class SettingScreenView : SettingScreenViewBase
    {
        public UnityEngine.UI.Toggle SoundToggle;
        
        public UnityEngine.UI.Toggle EffectToggle;
        
        public UnityEngine.UI.Button AllSoundButton;
        
        public UnityEngine.GameObject SoundOpenImage;
        
        public UnityEngine.GameObject SoundCloseImage;
        
        public UnityEngine.GameObject EffectOpenImage;
        
        public UnityEngine.GameObject EffectCloseImage;
        
        public UnityEngine.UI.Button LinkFaceBookButton;
        
        public UnityEngine.UI.Button LoginGoogleButton;
        
        public UnityEngine.UI.Button CloseButton;
        
        public UnityEngine.GameObject PanelButtonForScreen;
        
        public UnityEngine.UI.Text LinkFaceBookText;
        
        public UnityEngine.UI.Text LinkGoogleText;
        
        public UnityEngine.UI.Text VersionText;
        
        public UnityEngine.UI.Button[] LanguageButtons;
        
        public UnityEngine.UI.Text Text_Rule;
        
        public UnityEngine.UI.Button RegistNameButton;
        
        public UnityEngine.UI.Text PlayFabID;
        
        public UnityEngine.UI.Text UserName;
        
        public UnityEngine.UI.Text UserNameTitle;
        
        private UnityEngine.Animator AllMessageButtonAnimator;
        
        private UnityEngine.Animator AllSoundButtonAnimator;
        
        public UnityEngine.Transform UIDContent;
        
        public UnityEngine.Transform NameContent;
        
        public UnityEngine.UI.Button RestoreButton;
        
        public UnityEngine.GameObject LoadingPanelPrefab;
        
        public UnityEngine.GameObject LoadingPanel;
        
        public UnityEngine.UI.Button MailButton;
        
        public UnityEngine.GameObject Menucanvace;
        
        /// <summary>
        /// Places the user name just right of its title, keeping its y and setting z to 0; for
        /// example a title preferredWidth of 120 gives x = 135. The work runs in a one-tick timer
        /// callback, so the width is read when the callback fires rather than during the call.
        /// </summary>
        private void SetUserNameTextPos()
        {
            UniRx.ObservableExtensions.Subscribe<long>(UniRx.Observable.Timer(System.TimeSpan.FromTicks(1)), ( _ ) =>
            {
                UserName.transform.rectTransform().anchoredPosition3D = new UnityEngine.Vector3(UserNameTitle.preferredWidth + 15, UserName.transform.rectTransform().anchoredPosition3D.y, 0f);
            }
            );
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        /// <summary>
        /// Only the false case does anything: it hides the restore text and button found by child
        /// name under ScreenUIContainer, and moves the builder name and email texts to fixed y
        /// positions to fill the gap.
        /// </summary>
        private void HideAndShowRestore(bool active)
        {
            if ( ! active )
            {
                ScreenUIContainer.transform.FindChild("RestoreText").gameObject.SetActive(false);
                ScreenUIContainer.transform.FindChild("RestoreTransaction").gameObject.SetActive(false);
                UnityEngine.RectTransform builderNameText = ScreenUIContainer.transform.FindChild("BuilderNameText").rectTransform();
                builderNameText.anchoredPosition3D = new UnityEngine.Vector3(builderNameText.anchoredPosition3D.x, -108.6f, 0f);
                UnityEngine.RectTransform emailText = ScreenUIContainer.transform.FindChild("EmailText").rectTransform();
                emailText.anchoredPosition3D = new UnityEngine.Vector3(emailText.anchoredPosition3D.x, -159.4f, 0f);
            }
        }
        
        /// <summary>
        /// Sets the all-sound button's animator flag to true when either toggle is on and to false
        /// only when both are off. If the animator was disabled, it is switched on just for the
        /// SetBool call and switched off again, so its enabled state ends as it started.
        /// </summary>
        public void SoundButtonSet()
        {
            bool isAnimatorEnabled = AllSoundButtonAnimator.enabled;
            if (SoundToggle.isOn || EffectToggle.isOn)
            {
                if ( ! isAnimatorEnabled )
                {
                    AllSoundButtonAnimator.enabled = true;
                }
                AllSoundButtonAnimator.SetBool("SettingButtonSwitch", true);
                if ( ! isAnimatorEnabled )
                {
                    AllSoundButtonAnimator.enabled = false;
                }
            }
            else
            {
                if ( ! isAnimatorEnabled )
                {
                    AllSoundButtonAnimator.enabled = true;
                }
                AllSoundButtonAnimator.SetBool("SettingButtonSwitch", false);
                if ( ! isAnimatorEnabled )
                {
                    AllSoundButtonAnimator.enabled = false;
                }
            }
        }
        
        /// <summary>
        /// Simulates a close click only while the screen is active, accepting events and allowed to
        /// go back. The click runs both handlers bound to CloseButton: the back-to-main command and
        /// the task step with its sound.
        /// </summary>
        public override void QuitScreenCmdExecuted(QuitScreenCmdCommand command)
        {
            base.QuitScreenCmdExecuted(command);
            if ((SettingScreen.IsActive && SettingScreen.CanReceiveEvent && SettingScreen.CanBack))
            {
                CloseButton.onClick.Invoke();
            }
        }
        
        public override void Bind()
        {
            base.Bind();

            // The restore entries are hidden and the FaceBook button is moved to y 72 with height
            // 70. The Google button is hidden but keeps its handler.
            UnityEngine.RectTransform rectTrans = this.LinkFaceBookButton.rectTransform();
            HideAndShowRestore(false);
            rectTrans.anchoredPosition3D = new UnityEngine.Vector3(rectTrans.anchoredPosition3D.x, 72f, 0f);
            rectTrans.sizeDelta = new UnityEngine.Vector2(rectTrans.sizeDelta.x, 70);
            LoginGoogleButton.gameObject.SetActive(false);
            this.BindButtonToHandler(LoginGoogleButton, () =>
            {
                SettingScreen.ExecuteLogInOutGooglePlayCmd();
            }
            );
            // Builds the loading panel the first time waiting turns true, under Menucanvace, at
            // unit scale, with zero offsets so it stretches over its parent. Later true values
            // reactivate the same panel, and false hides it if it exists.
            UniRx.ObservableExtensions.Subscribe<bool>(SettingScreen.IsWaitingFaceBook, ( b ) =>
            {
                if ( b )
                {
                    if (LoadingPanel == null)
                    {
                        LoadingPanel = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(LoadingPanelPrefab);
                        LoadingPanel.transform.SetParent(Menucanvace.transform);
                        LoadingPanel.transform.localScale = UnityEngine.Vector3.one;
                        (LoadingPanel.transform.rectTransform()).anchoredPosition3D = UnityEngine.Vector3.zero;
                        (LoadingPanel.transform.rectTransform()).offsetMax = UnityEngine.Vector2.zero;
                        (LoadingPanel.transform.rectTransform()).offsetMin = UnityEngine.Vector2.zero;
                    }
                    else
                    {
                        LoadingPanel.SetActive(true);
                    }
                }
                else
                {
                    if (LoadingPanel != null)
                    {
                        LoadingPanel.SetActive(false);
                    }
                }
            }
            );
            
            this.BindButtonToHandler(MailButton, () =>
            {
                Application.OpenURL("mailto:support@studio.example");
            }
            );
            this.BindButtonToCommand<BackToMainCommand>(CloseButton, SettingScreen.BackToMain);
            this.BindButtonToHandler(this.CloseButton, () =>
            {
                TaskManager.Instance.TryStepNextAnchorTask("task_001", 3);
                TaskManager.Instance.TryStepNextAnchorTask("task_002", 3);
                MasterAudio.PlaySound("CloseButton");
            }
            );
            // Each toggle handler updates its open/close images, runs its view-model command,
            // refreshes the all-sound button, changes mute state in MasterAudio and stores the new
            // value back on the view model.
            this.BindToggleToHandler(SoundToggle, ( b ) =>
            {
                OnSwitch(SoundToggle, b, SoundOpenImage, SoundCloseImage);
                SettingScreen.ExecuteSoundSwitchCmd(b);
                SoundButtonSet();
                MasterAudio.PlaySound("ToggleButton");
                if ( b )
                {
                    MasterAudio.UnmutePlaylist();
                }
                else
                {
                    MasterAudio.MutePlaylist();
                }
                SettingScreen.SoundIsOn = b;
            }
            );
            this.BindToggleToHandler(EffectToggle, ( b ) =>
            {
                OnSwitch(EffectToggle, b, EffectOpenImage, EffectCloseImage);
                SettingScreen.ExecuteEffectSwitchCmd(b);
                SoundButtonSet();
                EffectToggle.isOn = b;
                if ( b )
                {
                    MasterAudio.UnmuteBus("SFX");
                }
                else
                {
                    MasterAudio.MuteBus("SFX");
                }
                SettingScreen.EffectIsOn = b;
                MasterAudio.PlaySound("ToggleButton");
            }
            );
            // This has to be assigned before isOn is set from the view model further down, because
            // the toggle handlers fired there call SoundButtonSet, which uses this animator.
            AllSoundButtonAnimator = AllSoundButton.GetComponent<Animator>();
            // Turns both toggles off when both are on, and turns both on in every other case; the
            // toggle handlers do the muting. A setter only fires a handler when the value changes.
            // For example, with sound on and effects off, only the effect handler runs.
            this.BindButtonToHandler(AllSoundButton, () =>
            {
                if (SoundToggle.isOn && EffectToggle.isOn)
                {
                    SoundToggle.isOn = false;
                    EffectToggle.isOn = false;
                }
                else
                {
                    SoundToggle.isOn = true;
                    EffectToggle.isOn = true;
                }

                MasterAudio.PlaySound("ToggleButton");
            }
            );
            // Links the account when no link has succeeded yet, and unlinks it otherwise.
            this.BindButtonToHandler(LinkFaceBookButton, () =>
            {
                TaskManager.Instance.TryStepNextAnchorTask("task_002", 2);
                if (!SettingScreen.SuccessLinkFaceBook)
                {
                    SettingScreen.LinkFaceBook.OnNext(new LinkFaceBookCommand());
                }
                else
                {
                    SettingScreen.LinkOutFaceBookCmd.OnNext(new LinkOutFaceBookCmdCommand());
                }
                MasterAudio.PlaySound("NormalButton");
            }
            );
            this.BindButtonToHandler(RestoreButton, () =>
            {
                MasterAudio.PlaySound("NormalButton");
                PurchaserManager.Instance.RestorePurchases();
            });
            // A button's language is its GameObject name minus the first nine characters. Buttons
            // whose language is not in the localization list are disabled and shown unselected,
            // and get no handler. The rest are marked selected when they match the current
            // language.
            var languageList = LocalizationManager.GetAllLanguages();
            for ( int i = 0; i < LanguageButtons.Length; ++i )
            {
                string Language = LanguageButtons[i].gameObject.name.Substring(9);
                if (!languageList.Contains(Language))
                {
                    LanguageButtons[i].enabled = false;
                    ChangeLanguageButtonState(LanguageButtonState.UnSelect, LanguageButtons[i]);
                }
                else
                {
                    if ( LocalizationManager.CurrentLanguage != Language )
                    {
                        ChangeLanguageButtonState(LanguageButtonState.UnSelect, LanguageButtons[i]);
                    }
                    else
                    {
                        ChangeLanguageButtonState(LanguageButtonState.Select, LanguageButtons[i]);
                    }
                    // The loop index is copied because C# for loops share one variable across
                    // iterations. A closure over i would see its final value.
                    int index = i;
                    this.BindButtonToHandler(LanguageButtons[index], () =>
                    {
                        ClicToChangeLanguage(LanguageButtons[index], Language);
                        MasterAudio.PlaySound("NormalButton");
                    }
                    );
                }
            }
            // The refresh runs before the toggles are set, so they read the view model's current
            // SoundIsOn and EffectIsOn.
            SettingScreen.ExecuteRefreshScreenCmd();
            SoundToggle.isOn = SettingScreen.SoundIsOn;
            EffectToggle.isOn = SettingScreen.EffectIsOn;

            VersionText.text = Application.version + " (" + BuildNumberReader.BuildNumber + ")";

            Debug.Log("Application.dataPath = " + Application.dataPath);

            // Re-lays out the user name after a language change, since the title width may change
            // with the new text.
            MenuService.Instance.ChangeLanguageEvent += this.SetUserNameTextPos;
        }

        /// <summary>
        /// Returns early if the language is no longer available. Otherwise it sets the current
        /// language and publishes a user-data update that stores it under the "language" key, with
        /// callbacks that only log. It then marks this button selected and all others unselected,
        /// and finally publishes ChangeCurrentLanguageCommand.
        /// </summary>
        private void ClicToChangeLanguage(Button button, string Language)
        {
            var languageList = LocalizationManager.GetAllLanguages();
            if (!languageList.Contains(Language))
            {
                return;
            }
            LocalizationManager.CurrentLanguage = Language;
            PF_UpdateUserData updateUserData = new PF_UpdateUserData();
            updateUserData.IsSet = true;
            updateUserData.Change = new Dictionary<string, string>() { { "language", Language } };
            updateUserData.SuccessCallback = ( s ) =>
            {
                PRDebug.TagLog("Set Language Success", Color.green, s);
            };
            updateUserData.FailureCallback = ( f ) =>
            {
                PRDebug.TagLog("Set Language Failed", Color.green, f);
            };
            Publish(updateUserData);
            for (int i = 0;i < LanguageButtons.Length;++i)
            {
                if (button != LanguageButtons[i])
                {
                    ChangeLanguageButtonState(LanguageButtonState.UnSelect, LanguageButtons[i]);
                }
                else
                {
                    ChangeLanguageButtonState(LanguageButtonState.Select, LanguageButtons[i]);
                }
            }
            Publish(new ChangeCurrentLanguageCommand());
        }

        /// <summary>
        /// Expects a Text component on the button's own object and at least one child, whose first
        /// child shows the selection. Selected buttons get fully opaque black text, and unselected
        /// ones get black at 0.7 alpha.
        /// </summary>
        private void ChangeLanguageButtonState(LanguageButtonState state,Button button) 
        {
            switch(state)
            {
                case LanguageButtonState.Select:
                    button.transform.GetChild(0).gameObject.SetActive(true);
                    button.GetComponent<Text>().color = new Color(0f, 0f, 0f, 1f);
                    break;
                case LanguageButtonState.UnSelect:
                    button.transform.GetChild(0).gameObject.SetActive(false);
                    button.GetComponent<Text>().color = new Color(0f, 0f, 0f, 0.7f);
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Runs the init command before placing the user name, so the placement callback sees the
        /// state the command sets up.
        /// </summary>
        public override void AfterBind()
        {
            base.AfterBind();
            SettingScreen.ExecuteInitSettingScreenCmd();
            SetUserNameTextPos();
        }
        
        public void OnSwitch(UnityEngine.UI.Toggle toggle, bool b, UnityEngine.GameObject open, UnityEngine.GameObject close)
        {
            open.SetActive(b);
            close.SetActive(!b);
        }
        
        /// <summary>
        /// Picks the logout term when linked and the login term otherwise. SetTerm is called only
        /// when the term actually differs.
        /// </summary>
        public override void SuccessLinkFaceBookChanged(bool arg1)
        {
            string localize_term = null;
            
            if ( arg1 )
            {
                localize_term = "LOC_Logout with FaceBook";
            }
            else
            {
                localize_term = "LOC_Login with FaceBook";
            }
            
            Localize localize = LinkFaceBookText.GetComponent<Localize>();
            if ( (localize.Term != localize_term) )
            {
                localize.SetTerm(localize_term);
            }
        }
        
        /// <summary>
        /// Tells the shared black background to show or hide with this screen, identified by the
        /// view-model type. On activation it resyncs the toggles and calls SoundButtonSet directly,
        /// because setting isOn to its current value fires no handler and would leave the button
        /// animator unchanged.
        /// </summary>
        public override void IsActiveChanged(bool arg1)
        {
            base.IsActiveChanged(arg1);

            ActiveBlackBGCmd blackBG = new ActiveBlackBGCmd() {IsActive = arg1, ScreenType = typeof(SettingScreenViewModel)};
            Publish(blackBG);
            
            if ( arg1 )
            {
                SettingScreen.ExecuteRefreshScreenCmd();
                SoundToggle.isOn = SettingScreen.SoundIsOn;
                EffectToggle.isOn = SettingScreen.EffectIsOn;
                SoundButtonSet();
            }
        }
        
        /// <summary>
        /// When the open animation ends, the character is hidden on this screen. When the close
        /// animation ends, the character rolls back in on the main screen. Any other flag is
        /// ignored.
        /// </summary>
        public override void GUIAnimationFlagChanged(string arg1)
        {
            switch ( arg1 )
            {
                case "Open_Ended":
                    RequestCharacterInGUICommand cmd = new RequestCharacterInGUICommand();
                    cmd.GUIHolderFlag = "SettingScreen";
                    cmd.AnimationSequenceFlag = "Hide";
                    Publish(cmd);
                    break;
                case "Close_Ended":
                    cmd = new RequestCharacterInGUICommand();
                    cmd.GUIHolderFlag = "MainScreen";
                    cmd.AnimationSequenceFlag = "RollIn";
                    Publish(cmd);
                    break;
            }
        }
        
        public override void PlayFabIDChanged(string arg1)
        {
            PlayFabID.text = arg1;
        }
        
        /// <summary>
        /// A null or empty name keeps the previous text. The name row is shown only when the user
        /// can no longer modify the name.
        /// </summary>
        public override void UserNameChanged(string arg1)
        {
            if ( !string.IsNullOrEmpty(arg1) )
            {
                UserName.text = arg1;
            }
            SetNameAndUIDContent(!DataService.instance.UserCommonInfo.CanModifyUserName);
        }
        
        /// <summary>
        /// The UID row always sits at y -146. When a name is shown, its row is placed above it at y
        /// -117.
        /// </summary>
        public void SetNameAndUIDContent(bool haveName)
        {
            if ( haveName )
            {
                NameContent.gameObject.SetActive(true);
                UIDContent.rectTransform().anchoredPosition3D = new UnityEngine.Vector3(67f, -146f, 0f);
                NameContent.rectTransform().anchoredPosition3D = new UnityEngine.Vector3(67f, -117f, 0f);
            }
            else
            {
                NameContent.gameObject.SetActive(false);
                UIDContent.rectTransform().anchoredPosition3D = new UnityEngine.Vector3(67f, -146f, 0f);
            }
        }
        
        public override void EffectChanged(bool arg1)
        {
        }
        
        public override void SoundChanged(bool arg1)
        {
        }
        
        public override void LinkedGooglePlayChanged(bool arg1)
        {
        }
        /// <summary>
        /// Chooses the visual state that ChangeLanguageButtonState applies to a language button.
        /// </summary>
        public enum LanguageButtonState 
        {
            Select,
            UnSelect
        }
    }
}
