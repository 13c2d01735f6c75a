/*
 * Handles the buy-tip prompt's commands: buying diamonds sends the player to the shop screen,
 * getting a ticket stops the record HUD and opens the center screen, and closing returns input to
 * the screen that opened the prompt. The shop route queues a chain of AnimationContinu actions.
 * These hide the originating screen and any active game HUD, show the shop on the requested tab
 * type, then hide the shop and restore what was hidden. FromScreenType on the view model decides
 * where to return. When the prompt came from the shop itself, nothing is queued and the shop only
 * switches tab.
 */
using System;
using UnityEngine;
using uFrame.MVVM.Services;

namespace RenleDor.AEX
{
    public class BuyTipScreenController : BuyTipScreenControllerBase
    {
        [uFrame.IOC.Inject]
        public DataService dataService;

        /// <summary>
        /// Resolves screen view models by type; every screen lookup in this controller goes through
        /// it.
        /// </summary>
        [uFrame.IOC.Inject]
        public MenuService menuService;

        public BuyTipScreenController()
        {
        }

        public override void InitializeBuyTipScreen(BuyTipScreenViewModel viewModel)
        {
            base.InitializeBuyTipScreen(viewModel);


        }

        /// <summary>
        /// Opens the shop on the tab given by shopType. It uses either a full queued transition or
        /// an in-place tab switch, depending on where the prompt was opened from.
        /// </summary>
        public void ExecuteToShopScreen(Type shopType, BuyTipScreenViewModel viewModel)
        {
            // Any origin other than the shop needs the other screens hidden and restored around
            // the shop; from the shop itself only the tab changes.
            if (viewModel.FromScreenType != typeof(ShopScreenViewModel)) {

                MenuCommonScreenViewModel Screen = menuService.GetMenuScreenViewModel(viewModel.FromScreenType);
                GameHudScreenViewModel gameHudScreen = menuService.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel;
                // Set only when the game HUD is active at the time of the call, so the queued
                // actions hide and later re-show it only in that case.
                MenuCommonScreenViewModel tempAdditiveGameHudScreen = null;

                if (gameHudScreen.IsActive)
                {
                    tempAdditiveGameHudScreen = gameHudScreen;
                }

                AnimationContinu.GetInstance().AddAction(() => {
                    if(tempAdditiveGameHudScreen !=null)
                    {
                        tempAdditiveGameHudScreen.IsActive = false;
                    }
                    // The record HUD stays visible; any other origin screen is hidden.
                    if(Screen!=null && Screen.GetType() != typeof(RecordHudScreenViewModel))
                    {
                        Screen.IsActive = false;
                    }                    
                });

                ShopScreenViewModel shopScreen = menuService.GetMenuScreenViewModel(typeof(ShopScreenViewModel)) as ShopScreenViewModel;
                MainScreenViewModel mainScreen = menuService.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;

                // Turns the black background on for the shop before the shop is shown.
                ActiveBlackBGCmd activeBlackBG = new ActiveBlackBGCmd();

                activeBlackBG.IsActive = true;
                activeBlackBG.ScreenType = typeof(ShopScreenViewModel);
                Publish(activeBlackBG);

                // Read now, before any queued action runs, so the later actions know whether the
                // main screen was opened only for this transition and must be closed again.
                bool needOpenMainScreen = !mainScreen.IsActive;                

                // Activates the shop and gives it its tab type; 0.5f is passed as the second
                // argument to AddAction.
                AnimationContinu.GetInstance().AddAction(() =>
                    {
                        if(needOpenMainScreen) {
                            mainScreen.IsActive = true;
                        }
                        shopScreen.IsActive = true;
                        shopScreen.CurrentType = shopType;
                },
                    0.5f);
                // Closes what the previous action opened; when the origin was the center screen,
                // its black background is published again.
                AnimationContinu.GetInstance().AddAction(() => {
                    if (needOpenMainScreen) {
                        mainScreen.IsActive = false;
                    }
                    shopScreen.IsActive = false;

                    if (Screen.GetType() == typeof(CenterScreenViewModel))
                    {
                        ActiveBlackBGCmd cmd = new ActiveBlackBGCmd();
                        cmd.IsActive = true;
                        cmd.ScreenType = typeof(CenterScreenViewModel);
                        Publish(cmd);
                    }
                    
                },0, false);
                // Restores the origin screen and the captured HUD and lets the origin receive
                // events again.
                AnimationContinu.GetInstance().AddAction(() => {
                    
                    if (tempAdditiveGameHudScreen != null) {
                        tempAdditiveGameHudScreen.IsActive = true;
                    }

                    Screen.CanReceiveEvent = true;                    
                    if (Screen != null && Screen.GetType() != typeof(RecordHudScreenViewModel)) {
                        Screen.IsActive = true;
                    }
                   

                },0.5f);
           
            }
            else
            {
                // This branch always sets the diamond tab, whatever shopType was passed, then
                // hands events back to the shop.
                ShopScreenViewModel shopScreen = menuService.GetMenuScreenViewModel(typeof(ShopScreenViewModel)) as ShopScreenViewModel;
                shopScreen.CurrentType = typeof(DiamondScreenViewModel);
                viewModel.IsActive = false;
                shopScreen.CanReceiveEvent = true;
               
            }

        }

        /// <summary>
        /// Hides the prompt before routing to the diamond tab of the shop.
        /// </summary>
        public override void BuyDiamondCmd(BuyTipScreenViewModel viewModel)
        {
            base.BuyDiamondCmd(viewModel);
            viewModel.IsActive = false;
            ExecuteToShopScreen(typeof(DiamondScreenViewModel), viewModel);
        }

        /// <summary>
        /// Hides the prompt and re-enables input on the originating screen, but only if that screen
        /// is still active.
        /// </summary>
        public override void Close(MenuCommonScreenViewModel viewModel)
        {
            BuyTipScreenViewModel _BuyTipScreenViewModel = viewModel as BuyTipScreenViewModel;
            _BuyTipScreenViewModel.IsActive = false;

            MenuCommonScreenViewModel Screen = menuService.GetMenuScreenViewModel(_BuyTipScreenViewModel.FromScreenType);
            if (Screen.IsActive) {
                Screen.CanReceiveEvent = true;
            }
        }

        /// <summary>
        /// Ticket path, in this order: close the prompt, stop the record HUD, then ask the main
        /// screen to open the center screen.
        /// </summary>
        public override void GetTicketCmd(BuyTipScreenViewModel viewModel)
        {
            base.GetTicketCmd(viewModel);
            viewModel.IsActive = false;

            RecordHudScreenViewModel recordHudScreen = menuService.GetMenuScreenViewModel(typeof(RecordHudScreenViewModel)) as RecordHudScreenViewModel;
            recordHudScreen.ExecuteRecordHudStopCmd();

            MainScreenViewModel mainScreen = menuService.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;
            mainScreen.ExecuteOpenCenterScreenCmd();
        }
    }
}
