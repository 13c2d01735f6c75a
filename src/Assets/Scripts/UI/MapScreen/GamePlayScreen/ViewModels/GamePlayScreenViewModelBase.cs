/*
 * Extends the shared map screen view model with a StageId property and three signals:
 * GamePlayScreen_Shock, GamePlayScreen_DrawTip and BG_BlackHoleStyle. Bind must run before use. It
 * calls the base Bind, then creates each signal and the StageId property, and the wrappers,
 * Execute overloads and Fill methods all dereference these. Each Execute overload pushes its
 * command into the matching signal. FillCommands and FillProperties list those same members, by
 * name and parameter type, after the base entries.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;



namespace RenleDor.AEX
{
    public class GamePlayScreenViewModelBase : MapCommonScreenViewModel 
    {
        private P<string> _StageIdProperty;
        
        private Signal<GamePlayScreen_ShockCommand> _GamePlayScreen_Shock;

        private Signal<GamePlayScreen_DrawTipCommand> _GamePlayScreen_DrawTip;

        private Signal<BG_BlackHoleStyleCommand> _BG_BlackHoleStyle;

				
        public GamePlayScreenViewModelBase(IEventAggregator aggregator) : base(aggregator){}
        
        public virtual P<string> StageIdProperty
        {
            get { return _StageIdProperty; }
            set { _StageIdProperty = value;  }
        }
        
        /// <summary>
        /// Wrapper over StageIdProperty.Value; it throws until Bind or the setter has given
        /// StageIdProperty an object.
        /// </summary>
        public virtual string StageId
        {
            get { return StageIdProperty.Value; }
            set { StageIdProperty.Value = value; }
        }
        
        public virtual Signal<GamePlayScreen_ShockCommand> GamePlayScreen_Shock
        {
            get { return _GamePlayScreen_Shock; }
            set { _GamePlayScreen_Shock = value;  }
        }
        
        public virtual Signal<GamePlayScreen_DrawTipCommand> GamePlayScreen_DrawTip
        {
            get { return _GamePlayScreen_DrawTip; }
            set { _GamePlayScreen_DrawTip = value;  }
        }
        
        public virtual Signal<BG_BlackHoleStyleCommand> BG_BlackHoleStyle
        {
            get { return _BG_BlackHoleStyle; }
            set { _BG_BlackHoleStyle = value;  }
        }
        
        public override void Bind()
        {
            // Base first, so IsActive and CloseMapScreen exist before this level adds its own
            // members.
            base.Bind();
            GamePlayScreen_Shock = new Signal<GamePlayScreen_ShockCommand>(this);
            GamePlayScreen_DrawTip = new Signal<GamePlayScreen_DrawTipCommand>(this);
            BG_BlackHoleStyle = new Signal<BG_BlackHoleStyleCommand>(this);
            _StageIdProperty = new P<string>(this, "StageId");
        }
        
        /// <summary>
        /// Passes the caller's command object on to the signal's OnNext; each overload here does
        /// the same for its own command type.
        /// </summary>
        public virtual void Execute(GamePlayScreen_ShockCommand argument)
        {
            GamePlayScreen_Shock.OnNext(argument);
        }
        public virtual void Execute(GamePlayScreen_DrawTipCommand argument)
        {
            GamePlayScreen_DrawTip.OnNext(argument);
        }
        public virtual void Execute(BG_BlackHoleStyleCommand argument)
        {
            BG_BlackHoleStyle.OnNext(argument);
        }
        /// <summary>
        /// StageId has no key of its own, so only the base state (IsActive) is read here, and Write
        /// matches this.
        /// </summary>
        public override void Read(ISerializerStream stream) 
        {
            base.Read(stream);
        }

        public override void Write(ISerializerStream stream) 
        {
            base.Write(stream);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
			base.FillCommands(list);
			// ParameterType matches the type the matching Execute overload takes, so a caller
			// invoking by name must supply that command type.
			list.Add(new ViewModelCommandInfo("GamePlayScreen_Shock", GamePlayScreen_Shock){ParameterType = typeof(GamePlayScreen_ShockCommand)});
			list.Add(new ViewModelCommandInfo("GamePlayScreen_DrawTip", GamePlayScreen_DrawTip){ParameterType = typeof(GamePlayScreen_DrawTipCommand)});
			list.Add(new ViewModelCommandInfo("BG_BlackHoleStyle", BG_BlackHoleStyle){ParameterType = typeof(BG_BlackHoleStyleCommand)});
        }

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
			base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_StageIdProperty,false,false,false,false));
        }
        
    }
}
