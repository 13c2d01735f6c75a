/*
 * Base view for the level manager GUI: it seeds a LevelManagerViewModel from serialized inspector
 * values, shows its ServerLevelLoadStatus string in a UI Text, and forwards level actions to the
 * model as commands. InitializeViewModel copies the three seed fields directly. Bind ties the Text
 * to the status property when its toggle is on. Each Execute method pushes a command onto the
 * model's matching stream with the model as Sender, so a LevelManagerViewModel must be attached
 * first.
 */
using System;
using UnityEngine.EventSystems;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.Serialization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UniRx;
using UnityEngine.UI;
using uFrame.MVVM.Bindings;
namespace RenleDor.AEX
{
    /// <summary>
    /// Base Class for LevelManagerGUIView
    /// </summary>
    public class LevelManagerGUIViewBase : ViewBase 
    {
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public LevelInfo _CurrentLevel;
        /// <summary>
        /// Holds a GameViewModel directly rather than a view, so it is assigned as is with no
        /// ViewService lookup.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public GameViewModel _CurrentGame;
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public string _ServerLevelLoadStatus;
        /// <summary>
        /// The Text that receives ServerLevelLoadStatus. FormerlySerializedAs keeps references
        /// saved under the lowercase-i name.
        /// </summary>
        [FormerlySerializedAs("_ServerLevelLoadStatusinput")]
        [UFGroup("ServerLevelLoadStatus")]
        [SerializeField]
        [HideInInspector]
        protected Text _ServerLevelLoadStatusInput;
        /// <summary>
        /// Read only in Bind; when it is false, the Text is never tied to the status property.
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("ServerLevelLoadStatus")]
        public bool _BindServerLevelLoadStatus = true;
        
        /// <summary>
        /// Default Identifier for LevelManagerGUIView
        /// </summary>
        public override string DefaultIdentifier
        { 
            // A fixed string, so every instance of this view reports the same identifier.
            get{return "LevelManagerRoot";}
        }
        
        /// <summary>
        /// ViewModel Type for LevelManagerGUIView
        /// </summary>
        public override Type ViewModelType
        { 
            get{return typeof(LevelManagerViewModel);}
        }
        
        /// <summary>
        /// ViewModel for LevelManagerGUIView
        /// </summary>
        public LevelManagerViewModel LevelManager
        { 
            // A plain cast; with no model attached it is null, and the Execute methods then throw
            // NullReferenceException.
            get{return (LevelManagerViewModel)ViewModelObject;}
        }
        
        /// <summary>
        /// Initialize the ViewModel
        /// </summary>
        /// <param name="model">The model to initialize</param>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var viewModel = (LevelManagerViewModel)model;
                     // Seeds are copied in order after base initialization; no value is converted
                     // or checked.
                     viewModel.CurrentLevel = this._CurrentLevel;
                         viewModel.CurrentGame = this._CurrentGame;
                         viewModel.ServerLevelLoadStatus = this._ServerLevelLoadStatus;
        }
        
        /// <summary>
        /// The method is called when binding the View.
        /// </summary>
        public override void Bind ()
        {
            base.Bind ();
            if (_BindServerLevelLoadStatus)
            {
                // Binds the serialized Text to the model's status string, so the label follows
                // that property.
                this.BindTextToProperty(_ServerLevelLoadStatusInput,LevelManager.ServerLevelLoadStatusProperty);
            }
        }
        
        /// <summary>
        /// Builds a fresh command with only Sender set and sends it on the FinishCurrentLevel
        /// stream.
        /// </summary>
        public virtual void ExecuteFinishCurrentLevel()
        {
            LevelManager.FinishCurrentLevel.OnNext(new FinishCurrentLevelCommand()
            {
                
                Sender = LevelManager
            });
        }
        
        public virtual void ExecuteLoadCurrentLevel()
        {
            LevelManager.LoadCurrentLevel.OnNext(new LoadCurrentLevelCommand()
            {
                
                Sender = LevelManager
            });
        }
        
        public virtual void ExecuteLoadNextLevel()
        {
            LevelManager.LoadNextLevel.OnNext(new LoadNextLevelCommand()
            {
                
                Sender = LevelManager
            });
        }
        
        public virtual void ExecuteClearLevelContainer()
        {
            LevelManager.ClearLevelContainer.OnNext(new ClearLevelContainerCommand()
            {
                
                Sender = LevelManager
            });
        }
        
        /// <summary>
        /// Overwrites the caller's Sender with the current model, then forwards the same object.
        /// </summary>
        public virtual void ExecuteFinishCurrentLevel(FinishCurrentLevelCommand command)
        {
            command.Sender = LevelManager;
            LevelManager.FinishCurrentLevel.OnNext(command);
        }
        
        public virtual void ExecuteLoadCurrentLevel(LoadCurrentLevelCommand command)
        {
            command.Sender = LevelManager;
            LevelManager.LoadCurrentLevel.OnNext(command);
        }
        
        public virtual void ExecuteLoadNextLevel(LoadNextLevelCommand command)
        {
            command.Sender = LevelManager;
            LevelManager.LoadNextLevel.OnNext(command);
        }
        
        /// <summary>
        /// Replay loading can be sent only through this overload here.
        /// </summary>
        public virtual void ExecuteLoadCurrentLevelForReplay(LoadCurrentLevelForReplayCommand command)
        {
            command.Sender = LevelManager;
            LevelManager.LoadCurrentLevelForReplay.OnNext(command);
        }
        
        public virtual void ExecuteClearLevelContainer(ClearLevelContainerCommand command)
        {
            command.Sender = LevelManager;
            LevelManager.ClearLevelContainer.OnNext(command);
        }
        
        /// <summary>
        /// Also offered only in command form in this class.
        /// </summary>
        public virtual void ExecuteGenBlackHoleLevel(GenBlackHoleLevelCommand command)
        {
            command.Sender = LevelManager;
            LevelManager.GenBlackHoleLevel.OnNext(command);
        }
    }
}
