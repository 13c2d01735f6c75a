/*
 * Binds the lose screen's buttons to their commands and click sounds. While the tiiService section
 * "ts1ex2-1.firstlose" runs, it stops the leaderboard screen's view model from receiving events,
 * and it lets them through again when that section ends. On activation it requests the character's
 * drop-in animation and lays out the replay button by whether the gun-bag prop was used; the black
 * background follows every activation change.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Serialization;
using RenleDor.AEX;
using UniRx;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM.Bindings;
using UDebug = UnityEngine.Debug;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DarkTonic.MasterAudio;
using UnityEngine.UI;
namespace RenleDor.AEX
{
    public partial class LoseScreenView : LoseScreenViewBase 
    {
        public UnityEngine.UI.Button MainMenuButton;
        public UnityEngine.UI.Button ReplayButton;
        public GameObject PanelButtonForScreen;
        
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        /// <summary>
        /// Bind Overload
        /// Note: Use this function to bind events that don't exist on the view model.  If the event/property
        /// exists on the view model, then this function will be automatically called.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            
            this.BindButtonToCommand(MainMenuButton, LoseScreen.LoseMainMenuCmd);
            this.BindButtonToHandler(MainMenuButton, () =>
            {
                MasterAudio.PlaySound("CloseButton");
            });
            this.BindButtonToHandler(ReplayButton, () =>
            {
                MasterAudio.PlaySound("NormalButton");
            });
            this.BindButtonToCommand(ReplayButton, LoseScreen.LoseReplayCmd);
            // Handlers react only to the one section id and ignore all others.
            LoseScreen.tiiService.On_TiiSectionBegin += (id) =>
            {
                switch (id)
                {
                    case "ts1ex2-1.firstlose":
                        {
                            var menuScreenViewModel = LoseScreen.menuService.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel));
                            // Begin disables receiving and then sets the lock; the end handler
                            // reverses this, clearing the lock before re-enabling receiving.
                            menuScreenViewModel.CanReceiveEvent = false;
                            menuScreenViewModel.ReceiveEventLock = true;
                        }
                        break;
                }
            };

            LoseScreen.tiiService.On_TiiSectionEnd += (id) =>
            {
                switch (id)
                {
                    case "ts1ex2-1.firstlose":
                        {
                            var menuScreenViewModel = LoseScreen.menuService.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel));
                            menuScreenViewModel.ReceiveEventLock = false;
                            menuScreenViewModel.CanReceiveEvent = true;
                        }
                        break;
                }
            };
        }

        /// <summary>
        /// The black background command is published for both true and false, so it follows the
        /// screen's visibility.
        /// </summary>
        public override void IsActiveChanged(bool arg1)
        {
            base.IsActiveChanged(arg1);
            if (arg1)
            {
                var cmd3 = new RequestCharacterInGUICommand();
                cmd3.GUIHolderFlag = "LoseScreen";
                cmd3.AnimationSequenceFlag = "Lose_DropIn";
                Publish(cmd3);
                bool isUsedGunBag = LoseScreen.IsUsingGBProp;
                // When the gun-bag prop was used, the Image is hidden and the text sits at x 0.
                // Otherwise the Image shows and the text moves to x -38.
                ReplayButton.transform.FindChild("Text").rectTransform().anchoredPosition = new Vector2((isUsedGunBag ? 0 : -38), 0);
                ReplayButton.transform.FindChild("Image").gameObject.SetActive(!isUsedGunBag);
            }
            var cmd1 = new ActiveBlackBGCmd();
            cmd1.IsActive = arg1;
            cmd1.ScreenType = typeof(LoseScreenViewModel);
            Publish(cmd1);
        }
    }

}
