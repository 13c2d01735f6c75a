/*
 * Connects a Unity component to a LevelManagerViewModel in the uFrame MVVM pattern. When the view
 * model is initialized, the values serialized on the component are copied into it. Bind then
 * subscribes the overridable handlers to one property and three command signals, and each
 * subscription has its own inspector toggle. The Execute methods work the other way: they set the
 * view model as the command's Sender and push the command into the matching signal. Subclasses
 * override the empty handlers to react, and they call the Execute methods to send commands.
 */
namespace RenleDor.AEX
{
    using System;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.Attributes;
    using UnityEngine;
    using UnityEngine.UI;
    using UnityEngine.Events;
    using UnityEngine.EventSystems;
    using UnityEngine.Serialization;
    
    public class LevelManagerViewBase : ViewBase
    {
        
        /// <summary>
        /// Inspector copy of the starting CurrentLevel, hidden in the inspector; in this class it
        /// is read only by InitializeViewModel, as are the two fields below.
        /// </summary>
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField()]
        public LevelInfo _CurrentLevel;
        
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField()]
        public GameViewModel _CurrentGame;
        
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField()]
        public string _ServerLevelLoadStatus;
        
        /// <summary>
        /// Passed unchanged as the third argument of BindProperty for CurrentLevel;
        /// FormerlySerializedAs lets Unity load values stored under the lower-case field name into
        /// this field.
        /// </summary>
        [FormerlySerializedAs("_CurrentLevelonlyWhenChanged")]
        [HideInInspector()]
        [UFGroup("CurrentLevel")]
        [SerializeField()]
        protected bool _CurrentLevelOnlyWhenChanged;
        
        /// <summary>
        /// When false, Bind skips the CurrentLevel subscription, so CurrentLevelChanged is not
        /// called from here; the three toggles below do the same for their command handlers.
        /// </summary>
        [UFToggleGroup("CurrentLevel")]
        [HideInInspector()]
        public bool _BindCurrentLevel = true;
        
        [UFToggleGroup("LoadCurrentLevelForReplay")]
        [HideInInspector()]
        public bool _BindLoadCurrentLevelForReplay = true;
        
        [UFToggleGroup("ClearLevelContainer")]
        [HideInInspector()]
        public bool _BindClearLevelContainer = true;
        
        [UFToggleGroup("GenBlackHoleLevel")]
        [HideInInspector()]
        public bool _BindGenBlackHoleLevel = true;
        
        /// <summary>
        /// Every instance of this view reports this same string as its default identifier, unless a
        /// subclass overrides it.
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return "LevelManagerRoot";
            }
        }
        
        /// <summary>
        /// Should name the type that LevelManager casts to; if ViewModelObject holds any other
        /// type, that cast throws InvalidCastException.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(LevelManagerViewModel);
            }
        }
        
        public LevelManagerViewModel LevelManager
        {
            get
            {
                return ((LevelManagerViewModel)(this.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            LevelManagerViewModel view = ((LevelManagerViewModel)(model));
            // The values go in through the wrapper setters, which write to the view model's P<>
            // objects; those objects exist only after the view model's Bind has run, so this copy
            // depends on that order.
            view.CurrentLevel = this._CurrentLevel;
            view.CurrentGame = this._CurrentGame;
            view.ServerLevelLoadStatus = this._ServerLevelLoadStatus;
        }
        
        public override void Bind()
        {
            base.Bind();
            // Each subscription is made only if its toggle is on; handlers for the skipped ones
            // stay unused unless called directly.
            if ((this._BindCurrentLevel == true))
            {
                this.BindProperty(this.LevelManager.CurrentLevelProperty, new System.Action<LevelInfo>(this.CurrentLevelChanged), this._CurrentLevelOnlyWhenChanged);
            }
            if ((this._BindLoadCurrentLevelForReplay == true))
            {
                this.BindCommandExecuted(this.LevelManager.LoadCurrentLevelForReplay, new System.Action<LoadCurrentLevelForReplayCommand>(this.LoadCurrentLevelForReplayExecuted));
            }
            if ((this._BindClearLevelContainer == true))
            {
                this.BindCommandExecuted(this.LevelManager.ClearLevelContainer, new System.Action<ClearLevelContainerCommand>(this.ClearLevelContainerExecuted));
            }
            if ((this._BindGenBlackHoleLevel == true))
            {
                this.BindCommandExecuted(this.LevelManager.GenBlackHoleLevel, new System.Action<GenBlackHoleLevelCommand>(this.GenBlackHoleLevelExecuted));
            }
        }
        
        /// <summary>
        /// Empty hook that receives the new LevelInfo through the CurrentLevel property binding;
        /// override it to react.
        /// </summary>
        public virtual void CurrentLevelChanged(LevelInfo arg1)
        {
        }
        
        public virtual void LoadCurrentLevelForReplayExecuted(LoadCurrentLevelForReplayCommand command)
        {
        }
        
        public virtual void ClearLevelContainerExecuted(ClearLevelContainerCommand command)
        {
        }
        
        public virtual void GenBlackHoleLevelExecuted(GenBlackHoleLevelCommand command)
        {
        }
        
        /// <summary>
        /// Builds a fresh command, sets the view model as Sender and pushes the command into the
        /// signal; parameterless forms exist for the four commands that FillCommands lists with a
        /// void parameter type.
        /// </summary>
        public virtual void ExecuteFinishCurrentLevel()
        {
            var command = new FinishCurrentLevelCommand();
            command.Sender = this.LevelManager;
            this.LevelManager.FinishCurrentLevel.OnNext(command);
        }
        
        public virtual void ExecuteLoadCurrentLevel()
        {
            var command = new LoadCurrentLevelCommand();
            command.Sender = this.LevelManager;
            this.LevelManager.LoadCurrentLevel.OnNext(command);
        }
        
        public virtual void ExecuteLoadNextLevel()
        {
            var command = new LoadNextLevelCommand();
            command.Sender = this.LevelManager;
            this.LevelManager.LoadNextLevel.OnNext(command);
        }
        
        public virtual void ExecuteClearLevelContainer()
        {
            var command = new ClearLevelContainerCommand();
            command.Sender = this.LevelManager;
            this.LevelManager.ClearLevelContainer.OnNext(command);
        }
        
        /// <summary>
        /// Overwrites any Sender already on the passed command with this view's view model before
        /// publishing; a null command throws on that assignment.
        /// </summary>
        public virtual void ExecuteFinishCurrentLevel(FinishCurrentLevelCommand command)
        {
            command.Sender = this.LevelManager;
            this.LevelManager.FinishCurrentLevel.OnNext(command);
        }
        
        public virtual void ExecuteLoadCurrentLevel(LoadCurrentLevelCommand command)
        {
            command.Sender = this.LevelManager;
            this.LevelManager.LoadCurrentLevel.OnNext(command);
        }
        
        public virtual void ExecuteLoadNextLevel(LoadNextLevelCommand command)
        {
            command.Sender = this.LevelManager;
            this.LevelManager.LoadNextLevel.OnNext(command);
        }
        
        /// <summary>
        /// The replay and black-hole commands are sent only through these overloads, so the caller
        /// must build the command and fill in any data it carries.
        /// </summary>
        public virtual void ExecuteLoadCurrentLevelForReplay(LoadCurrentLevelForReplayCommand command)
        {
            command.Sender = this.LevelManager;
            this.LevelManager.LoadCurrentLevelForReplay.OnNext(command);
        }
        
        public virtual void ExecuteClearLevelContainer(ClearLevelContainerCommand command)
        {
            command.Sender = this.LevelManager;
            this.LevelManager.ClearLevelContainer.OnNext(command);
        }
        
        public virtual void ExecuteGenBlackHoleLevel(GenBlackHoleLevelCommand command)
        {
            command.Sender = this.LevelManager;
            this.LevelManager.GenBlackHoleLevel.OnNext(command);
        }
    }
}
