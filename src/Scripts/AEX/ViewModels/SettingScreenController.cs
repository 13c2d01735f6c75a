/*
 * Carries the settings screen's behaviour. It copies the account details into the view model,
 * reads the two sound switches from PlayerPrefs, and navigates back to the main screen. It runs
 * Facebook linking and unlinking through published commands whose callbacks update the view model,
 * signs in through Unity's Social API, and starts the stage tutorial. Each override calls its base
 * method first.
 */
using I2.Loc;
using UnityEngine;

namespace RenleDor.AEX
{
    public class SettingScreenController : SettingScreenControllerBase
    {
        public SettingScreenController()
        {
        }

        public override void InitSettingScreenCmd(SettingScreenViewModel viewModel)
        {
            base.InitSettingScreenCmd(viewModel);
            UserCommonInfo info = DataService.instance.UserCommonInfo;
            viewModel.PlayFabID = info.PlayFabId;
            viewModel.UserName = info.DisplayName;
            // Facebook counts as linked whenever the stored id is non-empty; a null id and an
            // empty id both mean unlinked.
            viewModel.SuccessLinkFaceBook = !string.IsNullOrEmpty(info.FacebookId);
            viewModel.LinkedGooglePlay = Social.localUser.authenticated;
        }

        // The switches as last set; the view's toggles switch the music and the effects and keep them (SoundIsOn, EffectIsOn).
        public override void RefreshScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.RefreshScreenCmd(viewModel);

            var viewModel_2 = viewModel as SettingScreenViewModel;
            // A missing key reads as "True", so both switches start on. Any other stored text,
            // such as "False", counts as off.
            viewModel_2.EffectIsOn = PlayerPrefs.GetString("Effect", "True") == "True";
            viewModel_2.SoundIsOn = PlayerPrefs.GetString("Sound", "True") == "True";
        }

        public override void BackToMain(SettingScreenViewModel viewModel)
        {
            base.BackToMain(viewModel);
            Publish(new RequestMenuScreenCommand { ScreenType = typeof(MainScreenViewModel), IsFixed = true });
        }

        public override void LinkFaceBook(SettingScreenViewModel viewModel)
        {
            base.LinkFaceBook(viewModel);
            // The waiting state is entered before publishing and left in both callbacks, so
            // success and failure each clear it.
            MenuService.Instance.EnterWaitingLinkFaceBookState(true);
            var cmd = new D_LinkFacebook();
            cmd.SuccessCallback = s =>
            {
                MenuService.Instance.EnterWaitingLinkFaceBookState(false);
                // On this reply the data service reloads before the view model shows the link as
                // made.
                if (s == "#need_reload")
                {
                    DataService.instance.Reload();
                }
                viewModel.SuccessLinkFaceBook = true;
                Publish(new Noti_PostNotification { Content = ScriptLocalization.Get("Noti/LOC_Noti_Link_FB_Success") });
            };
            cmd.FailureCallback = (eStr, eCode) =>
            {
                MenuService.Instance.EnterWaitingLinkFaceBookState(false);
                Publish(new Noti_PostNotification { Content = ScriptLocalization.Get("Noti/LOC_Noti_Link_FB_Failed") });
            };
            // Publishing comes last so the command already carries both callbacks when it is
            // handled.
            Publish(cmd);
        }

        public override void LinkOutFaceBookCmd(SettingScreenViewModel viewModel)
        {
            base.LinkOutFaceBookCmd(viewModel);
            MenuService.Instance.EnterWaitingLinkFaceBookState(true);
            var cmd = new D_UnlinkFacebook();
            cmd.SuccessCallback = s =>
            {
                MenuService.Instance.EnterWaitingLinkFaceBookState(false);
                // the next start signs in with the device again
                PlayerPrefs.SetInt(PlayerPrefId.FACEBOOK_LOGIN_PATH_PRIORITY, 0);
                viewModel.SuccessLinkFaceBook = false;
            };
            // A failed unlink only leaves the waiting state. The view model still shows the link,
            // and no notification is posted.
            cmd.FailureCallback = e => MenuService.Instance.EnterWaitingLinkFaceBookState(false);
            Publish(cmd);
        }

        // Unity's Social API signs in only: signed in, the switch stays on.
        public override void LogInOutGooglePlayCmd(SettingScreenViewModel viewModel)
        {
            base.LogInOutGooglePlayCmd(viewModel);
            if (!Social.localUser.authenticated)
            {
                // The callback stores the sign-in result, so a failed attempt leaves the switch
                // off.
                Social.localUser.Authenticate(success => viewModel.LinkedGooglePlay = success);
            }
        }

        public override void StartTutorialCmd(SettingScreenViewModel viewModel)
        {
            base.StartTutorialCmd(viewModel);
            DataService.instance.StartStageTutorial();
        }
    }
}
