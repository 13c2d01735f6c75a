/*
 * Base Unity view for the tutorial popup: its inspector-serialized fields seed the view model, and
 * Bind wires view model properties and commands to overridable handlers. InitializeViewModel
 * copies the serialized fields into a TutorialPopupScreenViewModel. Bind then subscribes a Changed
 * or Executed method for each enabled _Bind toggle; those methods do nothing here, so a subclass
 * overrides them. The Execute methods work the other way and push commands onto the view model's
 * signals with the view model as Sender. Both InitializeViewModel and the TutorialPopupScreen
 * accessor cast to the type named by ViewModelType.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UniRx;
using System;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.IOC;
using uFrame.MVVM.Services;



namespace RenleDor.AEX
{
    public class TutorialPopupScreenViewBase : uFrame.MVVM.ViewBase
    {
        
		/// <summary>
		/// Initial ShowTip text for the view model, copied over in InitializeViewModel along with
		/// the other fields in this group.
		/// </summary>
		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]
		public string _ShowTip;
        
		/// <summary>
		/// Copied into the view model's BindAction; TutorialPopupService.SetData later replaces it
		/// with the event's NextAction.
		/// </summary>
		[HideInInspector]
		[SerializeField]
		[UFGroup("View Model Properties")]
		public System.Action _BindAction;
        
		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]
		public bool _IsActive;
        
		[HideInInspector]
		[SerializeField]
		[UFGroup("View Model Properties")]
		public bool _HaveImage;
        
		[HideInInspector]
		[UFGroup("View Model Properties")]
		[SerializeField]
		public string _ImageName;
        
		/// <summary>
		/// Copied into the view model's PopupType, though Bind attaches no change handler for it.
		/// </summary>
		[UFGroup("View Model Properties")]
		[SerializeField]
		[HideInInspector]
		public RenleDor.AEX.PopupType _PopupType;
        
		[SerializeField]
		[HideInInspector]
		[UFGroup("View Model Properties")]
		public bool _ShowButton;
        
		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]
		public bool _ShowImage;
        
		[HideInInspector]
		[UFGroup("View Model Properties")]
		[SerializeField]
		public bool _ShowContinu;
        
		[HideInInspector]
		[UFGroup("View Model Properties")]
		[SerializeField]
		public bool _ShowFinger;
        
		/// <summary>
		/// Each OnlyWhenChanged flag is passed as the third argument of the matching BindProperty
		/// call in Bind. FormerlySerializedAs keeps values that were saved under the field name
		/// spelled with lowercase "only".
		/// </summary>
		[HideInInspector]
		[UFGroup("ShowTip")]
		[SerializeField]
		[FormerlySerializedAs("_ShowTiponlyWhenChanged")]
		protected bool _ShowTipOnlyWhenChanged;
        
		[HideInInspector]
		[UFGroup("IsActive")]
		[SerializeField]
		[FormerlySerializedAs("_IsActiveonlyWhenChanged")]
		protected bool _IsActiveOnlyWhenChanged;
        
		[UFGroup("HaveImage")]
		[HideInInspector]
		[SerializeField]
		[FormerlySerializedAs("_HaveImageonlyWhenChanged")]
		protected bool _HaveImageOnlyWhenChanged;
        
		[UFGroup("ImageName")]
		[HideInInspector]
		[SerializeField]
		[FormerlySerializedAs("_ImageNameonlyWhenChanged")]
		protected bool _ImageNameOnlyWhenChanged;
        
		[UFGroup("ShowButton")]
		[HideInInspector]
		[SerializeField]
		[FormerlySerializedAs("_ShowButtononlyWhenChanged")]
		protected bool _ShowButtonOnlyWhenChanged;
        
		[HideInInspector]
		[SerializeField]
		[UFGroup("ShowContinu")]
		[FormerlySerializedAs("_ShowContinuonlyWhenChanged")]
		protected bool _ShowContinuOnlyWhenChanged;
        
		[UFGroup("ShowImage")]
		[HideInInspector]
		[SerializeField]
		[FormerlySerializedAs("_ShowImageonlyWhenChanged")]
		protected bool _ShowImageOnlyWhenChanged;
        
		[UFGroup("ShowFinger")]
		[HideInInspector]
		[SerializeField]
		[FormerlySerializedAs("_ShowFingeronlyWhenChanged")]
		protected bool _ShowFingerOnlyWhenChanged;
        
		/// <summary>
		/// Each _Bind toggle defaults to true and gates one subscription in Bind; turning a toggle
		/// off leaves that handler unsubscribed for this view.
		/// </summary>
		[UFToggleGroup("ShowTip")]
		[HideInInspector]
		public bool _BindShowTip = true;
        
		[UFToggleGroup("BindActionOnClickCmd")]
		[HideInInspector]
		public bool _BindBindActionOnClickCmd = true;
        
		[HideInInspector]
		[UFToggleGroup("IsActive")]
		public bool _BindIsActive = true;
        
		[UFToggleGroup("HaveImage")]
		[HideInInspector]
		public bool _BindHaveImage = true;
        
		[UFToggleGroup("ImageName")]
		[HideInInspector]
		public bool _BindImageName = true;
        
		[UFToggleGroup("ShowButton")]
		[HideInInspector]
		public bool _BindShowButton = true;
        
		[HideInInspector]
		[UFToggleGroup("ShowContinu")]
		public bool _BindShowContinu = true;
        
		[UFToggleGroup("ShowImage")]
		[HideInInspector]
		public bool _BindShowImage = true;
        
		[UFToggleGroup("InitTutorialCmd")]
		[HideInInspector]
		public bool _BindInitTutorialCmd = true;
        
		[UFToggleGroup("SetContentPosCmd")]
		[HideInInspector]
		public bool _BindSetContentPosCmd = true;
        
		[HideInInspector]
		[UFToggleGroup("ShowFinger")]
		public bool _BindShowFinger = true;
        
        /// <summary>
        /// Same identifier the loader registers the view model under and that TutorialPopupService
        /// injects by.
        /// </summary>
        public override string DefaultIdentifier
        {
            get { return "TutorialPopupScreen"; }
        }
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof (TutorialPopupScreenViewModel);
            }
        }
        
        
        
        /// <summary>
        /// Casts ViewModelObject on every access, so it throws InvalidCastException if a view model
        /// of a different type is bound.
        /// </summary>
        public TutorialPopupScreenViewModel TutorialPopupScreen
        {
            get { return (TutorialPopupScreenViewModel) ViewModelObject; }
        }
        
        /// <summary>
        /// Calls the base first, then copies each serialized field onto the typed view model, so
        /// inspector values become its starting state. All ten fields are copied, including
        /// BindAction and PopupType, which Bind does not watch.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
			    var typedViewModel = ((TutorialPopupScreenViewModel) model);
			    	typedViewModel.ShowTip = _ShowTip;
			    	typedViewModel.BindAction = _BindAction;
			    	typedViewModel.IsActive = _IsActive;
			    	typedViewModel.HaveImage = _HaveImage;
			    	typedViewModel.ImageName = _ImageName;
			    	typedViewModel.PopupType = _PopupType;
			    	typedViewModel.ShowButton = _ShowButton;
			    	typedViewModel.ShowImage = _ShowImage;
			    	typedViewModel.ShowContinu = _ShowContinu;
			    	typedViewModel.ShowFinger = _ShowFinger;
        }
        
        /// <summary>
        /// Runs base.Bind first, then adds one subscription per enabled toggle: eight property
        /// bindings and three command bindings. For example, with _BindShowTip true and
        /// _ShowTipOnlyWhenChanged false, ShowTipChanged is attached to ShowTipProperty with false
        /// as the third argument.
        /// </summary>
        public override void Bind()
        {
            			base.Bind();
			if(_BindShowTip)
			{
				this.BindProperty(TutorialPopupScreen.ShowTipProperty, ShowTipChanged, _ShowTipOnlyWhenChanged);
			}
			
			if(_BindBindActionOnClickCmd)
			{
				this.BindCommandExecuted(TutorialPopupScreen.BindActionOnClickCmd, BindActionOnClickCmdExecuted);
			}
			
			if(_BindIsActive)
			{
				this.BindProperty(TutorialPopupScreen.IsActiveProperty, IsActiveChanged, _IsActiveOnlyWhenChanged);
			}
			
			if(_BindHaveImage)
			{
				this.BindProperty(TutorialPopupScreen.HaveImageProperty, HaveImageChanged, _HaveImageOnlyWhenChanged);
			}
			
			if(_BindImageName)
			{
				this.BindProperty(TutorialPopupScreen.ImageNameProperty, ImageNameChanged, _ImageNameOnlyWhenChanged);
			}
			
			if(_BindShowButton)
			{
				this.BindProperty(TutorialPopupScreen.ShowButtonProperty, ShowButtonChanged, _ShowButtonOnlyWhenChanged);
			}
			
			if(_BindShowContinu)
			{
				this.BindProperty(TutorialPopupScreen.ShowContinuProperty, ShowContinuChanged, _ShowContinuOnlyWhenChanged);
			}
			
			if(_BindShowImage)
			{
				this.BindProperty(TutorialPopupScreen.ShowImageProperty, ShowImageChanged, _ShowImageOnlyWhenChanged);
			}
			
			if(_BindInitTutorialCmd)
			{
				this.BindCommandExecuted(TutorialPopupScreen.InitTutorialCmd, InitTutorialCmdExecuted);
			}
			
			if(_BindSetContentPosCmd)
			{
				this.BindCommandExecuted(TutorialPopupScreen.SetContentPosCmd, SetContentPosCmdExecuted);
			}
			
			if(_BindShowFinger)
			{
				this.BindProperty(TutorialPopupScreen.ShowFingerProperty, ShowFingerChanged, _ShowFingerOnlyWhenChanged);
			}
        }
        
        
		/// <summary>
		/// Empty change handlers: a subclass overrides them to react, and they run only if the
		/// matching _Bind toggle was on when Bind ran.
		/// </summary>
		public virtual void ShowTipChanged(string arg1)
		{
		}
		/// <summary>
		/// Receives BindActionOnClickCmd commands, including those TutorialPopupService publishes
		/// after its one-second timer with no Sender set.
		/// </summary>
		public virtual void BindActionOnClickCmdExecuted(BindActionOnClickCmdCommand command)
		{
		}
		public virtual void IsActiveChanged(bool arg1)
		{
		}
		public virtual void HaveImageChanged(bool arg1)
		{
		}
		public virtual void ImageNameChanged(string arg1)
		{
		}
		public virtual void ShowButtonChanged(bool arg1)
		{
		}
		public virtual void ShowContinuChanged(bool arg1)
		{
		}
		public virtual void ShowImageChanged(bool arg1)
		{
		}
		public virtual void InitTutorialCmdExecuted(InitTutorialCmdCommand command)
		{
		}
		/// <summary>
		/// Receives, as the command's Argument, the PopupContentPos that SetData builds.
		/// </summary>
		public virtual void SetContentPosCmdExecuted(SetContentPosCmdCommand command)
		{
		}
		public virtual void ShowFingerChanged(bool arg1)
		{
		}
		
		
		/// <summary>
		/// Unlike the view model's own ExecuteBindActionOnClickCmd, this version sets Sender to the
		/// view model before publishing.
		/// </summary>
		public virtual void ExecuteBindActionOnClickCmd()
		{
			TutorialPopupScreen.BindActionOnClickCmd.OnNext(new BindActionOnClickCmdCommand(){Sender = TutorialPopupScreen});
		}
		
		public virtual void ExecuteInitTutorialCmd()
		{
			TutorialPopupScreen.InitTutorialCmd.OnNext(new InitTutorialCmdCommand(){Sender = TutorialPopupScreen});
		}
		
		
		/// <summary>
		/// Overwrites any Sender already on the supplied command before publishing it.
		/// </summary>
		public virtual void ExecuteBindActionOnClickCmd(BindActionOnClickCmdCommand command)
		{
			command.Sender = TutorialPopupScreen;
			TutorialPopupScreen.BindActionOnClickCmd.OnNext(command);
		}
		
		
		public virtual void ExecuteInitTutorialCmd(InitTutorialCmdCommand command)
		{
			command.Sender = TutorialPopupScreen;
			TutorialPopupScreen.InitTutorialCmd.OnNext(command);
		}
		
		
		
		public virtual void ExecuteSetContentPosCmd(SetContentPosCmdCommand command)
		{
			command.Sender = TutorialPopupScreen;
			TutorialPopupScreen.SetContentPosCmd.OnNext(command);
		}
		
		/// <summary>
		/// Wraps the position argument in a SetContentPosCmdCommand with Sender set; this is the
		/// view-side counterpart of the view model's ExecuteSetContentPosCmd.
		/// </summary>
		public virtual void ExecuteSetContentPosCmd(PopupContentPos arg)
		{
			TutorialPopupScreen.SetContentPosCmd.OnNext(new SetContentPosCmdCommand(){Sender = TutorialPopupScreen,Argument=arg});
		}
		
    }
}
