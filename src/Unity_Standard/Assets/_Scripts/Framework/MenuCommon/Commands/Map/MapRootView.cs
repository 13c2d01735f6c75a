/*
 * Hosts the map's screen views. Each screen view model in Screens gets an instantiated view, and
 * removing a screen destroys that view's GameObject. Once bound, it publishes a request that marks
 * the level-select screen inactive.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;

using UnityEngine;

namespace RenleDor.AEX
{
    public class MapRootView : MapRootViewBase
    {
        public override ViewBase ScreensCreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }

        public override void ScreensAdded(ViewBase view)
        {

        }

        public override void ScreensRemoved(ViewBase view)
        {
            // Removal destroys the whole GameObject, so a screen shown again later is built anew
            // through ScreensCreateView.
            Destroy(view.gameObject);
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        public override void AfterBind()
        {
            base.AfterBind();

            // Published after base.AfterBind, so the Screens collection has already been bound
            // when the request goes out.
            RequestMapScreenIsActived req = new RequestMapScreenIsActived();
            req.ScreenType = typeof(LevelSelectScreenViewModel);
            req.IsActive = false;
            this.Publish(req);
        }

    }
}
