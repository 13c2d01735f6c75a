/*
 * Drives a stage-content view from a StageContentViewModel. The serialized stage number seeds the
 * view model. Bind mirrors the view model's LevelEntrys collection as child views, creating each
 * child through an overridable factory and reporting additions and removals to virtual hooks. The
 * Execute methods publish LoadStageLevels and UpdateAllEntrys commands with the view model set as
 * Sender.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.Kernel;
using uFrame.Attributes;


namespace RenleDor.AEX {
    public class StageContentViewBase : ViewBase {
        
        [HideInInspector()]
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        public int _StageNumber;
        
        /// <summary>
        /// _LevelEntrysParent and _LevelEntrysViewFirst are passed unchanged to
        /// BindToViewCollection in Bind. FormerlySerializedAs keeps values saved under the
        /// lower-case names.
        /// </summary>
        [UnityEngine.SerializeField()]
        [HideInInspector()]
        [UFGroup("LevelEntrys")]
        [FormerlySerializedAs("_LevelEntrysparent")]
        protected Transform _LevelEntrysParent;
        
        [FormerlySerializedAs("_LevelEntrysviewFirst")]
        [HideInInspector()]
        [UnityEngine.SerializeField()]
        [UFGroup("LevelEntrys")]
        protected bool _LevelEntrysViewFirst;
        
        /// <summary>
        /// When this toggle is cleared, Bind creates no collection binding, so no child views are
        /// made through this class.
        /// </summary>
        [HideInInspector()]
        [UFToggleGroup("LevelEntrys")]
        public bool _BindLevelEntrys = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(StageContentViewModel);
            }
        }
        
        /// <summary>
        /// This is a direct cast of ViewModelObject. It throws if the attached view model is not a
        /// StageContentViewModel.
        /// </summary>
        public StageContentViewModel StageContent {
            get {
                return (StageContentViewModel)ViewModelObject;
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            StageContentViewModel viewModel = ((StageContentViewModel)(model));
            viewModel.StageNumber = _StageNumber;
        }
        
        /// <summary>
        /// The collection binding uses three members of this class: LevelEntrysCreateView as the
        /// factory, and LevelEntrysAdded and LevelEntrysRemoved as the notification hooks.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (_BindLevelEntrys) {
                ViewBindings.BindToViewCollection<LevelEntryViewModel>(this, StageContent.LevelEntrys, LevelEntrysCreateView, LevelEntrysAdded, LevelEntrysRemoved, _LevelEntrysParent, _LevelEntrysViewFirst);
            }
        }
        
        /// <summary>
        /// By default the view is built with InstantiateView from the incoming view model.
        /// Overriding this lets a subclass choose how each level-entry view is created.
        /// </summary>
        public virtual ViewBase LevelEntrysCreateView(ViewModel viewModel) {
            return InstantiateView(viewModel);
        }
        
        /// <summary>
        /// Both hooks are empty. They receive the view that was added or removed.
        /// </summary>
        public virtual void LevelEntrysAdded(ViewBase view) {
        }
        
        public virtual void LevelEntrysRemoved(ViewBase view) {
        }

        /// <summary>
        /// Each call sends a new command with no payload and the view model as Sender.
        /// </summary>
        public virtual void ExecuteLoadStageLevels() {
            Signal<LoadStageLevelsCommand> signal = StageContent.LoadStageLevels;
            LoadStageLevelsCommand command = new LoadStageLevelsCommand();
            command.Sender = StageContent;
            signal.OnNext(command);
        }

        public virtual void ExecuteUpdateAllEntrys() {
            Signal<UpdateAllEntrysCommand> signal = StageContent.UpdateAllEntrys;
            UpdateAllEntrysCommand command = new UpdateAllEntrysCommand();
            command.Sender = StageContent;
            signal.OnNext(command);
        }

        /// <summary>
        /// The command overloads replace the caller's Sender before publishing that instance.
        /// </summary>
        public virtual void ExecuteLoadStageLevels(LoadStageLevelsCommand command) {
            command.Sender = StageContent;
            StageContent.LoadStageLevels.OnNext(command);
        }

        public virtual void ExecuteUpdateAllEntrys(UpdateAllEntrysCommand command) {
            command.Sender = StageContent;
            StageContent.UpdateAllEntrys.OnNext(command);
        }
    }
}
