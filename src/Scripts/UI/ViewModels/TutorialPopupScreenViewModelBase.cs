/*
 * Base view model for the tutorial popup: it holds ten observable properties and three command
 * signals, saves the flag and type state, and describes its members to uFrame. Bind creates every
 * P and Signal. Until Bind runs those fields are null, so the plain wrappers and Execute methods
 * throw NullReferenceException. Each plain property, such as ShowTip, reads and writes Value on
 * its P, so setting it goes through the observable that views bind to. Read and Write persist
 * seven of the properties, while FillCommands and FillProperties list every command and property.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.MVVM.Services;
using UniRx;
using System;

namespace RenleDor.AEX
{
	public class TutorialPopupScreenViewModelBase : ViewModel    
	{
		
		public TutorialPopupScreenViewModelBase(IEventAggregator aggregator) : base(aggregator)
		{
		}
		
		/// <summary>
		/// Each P field is created in Bind with the property's name string; the public setter can
		/// replace the instance afterwards.
		/// </summary>
		private P<string> _ShowTipProperty;
	    public virtual P<string> ShowTipProperty { get { return _ShowTipProperty; } set { _ShowTipProperty = value; } }
        
		private P<Action> _BindActionProperty;
	    public virtual P<Action> BindActionProperty { get { return _BindActionProperty; } set { _BindActionProperty = value; } }
        
		private P<bool> _IsActiveProperty;
	    public virtual P<bool> IsActiveProperty { get { return _IsActiveProperty; } set { _IsActiveProperty = value; } }
        
		private P<bool> _HaveImageProperty;
	    public virtual P<bool> HaveImageProperty { get { return _HaveImageProperty; } set { _HaveImageProperty = value; } }
        
		private P<string> _ImageNameProperty;
	    public virtual P<string> ImageNameProperty { get { return _ImageNameProperty; } set { _ImageNameProperty = value; } }
        
		private P<PopupType> _PopupTypeProperty;
	    public virtual P<PopupType> PopupTypeProperty { get { return _PopupTypeProperty; } set { _PopupTypeProperty = value; } }
        
		private P<bool> _ShowButtonProperty;
	    public virtual P<bool> ShowButtonProperty { get { return _ShowButtonProperty; } set { _ShowButtonProperty = value; } }
        
		private P<bool> _ShowImageProperty;
	    public virtual P<bool> ShowImageProperty { get { return _ShowImageProperty; } set { _ShowImageProperty = value; } }
        
		private P<bool> _ShowContinuProperty;
	    public virtual P<bool> ShowContinuProperty { get { return _ShowContinuProperty; } set { _ShowContinuProperty = value; } }
        
		private P<bool> _ShowFingerProperty;
	    public virtual P<bool> ShowFingerProperty { get { return _ShowFingerProperty; } set { _ShowFingerProperty = value; } }
        

        /// <summary>
        /// Wrappers over the P fields: reading returns Value and writing assigns it, so a write
        /// here is what reaches views bound to the matching property.
        /// </summary>
        public virtual string ShowTip
        {
            get { return ShowTipProperty.Value; }
            set { ShowTipProperty.Value = value; }
        }

        public virtual Action BindAction
        {
            get { return BindActionProperty.Value; }
            set { BindActionProperty.Value = value; }
        }

        public virtual bool IsActive
        {
            get { return IsActiveProperty.Value; }
            set { IsActiveProperty.Value = value; }
        }

        public virtual bool HaveImage
        {
            get { return HaveImageProperty.Value; }
            set { HaveImageProperty.Value = value; }
        }

        public virtual string ImageName
        {
            get { return ImageNameProperty.Value; }
            set { ImageNameProperty.Value = value; }
        }

        public virtual PopupType PopupType
        {
            get { return PopupTypeProperty.Value; }
            set { PopupTypeProperty.Value = value; }
        }

        public virtual bool ShowButton
        {
            get { return ShowButtonProperty.Value; }
            set { ShowButtonProperty.Value = value; }
        }

        public virtual bool ShowImage
        {
            get { return ShowImageProperty.Value; }
            set { ShowImageProperty.Value = value; }
        }

        public virtual bool ShowContinu
        {
            get { return ShowContinuProperty.Value; }
            set { ShowContinuProperty.Value = value; }
        }

        public virtual bool ShowFinger
        {
            get { return ShowFingerProperty.Value; }
            set { ShowFingerProperty.Value = value; }
        }
        
		
		/// <summary>
		/// Signals carrying commands: views subscribe to them through BindCommandExecuted, and the
		/// Execute methods push to them with OnNext.
		/// </summary>
		private Signal<BindActionOnClickCmdCommand> _BindActionOnClickCmd;
	    public virtual Signal<BindActionOnClickCmdCommand> BindActionOnClickCmd { get { return _BindActionOnClickCmd; } set { _BindActionOnClickCmd = value; } }
        
		private Signal<InitTutorialCmdCommand> _InitTutorialCmd;
	    public virtual Signal<InitTutorialCmdCommand> InitTutorialCmd { get { return _InitTutorialCmd; } set { _InitTutorialCmd = value; } }
        
		private Signal<SetContentPosCmdCommand> _SetContentPosCmd;
	    public virtual Signal<SetContentPosCmdCommand> SetContentPosCmd { get { return _SetContentPosCmd; } set { _SetContentPosCmd = value; } }
        
	      
        /// <summary>
        /// The base Bind runs first, then each Signal and P is created new with this view model as
        /// owner. Calling Bind again replaces every instance, and existing subscribers stay
        /// attached to the old ones.
        /// </summary>
        public override void Bind()
        {
            base.Bind ();
			this.BindActionOnClickCmd = new Signal<BindActionOnClickCmdCommand>(this);
			this.InitTutorialCmd = new Signal<InitTutorialCmdCommand>(this);
			this.SetContentPosCmd = new Signal<SetContentPosCmdCommand>(this);
			_ShowTipProperty = new P<string>(this,"ShowTip");
			_BindActionProperty = new P<Action>(this,"BindAction");
			_IsActiveProperty = new P<bool>(this,"IsActive");
			_HaveImageProperty = new P<bool>(this,"HaveImage");
			_ImageNameProperty = new P<string>(this,"ImageName");
			_PopupTypeProperty = new P<PopupType>(this,"PopupType");
			_ShowButtonProperty = new P<bool>(this,"ShowButton");
			_ShowImageProperty = new P<bool>(this,"ShowImage");
			_ShowContinuProperty = new P<bool>(this,"ShowContinu");
			_ShowFingerProperty = new P<bool>(this,"ShowFinger");
        }
		
		/// <summary>
		/// These create commands without setting Sender, unlike the view's Execute methods, which
		/// fill it in.
		/// </summary>
		public virtual void ExecuteBindActionOnClickCmd()
		{
			BindActionOnClickCmd.OnNext(new BindActionOnClickCmdCommand());
		}
		public virtual void ExecuteInitTutorialCmd()
		{
			InitTutorialCmd.OnNext(new InitTutorialCmdCommand());
		}
		/// <summary>
		/// Passes the argument through unchanged as the command's Argument; for example, a
		/// PopupContentPos with Pos (0,1,0) and a null LocalScale arrives as is.
		/// </summary>
		public virtual void ExecuteSetContentPosCmd(PopupContentPos argument)
		{
			SetContentPosCmd.OnNext(new SetContentPosCmdCommand(){Argument = argument});
		}

        /// <summary>
        /// Reads the seven persisted values by the same keys Write uses. ShowTip, BindAction and
        /// ImageName are not read, so they keep whatever they held before.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
		        IsActive = stream.DeserializeBool("IsActive");
		        HaveImage = stream.DeserializeBool("HaveImage");
		        // Stored as an int, so a saved 2 comes back as the PopupType member whose value is
		        // 2. Renumbering the enum changes the meaning of saved data, and an int outside
		        // the defined members still casts without error.
		        this.PopupType = (PopupType)stream.DeserializeInt("PopupType");
		        ShowButton = stream.DeserializeBool("ShowButton");
		        ShowImage = stream.DeserializeBool("ShowImage");
		        ShowContinu = stream.DeserializeBool("ShowContinu");
		        ShowFinger = stream.DeserializeBool("ShowFinger");
        }

        /// <summary>
        /// Writes IsActive, HaveImage, PopupType cast to int, ShowButton, ShowImage, ShowContinu
        /// and ShowFinger under their own names; the text, the image name and the callback are not
        /// saved.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
			base.Write(stream);
		        stream.SerializeBool("IsActive", IsActive);
		        stream.SerializeBool("HaveImage", HaveImage);
		        stream.SerializeInt("PopupType", (int)this.PopupType);
		        stream.SerializeBool("ShowButton", ShowButton);
		        stream.SerializeBool("ShowImage", ShowImage);
		        stream.SerializeBool("ShowContinu", ShowContinu);
		        stream.SerializeBool("ShowFinger", ShowFinger);
        }

        /// <summary>
        /// Registers the three signals by name. SetContentPosCmd is the only one with a parameter
        /// type, PopupContentPos; the other two use typeof(void).
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
			list.Add(new ViewModelCommandInfo("BindActionOnClickCmd", BindActionOnClickCmd){ParameterType=typeof(void)});
			list.Add(new ViewModelCommandInfo("InitTutorialCmd", InitTutorialCmd){ParameterType=typeof(void)});
			list.Add(new ViewModelCommandInfo("SetContentPosCmd", SetContentPosCmd){ParameterType=typeof(PopupContentPos)});
        }

        /// <summary>
        /// Lists all ten P fields, including BindAction and ImageName, which Read and Write skip.
        /// The third boolean is true only for PopupType, the one enum-typed property.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
			list.Add(new ViewModelPropertyInfo(_ShowTipProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_BindActionProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_IsActiveProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_HaveImageProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_ImageNameProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_PopupTypeProperty, false, false, true, false));
			list.Add(new ViewModelPropertyInfo(_ShowButtonProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_ShowImageProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_ShowContinuProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_ShowFingerProperty, false, false, false, false));
        }

	}
}
