/*
 * Binds the start screen view model's six commands to controller methods and tracks initialized
 * view models in a manager injected under the name "StartScreen". Initialize casts the view model
 * and calls InitializeStartScreen, which sets each command's Action to its Handler before adding
 * the view model to the manager. DisposingViewModel lets the base class dispose first and then
 * removes the view model. Handlers forward only the Sender, converted with as, because none of
 * these commands has an argument. Their targets are empty virtual methods that a subclass
 * overrides to give the buttons behaviour.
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
	/// Inherits from LeaderboardRightScreenController, so the base steps invoked from Setup,
	/// Initialize and DisposingViewModel belong to that class.
	/// </summary>
	public class StartScreenControllerBase : LeaderboardRightScreenController {
		private uFrame.MVVM.IViewModelManager _StartScreenViewModelManager;
		
		public StartScreenControllerBase() {
		}
		
		/// <summary>
		/// The manager is looked up by the name "StartScreen"; without it, initialization, disposal
		/// and enumeration each fail on a null reference.
		/// </summary>
		[uFrame.IOC.Inject(@"StartScreen")]
		public uFrame.MVVM.IViewModelManager StartScreenViewModelManager {
			get {
				return this._StartScreenViewModelManager;
			}
			set {
				this._StartScreenViewModelManager = value;
			}
		}
		
		public System.Collections.Generic.IEnumerable<RenleDor.AEX.StartScreenViewModel> StartScreenViewModels {
			get {
				// OfType filters lazily, reading the manager only when the result is iterated and
				// dropping entries that are not StartScreenViewModel.
				return System.Linq.Enumerable.OfType<RenleDor.AEX.StartScreenViewModel>(this.StartScreenViewModelManager);
			}
		}
		
		public override void Setup() {
			base.Setup();
		}
		
		public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
			// Any view model other than a StartScreenViewModel throws InvalidCastException here,
			// after the base initialization has already run.
			base.Initialize(viewModel);
			this.InitializeStartScreen(((RenleDor.AEX.StartScreenViewModel)(viewModel)));
		}
		
		public virtual RenleDor.AEX.StartScreenViewModel CreateStartScreen() {
			// A new GUID string is used as the identifier for each request, so repeated calls
			// never reuse one.
			return ((RenleDor.AEX.StartScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModel CreateEmpty() {
			// Only the EventAggregator is supplied here; the command bindings are added later by
			// InitializeStartScreen.
			return new RenleDor.AEX.StartScreenViewModel(this.EventAggregator);
		}
		
		/// <summary>
		/// The six Actions are bound before Add, so the manager never lists a start screen whose
		/// commands are still unbound.
		/// </summary>
		public virtual void InitializeStartScreen(RenleDor.AEX.StartScreenViewModel viewModel) {
			viewModel.ClickStartGameButtonCmd.Action = new System.Action<RenleDor.AEX.ClickStartGameButtonCmdCommand>(this.ClickStartGameButtonCmdHandler);
			viewModel.ClickPlayRecordCmd.Action = new System.Action<RenleDor.AEX.ClickPlayRecordCmdCommand>(this.ClickPlayRecordCmdHandler);
			viewModel.UpdateStartScreen.Action = new System.Action<RenleDor.AEX.UpdateStartScreenCommand>(this.UpdateStartScreenHandler);
			viewModel.ClickScoreLockSelf.Action = new System.Action<RenleDor.AEX.ClickScoreLockSelfCommand>(this.ClickScoreLockSelfHandler);
			viewModel.ClickCloseToMenu.Action = new System.Action<RenleDor.AEX.ClickCloseToMenuCommand>(this.ClickCloseToMenuHandler);
			viewModel.ChangeSelectSkillCmd.Action = new System.Action<RenleDor.AEX.ChangeSelectSkillCmdCommand>(this.ChangeSelectSkillCmdHandler);
			this.StartScreenViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
			// Removal follows the base disposal, so the view model is still enumerable while the
			// base code runs.
			base.DisposingViewModel(viewModel);
			this.StartScreenViewModelManager.Remove(viewModel);
		}
		
		/// <summary>
		/// Each of these targets is empty, so an un-overridden command has no effect.
		/// </summary>
		public virtual void ClickStartGameButtonCmd(RenleDor.AEX.StartScreenViewModel viewModel) {
		}
		
		public virtual void ClickPlayRecordCmd(RenleDor.AEX.StartScreenViewModel viewModel) {
		}
		
		public virtual void UpdateStartScreen(RenleDor.AEX.StartScreenViewModel viewModel) {
		}
		
		public virtual void ClickScoreLockSelf(RenleDor.AEX.StartScreenViewModel viewModel) {
		}
		
		public virtual void ClickCloseToMenu(RenleDor.AEX.StartScreenViewModel viewModel) {
		}
		
		public virtual void ChangeSelectSkillCmd(RenleDor.AEX.StartScreenViewModel viewModel) {
		}
		
		public virtual void ClickStartGameButtonCmdHandler(RenleDor.AEX.ClickStartGameButtonCmdCommand command) {
			// A Sender of another type becomes null through as and is passed on without any error;
			// the other five handlers do the same.
			this.ClickStartGameButtonCmd((command.Sender as RenleDor.AEX.StartScreenViewModel));
		}
		
		public virtual void ClickPlayRecordCmdHandler(RenleDor.AEX.ClickPlayRecordCmdCommand command) {
			this.ClickPlayRecordCmd((command.Sender as RenleDor.AEX.StartScreenViewModel));
		}
		
		public virtual void UpdateStartScreenHandler(RenleDor.AEX.UpdateStartScreenCommand command) {
			this.UpdateStartScreen((command.Sender as RenleDor.AEX.StartScreenViewModel));
		}
		
		public virtual void ClickScoreLockSelfHandler(RenleDor.AEX.ClickScoreLockSelfCommand command) {
			this.ClickScoreLockSelf((command.Sender as RenleDor.AEX.StartScreenViewModel));
		}
		
		public virtual void ClickCloseToMenuHandler(RenleDor.AEX.ClickCloseToMenuCommand command) {
			this.ClickCloseToMenu((command.Sender as RenleDor.AEX.StartScreenViewModel));
		}
		
		public virtual void ChangeSelectSkillCmdHandler(RenleDor.AEX.ChangeSelectSkillCmdCommand command) {
			this.ChangeSelectSkillCmd((command.Sender as RenleDor.AEX.StartScreenViewModel));
		}
	}
}
