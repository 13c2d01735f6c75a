/*
 * Handles ShowPopupScreen events by filling in the injected TutorialPopupScreenViewModel. It makes
 * sure the screen is initialized, then copies the position, callback, image, localized text and
 * popup kind onto the view model and activates it. Setup also makes the instance reachable through
 * the static Instance.
 */
using System;
using I2.Loc;
using UnityEngine;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;



namespace RenleDor.AEX
{
    public class TutorialPopupService : TutorialPopupServiceBase
    {
        [Inject("TutorialPopupScreen")] public TutorialPopupScreenViewModel TutorialPopupScreen;
        public static TutorialPopupService Instance;

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        /// <summary>
        /// Sends InitTutorialCmd only while HaveInitScreen is false; it does not set that flag
        /// itself.
        /// </summary>
        public void TryAddUIContainer()
        {
            if (!TutorialPopupScreen.HaveInitScreen)
            {
                TutorialPopupScreen.ExecuteInitTutorialCmd();   
            }
        }

        public override void ShowPopupScreenHandler(ShowPopupScreen data)
        {
            base.ShowPopupScreenHandler(data);

            if (!TutorialPopupScreen.HaveInitScreen)
            {
                TutorialPopupScreen.ExecuteInitTutorialCmd();
                // When the screen is not yet initialized, InitTutorialCmd is sent first and
                // SetData runs from a three-tick timer instead of inline.
                Observable.Timer(TimeSpan.FromTicks(3)).Subscribe(_ =>
                {
                    SetData(data);
                });
            }
            else
            {
                SetData(data);
            }

        }

        private void SetData(ShowPopupScreen data)
        {
            TutorialPopupScreen.BindAction = data.NextAction;
            TutorialPopupScreen.ExecuteSetContentPosCmd(new PopupContentPos() { Pos = data.Position, LocalScale = data.LocalScale });
            // With no image name, HaveImage becomes false and ImageName keeps its previous value.
            TutorialPopupScreen.HaveImage = !string.IsNullOrEmpty(data.ShowImage);
            if (TutorialPopupScreen.HaveImage)
            {
                TutorialPopupScreen.ImageName = data.ShowImage;
            }
            // Overwrites the event's ShowText with its localized form, prefixed with two
            // full-width spaces when an image is shown, so the event object holds the translated
            // text afterwards.
            if (TutorialPopupScreen.HaveImage)
            {
                data.ShowText = "　　" + ScriptLocalization.Get(data.ShowText);
            }
            else
            {
                data.ShowText = ScriptLocalization.Get(data.ShowText);
            }
            TutorialPopupScreen.Pos = data.Position;
            TutorialPopupScreen.ShowFinger = data.ShowFinger;
            TutorialPopupScreen.ShowTip = data.ShowText;
            // Button shows only the button, Continu only the continue prompt, and None neither;
            // any other value leaves both flags unchanged.
            switch (data.PopupType)
            {
                case PopupType.Button:
                    TutorialPopupScreen.ShowButton = true;
                    TutorialPopupScreen.ShowContinu = false;
                    break;
                case PopupType.Continu:
                    TutorialPopupScreen.ShowButton = false;
                    TutorialPopupScreen.ShowContinu = true;
                    break;
                case PopupType.None:
                    TutorialPopupScreen.ShowButton = false;
                    TutorialPopupScreen.ShowContinu = false;
                    break;
            }
            TutorialPopupScreen.IsActive = true;
            // For every type except None, the click command is published one second later with no
            // Sender.
            if (!data.PopupType.Equals(PopupType.None))
            {
                Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ =>
                {
                    TutorialPopupScreen.BindActionOnClickCmd.OnNext(new BindActionOnClickCmdCommand());
                });
            }
        }
    }
}
