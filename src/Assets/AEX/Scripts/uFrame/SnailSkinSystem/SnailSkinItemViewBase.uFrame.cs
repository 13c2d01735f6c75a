/*
 * Serves as the base view for one snail skin entry. InitializeViewModel copies seven serialized
 * values into a SnailSkinItemViewModel. Bind subscribes overridable callbacks to five of those
 * properties and to the RefreshItem and RefreshItemFont commands, and the Execute methods publish
 * three commands back to the model. SkinId and SkinDescribe are seeded but not bound, and
 * ChangeCurrentSkinCmd can be raised from here but has no Executed callback. Subclasses override
 * the empty hooks to react to changes.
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
    
    public class SnailSkinItemViewBase : ViewBase
    {
        
        /// <summary>
        /// Serialized and hidden from the default inspector. This field and the six after it become
        /// the model's starting values in InitializeViewModel.
        /// </summary>
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public int _SkinId;
        
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public bool _IsSelect;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public bool _IsOwn;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _SkinName;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _SortOrder;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public int _SkinLevel;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _SkinDescribe;
        
        /// <summary>
        /// Forwarded to BindProperty for IsSelect as its final argument. FormerlySerializedAs maps
        /// data saved under the lowercase-"only" name to this field, and the four flags below do
        /// the same for their properties.
        /// </summary>
        [FormerlySerializedAs("_IsSelectonlyWhenChanged")]
        [UFGroup("IsSelect")]
        [SerializeField]
        [HideInInspector]
        protected bool _IsSelectOnlyWhenChanged;
        
        [SerializeField]
        [FormerlySerializedAs("_IsOwnonlyWhenChanged")]
        [HideInInspector]
        [UFGroup("IsOwn")]
        protected bool _IsOwnOnlyWhenChanged;
        
        [HideInInspector]
        [SerializeField]
        [FormerlySerializedAs("_SkinNameonlyWhenChanged")]
        [UFGroup("SkinName")]
        protected bool _SkinNameOnlyWhenChanged;
        
        [UFGroup("SortOrder")]
        [SerializeField]
        [FormerlySerializedAs("_SortOrderonlyWhenChanged")]
        [HideInInspector]
        protected bool _SortOrderOnlyWhenChanged;
        
        [HideInInspector]
        [SerializeField]
        [UFGroup("SkinLevel")]
        [FormerlySerializedAs("_SkinLevelonlyWhenChanged")]
        protected bool _SkinLevelOnlyWhenChanged;
        
        /// <summary>
        /// Each _Bind flag defaults to true and is read once in Bind; false skips only that single
        /// subscription.
        /// </summary>
        [UFToggleGroup("IsSelect")]
        [HideInInspector]
        public bool _BindIsSelect = true;
        
        [HideInInspector]
        [UFToggleGroup("IsOwn")]
        public bool _BindIsOwn = true;
        
        /// <summary>
        /// Gates a command binding: it controls whether RefreshItemExecuted is hooked to the
        /// model's RefreshItem command, not whether ExecuteRefreshItem can publish.
        /// _BindRefreshItemFont does the same for RefreshItemFont.
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("RefreshItem")]
        public bool _BindRefreshItem = true;
        
        [UFToggleGroup("RefreshItemFont")]
        [HideInInspector]
        public bool _BindRefreshItemFont = true;
        
        [HideInInspector]
        [UFToggleGroup("SkinName")]
        public bool _BindSkinName = true;
        
        [HideInInspector]
        [UFToggleGroup("SortOrder")]
        public bool _BindSortOrder = true;
        
        [HideInInspector]
        [UFToggleGroup("SkinLevel")]
        public bool _BindSkinLevel = true;
        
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
                return typeof(SnailSkinItemViewModel);
            }
        }
        
        /// <summary>
        /// Throws InvalidCastException for another model type and returns null when no model is
        /// set, so Bind and the Execute methods then throw NullReferenceException.
        /// </summary>
        public SnailSkinItemViewModel SnailSkinItem
        {
            get
            {
                return ((SnailSkinItemViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model)
        {
            // Base initialization runs before the seven assignments, so the inspector values
            // overwrite whatever it set in these properties.
            base.InitializeViewModel(model);
            SnailSkinItemViewModel vm = ((SnailSkinItemViewModel)(model));
            vm.SkinId = this._SkinId;
            vm.IsSelect = this._IsSelect;
            vm.IsOwn = this._IsOwn;
            vm.SkinName = this._SkinName;
            vm.SortOrder = this._SortOrder;
            vm.SkinLevel = this._SkinLevel;
            vm.SkinDescribe = this._SkinDescribe;
        }
        
        public override void Bind()
        {
            // Bindings are attached after the base ones, in the order written. The two command
            // bindings sit between the property bindings and work independently of them.
            base.Bind();
            if (this._BindIsSelect)
            {
                ViewBindings.BindProperty<System.Boolean>(this, this.SnailSkinItem.IsSelectProperty, this.IsSelectChanged, _IsSelectOnlyWhenChanged);
            }
            if (this._BindIsOwn)
            {
                ViewBindings.BindProperty<System.Boolean>(this, this.SnailSkinItem.IsOwnProperty, this.IsOwnChanged, _IsOwnOnlyWhenChanged);
            }
            if (this._BindRefreshItem)
            {
                // Calls RefreshItemExecuted whenever the model's RefreshItem command executes;
                // RefreshItemFont below is wired the same way.
                ViewBindings.BindCommandExecuted<RefreshItemCommand>(this, this.SnailSkinItem.RefreshItem, this.RefreshItemExecuted);
            }
            if (this._BindRefreshItemFont)
            {
                ViewBindings.BindCommandExecuted<RefreshItemFontCommand>(this, this.SnailSkinItem.RefreshItemFont, this.RefreshItemFontExecuted);
            }
            if (this._BindSkinName)
            {
                ViewBindings.BindProperty<System.String>(this, this.SnailSkinItem.SkinNameProperty, this.SkinNameChanged, _SkinNameOnlyWhenChanged);
            }
            if (this._BindSortOrder)
            {
                ViewBindings.BindProperty<System.Int32>(this, this.SnailSkinItem.SortOrderProperty, this.SortOrderChanged, _SortOrderOnlyWhenChanged);
            }
            if (this._BindSkinLevel)
            {
                ViewBindings.BindProperty<System.Int32>(this, this.SnailSkinItem.SkinLevelProperty, this.SkinLevelChanged, _SkinLevelOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hooks for subclasses; the base class ignores every new value.
        /// </summary>
        public virtual void IsSelectChanged(bool arg1)
        {
        }
        
        public virtual void IsOwnChanged(bool arg1)
        {
        }
        
        /// <summary>
        /// Empty hook reached through the command binding; override it to react when a refresh
        /// command executes.
        /// </summary>
        public virtual void RefreshItemExecuted(RefreshItemCommand command)
        {
        }
        
        public virtual void RefreshItemFontExecuted(RefreshItemFontCommand command)
        {
        }
        
        public virtual void SkinNameChanged(string arg1)
        {
        }
        
        public virtual void SortOrderChanged(int arg1)
        {
        }
        
        public virtual void SkinLevelChanged(int arg1)
        {
        }
        
        /// <summary>
        /// Creates a command whose Sender is the bound model and pushes it with OnNext. Nothing in
        /// this class listens for its execution.
        /// </summary>
        public virtual void ExecuteChangeCurrentSkinCmd()
        {
            SnailSkinItem.ChangeCurrentSkinCmd.OnNext(new ChangeCurrentSkinCmdCommand() { Sender = this.SnailSkinItem,  });
        }
        
        public virtual void ExecuteRefreshItem()
        {
            SnailSkinItem.RefreshItem.OnNext(new RefreshItemCommand() { Sender = this.SnailSkinItem,  });
        }
        
        public virtual void ExecuteRefreshItemFont()
        {
            SnailSkinItem.RefreshItemFont.OnNext(new RefreshItemFontCommand() { Sender = this.SnailSkinItem,  });
        }
        
        /// <summary>
        /// Replaces the caller's Sender with this view's model before publishing, and a null
        /// command throws NullReferenceException on that assignment.
        /// </summary>
        public virtual void ExecuteChangeCurrentSkinCmd(ChangeCurrentSkinCmdCommand command)
        {
            command.Sender = this.SnailSkinItem;
            SnailSkinItem.ChangeCurrentSkinCmd.OnNext(command);
        }
        
        /// <summary>
        /// Same pattern for RefreshItem: the caller's Sender is overwritten, so the command always
        /// reports this view's model.
        /// </summary>
        public virtual void ExecuteRefreshItem(RefreshItemCommand command)
        {
            command.Sender = this.SnailSkinItem;
            SnailSkinItem.RefreshItem.OnNext(command);
        }
        
        /// <summary>
        /// Same pattern for RefreshItemFont; the overload without a parameter above creates the
        /// command itself instead.
        /// </summary>
        public virtual void ExecuteRefreshItemFont(RefreshItemFontCommand command)
        {
            command.Sender = this.SnailSkinItem;
            SnailSkinItem.RefreshItemFont.OnNext(command);
        }
    }
}
