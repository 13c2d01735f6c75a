/*
 * Provides the generated uFrame view layer for a level select screen. Inspector-serialized fields
 * seed a LevelSelectScreenViewModel in InitializeViewModel. Bind then subscribes, for each enabled
 * _Bind toggle, to a view model property, command stream or collection, and routes each
 * notification to an empty virtual hook that subclasses override. The Execute methods go the other
 * way: they build or take a command, stamp the view model as Sender, and push it into the matching
 * view model stream with OnNext. Both directions read the view model through LevelSelectScreen,
 * which casts ViewModelObject, so that object must already hold a LevelSelectScreenViewModel.
 */
using System;
using System.Linq;
using uFrame.Attributes;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Serialization;
using UnityEngine.SceneManagement;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using RenleDor.AEX;
using uFrame.MVVM.Services;
using UniRx;
namespace RenleDor.AEX {
    public class LevelSelectScreenViewBase : MapCommonScreenView {
        
        /// <summary>
        /// Seed value for the view model's CurrentStage; InitializeViewModel reads it once, so
        /// later edits to this field do not reach the view model.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector()]
        public int _CurrentStage;
        
        /// <summary>
        /// Scene view whose view model becomes NextStageViewModel; a null field gives null, and a
        /// view whose model is not a StageContentViewModel also gives null because of the 'as'
        /// cast.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector()]
        public ViewBase _NextStageViewModel;

        /// <summary>
        /// Same seeding rule as _NextStageViewModel, applied to PrevStageViewModel.
        /// </summary>
        [SerializeField]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public ViewBase _PrevStageViewModel;

        /// <summary>
        /// Same seeding rule as _NextStageViewModel, applied to CurrentStageViewModel.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector()]
        public ViewBase _CurrentStageViewModel;
        
        /// <summary>
        /// Seed value for IsCharacterAnimPlay, copied once in InitializeViewModel.
        /// </summary>
        [SerializeField]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public bool _IsCharacterAnimPlay;
        
        /// <summary>
        /// Seed value for CharacterPosition, copied once in InitializeViewModel.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector()]
        public Vector3 _CharacterPosition;
        
        /// <summary>
        /// Seed value for CharacterSkinId, copied once in InitializeViewModel.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector()]
        public int _CharacterSkinId;
        
        /// <summary>
        /// The group name that contains property settings for StageContents
        /// </summary>
        [UFGroup("StageContents")]
        [SerializeField]
        [HideInInspector()]
        [FormerlySerializedAs("_StageContentsparent")]
        protected Transform _StageContentsParent;
        
        /// <summary>
        /// Passed as the last argument of BindToViewCollection for StageContents, next to
        /// _StageContentsParent.
        /// </summary>
        [SerializeField]
        [UFGroup("StageContents")]
        [HideInInspector()]
        [FormerlySerializedAs("_StageContentsviewFirst")]
        protected bool _StageContentsViewFirst;
        
        /// <summary>
        /// Passed as the onlyWhenChanged argument of BindProperty when IsCharacterAnimPlay is bound
        /// in Bind.
        /// </summary>
        [SerializeField]
        [UFGroup("IsCharacterAnimPlay")]
        [FormerlySerializedAs("_IsCharacterAnimPlayonlyWhenChanged")]
        [HideInInspector()]
        protected bool _IsCharacterAnimPlayOnlyWhenChanged;

        /// <summary>
        /// Passed as the onlyWhenChanged argument of BindProperty for CharacterPosition.
        /// </summary>
        [FormerlySerializedAs("_CharacterPositiononlyWhenChanged")]
        [SerializeField]
        [UFGroup("CharacterPosition")]
        [HideInInspector()]
        protected bool _CharacterPositionOnlyWhenChanged;

        /// <summary>
        /// Passed as the onlyWhenChanged argument of BindProperty for CharacterSkinId.
        /// </summary>
        [SerializeField]
        [UFGroup("CharacterSkinId")]
        [FormerlySerializedAs("_CharacterSkinIdonlyWhenChanged")]
        [HideInInspector()]
        protected bool _CharacterSkinIdOnlyWhenChanged;
        
        /// <summary>
        /// Parent transform given to BindToViewCollection for the CurrentUseLevelEntryArray child
        /// views.
        /// </summary>
        [SerializeField]
        [HideInInspector()]
        [FormerlySerializedAs("_CurrentUseLevelEntryArrayparent")]
        [UFGroup("CurrentUseLevelEntryArray")]
        protected Transform _CurrentUseLevelEntryArrayParent;

        /// <summary>
        /// viewFirst argument of the CurrentUseLevelEntryArray collection binding.
        /// </summary>
        [UFGroup("CurrentUseLevelEntryArray")]
        [SerializeField]
        [FormerlySerializedAs("_CurrentUseLevelEntryArrayviewFirst")]
        [HideInInspector()]
        protected bool _CurrentUseLevelEntryArrayViewFirst;

        /// <summary>
        /// Parent transform given to BindToViewCollection for the StageSkinItemCollection child
        /// views.
        /// </summary>
        [FormerlySerializedAs("_StageSkinItemCollectionparent")]
        [SerializeField]
        [HideInInspector()]
        [UFGroup("StageSkinItemCollection")]
        protected Transform _StageSkinItemCollectionParent;
        
        /// <summary>
        /// viewFirst argument of the StageSkinItemCollection collection binding.
        /// </summary>
        [SerializeField]
        [UFGroup("StageSkinItemCollection")]
        [HideInInspector()]
        [FormerlySerializedAs("_StageSkinItemCollectionviewFirst")]
        protected bool _StageSkinItemCollectionViewFirst;

        /// <summary>
        /// Passed as the onlyWhenChanged argument of BindProperty for CurrentStage.
        /// </summary>
        [UFGroup("CurrentStage")]
        [FormerlySerializedAs("_CurrentStageonlyWhenChanged")]
        [SerializeField]
        [HideInInspector()]
        protected bool _CurrentStageOnlyWhenChanged;
        
        /// <summary>
        /// Each _Bind toggle gates one block in Bind; when false, that binding is never registered
        /// and its hook is never called from it. All toggles default to true.
        /// </summary>
        [HideInInspector()]
        [UFToggleGroup("AddCurrentStage")]
        public bool _BindAddCurrentStage = true;
        
        /// <summary>
        /// When false, Bind skips the StageContents collection binding, so StageContentsCreateView,
        /// StageContentsAdded and StageContentsRemoved are not driven by it.
        /// </summary>
        [HideInInspector()]
        [UFToggleGroup("StageContents")]
        public bool _BindStageContents = true;
        
        [UFToggleGroup("IsCharacterAnimPlay")]
        [HideInInspector()]
        public bool _BindIsCharacterAnimPlay = true;
        
        [UFToggleGroup("CharacterPosition")]
        [HideInInspector()]
        public bool _BindCharacterPosition = true;
        
        [HideInInspector()]
        [UFToggleGroup("UpdateCharacterPosition")]
        public bool _BindUpdateCharacterPosition = true;
        
        [UFToggleGroup("CharacterSkinId")]
        [HideInInspector()]
        public bool _BindCharacterSkinId = true;
        
        [HideInInspector()]
        [UFToggleGroup("ResetLevelSelectScreenCmd")]
        public bool _BindResetLevelSelectScreenCmd = true;
        
        [HideInInspector()]
        [UFToggleGroup("UpdateAllStage")]
        public bool _BindUpdateAllStage = true;
        
        [UFToggleGroup("ShowExploreEffectCmd")]
        [HideInInspector()]
        public bool _BindShowExploreEffectCmd = true;
        
        /// <summary>
        /// When false, the CurrentUseLevelEntryArray collection binding and its three hooks are
        /// skipped.
        /// </summary>
        [UFToggleGroup("CurrentUseLevelEntryArray")]
        [HideInInspector()]
        public bool _BindCurrentUseLevelEntryArray = true;
        
        [HideInInspector()]
        [UFToggleGroup("StageSkinItemCollection")]
        public bool _BindStageSkinItemCollection = true;
        
        [UFToggleGroup("ShowOpenNewStageEffectCmd")]
        [HideInInspector()]
        public bool _BindShowOpenNewStageEffectCmd = true;
        
        /// <summary>
        /// When false, CurrentStageChanged is not bound to CurrentStageProperty.
        /// </summary>
        [UFToggleGroup("CurrentStage")]
        [HideInInspector()]
        public bool _BindCurrentStage = true;
        
        /// <summary>
        /// The default identifier used for this view when instantiating it, or resolving from the container
        /// </summary>
        public override string DefaultIdentifier {
            // Keeps the inherited identifier unchanged, unlike MapRootViewBase, which returns a
            // fixed name.
            get {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// The type of view model this view uses
        /// </summary>
        public override System.Type ViewModelType {
            get {
                // Must agree with the casts in LevelSelectScreen and InitializeViewModel, which
                // both assume LevelSelectScreenViewModel.
                return typeof(LevelSelectScreenViewModel);
            }
        }
        
        /// <summary>
        /// The typed view model object.  
        /// When this view is initialized, if a view model exists the view will be automatically set for you in the view model.  
        /// This object is the direct link to your view models source logic, methods, and properties that are decorated with uFrame attributes.
        /// </summary>
        public LevelSelectScreenViewModel LevelSelectScreen {
            get {
                // Direct cast: a ViewModelObject of another type throws InvalidCastException, and
                // a null one yields null. Every binding and Execute method here dereferences it.
                return ((LevelSelectScreenViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Copies the inspector seed values into a freshly supplied view model, after the base
        /// class has seeded its own properties.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            // Throws if the model passed in is not a LevelSelectScreenViewModel.
            LevelSelectScreenViewModel concreteModel = ((LevelSelectScreenViewModel)(model));
            concreteModel.CurrentStage = this._CurrentStage;
            // The linked view is resolved to its view model through ViewService.FetchViewModel.
            // The null check avoids that call for an unset field, and 'as' turns a mismatched
            // model type into null instead of an exception.
            concreteModel.NextStageViewModel = this._NextStageViewModel == null ? null : ViewService.FetchViewModel(this._NextStageViewModel) as StageContentViewModel;
            concreteModel.PrevStageViewModel = this._PrevStageViewModel == null ? null : ViewService.FetchViewModel(this._PrevStageViewModel) as StageContentViewModel;
            concreteModel.CurrentStageViewModel = this._CurrentStageViewModel == null ? null : ViewService.FetchViewModel(this._CurrentStageViewModel) as StageContentViewModel;
            concreteModel.IsCharacterAnimPlay = this._IsCharacterAnimPlay;
            concreteModel.CharacterPosition = this._CharacterPosition;
            concreteModel.CharacterSkinId = this._CharacterSkinId;
        }
        
        /// <summary>
        /// Callback used to register all uFrame the command/signal/collection bindings.
        /// </summary>
        public override void Bind() {
            // The base bindings are registered first, so the inherited IsActive binding exists
            // before this class adds its own.
            base.Bind();
            if (this._BindAddCurrentStage) {
                // Calls AddCurrentStageExecuted whenever an AddCurrentStageCommand passes through
                // the view model's AddCurrentStage stream, including the ones sent by
                // ExecuteAddCurrentStage below.
                this.BindCommandExecuted<AddCurrentStageCommand>(this, this.LevelSelectScreen.AddCurrentStage, this.AddCurrentStageExecuted);
            }
            if (this._BindStageContents) {
                // Creates a child view per StageContents item through StageContentsCreateView,
                // parents it under _StageContentsParent, and reports additions and removals to the
                // two hooks.
                this.BindToViewCollection(this, this.LevelSelectScreen.StageContents, this.StageContentsCreateView, this.StageContentsAdded, this.StageContentsRemoved, this._StageContentsParent, this._StageContentsViewFirst);
            }
            if (this._BindIsCharacterAnimPlay) {
                // Routes IsCharacterAnimPlayProperty values to IsCharacterAnimPlayChanged; the
                // last argument comes from the matching OnlyWhenChanged field.
                this.BindProperty<bool>(this, this.LevelSelectScreen.IsCharacterAnimPlayProperty, this.IsCharacterAnimPlayChanged, this._IsCharacterAnimPlayOnlyWhenChanged);
            }
            if (this._BindCharacterPosition) {
                this.BindProperty<Vector3>(this, this.LevelSelectScreen.CharacterPositionProperty, this.CharacterPositionChanged, this._CharacterPositionOnlyWhenChanged);
            }
            if (this._BindUpdateCharacterPosition) {
                // Any UpdateCharacterPositionCommand published on UpdateCharacterPosition,
                // including those from ExecuteUpdateCharacterPosition, reaches
                // UpdateCharacterPositionExecuted.
                this.BindCommandExecuted<UpdateCharacterPositionCommand>(this, this.LevelSelectScreen.UpdateCharacterPosition, this.UpdateCharacterPositionExecuted);
            }
            if (this._BindCharacterSkinId) {
                this.BindProperty<int>(this, this.LevelSelectScreen.CharacterSkinIdProperty, this.CharacterSkinIdChanged, this._CharacterSkinIdOnlyWhenChanged);
            }
            if (this._BindResetLevelSelectScreenCmd) {
                this.BindCommandExecuted<ResetLevelSelectScreenCmdCommand>(this, this.LevelSelectScreen.ResetLevelSelectScreenCmd, this.ResetLevelSelectScreenCmdExecuted);
            }
            if (this._BindUpdateAllStage) {
                // UpdateAllStage is both bound here and published by ExecuteUpdateAllStage, so a
                // call to ExecuteUpdateAllStage reaches UpdateAllStageExecuted while this binding
                // is on.
                this.BindCommandExecuted<UpdateAllStageCommand>(this, this.LevelSelectScreen.UpdateAllStage, this.UpdateAllStageExecuted);
            }
            if (this._BindShowExploreEffectCmd) {
                this.BindCommandExecuted<ShowExploreEffectCmdCommand>(this, this.LevelSelectScreen.ShowExploreEffectCmd, this.ShowExploreEffectCmdExecuted);
            }
            if (this._BindCurrentUseLevelEntryArray) {
                // Same collection pattern as StageContents, but for CurrentUseLevelEntryArray with
                // its own parent and viewFirst settings.
                this.BindToViewCollection(this, this.LevelSelectScreen.CurrentUseLevelEntryArray, this.CurrentUseLevelEntryArrayCreateView, this.CurrentUseLevelEntryArrayAdded, this.CurrentUseLevelEntryArrayRemoved, this._CurrentUseLevelEntryArrayParent, this._CurrentUseLevelEntryArrayViewFirst);
            }
            if (this._BindStageSkinItemCollection) {
                // Same collection pattern for StageSkinItemCollection.
                this.BindToViewCollection(this, this.LevelSelectScreen.StageSkinItemCollection, this.StageSkinItemCollectionCreateView, this.StageSkinItemCollectionAdded, this.StageSkinItemCollectionRemoved, this._StageSkinItemCollectionParent, this._StageSkinItemCollectionViewFirst);
            }
            if (this._BindShowOpenNewStageEffectCmd) {
                this.BindCommandExecuted<ShowOpenNewStageEffectCmdCommand>(this, this.LevelSelectScreen.ShowOpenNewStageEffectCmd, this.ShowOpenNewStageEffectCmdExecuted);
            }
            if (this._BindCurrentStage) {
                // CurrentStage is the last binding registered; the order only matters if hooks
                // depend on one another.
                this.BindProperty<int>(this, this.LevelSelectScreen.CurrentStageProperty, this.CurrentStageChanged, this._CurrentStageOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hook; subclasses override it to react to the command, whose Argument holds the int
        /// set by ExecuteAddCurrentStage(int).
        /// </summary>
        public virtual void AddCurrentStageExecuted(AddCurrentStageCommand command) {
        }
        
        /// <summary>
        /// The default builds a view from the item's view model with InstantiateView; an override
        /// can return a different view for each item.
        /// </summary>
        public virtual ViewBase StageContentsCreateView(ViewModel viewModel) {
            return this.InstantiateView(viewModel);
        }
        
        /// <summary>
        /// Empty hook, called with the child view after the StageContents binding adds it.
        /// </summary>
        public virtual void StageContentsAdded(ViewBase view) {
        }
        
        /// <summary>
        /// Empty hook, called with the child view when its item leaves StageContents.
        /// </summary>
        public virtual void StageContentsRemoved(ViewBase view) {
        }
        
        /// <summary>
        /// Empty hook; receives each IsCharacterAnimPlay value delivered by the binding.
        /// </summary>
        public virtual void IsCharacterAnimPlayChanged(bool arg1) {
        }
        
        /// <summary>
        /// Empty hook; receives each CharacterPosition value delivered by the binding.
        /// </summary>
        public virtual void CharacterPositionChanged(Vector3 arg1) {
        }
        
        public virtual void UpdateCharacterPositionExecuted(UpdateCharacterPositionCommand command) {
        }
        
        /// <summary>
        /// Empty hook; receives each CharacterSkinId value delivered by the binding.
        /// </summary>
        public virtual void CharacterSkinIdChanged(int arg1) {
        }
        
        public virtual void ResetLevelSelectScreenCmdExecuted(ResetLevelSelectScreenCmdCommand command) {
        }
        
        public virtual void UpdateAllStageExecuted(UpdateAllStageCommand command) {
        }
        
        public virtual void ShowExploreEffectCmdExecuted(ShowExploreEffectCmdCommand command) {
        }
        
        /// <summary>
        /// Default child view factory for CurrentUseLevelEntryArray, built the same way as
        /// StageContentsCreateView.
        /// </summary>
        public virtual ViewBase CurrentUseLevelEntryArrayCreateView(ViewModel viewModel) {
            return this.InstantiateView(viewModel);
        }
        
        public virtual void CurrentUseLevelEntryArrayAdded(ViewBase view) {
        }
        
        public virtual void CurrentUseLevelEntryArrayRemoved(ViewBase view) {
        }
        
        /// <summary>
        /// Default child view factory for StageSkinItemCollection.
        /// </summary>
        public virtual ViewBase StageSkinItemCollectionCreateView(ViewModel viewModel) {
            return this.InstantiateView(viewModel);
        }
        
        public virtual void StageSkinItemCollectionAdded(ViewBase view) {
        }
        
        public virtual void StageSkinItemCollectionRemoved(ViewBase view) {
        }
        
        /// <summary>
        /// Empty hook; the command's Argument holds the int given to
        /// ExecuteShowOpenNewStageEffectCmd(int).
        /// </summary>
        public virtual void ShowOpenNewStageEffectCmdExecuted(ShowOpenNewStageEffectCmdCommand command) {
        }
        
        /// <summary>
        /// Empty hook; receives each CurrentStage value delivered by the binding.
        /// </summary>
        public virtual void CurrentStageChanged(int arg1) {
        }

        /// <summary>
        /// Builds a fresh command, marks the view model as its Sender and publishes it on
        /// AddNextStage. This class binds no hook to AddNextStage, so any reaction comes from other
        /// subscribers of that stream.
        /// </summary>
        public virtual void ExecuteAddNextStage() {
            var command = new AddNextStageCommand();
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.AddNextStage.OnNext(command);
        }
        
        /// <summary>
        /// Same publish pattern for AddPrevStage, which also has no hook bound in this class.
        /// </summary>
        public virtual void ExecuteAddPrevStage() {
            var command = new AddPrevStageCommand();
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.AddPrevStage.OnNext(command);
        }
        
        /// <summary>
        /// Same publish pattern for AddAllStage.
        /// </summary>
        public virtual void ExecuteAddAllStage() {
            var command = new AddAllStageCommand();
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.AddAllStage.OnNext(command);
        }
        
        public virtual void ExecuteUpdateAllStage() {
            var command = new UpdateAllStageCommand();
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.UpdateAllStage.OnNext(command);
        }
        
        /// <summary>
        /// Publishes on GetCurrentLevelPosition; the command carries no argument and any result is
        /// produced outside this method.
        /// </summary>
        public virtual void ExecuteGetCurrentLevelPosition() {
            var command = new GetCurrentLevelPositionCommand();
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.GetCurrentLevelPosition.OnNext(command);
        }
        
        /// <summary>
        /// Reaches ResetLevelSelectScreenCmdExecuted through the binding when
        /// _BindResetLevelSelectScreenCmd is true.
        /// </summary>
        public virtual void ExecuteResetLevelSelectScreenCmd() {
            var command = new ResetLevelSelectScreenCmdCommand();
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.ResetLevelSelectScreenCmd.OnNext(command);
        }
        
        public virtual void ExecuteShowExploreEffectCmd() {
            var command = new ShowExploreEffectCmdCommand();
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.ShowExploreEffectCmd.OnNext(command);
        }
        
        /// <summary>
        /// Publishes on UpdateAllStageSkinItem; no hook for this stream is bound in this class.
        /// </summary>
        public virtual void ExecuteUpdateAllStageSkinItem() {
            var command = new UpdateAllStageSkinItemCommand();
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.UpdateAllStageSkinItem.OnNext(command);
        }
        
        public virtual void ExecuteShowStageSkinFlyEffect() {
            var command = new ShowStageSkinFlyEffectCommand();
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.ShowStageSkinFlyEffect.OnNext(command);
        }
        
        /// <summary>
        /// Publishes on EnterStoryCmd without an argument.
        /// </summary>
        public virtual void ExecuteEnterStoryCmd() {
            var command = new EnterStoryCmdCommand();
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.EnterStoryCmd.OnNext(command);
        }
        
        public virtual void ExecuteEnterTutorialCmd() {
            var command = new EnterTutorialCmdCommand();
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.EnterTutorialCmd.OnNext(command);
        }
        
        /// <summary>
        /// Overloads that take a ready-made command always overwrite its Sender with this view's
        /// model before publishing, so a caller-set Sender does not survive.
        /// </summary>
        public virtual void ExecuteAddNextStage(AddNextStageCommand command) {
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.AddNextStage.OnNext(command);
        }
        
        public virtual void ExecuteAddPrevStage(AddPrevStageCommand command) {
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.AddPrevStage.OnNext(command);
        }
        
        /// <summary>
        /// The only way to send a caller-built AddCurrentStageCommand; any Argument it already
        /// carries is kept, and only Sender is replaced.
        /// </summary>
        public virtual void ExecuteAddCurrentStage(AddCurrentStageCommand command) {
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.AddCurrentStage.OnNext(command);
        }
        
        public virtual void ExecuteAddAllStage(AddAllStageCommand command) {
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.AddAllStage.OnNext(command);
        }
        
        public virtual void ExecuteUpdateAllStage(UpdateAllStageCommand command) {
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.UpdateAllStage.OnNext(command);
        }
        
        /// <summary>
        /// Keeps the caller's LevelPosInfo Argument and only replaces Sender.
        /// </summary>
        public virtual void ExecuteUpdateCharacterPosition(UpdateCharacterPositionCommand command) {
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.UpdateCharacterPosition.OnNext(command);
        }
        
        public virtual void ExecuteGetCurrentLevelPosition(GetCurrentLevelPositionCommand command) {
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.GetCurrentLevelPosition.OnNext(command);
        }
        
        public virtual void ExecuteResetLevelSelectScreenCmd(ResetLevelSelectScreenCmdCommand command) {
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.ResetLevelSelectScreenCmd.OnNext(command);
        }
        
        public virtual void ExecuteShowExploreEffectCmd(ShowExploreEffectCmdCommand command) {
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.ShowExploreEffectCmd.OnNext(command);
        }
        
        /// <summary>
        /// Publishes on SetCurrentMap; this class binds no hook to that stream.
        /// </summary>
        public virtual void ExecuteSetCurrentMap(SetCurrentMapCommand command) {
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.SetCurrentMap.OnNext(command);
        }
        
        public virtual void ExecuteUpdateAllStageSkinItem(UpdateAllStageSkinItemCommand command) {
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.UpdateAllStageSkinItem.OnNext(command);
        }
        
        /// <summary>
        /// Keeps the caller's int Argument and only replaces Sender.
        /// </summary>
        public virtual void ExecuteShowOpenNewStageEffectCmd(ShowOpenNewStageEffectCmdCommand command) {
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.ShowOpenNewStageEffectCmd.OnNext(command);
        }
        
        public virtual void ExecuteShowStageSkinFlyEffect(ShowStageSkinFlyEffectCommand command) {
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.ShowStageSkinFlyEffect.OnNext(command);
        }
        
        public virtual void ExecuteEnterStoryCmd(EnterStoryCmdCommand command) {
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.EnterStoryCmd.OnNext(command);
        }
        
        public virtual void ExecuteEnterTutorialCmd(EnterTutorialCmdCommand command) {
            command.Sender = this.LevelSelectScreen;
            this.LevelSelectScreen.EnterTutorialCmd.OnNext(command);
        }
        
        /// <summary>
        /// Wraps a plain int in a new command. For example, ExecuteAddCurrentStage(3) publishes a
        /// command with Argument 3, and with the binding on, AddCurrentStageExecuted receives it.
        /// </summary>
        public virtual void ExecuteAddCurrentStage(int arg) {
            var command = new AddCurrentStageCommand();
            command.Sender = this.LevelSelectScreen;
            command.Argument = arg;
            this.LevelSelectScreen.AddCurrentStage.OnNext(command);
        }
        
        /// <summary>
        /// Wraps a LevelPosInfo as the Argument of a new UpdateCharacterPositionCommand, which
        /// reaches UpdateCharacterPositionExecuted while that binding is on.
        /// </summary>
        public virtual void ExecuteUpdateCharacterPosition(LevelPosInfo arg) {
            var command = new UpdateCharacterPositionCommand();
            command.Sender = this.LevelSelectScreen;
            command.Argument = arg;
            this.LevelSelectScreen.UpdateCharacterPosition.OnNext(command);
        }
        
        /// <summary>
        /// Wraps an int as the Argument of a new SetCurrentMapCommand.
        /// </summary>
        public virtual void ExecuteSetCurrentMap(int arg) {
            var command = new SetCurrentMapCommand();
            command.Sender = this.LevelSelectScreen;
            command.Argument = arg;
            this.LevelSelectScreen.SetCurrentMap.OnNext(command);
        }
        
        /// <summary>
        /// Wraps an int as the Argument of a new ShowOpenNewStageEffectCmdCommand, delivered to
        /// ShowOpenNewStageEffectCmdExecuted while that binding is on.
        /// </summary>
        public virtual void ExecuteShowOpenNewStageEffectCmd(int arg) {
            var command = new ShowOpenNewStageEffectCmdCommand();
            command.Sender = this.LevelSelectScreen;
            command.Argument = arg;
            this.LevelSelectScreen.ShowOpenNewStageEffectCmd.OnNext(command);
        }
    }
}
