/*
 * Binds a center screen view to its CenterScreenViewModel. Bind runs the base bindings first, then
 * attaches the CenterScreens collection and the GUIAnimationFlag property when their toggles are
 * set. Child views for the collection come from CenterScreensCreateView and are passed to the
 * Added and Removed hooks; those hooks and GUIAnimationFlagChanged are empty virtual methods. The
 * Execute methods work in the other direction: each sets the view model as a command's Sender and
 * pushes the command into the matching signal with OnNext.
 */
namespace RenleDor.AEX
{
    using System;
    using uFrame.Attributes;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using UnityEngine;
    using UnityEngine.UI;
    using uFrame.MVVM.Services;
    using UnityEngine.Serialization;
    using Object = UnityEngine.Object;

    public class CenterScreenViewBase : MenuCommonScreenView
    {
        
        
        [FormerlySerializedAs("_CenterScreensparent")]
        [UFGroup("CenterScreens")]
        [SerializeField]
        [HideInInspector]
        protected Transform _CenterScreensParent;
        
        [UFGroup("CenterScreens")]
        [SerializeField]
        [FormerlySerializedAs("_CenterScreensviewFirst")]
        [HideInInspector]
        protected bool _CenterScreensViewFirst;
        
        [HideInInspector]
        [UFToggleGroup("CenterScreens")]
        public bool _BindCenterScreens = true;
        
        [FormerlySerializedAs("_GUIAnimationFlagonlyWhenChanged")]
        [SerializeField]
        [UFGroup("GUIAnimationFlag")]
        [HideInInspector]
        protected bool _GUIAnimationFlagOnlyWhenChanged;
        
        [HideInInspector]
        [UFToggleGroup("GUIAnimationFlag")]
        public bool _BindGUIAnimationFlag = true;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType
        {
            get
            {
                return typeof(CenterScreenViewModel);
            }
        }
        
        /// <summary>
        /// Casts ViewModelObject on every read. A wrong view model type throws, and with none bound
        /// it is null, so each Execute method below then fails on dereference.
        /// </summary>
        public CenterScreenViewModel CenterScreen
        {
            get
            {
                return ((CenterScreenViewModel)(this.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        /// <summary>
        /// Base bindings are set up first. Each binding below is skipped when its _Bind toggle,
        /// which defaults to true, has been cleared.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if ((this._BindCenterScreens == true))
            {
                ViewBindings.BindToViewCollection(this, this.CenterScreen.CenterScreens, CenterScreensCreateView, CenterScreensAdded, CenterScreensRemoved, _CenterScreensParent, _CenterScreensViewFirst);
            }
            if ((this._BindGUIAnimationFlag == true))
            {
                ViewBindings.BindProperty(this, this.CenterScreen.GUIAnimationFlagProperty, GUIAnimationFlagChanged, _GUIAnimationFlagOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Passed to the collection binding as the factory that makes a view for a given view
        /// model; override it to build a different view.
        /// </summary>
        public virtual ViewBase CenterScreensCreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }
        
        public virtual void CenterScreensAdded(ViewBase view)
        {
        }
        
        public virtual void CenterScreensRemoved(ViewBase view)
        {
        }
        
        public virtual void GUIAnimationFlagChanged(string arg1)
        {
        }
        
        /// <summary>
        /// Creates a fresh command on each call. The overload below instead reuses the caller's
        /// command and overwrites only its Sender.
        /// </summary>
        public virtual void ExecuteCloseToMain()
        {
            CloseToMainCommand command = new CloseToMainCommand();
            command.Sender = CenterScreen;
            CenterScreen.CloseToMain.OnNext(command);
        }
        
        public virtual void ExecuteCloseToMain(CloseToMainCommand command)
        {
            command.Sender = CenterScreen;
            CenterScreen.CloseToMain.OnNext(command);
        }
        
        public virtual void ExecuteChangeCurrentScreenType(ChangeCurrentScreenTypeCommand command)
        {
            command.Sender = CenterScreen;
            CenterScreen.ChangeCurrentScreenType.OnNext(command);
        }
        
        /// <summary>
        /// The Type is carried as the command's Argument for observers of ChangeCurrentScreenType.
        /// </summary>
        public virtual void ExecuteChangeCurrentScreenType(Type arg)
        {
            ChangeCurrentScreenTypeCommand command = new ChangeCurrentScreenTypeCommand();
            command.Sender = CenterScreen;
            command.Argument = arg;
            CenterScreen.ChangeCurrentScreenType.OnNext(command);
        }
    }
}
