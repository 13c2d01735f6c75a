/*
 * Wires the pause screen view model's five commands to controller methods and keeps initialized
 * view models in a manager injected under the name "PauseScreen". Initialize casts the incoming
 * view model, binds each command's Action to its Handler, and then registers it with the manager;
 * DisposingViewModel unregisters it after the base disposal. Resume, replay and main menu forward
 * only the Sender. The sound and effect switches also forward the bool carried in the command's
 * Argument. Every forwarded target is an empty virtual method for a subclass to fill in.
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
	/// DisposingViewModel run ahead of the pause-specific steps.
	/// </summary>
	public class PauseScreenControllerBase : MenuCommonScreenController {
		private uFrame.MVVM.IViewModelManager _PauseScreenViewModelManager;
		
		public PauseScreenControllerBase() {
		}
		
		/// <summary>
		/// The manager is resolved by the name "PauseScreen"; until it is set, Add, Remove and the
		/// enumeration below all fail on a null reference.
		/// </summary>
		[uFrame.IOC.Inject(@"PauseScreen")]
		public uFrame.MVVM.IViewModelManager PauseScreenViewModelManager {
			get {
				return this._PauseScreenViewModelManager;
			}
			set {
				this._PauseScreenViewModelManager = value;
			}
		}
		
		public System.Collections.Generic.IEnumerable<RenleDor.AEX.PauseScreenViewModel> PauseScreenViewModels {
			get {
				// OfType enumerates lazily, so the sequence reflects the manager's contents at the
				// moment it is iterated and leaves out entries of other types.
				return System.Linq.Enumerable.OfType<RenleDor.AEX.PauseScreenViewModel>(this.PauseScreenViewModelManager);
			}
		}
		
		public override void Setup() {
			base.Setup();
		}
		
		public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
			base.Initialize(viewModel);
			// Passing any other view model type throws InvalidCastException here, after
			// base.Initialize has already run.
			this.InitializePauseScreen(((RenleDor.AEX.PauseScreenViewModel)(viewModel)));
		}
		
		public virtual RenleDor.AEX.PauseScreenViewModel CreatePauseScreen() {
			// The GUID string gives Create a distinct identifier on each call, for example one
			// 36-character hex-and-hyphen string per pause screen.
			return ((RenleDor.AEX.PauseScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModel CreateEmpty() {
			return new RenleDor.AEX.PauseScreenViewModel(this.EventAggregator);
		}
		
		/// <summary>
		/// Binding happens before Add, so anything found through PauseScreenViewModels already has
		/// working commands.
		/// </summary>
		public virtual void InitializePauseScreen(RenleDor.AEX.PauseScreenViewModel viewModel) {
			viewModel.PauseResumeCmd.Action = new System.Action<RenleDor.AEX.PauseResumeCmdCommand>(this.PauseResumeCmdHandler);
			viewModel.PauseReplayCmd.Action = new System.Action<RenleDor.AEX.PauseReplayCmdCommand>(this.PauseReplayCmdHandler);
			viewModel.PauseMainMenuCmd.Action = new System.Action<RenleDor.AEX.PauseMainMenuCmdCommand>(this.PauseMainMenuCmdHandler);
			viewModel.PauseSwitchSoundCmd.Action = new System.Action<RenleDor.AEX.PauseSwitchSoundCmdCommand>(this.PauseSwitchSoundCmdHandler);
			viewModel.PauseSwitchEffectCmd.Action = new System.Action<RenleDor.AEX.PauseSwitchEffectCmdCommand>(this.PauseSwitchEffectCmdHandler);
			this.PauseScreenViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
			// The base disposal sees the view model while it is still registered; only afterwards
			// is it removed from the manager.
			base.DisposingViewModel(viewModel);
			this.PauseScreenViewModelManager.Remove(viewModel);
		}
		
		public virtual void PauseResumeCmd(RenleDor.AEX.PauseScreenViewModel viewModel) {
		}
		
		public virtual void PauseReplayCmd(RenleDor.AEX.PauseScreenViewModel viewModel) {
		}
		
		public virtual void PauseMainMenuCmd(RenleDor.AEX.PauseScreenViewModel viewModel) {
		}
		
		public virtual void PauseResumeCmdHandler(RenleDor.AEX.PauseResumeCmdCommand command) {
			// Converting with as turns a Sender of another type into null rather than an
			// exception; the same holds for every handler below.
			this.PauseResumeCmd((command.Sender as RenleDor.AEX.PauseScreenViewModel));
		}
		
		public virtual void PauseReplayCmdHandler(RenleDor.AEX.PauseReplayCmdCommand command) {
			this.PauseReplayCmd((command.Sender as RenleDor.AEX.PauseScreenViewModel));
		}
		
		public virtual void PauseMainMenuCmdHandler(RenleDor.AEX.PauseMainMenuCmdCommand command) {
			this.PauseMainMenuCmd((command.Sender as RenleDor.AEX.PauseScreenViewModel));
		}
		
		public virtual void PauseSwitchSoundCmdHandler(RenleDor.AEX.PauseSwitchSoundCmdCommand command) {
			// The sound and effect switches are the only commands here with an argument, and the
			// bool in Argument is passed through unchanged as arg.
			this.PauseSwitchSoundCmd((command.Sender as RenleDor.AEX.PauseScreenViewModel), command.Argument);
		}
		
		public virtual void PauseSwitchEffectCmdHandler(RenleDor.AEX.PauseSwitchEffectCmdCommand command) {
			this.PauseSwitchEffectCmd((command.Sender as RenleDor.AEX.PauseScreenViewModel), command.Argument);
		}
		
		/// <summary>
		/// Left empty, so a switch command does nothing until a subclass overrides this method.
		/// </summary>
		public virtual void PauseSwitchSoundCmd(RenleDor.AEX.PauseScreenViewModel viewModel, bool arg) {
		}
		
		public virtual void PauseSwitchEffectCmd(RenleDor.AEX.PauseScreenViewModel viewModel, bool arg) {
		}
	}
}
