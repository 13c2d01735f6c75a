/*
 * Binds the lose screen view model's five commands to controller handlers and tracks initialized
 * view models in a manager injected under the name "LoseScreen". A view model arrives through
 * Initialize, which casts it, sets each command's Action and then adds it to the manager;
 * DisposingViewModel removes it after the base disposal has run. None of these commands carries an
 * argument. Each handler passes only the Sender, converted with as, to an empty virtual method
 * that a subclass can override.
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
	/// Inherits from LeaderboardRightScreenController, unlike the HUD and pause controllers, so the
	/// base calls in Setup, Initialize and DisposingViewModel go to that class.
	/// </summary>
	public class LoseScreenControllerBase : LeaderboardRightScreenController {
		private uFrame.MVVM.IViewModelManager _LoseScreenViewModelManager;
		
		public LoseScreenControllerBase() {
		}
		
		[uFrame.IOC.Inject(@"LoseScreen")]
		public uFrame.MVVM.IViewModelManager LoseScreenViewModelManager {
			get {
				return this._LoseScreenViewModelManager;
			}
			set {
				this._LoseScreenViewModelManager = value;
			}
		}
		
		public System.Collections.Generic.IEnumerable<RenleDor.AEX.LoseScreenViewModel> LoseScreenViewModels {
			get {
				// The filtering is lazy and skips non-LoseScreenViewModel entries; if the manager
				// was never injected, OfType throws ArgumentNullException.
				return System.Linq.Enumerable.OfType<RenleDor.AEX.LoseScreenViewModel>(this.LoseScreenViewModelManager);
			}
		}
		
		public override void Setup() {
			base.Setup();
		}
		
		public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
			base.Initialize(viewModel);
			// A view model of any other type fails this cast with InvalidCastException after the
			// base initialization has already been applied.
			this.InitializeLoseScreen(((RenleDor.AEX.LoseScreenViewModel)(viewModel)));
		}
		
		public virtual RenleDor.AEX.LoseScreenViewModel CreateLoseScreen() {
			// Each call hands Create a fresh GUID string, so no two calls request the same
			// identifier.
			return ((RenleDor.AEX.LoseScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModel CreateEmpty() {
			return new RenleDor.AEX.LoseScreenViewModel(this.EventAggregator);
		}
		
		/// <summary>
		/// The five Actions are set before Add, so every view model listed by the manager is
		/// already wired to its handlers.
		/// </summary>
		public virtual void InitializeLoseScreen(RenleDor.AEX.LoseScreenViewModel viewModel) {
			viewModel.LoseMainMenuCmd.Action = new System.Action<RenleDor.AEX.LoseMainMenuCmdCommand>(this.LoseMainMenuCmdHandler);
			viewModel.LoseWatchRecordCmd.Action = new System.Action<RenleDor.AEX.LoseWatchRecordCmdCommand>(this.LoseWatchRecordCmdHandler);
			viewModel.LoseHelpCmd.Action = new System.Action<RenleDor.AEX.LoseHelpCmdCommand>(this.LoseHelpCmdHandler);
			viewModel.LoseReplayCmd.Action = new System.Action<RenleDor.AEX.LoseReplayCmdCommand>(this.LoseReplayCmdHandler);
			viewModel.LoseMagicCmd.Action = new System.Action<RenleDor.AEX.LoseMagicCmdCommand>(this.LoseMagicCmdHandler);
			this.LoseScreenViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
			base.DisposingViewModel(viewModel);
			this.LoseScreenViewModelManager.Remove(viewModel);
		}
		
		public virtual void LoseMainMenuCmd(RenleDor.AEX.LoseScreenViewModel viewModel) {
		}
		
		public virtual void LoseWatchRecordCmd(RenleDor.AEX.LoseScreenViewModel viewModel) {
		}
		
		public virtual void LoseHelpCmd(RenleDor.AEX.LoseScreenViewModel viewModel) {
		}
		
		public virtual void LoseReplayCmd(RenleDor.AEX.LoseScreenViewModel viewModel) {
		}
		
		public virtual void LoseMagicCmd(RenleDor.AEX.LoseScreenViewModel viewModel) {
		}
		
		public virtual void LoseMainMenuCmdHandler(RenleDor.AEX.LoseMainMenuCmdCommand command) {
			// A Sender that is not a LoseScreenViewModel arrives at LoseMainMenuCmd as null; the
			// other four handlers behave the same way.
			this.LoseMainMenuCmd((command.Sender as RenleDor.AEX.LoseScreenViewModel));
		}
		
		public virtual void LoseWatchRecordCmdHandler(RenleDor.AEX.LoseWatchRecordCmdCommand command) {
			this.LoseWatchRecordCmd((command.Sender as RenleDor.AEX.LoseScreenViewModel));
		}
		
		public virtual void LoseHelpCmdHandler(RenleDor.AEX.LoseHelpCmdCommand command) {
			this.LoseHelpCmd((command.Sender as RenleDor.AEX.LoseScreenViewModel));
		}
		
		public virtual void LoseReplayCmdHandler(RenleDor.AEX.LoseReplayCmdCommand command) {
			this.LoseReplayCmd((command.Sender as RenleDor.AEX.LoseScreenViewModel));
		}
		
		public virtual void LoseMagicCmdHandler(RenleDor.AEX.LoseMagicCmdCommand command) {
			this.LoseMagicCmd((command.Sender as RenleDor.AEX.LoseScreenViewModel));
		}
	}
}
