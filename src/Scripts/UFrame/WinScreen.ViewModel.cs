/*
 * Connects the win screen view model's nine commands to controller methods and keeps initialized
 * view models in a manager injected under the name "WinScreen". CreateWinScreen asks the base
 * Create for a view model under a fresh GUID, and CreateEmpty builds a bare one around the
 * EventAggregator. Initialize casts the view model, binds every command's Action to its Handler
 * and registers it with the manager; DisposingViewModel unregisters it after the base disposal. No
 * command here carries an argument, so each handler forwards only the Sender to an empty virtual
 * method that a subclass can override.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using UnityEngine;
using UniRx;

namespace RenleDor.AEX {
	/// <summary>
	/// Derives from LeaderboardRightScreenController, like the lose and start controllers, so that
	/// class's Setup, Initialize and DisposingViewModel run first in each override.
	/// </summary>
	public class WinScreenControllerBase : LeaderboardRightScreenController {
		private uFrame.MVVM.IViewModelManager _WinScreenViewModelManager;
		
		public WinScreenControllerBase() {
		}
		
		/// <summary>
		/// The Inject attribute picks the IViewModelManager registered as "WinScreen"; until it is
		/// set, Add, Remove and enumeration hit a null manager.
		/// </summary>
		[uFrame.IOC.Inject(@"WinScreen")]
		public uFrame.MVVM.IViewModelManager WinScreenViewModelManager {
			get {
				return this._WinScreenViewModelManager;
			}
			set {
				this._WinScreenViewModelManager = value;
			}
		}
		
		public System.Collections.Generic.IEnumerable<RenleDor.AEX.WinScreenViewModel> WinScreenViewModels {
			get {
				// Lazy enumeration that leaves out entries of other types and reflects the
				// manager's contents at iteration time; a null manager makes OfType throw
				// ArgumentNullException.
				return System.Linq.Enumerable.OfType<RenleDor.AEX.WinScreenViewModel>(this.WinScreenViewModelManager);
			}
		}
		
		public override void Setup() {
			base.Setup();
		}
		
		public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
			// The cast throws InvalidCastException for any view model other than a
			// WinScreenViewModel, with base.Initialize already applied.
			base.Initialize(viewModel);
			this.InitializeWinScreen(((RenleDor.AEX.WinScreenViewModel)(viewModel)));
		}
		
		public virtual RenleDor.AEX.WinScreenViewModel CreateWinScreen() {
			// Each call passes Create a newly generated 36-character GUID string, so every request
			// uses a different identifier.
			return ((RenleDor.AEX.WinScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModel CreateEmpty() {
			// The view model starts with only the EventAggregator; its nine commands are unbound
			// until InitializeWinScreen runs.
			return new RenleDor.AEX.WinScreenViewModel(this.EventAggregator);
		}
		
		/// <summary>
		/// Actions are assigned before Add, so any view model found through WinScreenViewModels
		/// already routes its commands here; initializing the same view model twice calls Add
		/// twice.
		/// </summary>
		public virtual void InitializeWinScreen(RenleDor.AEX.WinScreenViewModel viewModel) {
			viewModel.WinMainMenuCmd.Action = new System.Action<RenleDor.AEX.WinMainMenuCmdCommand>(this.WinMainMenuCmdHandler);
			viewModel.WinWatchRecordCmd.Action = new System.Action<RenleDor.AEX.WinWatchRecordCmdCommand>(this.WinWatchRecordCmdHandler);
			viewModel.WinPublishRecordCmd.Action = new System.Action<RenleDor.AEX.WinPublishRecordCmdCommand>(this.WinPublishRecordCmdHandler);
			viewModel.WinReplayCmd.Action = new System.Action<RenleDor.AEX.WinReplayCmdCommand>(this.WinReplayCmdHandler);
			viewModel.WinNextCmd.Action = new System.Action<RenleDor.AEX.WinNextCmdCommand>(this.WinNextCmdHandler);
			viewModel.WinMagicCmd.Action = new System.Action<RenleDor.AEX.WinMagicCmdCommand>(this.WinMagicCmdHandler);
			viewModel.InitWinScreenData.Action = new System.Action<RenleDor.AEX.InitWinScreenDataCommand>(this.InitWinScreenDataHandler);
			viewModel.GetBoxCmd.Action = new System.Action<RenleDor.AEX.GetBoxCmdCommand>(this.GetBoxCmdHandler);
			viewModel.GetRecordRewardCmd.Action = new System.Action<RenleDor.AEX.GetRecordRewardCmdCommand>(this.GetRecordRewardCmdHandler);
			this.WinScreenViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
			// The view model stays registered while the base disposal runs and is removed only
			// afterwards.
			base.DisposingViewModel(viewModel);
			this.WinScreenViewModelManager.Remove(viewModel);
		}
		
		/// <summary>
		/// Empty targets: until a subclass overrides them, the commands are accepted and do
		/// nothing.
		/// </summary>
		public virtual void WinMainMenuCmd(RenleDor.AEX.WinScreenViewModel viewModel) {
		}
		
		public virtual void WinWatchRecordCmd(RenleDor.AEX.WinScreenViewModel viewModel) {
		}
		
		public virtual void WinPublishRecordCmd(RenleDor.AEX.WinScreenViewModel viewModel) {
		}
		
		public virtual void WinReplayCmd(RenleDor.AEX.WinScreenViewModel viewModel) {
		}
		
		public virtual void WinNextCmd(RenleDor.AEX.WinScreenViewModel viewModel) {
		}
		
		public virtual void WinMagicCmd(RenleDor.AEX.WinScreenViewModel viewModel) {
		}
		
		public virtual void InitWinScreenData(RenleDor.AEX.WinScreenViewModel viewModel) {
		}
		
		public virtual void GetBoxCmd(RenleDor.AEX.WinScreenViewModel viewModel) {
		}
		
		public virtual void GetRecordRewardCmd(RenleDor.AEX.WinScreenViewModel viewModel) {
		}
		
		public virtual void WinMainMenuCmdHandler(RenleDor.AEX.WinMainMenuCmdCommand command) {
			// Because as is used, a Sender that is not a WinScreenViewModel reaches WinMainMenuCmd
			// as null instead of raising an exception; the remaining eight handlers follow the
			// same pattern.
			this.WinMainMenuCmd((command.Sender as RenleDor.AEX.WinScreenViewModel));
		}
		
		public virtual void WinWatchRecordCmdHandler(RenleDor.AEX.WinWatchRecordCmdCommand command) {
			this.WinWatchRecordCmd((command.Sender as RenleDor.AEX.WinScreenViewModel));
		}
		
		public virtual void WinPublishRecordCmdHandler(RenleDor.AEX.WinPublishRecordCmdCommand command) {
			this.WinPublishRecordCmd((command.Sender as RenleDor.AEX.WinScreenViewModel));
		}
		
		public virtual void WinReplayCmdHandler(RenleDor.AEX.WinReplayCmdCommand command) {
			this.WinReplayCmd((command.Sender as RenleDor.AEX.WinScreenViewModel));
		}
		
		public virtual void WinNextCmdHandler(RenleDor.AEX.WinNextCmdCommand command) {
			this.WinNextCmd((command.Sender as RenleDor.AEX.WinScreenViewModel));
		}
		
		public virtual void WinMagicCmdHandler(RenleDor.AEX.WinMagicCmdCommand command) {
			this.WinMagicCmd((command.Sender as RenleDor.AEX.WinScreenViewModel));
		}
		
		public virtual void InitWinScreenDataHandler(RenleDor.AEX.InitWinScreenDataCommand command) {
			this.InitWinScreenData((command.Sender as RenleDor.AEX.WinScreenViewModel));
		}
		
		public virtual void GetBoxCmdHandler(RenleDor.AEX.GetBoxCmdCommand command) {
			this.GetBoxCmd((command.Sender as RenleDor.AEX.WinScreenViewModel));
		}
		
		public virtual void GetRecordRewardCmdHandler(RenleDor.AEX.GetRecordRewardCmdCommand command) {
			this.GetRecordRewardCmd((command.Sender as RenleDor.AEX.WinScreenViewModel));
		}
	}
}
