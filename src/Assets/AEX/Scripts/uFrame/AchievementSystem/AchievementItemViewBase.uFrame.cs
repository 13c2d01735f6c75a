/*
 * Serves as the generated base for an achievement entry's view. It seeds an
 * AchievementItemViewModel from serialized inspector fields, subscribes overridable callbacks to
 * that model's properties and to one command, and offers methods that publish commands back to the
 * model. InitializeViewModel copies the ten underscore fields into the model first. Bind then
 * wires each property to its ...Changed method and the update command to its ...Executed method,
 * each behind its own _Bind flag. Subclasses override the empty callbacks to update the UI and
 * call the Execute methods to raise commands whose Sender is this view's model.
 */
namespace RenleDor.AEX
{
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.Kernel;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;
    using UnityEngine.Serialization;
    
    
    public class AchievementItemViewBase : ViewBase
    {
        
        /// <summary>
        /// Serialized but hidden from the default inspector. InitializeViewModel copies this field
        /// and the nine View Model Properties fields after it into the model, so they act as the
        /// model's starting values.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public string _Title;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public string _Describe;
        
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public int _CurrentLevel;
        
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public int _SortNum;
        
        /// <summary>
        /// InitializeViewModel assigns this field's list reference to vm.AwardList. A null list
        /// here is not replaced by this class.
        /// </summary>
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public System.Collections.Generic.List<Award> _AwardList;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public bool _IsNewComplete;
        
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public int _TotalCount;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _CurrentCount;
        
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public bool _CanGetAward;
        
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public int _AwardLevel;
        
        /// <summary>
        /// Passed as the last argument of the CurrentLevel BindProperty call. FormerlySerializedAs
        /// lets Unity load data saved under the lowercase-"only" field name into this field. The
        /// other ...OnlyWhenChanged flags below work the same way for their own properties.
        /// </summary>
        [FormerlySerializedAs("_CurrentLevelonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("CurrentLevel")]
        protected bool _CurrentLevelOnlyWhenChanged;
        
        [UFGroup("Describe")]
        [FormerlySerializedAs("_DescribeonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        protected bool _DescribeOnlyWhenChanged;
        
        [UFGroup("Title")]
        [FormerlySerializedAs("_TitleonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        protected bool _TitleOnlyWhenChanged;
        
        [FormerlySerializedAs("_TotalCountonlyWhenChanged")]
        [UFGroup("TotalCount")]
        [SerializeField]
        [HideInInspector]
        protected bool _TotalCountOnlyWhenChanged;
        
        [UFGroup("AwardList")]
        [SerializeField]
        [FormerlySerializedAs("_AwardListonlyWhenChanged")]
        [HideInInspector]
        protected bool _AwardListOnlyWhenChanged;
        
        [FormerlySerializedAs("_CurrentCountonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("CurrentCount")]
        protected bool _CurrentCountOnlyWhenChanged;
        
        [FormerlySerializedAs("_IsNewCompleteonlyWhenChanged")]
        [UFGroup("IsNewComplete")]
        [SerializeField]
        [HideInInspector]
        protected bool _IsNewCompleteOnlyWhenChanged;
        
        [SerializeField]
        [FormerlySerializedAs("_CanGetAwardonlyWhenChanged")]
        [HideInInspector]
        [UFGroup("CanGetAward")]
        protected bool _CanGetAwardOnlyWhenChanged;
        
        [UFGroup("AwardLevel")]
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_AwardLevelonlyWhenChanged")]
        protected bool _AwardLevelOnlyWhenChanged;
        
        /// <summary>
        /// When false, Bind skips the CurrentLevel subscription, so this class never calls
        /// CurrentLevelChanged. Each _Bind flag below gates one binding the same way, and all of
        /// them default to true.
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("CurrentLevel")]
        public bool _BindCurrentLevel = true;
        
        [HideInInspector]
        [UFToggleGroup("Describe")]
        public bool _BindDescribe = true;
        
        [HideInInspector]
        [UFToggleGroup("Title")]
        public bool _BindTitle = true;
        
        [HideInInspector]
        [UFToggleGroup("TotalCount")]
        public bool _BindTotalCount = true;
        
        [HideInInspector]
        [UFToggleGroup("AwardList")]
        public bool _BindAwardList = true;
        
        [UFToggleGroup("CurrentCount")]
        [HideInInspector]
        public bool _BindCurrentCount = true;
        
        [HideInInspector]
        [UFToggleGroup("IsNewComplete")]
        public bool _BindIsNewComplete = true;
        
        [UFToggleGroup("CanGetAward")]
        [HideInInspector]
        public bool _BindCanGetAward = true;
        
        [HideInInspector]
        [UFToggleGroup("AwardLevel")]
        public bool _BindAwardLevel = true;
        
        /// <summary>
        /// Gates a command binding rather than a property binding: it decides whether
        /// UpdateaAchievementItemDateCmdExecuted is hooked to the model's command. It has no effect
        /// on ExecuteUpdateaAchievementItemDateCmd, which publishes either way.
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("UpdateaAchievementItemDateCmd")]
        public bool _BindUpdateaAchievementItemDateCmd = true;
        
        /// <summary>
        /// Returns the base identifier unchanged; a subclass can override it to give this view a
        /// different one.
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Names the view-model type this view expects. The casts in AchievementItem and
        /// InitializeViewModel rely on the model being of this type.
        /// </summary>
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(AchievementItemViewModel);
            }
        }
        
        /// <summary>
        /// Gives typed access to the bound model. The cast throws InvalidCastException if
        /// ViewModelObject is another view-model type and yields null if none is set, so Bind and
        /// the Execute methods then fail with NullReferenceException.
        /// </summary>
        public AchievementItemViewModel AchievementItem
        {
            get
            {
                return ((AchievementItemViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model)
        {
            // Base initialization runs first and the inspector values are assigned after it, so
            // anything the base put into these ten properties is overwritten.
            base.InitializeViewModel(model);
            AchievementItemViewModel vm = ((AchievementItemViewModel)(model));
            vm.Title = this._Title;
            vm.Describe = this._Describe;
            vm.CurrentLevel = this._CurrentLevel;
            // SortNum is seeded here, but Bind subscribes no callback for it.
            vm.SortNum = this._SortNum;
            vm.AwardList = this._AwardList;
            vm.IsNewComplete = this._IsNewComplete;
            vm.TotalCount = this._TotalCount;
            vm.CurrentCount = this._CurrentCount;
            vm.CanGetAward = this._CanGetAward;
            vm.AwardLevel = this._AwardLevel;
        }
        
        public override void Bind()
        {
            // Base bindings are attached before the ones below. Each _Bind flag is read once at
            // this point, so changing a flag after Bind has run does not add or remove a
            // subscription.
            base.Bind();
            if (this._BindCurrentLevel)
            {
                // Routes CurrentLevelProperty changes to CurrentLevelChanged and forwards the
                // onlyWhenChanged flag as the final argument. The eight property bindings that
                // follow have the same shape.
                ViewBindings.BindProperty<System.Int32>(this, this.AchievementItem.CurrentLevelProperty, this.CurrentLevelChanged, _CurrentLevelOnlyWhenChanged);
            }
            if (this._BindDescribe)
            {
                ViewBindings.BindProperty<System.String>(this, this.AchievementItem.DescribeProperty, this.DescribeChanged, _DescribeOnlyWhenChanged);
            }
            if (this._BindTitle)
            {
                ViewBindings.BindProperty<System.String>(this, this.AchievementItem.TitleProperty, this.TitleChanged, _TitleOnlyWhenChanged);
            }
            if (this._BindTotalCount)
            {
                ViewBindings.BindProperty<System.Int32>(this, this.AchievementItem.TotalCountProperty, this.TotalCountChanged, _TotalCountOnlyWhenChanged);
            }
            if (this._BindAwardList)
            {
                ViewBindings.BindProperty<System.Collections.Generic.List<Award>>(this, this.AchievementItem.AwardListProperty, this.AwardListChanged, _AwardListOnlyWhenChanged);
            }
            if (this._BindCurrentCount)
            {
                ViewBindings.BindProperty<System.Int32>(this, this.AchievementItem.CurrentCountProperty, this.CurrentCountChanged, _CurrentCountOnlyWhenChanged);
            }
            if (this._BindIsNewComplete)
            {
                ViewBindings.BindProperty<System.Boolean>(this, this.AchievementItem.IsNewCompleteProperty, this.IsNewCompleteChanged, _IsNewCompleteOnlyWhenChanged);
            }
            if (this._BindCanGetAward)
            {
                ViewBindings.BindProperty<System.Boolean>(this, this.AchievementItem.CanGetAwardProperty, this.CanGetAwardChanged, _CanGetAwardOnlyWhenChanged);
            }
            if (this._BindAwardLevel)
            {
                ViewBindings.BindProperty<System.Int32>(this, this.AchievementItem.AwardLevelProperty, this.AwardLevelChanged, _AwardLevelOnlyWhenChanged);
            }
            if (this._BindUpdateaAchievementItemDateCmd)
            {
                // Unlike the property bindings, this attaches to command execution:
                // UpdateaAchievementItemDateCmdExecuted receives each command the model's
                // UpdateaAchievementItemDateCmd executes. GetAward and InitAchievementItemCmd get
                // no such callback here.
                ViewBindings.BindCommandExecuted<UpdateaAchievementItemDateCmdCommand>(this, this.AchievementItem.UpdateaAchievementItemDateCmd, this.UpdateaAchievementItemDateCmdExecuted);
            }
        }
        
        /// <summary>
        /// Empty hook for subclasses. The base does nothing with the value, so an override loses
        /// nothing by skipping base. The other ...Changed methods below are hooks of the same kind.
        /// </summary>
        public virtual void CurrentLevelChanged(int arg1)
        {
        }
        
        public virtual void DescribeChanged(string arg1)
        {
        }
        
        public virtual void TitleChanged(string arg1)
        {
        }
        
        public virtual void TotalCountChanged(int arg1)
        {
        }
        
        public virtual void AwardListChanged(System.Collections.Generic.List<Award> arg1)
        {
        }
        
        public virtual void CurrentCountChanged(int arg1)
        {
        }
        
        public virtual void IsNewCompleteChanged(bool arg1)
        {
        }
        
        public virtual void CanGetAwardChanged(bool arg1)
        {
        }
        
        public virtual void AwardLevelChanged(int arg1)
        {
        }
        
        /// <summary>
        /// Empty hook reached through the command binding in Bind; a subclass overrides it to react
        /// after the update command executes.
        /// </summary>
        public virtual void UpdateaAchievementItemDateCmdExecuted(UpdateaAchievementItemDateCmdCommand command)
        {
        }
        
        /// <summary>
        /// Builds a fresh command with Sender set to the current model and pushes it into the
        /// model's command stream via OnNext. It needs a bound model, or AchievementItem is null.
        /// </summary>
        public virtual void ExecuteUpdateaAchievementItemDateCmd()
        {
            AchievementItem.UpdateaAchievementItemDateCmd.OnNext(new UpdateaAchievementItemDateCmdCommand() { Sender = this.AchievementItem,  });
        }
        
        public virtual void ExecuteGetAward()
        {
            AchievementItem.GetAward.OnNext(new GetAwardCommand() { Sender = this.AchievementItem,  });
        }
        
        public virtual void ExecuteInitAchievementItemCmd()
        {
            AchievementItem.InitAchievementItemCmd.OnNext(new InitAchievementItemCmdCommand() { Sender = this.AchievementItem,  });
        }
        
        /// <summary>
        /// Overload for a caller-built command. Sender is overwritten with this view's model before
        /// publishing, so any Sender the caller set is lost, and a null command throws
        /// NullReferenceException on that assignment.
        /// </summary>
        public virtual void ExecuteUpdateaAchievementItemDateCmd(UpdateaAchievementItemDateCmdCommand command)
        {
            command.Sender = this.AchievementItem;
            AchievementItem.UpdateaAchievementItemDateCmd.OnNext(command);
        }
        
        /// <summary>
        /// Same pattern for GetAward: the caller's Sender is replaced before the command is
        /// published.
        /// </summary>
        public virtual void ExecuteGetAward(GetAwardCommand command)
        {
            command.Sender = this.AchievementItem;
            AchievementItem.GetAward.OnNext(command);
        }
        
        /// <summary>
        /// Same pattern for InitAchievementItemCmd; like GetAward, this command has no Executed
        /// callback bound in this class.
        /// </summary>
        public virtual void ExecuteInitAchievementItemCmd(InitAchievementItemCmdCommand command)
        {
            command.Sender = this.AchievementItem;
            AchievementItem.InitAchievementItemCmd.OnNext(command);
        }
    }
}
