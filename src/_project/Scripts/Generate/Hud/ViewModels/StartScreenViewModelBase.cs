using System.Collections.Generic;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Serialization;

namespace RenleDor.AEX
{
    public class StartScreenViewModelBase : LeaderboardRightScreenViewModel
    {
		
        private P<string> _LevelNameProperty;
		
        private P<int> _LevelStartCountProperty;
		
        private P<int> _LevelScoreProperty;
		
        private P<int> _StageStateProperty;
		
        private P<int> _GATypeProperty;
		
        private P<int> _GBTypeProperty;
		
        private P<int> _GCTypeProperty;
		
        private P<bool> _IsHavePhyToPlayProperty;
		
        private P<int> _SelectSkillProperty;
		
        private P<int> _GACountProperty;
		
        private P<int> _GBCountProperty;
		
        private P<int> _GCCountProperty;
		
        private P<bool> _IsUsingGBPropProperty;
		
        private P<bool> _HaveBoxProperty;
		
        private Signal<ClickStartGameButtonCmdCommand> _ClickStartGameButtonCmd;
		
        private Signal<ClickPlayRecordCmdCommand> _ClickPlayRecordCmd;
		
        private Signal<UpdateStartScreenCommand> _UpdateStartScreen;
		
        private Signal<ClickScoreLockSelfCommand> _ClickScoreLockSelf;
		
        private Signal<ClickCloseToMenuCommand> _ClickCloseToMenu;
		
        private Signal<ChangeSelectSkillCmdCommand> _ChangeSelectSkillCmd;
		
        public StartScreenViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }
		
        /// <summary>
        /// This is a Property, avaliable in bindings
        /// </summary>
        public virtual P<string> LevelNameProperty
        {
            get
            {
                return _LevelNameProperty;
            }
            set
            {
                _LevelNameProperty = value;
            }
        }
		
        /// <summary>
        /// This is a Property, avaliable in bindings
        /// </summary>
        public virtual P<int> LevelStartCountProperty
        {
            get
            {
                return _LevelStartCountProperty;
            }
            set
            {
                _LevelStartCountProperty = value;
            }
        }
		
        /// <summary>
        /// This is a Property, avaliable in bindings
        /// </summary>
        public virtual P<int> LevelScoreProperty
        {
            get
            {
                return _LevelScoreProperty;
            }
            set
            {
                _LevelScoreProperty = value;
            }
        }
		
        /// <summary>
        /// This is a Property, avaliable in bindings
        /// </summary>
        public virtual P<int> StageStateProperty
        {
            get
            {
                return _StageStateProperty;
            }
            set
            {
                _StageStateProperty = value;
            }
        }
		
        /// <summary>
        /// This is a Property, avaliable in bindings
        /// </summary>
        public virtual P<int> GATypeProperty
        {
            get
            {
                return _GATypeProperty;
            }
            set
            {
                _GATypeProperty = value;
            }
        }
		
        /// <summary>
        /// This is a Property, avaliable in bindings
        /// </summary>
        public virtual P<int> GBTypeProperty
        {
            get
            {
                return _GBTypeProperty;
            }
            set
            {
                _GBTypeProperty = value;
            }
        }
		
        /// <summary>
        /// This is a Property, avaliable in bindings
        /// </summary>
        public virtual P<int> GCTypeProperty
        {
            get
            {
                return _GCTypeProperty;
            }
            set
            {
                _GCTypeProperty = value;
            }
        }
		
        /// <summary>
        /// This is a Property, avaliable in bindings
        /// </summary>
        public virtual P<bool> IsHavePhyToPlayProperty
        {
            get
            {
                return _IsHavePhyToPlayProperty;
            }
            set
            {
                _IsHavePhyToPlayProperty = value;
            }
        }
		
        /// <summary>
        /// This is a Property, avaliable in bindings
        /// </summary>
        public virtual P<int> SelectSkillProperty
        {
            get
            {
                return _SelectSkillProperty;
            }
            set
            {
                _SelectSkillProperty = value;
            }
        }
		
        /// <summary>
        /// This is a Property, avaliable in bindings
        /// </summary>
        public virtual P<int> GACountProperty
        {
            get
            {
                return _GACountProperty;
            }
            set
            {
                _GACountProperty = value;
            }
        }
		
        /// <summary>
        /// This is a Property, avaliable in bindings
        /// </summary>
        public virtual P<int> GBCountProperty
        {
            get
            {
                return _GBCountProperty;
            }
            set
            {
                _GBCountProperty = value;
            }
        }
		
        /// <summary>
        /// This is a Property, avaliable in bindings
        /// </summary>
        public virtual P<int> GCCountProperty
        {
            get
            {
                return _GCCountProperty;
            }
            set
            {
                _GCCountProperty = value;
            }
        }
		
        /// <summary>
        /// This is a Property, avaliable in bindings
        /// </summary>
        public virtual P<bool> IsUsingGBPropProperty
        {
            get
            {
                return _IsUsingGBPropProperty;
            }
            set
            {
                _IsUsingGBPropProperty = value;
            }
        }
		
        /// <summary>
        /// This is a Property, avaliable in bindings
        /// </summary>
        public virtual P<bool> HaveBoxProperty
        {
            get
            {
                return _HaveBoxProperty;
            }
            set
            {
                _HaveBoxProperty = value;
            }
        }
		
        /// <summary>
        /// Use this signal in command bindings or when you want to trigger a command in your code.  If you bind to it in the view wiring, code for the binding will be inserted into the ViewModelBase class instead of the View class.
        /// </summary>
        public virtual Signal<ClickStartGameButtonCmdCommand> ClickStartGameButtonCmd
        {
            get
            {
                return _ClickStartGameButtonCmd;
            }
            set
            {
                _ClickStartGameButtonCmd = value;
            }
        }
		
        /// <summary>
        /// Use this signal in command bindings or when you want to trigger a command in your code.  If you bind to it in the view wiring, code for the binding will be inserted into the ViewModelBase class instead of the View class.
        /// </summary>
        public virtual Signal<ClickPlayRecordCmdCommand> ClickPlayRecordCmd
        {
            get
            {
                return _ClickPlayRecordCmd;
            }
            set
            {
                _ClickPlayRecordCmd = value;
            }
        }
		
        /// <summary>
        /// Use this signal in command bindings or when you want to trigger a command in your code.  If you bind to it in the view wiring, code for the binding will be inserted into the ViewModelBase class instead of the View class.
        /// </summary>
        public virtual Signal<UpdateStartScreenCommand> UpdateStartScreen
        {
            get
            {
                return _UpdateStartScreen;
            }
            set
            {
                _UpdateStartScreen = value;
            }
        }
		
        /// <summary>
        /// Use this signal in command bindings or when you want to trigger a command in your code.  If you bind to it in the view wiring, code for the binding will be inserted into the ViewModelBase class instead of the View class.
        /// </summary>
        public virtual Signal<ClickScoreLockSelfCommand> ClickScoreLockSelf
        {
            get
            {
                return _ClickScoreLockSelf;
            }
            set
            {
                _ClickScoreLockSelf = value;
            }
        }
		
        /// <summary>
        /// Use this signal in command bindings or when you want to trigger a command in your code.  If you bind to it in the view wiring, code for the binding will be inserted into the ViewModelBase class instead of the View class.
        /// </summary>
        public virtual Signal<ClickCloseToMenuCommand> ClickCloseToMenu
        {
            get
            {
                return _ClickCloseToMenu;
            }
            set
            {
                _ClickCloseToMenu = value;
            }
        }
		
        /// <summary>
        /// Use this signal in command bindings or when you want to trigger a command in your code.  If you bind to it in the view wiring, code for the binding will be inserted into the ViewModelBase class instead of the View class.
        /// </summary>
        public virtual Signal<ChangeSelectSkillCmdCommand> ChangeSelectSkillCmd
        {
            get
            {
                return _ChangeSelectSkillCmd;
            }
            set
            {
                _ChangeSelectSkillCmd = value;
            }
        }
		
        /// <summary>
        /// This is a property, available in bindings.
        /// </summary>
        public virtual string LevelName
        {
            get
            {
                return LevelNameProperty.Value;
            }
            set
            {
                LevelNameProperty.Value = value;
            }
        }
		
        /// <summary>
        /// This is a property, available in bindings.
        /// </summary>
        public virtual int LevelStartCount
        {
            get
            {
                return LevelStartCountProperty.Value;
            }
            set
            {
                LevelStartCountProperty.Value = value;
            }
        }
		
        /// <summary>
        /// This is a property, available in bindings.
        /// </summary>
        public virtual int LevelScore
        {
            get
            {
                return LevelScoreProperty.Value;
            }
            set
            {
                LevelScoreProperty.Value = value;
            }
        }
		
        /// <summary>
        /// This is a property, available in bindings.
        /// </summary>
        public virtual int StageState
        {
            get
            {
                return StageStateProperty.Value;
            }
            set
            {
                StageStateProperty.Value = value;
            }
        }
		
        /// <summary>
        /// This is a property, available in bindings.
        /// </summary>
        public virtual int GAType
        {
            get
            {
                return GATypeProperty.Value;
            }
            set
            {
                GATypeProperty.Value = value;
            }
        }
		
        /// <summary>
        /// This is a property, available in bindings.
        /// </summary>
        public virtual int GBType
        {
            get
            {
                return GBTypeProperty.Value;
            }
            set
            {
                GBTypeProperty.Value = value;
            }
        }
		
        /// <summary>
        /// This is a property, available in bindings.
        /// </summary>
        public virtual int GCType
        {
            get
            {
                return GCTypeProperty.Value;
            }
            set
            {
                GCTypeProperty.Value = value;
            }
        }
		
        /// <summary>
        /// This is a property, available in bindings.
        /// </summary>
        public virtual bool IsHavePhyToPlay
        {
            get
            {
                return IsHavePhyToPlayProperty.Value;
            }
            set
            {
                IsHavePhyToPlayProperty.Value = value;
            }
        }
		
        /// <summary>
        /// This is a property, available in bindings.
        /// </summary>
        public virtual int SelectSkill
        {
            get
            {
                return SelectSkillProperty.Value;
            }
            set
            {
                SelectSkillProperty.Value = value;
            }
        }
		
        /// <summary>
        /// This is a property, available in bindings.
        /// </summary>
        public virtual int GACount
        {
            get
            {
                return GACountProperty.Value;
            }
            set
            {
                GACountProperty.Value = value;
            }
        }
		
        /// <summary>
        /// This is a property, available in bindings.
        /// </summary>
        public virtual int GBCount
        {
            get
            {
                return GBCountProperty.Value;
            }
            set
            {
                GBCountProperty.Value = value;
            }
        }
		
        /// <summary>
        /// This is a property, available in bindings.
        /// </summary>
        public virtual int GCCount
        {
            get
            {
                return GCCountProperty.Value;
            }
            set
            {
                GCCountProperty.Value = value;
            }
        }
		
        /// <summary>
        /// This is a property, available in bindings.
        /// </summary>
        public virtual bool IsUsingGBProp
        {
            get
            {
                return IsUsingGBPropProperty.Value;
            }
            set
            {
                IsUsingGBPropProperty.Value = value;
            }
        }
		
        /// <summary>
        /// This is a property, available in bindings.
        /// </summary>
        public virtual bool HaveBox
        {
            get
            {
                return HaveBoxProperty.Value;
            }
            set
            {
                HaveBoxProperty.Value = value;
            }
        }
		
        /// <summary>
        /// The Bind method is called when this ViewModel initialized.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            ClickStartGameButtonCmd = new Signal<ClickStartGameButtonCmdCommand>(this);
            ClickPlayRecordCmd = new Signal<ClickPlayRecordCmdCommand>(this);
            UpdateStartScreen = new Signal<UpdateStartScreenCommand>(this);
            ClickScoreLockSelf = new Signal<ClickScoreLockSelfCommand>(this);
            ClickCloseToMenu = new Signal<ClickCloseToMenuCommand>(this);
            ChangeSelectSkillCmd = new Signal<ChangeSelectSkillCmdCommand>(this);
            _LevelNameProperty = new P<string>(this, "LevelName");
            _LevelStartCountProperty = new P<int>(this, "LevelStartCount");
            _LevelScoreProperty = new P<int>(this, "LevelScore");
            _StageStateProperty = new P<int>(this, "StageState");
            _GATypeProperty = new P<int>(this, "GAType");
            _GBTypeProperty = new P<int>(this, "GBType");
            _GCTypeProperty = new P<int>(this, "GCType");
            _IsHavePhyToPlayProperty = new P<bool>(this, "IsHavePhyToPlay");
            _SelectSkillProperty = new P<int>(this, "SelectSkill");
            _GACountProperty = new P<int>(this, "GACount");
            _GBCountProperty = new P<int>(this, "GBCount");
            _GCCountProperty = new P<int>(this, "GCCount");
            _IsUsingGBPropProperty = new P<bool>(this, "IsUsingGBProp");
            _HaveBoxProperty = new P<bool>(this, "HaveBox");
        }
		
        /// <summary>
        /// Executes ClickStartGameButtonCmd
        /// </summary>
        public virtual void ExecuteClickStartGameButtonCmd()
        {
            ClickStartGameButtonCmd.OnNext(new ClickStartGameButtonCmdCommand());
        }
		
        /// <summary>
        /// Executes ClickPlayRecordCmd
        /// </summary>
        public virtual void ExecuteClickPlayRecordCmd()
        {
            ClickPlayRecordCmd.OnNext(new ClickPlayRecordCmdCommand());
        }
		
        /// <summary>
        /// Executes UpdateStartScreen
        /// </summary>
        public virtual void ExecuteUpdateStartScreen()
        {
            UpdateStartScreen.OnNext(new UpdateStartScreenCommand());
        }
		
        /// <summary>
        /// Executes ClickScoreLockSelf
        /// </summary>
        public virtual void ExecuteClickScoreLockSelf()
        {
            ClickScoreLockSelf.OnNext(new ClickScoreLockSelfCommand());
        }
		
        /// <summary>
        /// Executes ClickCloseToMenu
        /// </summary>
        public virtual void ExecuteClickCloseToMenu()
        {
            ClickCloseToMenu.OnNext(new ClickCloseToMenuCommand());
        }
		
        /// <summary>
        /// Executes ChangeSelectSkillCmd
        /// </summary>
        public virtual void ExecuteChangeSelectSkillCmd()
        {
            ChangeSelectSkillCmd.OnNext(new ChangeSelectSkillCmdCommand());
        }
		
        /// <summary>
        /// Read serialization override.  Can be used to call custom serialization code.
        /// </summary>
        /// <param name="stream">The stream to read from.</param>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            LevelStartCount = stream.DeserializeInt("LevelStartCount");
            LevelScore = stream.DeserializeInt("LevelScore");
            StageState = stream.DeserializeInt("StageState");
            GAType = stream.DeserializeInt("GAType");
            GBType = stream.DeserializeInt("GBType");
            GCType = stream.DeserializeInt("GCType");
            IsHavePhyToPlay = stream.DeserializeBool("IsHavePhyToPlay");
            SelectSkill = stream.DeserializeInt("SelectSkill");
            GACount = stream.DeserializeInt("GACount");
            GBCount = stream.DeserializeInt("GBCount");
            GCCount = stream.DeserializeInt("GCCount");
            IsUsingGBProp = stream.DeserializeBool("IsUsingGBProp");
            HaveBox = stream.DeserializeBool("HaveBox");
        }
		
        /// <summary>
        /// Write serialization override.  Can be used to call custom serialization code.
        /// </summary>
        /// <param name="stream">The stream to write to.</param>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("LevelStartCount", LevelStartCount);
            stream.SerializeInt("LevelScore", LevelScore);
            stream.SerializeInt("StageState", StageState);
            stream.SerializeInt("GAType", GAType);
            stream.SerializeInt("GBType", GBType);
            stream.SerializeInt("GCType", GCType);
            stream.SerializeBool("IsHavePhyToPlay", IsHavePhyToPlay);
            stream.SerializeInt("SelectSkill", SelectSkill);
            stream.SerializeInt("GACount", GACount);
            stream.SerializeInt("GBCount", GBCount);
            stream.SerializeInt("GCCount", GCCount);
            stream.SerializeBool("IsUsingGBProp", IsUsingGBProp);
            stream.SerializeBool("HaveBox", HaveBox);
        }

        /// <summary>
        /// Fills the commands list.  Used internally.
        /// </summary>
        /// <param name="list">The list to add commands to.</param>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            ViewModelCommandInfo temp;
            temp = new ViewModelCommandInfo("ClickStartGameButtonCmd", ClickStartGameButtonCmd);
            temp.ParameterType = typeof(void);
            list.Add(temp);
            temp = new ViewModelCommandInfo("ClickPlayRecordCmd", ClickPlayRecordCmd);
            temp.ParameterType = typeof(void);
            list.Add(temp);
            temp = new ViewModelCommandInfo("UpdateStartScreen", UpdateStartScreen);
            temp.ParameterType = typeof(void);
            list.Add(temp);
            temp = new ViewModelCommandInfo("ClickScoreLockSelf", ClickScoreLockSelf);
            temp.ParameterType = typeof(void);
            list.Add(temp);
            temp = new ViewModelCommandInfo("ClickCloseToMenu", ClickCloseToMenu);
            temp.ParameterType = typeof(void);
            list.Add(temp);
            temp = new ViewModelCommandInfo("ChangeSelectSkillCmd", ChangeSelectSkillCmd);
            temp.ParameterType = typeof(void);
            list.Add(temp);
        }
		
        /// <summary>
        /// Fills the Properties list.  Used internally.
        /// </summary>
        /// <param name="list">The list to add properties to.</param>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_LevelNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LevelStartCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LevelScoreProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_StageStateProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GATypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GBTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GCTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsHavePhyToPlayProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_SelectSkillProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GACountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GBCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GCCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsUsingGBPropProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_HaveBoxProperty, false, false, false, false));
        }
    }
}
