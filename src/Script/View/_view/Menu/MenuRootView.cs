/*
 * Handles the menu root's screen list: each screen view model gets a freshly instantiated view,
 * and a removed screen's GameObject is destroyed. After binding, if story_showed_times is above
 * zero, it binds the game-start screens, stops and logs the shared menu stopwatch, then asks
 * MenuService to start the menu scene.
 */
using System;
using PogoTools;
using uFrame.MVVM;
using UniRx;
using UnityEngine;

namespace RenleDor.AEX{
	public class MenuRootView : MenuRootViewBase {



		//加载单独screen时搜索ScreenFactory（小screen被父级，大screen保存screenFactoryView.addChild中）
		public override ViewBase ScreensCreateView (ViewModel viewModel)
		{
			return InstantiateView (viewModel);
		}

		//加载市的时候，initfactory的时候加载，unity中的Screen（主要每次从服务器端下载数据）
		public override void ScreensAdded (ViewBase view)
		{
		}

		//加载市场的时候，删除uiExScreen
		//卸载市场，游戏退出的时候，销毁uiExScreen（市场外） (此时MenuCommonScreen已经销毁，不能再移除viewmodel)
		public override void ScreensRemoved (ViewBase view)
		{
			// Removal destroys the whole GameObject rather than hiding it, so showing the screen
			// again relies on ScreensCreateView instantiating a new view.
			UnityEngine.Object.Destroy (view.gameObject);
		}

		#region ModelBinding
		protected override void InitializeViewModel (ViewModel model)
		{
			base.InitializeViewModel (model);
		}
		public override void Bind ()
		{
			base.Bind ();
		}


		//start方法，Destory时不调用
		public override void AfterBind ()
		{
			base.AfterBind ();
			// When story_showed_times is zero nothing below runs, so the stopwatch is left running
			// and the menu scene is not started from here.
			if (DataService.instance.story_showed_times > 0) {
				MenuService.Instance.GameStartBindScreens ();
				MenuService.StopWatch.Stop ();
				Debug.Log ("<color=yellow>StopWatch</color>" + MenuService.StopWatch.ElapsedMilliseconds);
				MenuService.Instance.TryStartMenuScene ();
			}
		}

		#endregion
	}
}
