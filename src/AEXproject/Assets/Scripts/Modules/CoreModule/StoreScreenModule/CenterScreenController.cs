/*
 * Manages the center screen, which holds a list of CenterCommonScreen child view models. It
 * switches which child is visible, closes back to the main screen through a published menu
 * request, and forwards refresh requests to every child.
 */
using System;
using uFrame.MVVM;
using UnityEngine;
using System.Linq;
using UniRx;
using uFrame.MVVM.Services;
using uFrame.IOC;
using Newtonsoft.Json.Linq;

namespace RenleDor.AEX
{
    public class CenterScreenController : CenterScreenControllerBase
    {

        public CenterScreenController()
        {

        }

        public override void InitializeCenterScreen(CenterScreenViewModel viewModel)
        {
            base.InitializeCenterScreen(viewModel);

            viewModel.CenterScreens.Where((a) => {
                return a.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add;
            }).Select((a) => {
                return  a.NewItems[0] as CenterCommonScreenViewModel;
            });
            
        }

        public override void CloseToMain(CenterScreenViewModel viewModel)
        {
            base.CloseToMain(viewModel);
           
            // Asks for the main screen with IsFixed set instead of touching the main screen's view
            // model directly.
            var cmd = new RequestMenuScreenCommand()
            {
                ScreenType = typeof(MainScreenViewModel),
                IsFixed = true,
            };
            Publish(cmd);
        }

        public override void ChangeCurrentScreenType(CenterScreenViewModel viewModel, Type arg)
        {
            base.ChangeCurrentScreenType(viewModel, arg);
            viewModel.CurrentScreenType = arg;
            // Exactly the children whose runtime type equals arg become active and all others are
            // deactivated; with three children and arg matching the second, the states become
            // false, true, false.
            for (int i = 0; i < viewModel.CenterScreens.Count; i++)
            {
                viewModel.CenterScreens[i].IsActive =  viewModel.CenterScreens[i].GetType() == arg;
            }
        }

        public override void RefreshScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.RefreshScreenCmd(viewModel);
            // The refresh fans out by pushing a new command into each child's RefreshScreenCmd
            // stream.
            CenterScreenViewModel vm = viewModel as CenterScreenViewModel;
            foreach(var item in vm.CenterScreens)
            {
                item.RefreshScreenCmd.OnNext(new RefreshScreenCmdCommand());
            }
        }
    }
}
