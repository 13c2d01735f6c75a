/*
 * Wires every SkeletonCharacterViewModel it initializes: each of the two command signals gets its
 * Action set to a handler here. The view model stays in the injected manager until it is disposed.
 * A skin-change command goes from the view model's signal to RequestChangeSkinCommandHandler,
 * which runs the overridable hook. It then publishes the same command object as an event, which
 * CharacterService picks up. The unfold command only reaches its hook. Both hooks are empty here
 * for subclasses to override.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Collections;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Attributes;
using UniRx;
using RenleDor.AEX;
namespace RenleDor.AEX {
    public class SkeletonCharacterControllerBase : uFrame.MVVM.Controller {

        private uFrame.MVVM.IViewModelManager _SkeletonCharacterViewModelManager;

        private SkeletonCharacterViewModel _CharacterGUIRoot;

        [uFrame.IOC.Inject("SkeletonCharacter")]
        public uFrame.MVVM.IViewModelManager SkeletonCharacterViewModelManager {
            get {
                return _SkeletonCharacterViewModelManager;
            }
            set {
                _SkeletonCharacterViewModelManager = value;
            }
        }

        [uFrame.IOC.Inject("CharacterGUIRoot")]
        public SkeletonCharacterViewModel CharacterGUIRoot {
            get {
                return _CharacterGUIRoot;
            }
            set {
                _CharacterGUIRoot = value;
            }
        }

        /// <summary>
        /// Filters the manager's entries by type, so entries of any other view model type are
        /// skipped.
        /// </summary>
        public IEnumerable<SkeletonCharacterViewModel> SkeletonCharacterViewModels {
            get {
                return SkeletonCharacterViewModelManager.OfType<SkeletonCharacterViewModel>();
            }
        }

        public override void Setup() {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeSkeletonCharacter(((SkeletonCharacterViewModel)(viewModel)));
        }

        public virtual SkeletonCharacterViewModel CreateSkeletonCharacter() {
            // Each call uses a fresh GUID as the identifier, so every created character gets its
            // own.
            return ((SkeletonCharacterViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty() {
            return new SkeletonCharacterViewModel(this.EventAggregator);
        }

        public virtual void InitializeSkeletonCharacter(SkeletonCharacterViewModel viewModel) {
            viewModel.RequestChangeSkinCommand.Action = RequestChangeSkinCommandHandler;
            viewModel.CharacterUnFoldEffectCmd.Action = CharacterUnFoldEffectCmdHandler;
            SkeletonCharacterViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Removing the view model on disposal keeps SkeletonCharacterViewModels from listing
            // disposed view models.
            SkeletonCharacterViewModelManager.Remove(viewModel);
        }

        public virtual void RequestChangeSkinCommandHandler(RequestChangeSkinCommandCommand command) {
            // The `as` cast yields null when the sender is not a SkeletonCharacterViewModel; the
            // hook still runs, and the command is published either way.
            this.RequestChangeSkinCommand(command.Sender as SkeletonCharacterViewModel, command);
			this.Publish(command);
        }

        public virtual void CharacterUnFoldEffectCmdHandler(CharacterUnFoldEffectCmdCommand command) {
            this.CharacterUnFoldEffectCmd(command.Sender as SkeletonCharacterViewModel, command.Argument);
        }

        public virtual void RequestChangeSkinCommand(SkeletonCharacterViewModel viewModel, RequestChangeSkinCommandCommand arg) {
        }

        public virtual void CharacterUnFoldEffectCmd(SkeletonCharacterViewModel viewModel, UnFoldArgument arg) {
        }
    }
}
