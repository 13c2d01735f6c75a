/*
 * Serves as the base view for a friend list entry. InitializeViewModel seeds a
 * PhysicalFriendItemViewModel with three serialized values, and Bind subscribes NameChanged,
 * IsSelectChanged and PlayFabIdChanged to the matching model properties. Every property seeded
 * here is also bound, each behind its own _Bind flag, and subclasses fill in the empty callbacks.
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
    
    
    public class PhysicalFriendItemViewBase : ViewBase
    {
        
        /// <summary>
        /// A serialized starting value that InitializeViewModel copies into the model, as it does
        /// _Name and _PlayFabId.
        /// </summary>
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public bool _IsSelect;
        
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public string _Name;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _PlayFabId;
        
        /// <summary>
        /// Forwarded to BindProperty for Name. FormerlySerializedAs lets data stored under the
        /// lowercase-"only" name load into it, and the next two flags do the same for IsSelect and
        /// PlayFabId.
        /// </summary>
        [FormerlySerializedAs("_NameonlyWhenChanged")]
        [SerializeField]
        [UFGroup("Name")]
        [HideInInspector]
        protected bool _NameOnlyWhenChanged;
        
        [UFGroup("IsSelect")]
        [FormerlySerializedAs("_IsSelectonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        protected bool _IsSelectOnlyWhenChanged;
        
        [FormerlySerializedAs("_PlayFabIdonlyWhenChanged")]
        [SerializeField]
        [UFGroup("PlayFabId")]
        [HideInInspector]
        protected bool _PlayFabIdOnlyWhenChanged;
        
        /// <summary>
        /// Defaults to true; when false, Bind skips the Name subscription. The other two _Bind
        /// flags gate their properties the same way.
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("Name")]
        public bool _BindName = true;
        
        [UFToggleGroup("IsSelect")]
        [HideInInspector]
        public bool _BindIsSelect = true;
        
        [UFToggleGroup("PlayFabId")]
        [HideInInspector]
        public bool _BindPlayFabId = true;
        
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
                return typeof(PhysicalFriendItemViewModel);
            }
        }
        
        public PhysicalFriendItemViewModel PhysicalFriendItem
        {
            get
            {
                // Throws InvalidCastException for another model type and returns null when no
                // model is set, so Bind fails before a model exists.
                return ((PhysicalFriendItemViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model)
        {
            // The three assignments run after base initialization, so these inspector values
            // replace anything it set in these properties.
            base.InitializeViewModel(model);
            PhysicalFriendItemViewModel vm = ((PhysicalFriendItemViewModel)(model));
            vm.IsSelect = this._IsSelect;
            vm.Name = this._Name;
            vm.PlayFabId = this._PlayFabId;
        }
        
        public override void Bind()
        {
            base.Bind();
            if (this._BindName)
            {
                ViewBindings.BindProperty<System.String>(this, this.PhysicalFriendItem.NameProperty, this.NameChanged, _NameOnlyWhenChanged);
            }
            if (this._BindIsSelect)
            {
                ViewBindings.BindProperty<System.Boolean>(this, this.PhysicalFriendItem.IsSelectProperty, this.IsSelectChanged, _IsSelectOnlyWhenChanged);
            }
            if (this._BindPlayFabId)
            {
                ViewBindings.BindProperty<System.String>(this, this.PhysicalFriendItem.PlayFabIdProperty, this.PlayFabIdChanged, _PlayFabIdOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hooks for subclasses; a change does nothing here unless a subclass overrides it.
        /// </summary>
        public virtual void NameChanged(string arg1)
        {
        }
        
        public virtual void IsSelectChanged(bool arg1)
        {
        }
        
        public virtual void PlayFabIdChanged(string arg1)
        {
        }
    }
}
