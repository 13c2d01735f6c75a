/*
 * Connects the record HUD view model's twelve commands to controller methods and keeps initialized
 * view models in a manager injected under the name "RecordHudScreen". CreateRecordHudScreen
 * requests a view model from the base Create under a new GUID, and CreateEmpty supplies a bare one
 * around the EventAggregator. Initialize casts the view model, points each command's Action at its
 * Handler and adds it to the manager; DisposingViewModel removes it after the base disposal. None
 * of these commands carries an argument, so every handler forwards only the Sender to an empty
 * virtual target that a subclass may override.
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
	/// Derives from MenuCommonScreenController, so every override below calls into that class
	/// before doing its own work.
	/// </summary>
	public class RecordHudScreenControllerBase : MenuCommonScreenController {
		/// <summary>
		/// Null until the manager property is set, and it is dereferenced during initialization,
		/// disposal and enumeration.
		/// </summary>
		private uFrame.MVVM.IViewModelManager _RecordHudScreenViewModelManager;
		
		public RecordHudScreenControllerBase() {
		}
		
		/// <summary>
		/// The Inject attribute selects the IViewModelManager registered as "RecordHudScreen",
		/// which keeps this controller's view models apart from the other screens' managers.
		/// </summary>
		[uFrame.IOC.Inject(@"RecordHudScreen")]
		public uFrame.MVVM.IViewModelManager RecordHudScreenViewModelManager {
			get {
				return this._RecordHudScreenViewModelManager;
			}
			set {
				this._RecordHudScreenViewModelManager = value;
			}
		}
		
		public System.Collections.Generic.IEnumerable<RenleDor.AEX.RecordHudScreenViewModel> RecordHudScreenViewModels {
			get {
				// Lazy filtering: entries that are not RecordHudScreenViewModel are skipped, and
				// the manager is read only when the result is enumerated. A null manager makes
				// OfType throw ArgumentNullException.
				return System.Linq.Enumerable.OfType<RenleDor.AEX.RecordHudScreenViewModel>(this.RecordHudScreenViewModelManager);
			}
		}
		
		public override void Setup() {
			base.Setup();
		}
		
		public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
			// The cast throws InvalidCastException for a view model of another type, after
			// base.Initialize has already acted on it.
			base.Initialize(viewModel);
			this.InitializeRecordHudScreen(((RenleDor.AEX.RecordHudScreenViewModel)(viewModel)));
		}
		
		public virtual RenleDor.AEX.RecordHudScreenViewModel CreateRecordHudScreen() {
			// Create receives a newly generated GUID string, so each call asks for a view model
			// under an identifier not used by any earlier call.
			return ((RenleDor.AEX.RecordHudScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModel CreateEmpty() {
			// The new view model holds only the controller's EventAggregator; its commands are
			// unbound until InitializeRecordHudScreen runs.
			return new RenleDor.AEX.RecordHudScreenViewModel(this.EventAggregator);
		}
		
		/// <summary>
		/// All twelve Actions are assigned before Add, so a view model reachable through
		/// RecordHudScreenViewModels already routes its commands here. Repeating this call for the
		/// same view model reassigns the handlers and calls Add again.
		/// </summary>
		public virtual void InitializeRecordHudScreen(RenleDor.AEX.RecordHudScreenViewModel viewModel) {
			viewModel.RecordHudPlayCmd.Action = new System.Action<RenleDor.AEX.RecordHudPlayCmdCommand>(this.RecordHudPlayCmdHandler);
			viewModel.RecordHudPauseCmd.Action = new System.Action<RenleDor.AEX.RecordHudPauseCmdCommand>(this.RecordHudPauseCmdHandler);
			viewModel.RecordHudStopCmd.Action = new System.Action<RenleDor.AEX.RecordHudStopCmdCommand>(this.RecordHudStopCmdHandler);
			viewModel.RecordHudPayAndPlayCmd.Action = new System.Action<RenleDor.AEX.RecordHudPayAndPlayCmdCommand>(this.RecordHudPayAndPlayCmdHandler);
			viewModel.RecordHudPrainseCmd.Action = new System.Action<RenleDor.AEX.RecordHudPrainseCmdCommand>(this.RecordHudPrainseCmdHandler);
			viewModel.RefreshRecordCmd.Action = new System.Action<RenleDor.AEX.RefreshRecordCmdCommand>(this.RefreshRecordCmdHandler);
			viewModel.ChangeSpeedCmd.Action = new System.Action<RenleDor.AEX.ChangeSpeedCmdCommand>(this.ChangeSpeedCmdHandler);
			viewModel.AdsPayCmd.Action = new System.Action<RenleDor.AEX.AdsPayCmdCommand>(this.AdsPayCmdHandler);
			viewModel.ChangeIconCmd.Action = new System.Action<RenleDor.AEX.ChangeIconCmdCommand>(this.ChangeIconCmdHandler);
			viewModel.UnlockCurrentLevelAdsCmd.Action = new System.Action<RenleDor.AEX.UnlockCurrentLevelAdsCmdCommand>(this.UnlockCurrentLevelAdsCmdHandler);
			viewModel.ShareRecordCmd.Action = new System.Action<RenleDor.AEX.ShareRecordCmdCommand>(this.ShareRecordCmdHandler);
			viewModel.CNPayRecordCmd.Action = new System.Action<RenleDor.AEX.CNPayRecordCmdCommand>(this.CNPayRecordCmdHandler);
			this.RecordHudScreenViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
			// The base disposal runs first while the view model is still registered, then the
			// manager drops it.
			base.DisposingViewModel(viewModel);
			this.RecordHudScreenViewModelManager.Remove(viewModel);
		}
		
		/// <summary>
		/// Empty targets: a command whose method is not overridden in a subclass is accepted and
		/// ignored.
		/// </summary>
		public virtual void RecordHudPlayCmd(RenleDor.AEX.RecordHudScreenViewModel viewModel) {
		}
		
		public virtual void RecordHudPauseCmd(RenleDor.AEX.RecordHudScreenViewModel viewModel) {
		}
		
		public virtual void RecordHudStopCmd(RenleDor.AEX.RecordHudScreenViewModel viewModel) {
		}
		
		public virtual void RecordHudPayAndPlayCmd(RenleDor.AEX.RecordHudScreenViewModel viewModel) {
		}
		
		public virtual void RecordHudPrainseCmd(RenleDor.AEX.RecordHudScreenViewModel viewModel) {
		}
		
		public virtual void RefreshRecordCmd(RenleDor.AEX.RecordHudScreenViewModel viewModel) {
		}
		
		public virtual void ChangeSpeedCmd(RenleDor.AEX.RecordHudScreenViewModel viewModel) {
		}
		
		public virtual void AdsPayCmd(RenleDor.AEX.RecordHudScreenViewModel viewModel) {
		}
		
		public virtual void ChangeIconCmd(RenleDor.AEX.RecordHudScreenViewModel viewModel) {
		}
		
		public virtual void UnlockCurrentLevelAdsCmd(RenleDor.AEX.RecordHudScreenViewModel viewModel) {
		}
		
		public virtual void ShareRecordCmd(RenleDor.AEX.RecordHudScreenViewModel viewModel) {
		}
		
		public virtual void CNPayRecordCmd(RenleDor.AEX.RecordHudScreenViewModel viewModel) {
		}
		
		public virtual void RecordHudPlayCmdHandler(RenleDor.AEX.RecordHudPlayCmdCommand command) {
			// The Sender is converted with as, so a sender of any other type reaches
			// RecordHudPlayCmd as null instead of throwing; each of the other eleven handlers
			// works the same way.
			this.RecordHudPlayCmd((command.Sender as RenleDor.AEX.RecordHudScreenViewModel));
		}
		
		public virtual void RecordHudPauseCmdHandler(RenleDor.AEX.RecordHudPauseCmdCommand command) {
			this.RecordHudPauseCmd((command.Sender as RenleDor.AEX.RecordHudScreenViewModel));
		}
		
		public virtual void RecordHudStopCmdHandler(RenleDor.AEX.RecordHudStopCmdCommand command) {
			this.RecordHudStopCmd((command.Sender as RenleDor.AEX.RecordHudScreenViewModel));
		}
		
		public virtual void RecordHudPayAndPlayCmdHandler(RenleDor.AEX.RecordHudPayAndPlayCmdCommand command) {
			this.RecordHudPayAndPlayCmd((command.Sender as RenleDor.AEX.RecordHudScreenViewModel));
		}
		
		public virtual void RecordHudPrainseCmdHandler(RenleDor.AEX.RecordHudPrainseCmdCommand command) {
			this.RecordHudPrainseCmd((command.Sender as RenleDor.AEX.RecordHudScreenViewModel));
		}
		
		public virtual void RefreshRecordCmdHandler(RenleDor.AEX.RefreshRecordCmdCommand command) {
			this.RefreshRecordCmd((command.Sender as RenleDor.AEX.RecordHudScreenViewModel));
		}
		
		public virtual void ChangeSpeedCmdHandler(RenleDor.AEX.ChangeSpeedCmdCommand command) {
			this.ChangeSpeedCmd((command.Sender as RenleDor.AEX.RecordHudScreenViewModel));
		}
		
		public virtual void AdsPayCmdHandler(RenleDor.AEX.AdsPayCmdCommand command) {
			this.AdsPayCmd((command.Sender as RenleDor.AEX.RecordHudScreenViewModel));
		}
		
		public virtual void ChangeIconCmdHandler(RenleDor.AEX.ChangeIconCmdCommand command) {
			this.ChangeIconCmd((command.Sender as RenleDor.AEX.RecordHudScreenViewModel));
		}
		
		public virtual void UnlockCurrentLevelAdsCmdHandler(RenleDor.AEX.UnlockCurrentLevelAdsCmdCommand command) {
			this.UnlockCurrentLevelAdsCmd((command.Sender as RenleDor.AEX.RecordHudScreenViewModel));
		}
		
		public virtual void ShareRecordCmdHandler(RenleDor.AEX.ShareRecordCmdCommand command) {
			this.ShareRecordCmd((command.Sender as RenleDor.AEX.RecordHudScreenViewModel));
		}
		
		public virtual void CNPayRecordCmdHandler(RenleDor.AEX.CNPayRecordCmdCommand command) {
			this.CNPayRecordCmd((command.Sender as RenleDor.AEX.RecordHudScreenViewModel));
		}
	}
}
