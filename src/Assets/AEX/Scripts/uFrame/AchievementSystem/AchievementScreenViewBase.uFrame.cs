/*
 * Serves as the base view for the achievement screen. It binds an AchievementScreenViewModel's
 * AchievementCollection to child views, reacts to a string animation flag and to one command, and
 * exposes methods that publish screen commands. During Bind, a view is created for each item model
 * through AchievementCollectionCreateView, using two serialized fields as collection settings.
 * Additions and removals are reported to overridable hooks.
 */
namespace RenleDor.AEX
{
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.Kernel;
    using UnityEngine;
    using UnityEngine.UI;
    using UnityEngine.Serialization;
    
    public class AchievementScreenViewBase : MenuCommonScreenView
    {
        
        /// <summary>
        /// Passed to BindToViewCollection together with _AchievementCollectionViewFirst; both are
        /// forwarded unchanged from the inspector.
        /// </summary>
        [HideInInspector]
        [UFGroup("AchievementCollection")]
        [FormerlySerializedAs("_AchievementCollectionparent")]
        [SerializeField]
        protected UnityEngine.Transform _AchievementCollectionParent;
        
        [SerializeField]
        [UFGroup("AchievementCollection")]
        [FormerlySerializedAs("_AchievementCollectionviewFirst")]
        [HideInInspector]
        protected bool _AchievementCollectionViewFirst;
        
        /// <summary>
        /// Forwarded as the final argument of the GUIAnimationFlag BindProperty call.
        /// FormerlySerializedAs maps data saved under the lowercase-"only" name to this field.
        /// </summary>
        [FormerlySerializedAs("_GUIAnimationFlagonlyWhenChanged")]
        [UFGroup("GUIAnimationFlag")]
        [SerializeField]
        [HideInInspector]
        protected bool _GUIAnimationFlagOnlyWhenChanged;
        
        /// <summary>
        /// Each _Bind flag defaults to true and is read once in Bind; setting one to false skips
        /// only that binding.
        /// </summary>
        [UFToggleGroup("AchievementCollection")]
        [HideInInspector]
        public bool _BindAchievementCollection = true;
        
        [UFToggleGroup("GUIAnimationFlag")]
        [HideInInspector]
        public bool _BindGUIAnimationFlag = true;
        
        [UFToggleGroup("LockFirstCompleteAchievementCmd")]
        [HideInInspector]
        public bool _BindLockFirstCompleteAchievementCmd = true;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(AchievementScreenViewModel);
            }
        }
        
        public AchievementScreenViewModel AchievementScreen
        {
            get
            {
                return ((AchievementScreenViewModel)(ViewModelObject));
            }
        }
        
        /// <summary>
        /// Unlike the item views, this copies no inspector fields into the model; only base
        /// initialization runs.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        public override void Bind()
        {
            base.Bind();
            if (this._BindAchievementCollection)
            {
                // Keeps the screen's children in step with AchievementCollection: CreateView
                // builds a view for each item model, and Added and Removed are called as views
                // join or leave.
                ViewBindings.BindToViewCollection<AchievementItemViewModel>(this, this.AchievementScreen.AchievementCollection, this.AchievementCollectionCreateView, this.AchievementCollectionAdded, this.AchievementCollectionRemoved, this._AchievementCollectionParent, this._AchievementCollectionViewFirst);
            }
            if (this._BindGUIAnimationFlag)
            {
                ViewBindings.BindProperty<System.String>(this, this.AchievementScreen.GUIAnimationFlagProperty, this.GUIAnimationFlagChanged, _GUIAnimationFlagOnlyWhenChanged);
            }
            if (this._BindLockFirstCompleteAchievementCmd)
            {
                ViewBindings.BindCommandExecuted<LockFirstCompleteAchievementCmdCommand>(this, this.AchievementScreen.LockFirstCompleteAchievementCmd, this.LockFirstCompleteAchievementCmdExecuted);
            }
        }
        
        /// <summary>
        /// By default, instantiates a view for the given item model through InstantiateView;
        /// override this to build a different view per item.
        /// </summary>
        public virtual ViewBase AchievementCollectionCreateView(ViewModel viewModel)
        {
            return this.InstantiateView(viewModel);
        }
        
        public virtual void AchievementCollectionAdded(ViewBase view)
        {
        }
        
        public virtual void AchievementCollectionRemoved(ViewBase view)
        {
        }
        
        public virtual void GUIAnimationFlagChanged(string arg1)
        {
        }
        
        public virtual void LockFirstCompleteAchievementCmdExecuted(LockFirstCompleteAchievementCmdCommand command)
        {
        }
        
        /// <summary>
        /// Publishes a new UpdateAchievementList command with this screen's model as Sender. Bind
        /// hooks no Executed callback for this command.
        /// </summary>
        public virtual void ExecuteUpdateAchievementList()
        {
            AchievementScreen.UpdateAchievementList.OnNext(new UpdateAchievementListCommand() { Sender = this.AchievementScreen,  });
        }
        
        public virtual void ExecuteLockFirstCompleteAchievementCmd()
        {
            AchievementScreen.LockFirstCompleteAchievementCmd.OnNext(new LockFirstCompleteAchievementCmdCommand() { Sender = this.AchievementScreen,  });
        }
        
        /// <summary>
        /// The caller's Sender is replaced with this screen's model before the command is
        /// published, and a null command throws NullReferenceException.
        /// </summary>
        public virtual void ExecuteUpdateAchievementList(UpdateAchievementListCommand command)
        {
            command.Sender = this.AchievementScreen;
            AchievementScreen.UpdateAchievementList.OnNext(command);
        }
        
        public virtual void ExecuteLockFirstCompleteAchievementCmd(LockFirstCompleteAchievementCmdCommand command)
        {
            command.Sender = this.AchievementScreen;
            AchievementScreen.LockFirstCompleteAchievementCmd.OnNext(command);
        }
    }
}
