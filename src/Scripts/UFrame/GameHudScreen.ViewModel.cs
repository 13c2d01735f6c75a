/*
 * Connects a game HUD view model's commands to overridable controller methods and keeps every
 * initialized HUD view model registered in an injected manager. CreateGameHudScreen asks the base
 * Create for a view model under a fresh GUID identifier. CreateEmpty builds a bare
 * GameHudScreenViewModel around the controller's EventAggregator. Initialize casts the view model
 * and hands it to InitializeGameHudScreen, which points fourteen command Actions at the matching
 * Handler methods and then adds the view model to the manager; DisposingViewModel removes it
 * again. Each handler unpacks the command's Sender, plus its Argument where one exists, and
 * forwards them to a virtual method that does nothing unless a subclass overrides it.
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
	/// Derives from MenuCommonScreenController, so the base Setup, Initialize and
	/// DisposingViewModel run first in each override below, before the HUD-specific steps.
	/// </summary>
	public class GameHudScreenControllerBase : MenuCommonScreenController {
		/// <summary>
		/// Backing field for the injected manager. It is null until something sets
		/// GameHudScreenViewModelManager, and InitializeGameHudScreen, DisposingViewModel and
		/// GameHudScreenViewModels all dereference it.
		/// </summary>
		private uFrame.MVVM.IViewModelManager _GameHudScreenViewModelManager;
		
		public GameHudScreenControllerBase() {
		}
		
		/// <summary>
		/// The Inject attribute asks for an IViewModelManager registered under the name
		/// "GameHudScreen", so each screen controller gets its own manager rather than a shared
		/// one.
		/// </summary>
		[uFrame.IOC.Inject(@"GameHudScreen")]
		public uFrame.MVVM.IViewModelManager GameHudScreenViewModelManager {
			get {
				return this._GameHudScreenViewModelManager;
			}
			set {
				this._GameHudScreenViewModelManager = value;
			}
		}
		
		public System.Collections.Generic.IEnumerable<RenleDor.AEX.GameHudScreenViewModel> GameHudScreenViewModels {
			get {
				// OfType is lazy: entries of other types are skipped, and the manager is read when
				// the result is enumerated, not when this getter runs. A null manager makes OfType
				// throw ArgumentNullException.
				return System.Linq.Enumerable.OfType<RenleDor.AEX.GameHudScreenViewModel>(this.GameHudScreenViewModelManager);
			}
		}
		
		public override void Setup() {
			base.Setup();
		}
		
		/// <summary>
		/// The explicit cast throws InvalidCastException for any view model other than a
		/// GameHudScreenViewModel, and by that point base.Initialize has already run on it.
		/// </summary>
		public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
			base.Initialize(viewModel);
			this.InitializeGameHudScreen(((RenleDor.AEX.GameHudScreenViewModel)(viewModel)));
		}
		
		/// <summary>
		/// Create gets a new GUID string as the identifier, 36 characters in the 8-4-4-4-12
		/// hex-digit layout, so each call requests a different identifier; the result is cast back
		/// to the HUD type.
		/// </summary>
		public virtual RenleDor.AEX.GameHudScreenViewModel CreateGameHudScreen() {
			return ((RenleDor.AEX.GameHudScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModel CreateEmpty() {
			// The new view model carries only the controller's EventAggregator; none of its
			// commands is bound until InitializeGameHudScreen runs on it.
			return new RenleDor.AEX.GameHudScreenViewModel(this.EventAggregator);
		}
		
		/// <summary>
		/// The Actions are assigned before the Add call, so any view model reachable through
		/// GameHudScreenViewModels already has its handlers in place. Calling this twice for one
		/// view model reassigns the same handlers and passes the view model to Add a second time.
		/// </summary>
		public virtual void InitializeGameHudScreen(RenleDor.AEX.GameHudScreenViewModel viewModel) {
			viewModel.GameHudReplayCmd.Action = new System.Action<RenleDor.AEX.GameHudReplayCmdCommand>(this.GameHudReplayCmdHandler);
			viewModel.GameHudPauseCmd.Action = new System.Action<RenleDor.AEX.GameHudPauseCmdCommand>(this.GameHudPauseCmdHandler);
			viewModel.GameHudRefreshCmd.Action = new System.Action<RenleDor.AEX.GameHudRefreshCmdCommand>(this.GameHudRefreshCmdHandler);
			viewModel.GameHudClickStepCmd.Action = new System.Action<RenleDor.AEX.GameHudClickStepCmdCommand>(this.GameHudClickStepCmdHandler);
			viewModel.FlyStarCmd.Action = new System.Action<RenleDor.AEX.FlyStarCmdCommand>(this.FlyStarCmdHandler);
			viewModel.ShowTiiText.Action = new System.Action<RenleDor.AEX.ShowTiiTextCommand>(this.ShowTiiTextHandler);
			viewModel.ShowReplayButton.Action = new System.Action<RenleDor.AEX.ShowReplayButtonCommand>(this.ShowReplayButtonHandler);
			viewModel.SetTiiText.Action = new System.Action<RenleDor.AEX.SetTiiTextCommand>(this.SetTiiTextHandler);
			viewModel.ShowGameTipCmd.Action = new System.Action<RenleDor.AEX.ShowGameTipCmdCommand>(this.ShowGameTipCmdHandler);
			viewModel.InitFromGameControllerCmd.Action = new System.Action<RenleDor.AEX.InitFromGameControllerCmdCommand>(this.InitFromGameControllerCmdHandler);
			viewModel.TutorialSwitchLevelCmd.Action = new System.Action<RenleDor.AEX.TutorialSwitchLevelCmdCommand>(this.TutorialSwitchLevelCmdHandler);
			viewModel.FlyBoxAtTutorialCmd.Action = new System.Action<RenleDor.AEX.FlyBoxAtTutorialCmdCommand>(this.FlyBoxAtTutorialCmdHandler);
			viewModel.DeleteCloneBoxCmd.Action = new System.Action<RenleDor.AEX.DeleteCloneBoxCmdCommand>(this.DeleteCloneBoxCmdHandler);
			viewModel.PlayTutorialRerecordCmd.Action = new System.Action<RenleDor.AEX.PlayTutorialRerecordCmdCommand>(this.PlayTutorialRerecordCmdHandler);
			this.GameHudScreenViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
			// Base disposal runs while the view model is still in the manager, so it stays visible
			// in GameHudScreenViewModels until the Remove call.
			base.DisposingViewModel(viewModel);
			this.GameHudScreenViewModelManager.Remove(viewModel);
		}
		
		/// <summary>
		/// These are the targets for the commands without arguments. Each body is empty, so a
		/// command whose target is not overridden is silently ignored.
		/// </summary>
		public virtual void GameHudPauseCmd(RenleDor.AEX.GameHudScreenViewModel viewModel) {
		}
		
		public virtual void GameHudRefreshCmd(RenleDor.AEX.GameHudScreenViewModel viewModel) {
		}
		
		public virtual void GameHudClickStepCmd(RenleDor.AEX.GameHudScreenViewModel viewModel) {
		}
		
		public virtual void FlyStarCmd(RenleDor.AEX.GameHudScreenViewModel viewModel) {
		}
		
		public virtual void InitFromGameControllerCmd(RenleDor.AEX.GameHudScreenViewModel viewModel) {
		}
		
		public virtual void FlyBoxAtTutorialCmd(RenleDor.AEX.GameHudScreenViewModel viewModel) {
		}
		
		public virtual void DeleteCloneBoxCmd(RenleDor.AEX.GameHudScreenViewModel viewModel) {
		}
		
		public virtual void PlayTutorialRerecordCmd(RenleDor.AEX.GameHudScreenViewModel viewModel) {
		}
		
		public virtual void GameHudReplayCmdHandler(RenleDor.AEX.GameHudReplayCmdCommand command) {
			// The Sender is converted with as, so a sender that is not a GameHudScreenViewModel
			// reaches the target as null instead of throwing; the command's Action argument is
			// passed through unchanged.
			this.GameHudReplayCmd((command.Sender as RenleDor.AEX.GameHudScreenViewModel), command.Argument);
		}
		
		public virtual void GameHudPauseCmdHandler(RenleDor.AEX.GameHudPauseCmdCommand command) {
			this.GameHudPauseCmd((command.Sender as RenleDor.AEX.GameHudScreenViewModel));
		}
		
		public virtual void GameHudRefreshCmdHandler(RenleDor.AEX.GameHudRefreshCmdCommand command) {
			this.GameHudRefreshCmd((command.Sender as RenleDor.AEX.GameHudScreenViewModel));
		}
		
		public virtual void GameHudClickStepCmdHandler(RenleDor.AEX.GameHudClickStepCmdCommand command) {
			this.GameHudClickStepCmd((command.Sender as RenleDor.AEX.GameHudScreenViewModel));
		}
		
		public virtual void FlyStarCmdHandler(RenleDor.AEX.FlyStarCmdCommand command) {
			this.FlyStarCmd((command.Sender as RenleDor.AEX.GameHudScreenViewModel));
		}
		
		public virtual void ShowTiiTextHandler(RenleDor.AEX.ShowTiiTextCommand command) {
			// This is one of the handlers that also passes Argument, here a bool; the remaining
			// argument handlers follow the same pattern with their own argument types.
			this.ShowTiiText((command.Sender as RenleDor.AEX.GameHudScreenViewModel), command.Argument);
		}
		
		public virtual void ShowReplayButtonHandler(RenleDor.AEX.ShowReplayButtonCommand command) {
			this.ShowReplayButton((command.Sender as RenleDor.AEX.GameHudScreenViewModel), command.Argument);
		}
		
		public virtual void SetTiiTextHandler(RenleDor.AEX.SetTiiTextCommand command) {
			this.SetTiiText((command.Sender as RenleDor.AEX.GameHudScreenViewModel), command.Argument);
		}
		
		public virtual void ShowGameTipCmdHandler(RenleDor.AEX.ShowGameTipCmdCommand command) {
			this.ShowGameTipCmd((command.Sender as RenleDor.AEX.GameHudScreenViewModel), command.Argument);
		}
		
		public virtual void InitFromGameControllerCmdHandler(RenleDor.AEX.InitFromGameControllerCmdCommand command) {
			this.InitFromGameControllerCmd((command.Sender as RenleDor.AEX.GameHudScreenViewModel));
		}
		
		public virtual void TutorialSwitchLevelCmdHandler(RenleDor.AEX.TutorialSwitchLevelCmdCommand command) {
			this.TutorialSwitchLevelCmd((command.Sender as RenleDor.AEX.GameHudScreenViewModel), command.Argument);
		}
		
		public virtual void FlyBoxAtTutorialCmdHandler(RenleDor.AEX.FlyBoxAtTutorialCmdCommand command) {
			this.FlyBoxAtTutorialCmd((command.Sender as RenleDor.AEX.GameHudScreenViewModel));
		}
		
		public virtual void DeleteCloneBoxCmdHandler(RenleDor.AEX.DeleteCloneBoxCmdCommand command) {
			this.DeleteCloneBoxCmd((command.Sender as RenleDor.AEX.GameHudScreenViewModel));
		}
		
		public virtual void PlayTutorialRerecordCmdHandler(RenleDor.AEX.PlayTutorialRerecordCmdCommand command) {
			this.PlayTutorialRerecordCmd((command.Sender as RenleDor.AEX.GameHudScreenViewModel));
		}
		
		/// <summary>
		/// Targets for the commands with arguments. The parameter type follows the command's
		/// Argument: an Action here, a bool for ShowTiiText and ShowReplayButton, a string for
		/// SetTiiText, a GameTipInfo for ShowGameTipCmd and an int for TutorialSwitchLevelCmd.
		/// </summary>
		public virtual void GameHudReplayCmd(RenleDor.AEX.GameHudScreenViewModel viewModel, System.Action arg) {
		}
		
		public virtual void ShowTiiText(RenleDor.AEX.GameHudScreenViewModel viewModel, bool arg) {
		}
		
		public virtual void ShowReplayButton(RenleDor.AEX.GameHudScreenViewModel viewModel, bool arg) {
		}
		
		public virtual void SetTiiText(RenleDor.AEX.GameHudScreenViewModel viewModel, string arg) {
		}
		
		public virtual void ShowGameTipCmd(RenleDor.AEX.GameHudScreenViewModel viewModel, RenleDor.AEX.GameTipInfo arg) {
		}
		
		public virtual void TutorialSwitchLevelCmd(RenleDor.AEX.GameHudScreenViewModel viewModel, int arg) {
		}
	}
}
