using System;
using System.Linq;
using uFrame.Kernel;
using uFrame.Attributes;
using UnityEngine.Serialization;
using uFrame.MVVM;
using UnityEngine;


namespace RenleDor.AEX
{
    public class ShopScreenViewBase : MenuCommonScreenView
    {
        
        #region View Model Properties

        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public Type _CurrentType;

        #region ShopScreens
        [SerializeField]
        [HideInInspector]
        [UFGroup("ShopScreens")]
        [FormerlySerializedAs("_ShopScreensparent")]
        protected Transform _ShopScreensParent = null;
        [UFGroup("ShopScreens")]
        [FormerlySerializedAs("_ShopScreensviewFirst")]
        [SerializeField]
        [HideInInspector]
        protected bool _ShopScreensViewFirst = false;
        #endregion
		
        #region GUIAnimationFlag
        [UFGroup("GUIAnimationFlag")]
        [FormerlySerializedAs("_GUIAnimationFlagonlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _GUIAnimationFlagOnlyWhenChanged = false;
        #endregion
		
        #region CurrentType
        [UFGroup("CurrentType")]
        [FormerlySerializedAs("_CurrentTypeonlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _CurrentTypeOnlyWhenChanged = false;
        #endregion
		
		#endregion
        #region Toggles

        #region ShopScreens
        [UFToggleGroup("ShopScreens")]
        [HideInInspector]
        public bool _BindShopScreens = true;
        #endregion
		
        #region GUIAnimationFlag
        [HideInInspector]
        [UFToggleGroup("GUIAnimationFlag")]
        public bool _BindGUIAnimationFlag = true;
        #endregion
		
        #region CurrentType
        [UFToggleGroup("CurrentType")]
        [HideInInspector]
        public bool _BindCurrentType = true;
        #endregion

        #endregion

        /// <summary>
        ///Set the default view model identifier to be used when creating
        ///a new view models for this view.
        ///</summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }

        /// <summary>
        /// The view model type which this view can bind to.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(ShopScreenViewModel);
            }
        }

        /// <summary>
        /// Helper property to access the ShopScreen view model
        /// </summary>
        /// <value>The shop screen view model.</value>
        public ShopScreenViewModel ShopScreen
        {
            get { return (ShopScreenViewModel)ViewModelObject; }
        }

        /// <summary>
        /// Initializes the viewmodel properties, and set's the viewmodels
        /// values from the view
        /// </summary>
        /// <param name="model">Model.</param>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel (model);
            var vmodel = ((ShopScreenViewModel)model);
			    vmodel.CurrentType = this._CurrentType;
        }



        /// <summary>
        /// Binds the commands, events, properties, and collections
        /// on the view model to this view.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            
            if (_BindShopScreens)
            {
                this.BindToViewCollection<ShopSubScreenViewModel>(this, ShopScreen.ShopScreens, ShopScreensCreateView, ShopScreensAdded, ShopScreensRemoved, _ShopScreensParent, _ShopScreensViewFirst);
            }
			
            if (_BindGUIAnimationFlag)
            {
                this.BindProperty(ShopScreen.GUIAnimationFlagProperty, GUIAnimationFlagChanged,_GUIAnimationFlagOnlyWhenChanged);
            }
			
            if (_BindCurrentType)
            {
                this.BindProperty(ShopScreen.CurrentTypeProperty, CurrentTypeChanged,_CurrentTypeOnlyWhenChanged);
            }
            
        }
        
        #region Passive Event Handlers

        public virtual ViewBase ShopScreensCreateView(ViewModel viewModel)
        {
            // You can modify the viewModel object or clone it here.

            return InstantiateView(viewModel);
        }
        
        public virtual void ShopScreensAdded(ViewBase view)
        {

        }
        
        public virtual void ShopScreensRemoved(ViewBase view)
        {

        }
            
        public virtual void GUIAnimationFlagChanged( string  arg1)
        {
            
        }
            
        public virtual void CurrentTypeChanged( Type  arg1)
        {
            
        }
        #endregion
		
    }    
    
}
