/*
 * Holds a hot area's state: the seconds left on a cooldown, an active-skill flag and a
 * CoolDownStatus state machine, plus five command signals. Bind creates every signal and property.
 * It then makes CoolDownComplete a value computed from CoolDownRemainSeconds and feeds it to the
 * state machine's HotArea_CoolDownComplete transition. The left and right click signals both fire
 * the HotArea_ReleaseSkill transition, and the start-game signal fires HotArea_StartGame, so the
 * Execute methods drive the state machine through those subscriptions. Read and Write save the
 * remaining seconds, the current state's name and the active-skill flag.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Attributes;

namespace RenleDor.AEX
{
    public class HotAreaViewModelBase : ViewModel
    {
        /// <summary>
        /// Subscription made by the last ResetCoolDownComplete call, kept so a later reset can
        /// dispose it before building a new one.
        /// </summary>
        private IDisposable _CoolDownCompleteDisposable;
        
        /// <summary>
        /// Creates a new HotAreaViewModelBase instance.  Use this for all construction in order to properly initialize the instance.
        /// </summary>
        public HotAreaViewModelBase(IEventAggregator aggregator) : base (aggregator)
        {
        }

        private P<bool> _CoolDownCompleteProperty;
        
        private P<float> _CoolDownRemainSecondsProperty;

        /// <summary>
        /// State machine object whose Value is the current State, exposed directly through
        /// CoolDownStatus below.
        /// </summary>
        private CoolDownStatus _CoolDownStatusProperty;

        private P<bool> _IsActiveSkillProperty;

        private Signal<LeftAreaBeClickedCommand> _LeftAreaBeClicked;

        private Signal<RightAreaBeClickedCommand> _RightAreaBeClicked;

        private Signal<HotArea_StartGameCommand> _HotArea_StartGame;

        private Signal<TryLeftAreaBeClickedCommand> _TryLeftAreaBeClicked;
        
        private Signal<TryRightAreaBeClickedCommand> _TryRightAreaBeClicked;
        
        public virtual CoolDownStatus CoolDownStatusProperty
        {
            get { return _CoolDownStatusProperty; }
            set { _CoolDownStatusProperty = value; }
        }
        
        /// <summary>
        /// Reads or sets the machine's current state, so it needs Bind to have created
        /// CoolDownStatusProperty first; before that the getter dereferences null.
        /// </summary>
        public virtual Invert.StateMachine.State CoolDownStatus
        {
            get { return CoolDownStatusProperty.Value; }
            set { CoolDownStatusProperty.Value = value; }
        }

        public virtual P<bool> CoolDownCompleteProperty
        {
            get { return _CoolDownCompleteProperty; }
            set { _CoolDownCompleteProperty = value; }
        }
        
        public virtual P<float> CoolDownRemainSecondsProperty
        {
            get { return _CoolDownRemainSecondsProperty; }
            set { _CoolDownRemainSecondsProperty = value; }
        }

        public virtual P<bool> IsActiveSkillProperty
        {
            get { return _IsActiveSkillProperty; }
            set { _IsActiveSkillProperty = value; }
        }
        
        /// <summary>
        ///  Backing property for CoolDownComplete (use this if you have dependencies)
        /// </summary> 
        public virtual bool CoolDownComplete
        {
            // Normally driven by the computation set up in ResetCoolDownComplete, so a direct
            // assignment is replaced once CoolDownRemainSeconds changes and the computation
            // reruns.
            get { return this.CoolDownCompleteProperty.Value; }
            set { this.CoolDownCompleteProperty.Value = value; }
        }

        /// <summary>
        ///  Backing property for CoolDownRemainSeconds (use this if you have dependencies)
        /// </summary> 
        public virtual float CoolDownRemainSeconds
        {
            get { return this.CoolDownRemainSecondsProperty.Value; }
            set { this.CoolDownRemainSecondsProperty.Value = value; }
        }

        /// <summary>
        ///  Backing property for IsActiveSkill (use this if you have dependencies)
        /// </summary> 
        public virtual bool IsActiveSkill
        {
            get { return this.IsActiveSkillProperty.Value; }
            set { this.IsActiveSkillProperty.Value = value; }
        }

		public virtual Signal<LeftAreaBeClickedCommand> LeftAreaBeClicked
		{
			get { return _LeftAreaBeClicked; }
			set { _LeftAreaBeClicked = value; }
		}

		public virtual Signal<RightAreaBeClickedCommand> RightAreaBeClicked
		{
			get { return _RightAreaBeClicked; }
			set { _RightAreaBeClicked = value; }
		}

		public virtual Signal<HotArea_StartGameCommand> HotArea_StartGame
		{
			get { return _HotArea_StartGame; }
			set { _HotArea_StartGame = value; }
		}

		public virtual Signal<TryLeftAreaBeClickedCommand> TryLeftAreaBeClicked
		{
			get { return _TryLeftAreaBeClicked; }
			set { _TryLeftAreaBeClicked = value; }
		}
		
		public virtual Signal<TryRightAreaBeClickedCommand> TryRightAreaBeClicked
		{
			get { return _TryRightAreaBeClicked; }
			set { _TryRightAreaBeClicked = value; }
		}
        public override void Bind()
        {
            // Signals are created with this view model as their owner, and all fields must exist
            // before the computed-property wiring further down uses them.
            base.Bind();
            LeftAreaBeClicked = new Signal<LeftAreaBeClickedCommand>(this);
            RightAreaBeClicked = new Signal<RightAreaBeClickedCommand>(this);
            HotArea_StartGame = new Signal<HotArea_StartGameCommand>(this);
            TryLeftAreaBeClicked = new Signal<TryLeftAreaBeClickedCommand>(this);
            TryRightAreaBeClicked = new Signal<TryRightAreaBeClickedCommand>(this);
            _CoolDownCompleteProperty = new P<bool>(this, "CoolDownComplete");
            _CoolDownRemainSecondsProperty = new P<float>(this, "CoolDownRemainSeconds");
            _IsActiveSkillProperty = new P<bool>(this, "IsActiveSkill");
            _CoolDownStatusProperty = new CoolDownStatus(this, "CoolDownStatus");
            // Must come after both P fields are created: the computation writes into
            // _CoolDownCompleteProperty, and GetCoolDownCompleteDependents returns
            // CoolDownRemainSecondsProperty, either of which would still be null earlier.
            ResetCoolDownComplete();
            // Registers the computed CoolDownComplete property as the input of the
            // HotArea_CoolDownComplete transition, so the machine follows the cooldown result
            // without a separate command.
            this.CoolDownStatusProperty.HotArea_CoolDownComplete.AddComputer(CoolDownCompleteProperty);
            // Left and right clicks both map to the same HotArea_ReleaseSkill transition; the
            // command object itself is ignored.
            LeftAreaBeClicked.Subscribe(_ =>
            {
                this.CoolDownStatusProperty.HotArea_ReleaseSkill.OnNext(true);
                
                return;

            });
            RightAreaBeClicked.Subscribe(_ =>
            {
                this.CoolDownStatusProperty.HotArea_ReleaseSkill.OnNext(true);
                
                return;

            });
            // Forwards the start-game command to the state machine's own HotArea_StartGame
            // transition.
            HotArea_StartGame.Subscribe(_ =>
            {
                this.CoolDownStatusProperty.HotArea_StartGame.OnNext(true);
                
                return;

            });

        }
        
		/// <summary>
		/// Pushes an empty command through the signal; the subscription made in Bind turns it into
		/// a ReleaseSkill transition.
		/// </summary>
		public virtual void ExecuteLeftAreaBeClicked()
		{
			this.LeftAreaBeClicked.OnNext(new LeftAreaBeClickedCommand
			{
			});
		}
					
		public virtual void ExecuteRightAreaBeClicked()
		{
			this.RightAreaBeClicked.OnNext(new RightAreaBeClickedCommand
			{
			});
		}
					
		public virtual void ExecuteHotArea_StartGame()
		{
			this.HotArea_StartGame.OnNext(new HotArea_StartGameCommand
			{
			});
		}
					
		/// <summary>
		/// Carries the caller's Action&lt;CoolDownStatus&gt; in the command's Argument, so whoever
		/// handles the command receives that callback.
		/// </summary>
		public virtual void ExecuteTryLeftAreaBeClicked(System.Action<CoolDownStatus> argument)
		{
			this.TryLeftAreaBeClicked.OnNext(new TryLeftAreaBeClickedCommand
			{
                Argument = argument,
			});
		}
		
		public virtual void ExecuteTryRightAreaBeClicked(System.Action<CoolDownStatus> argument)
		{
			this.TryRightAreaBeClicked.OnNext(new TryRightAreaBeClickedCommand
			{
                Argument = argument,
			});
		}
        
        /// <summary>
        /// Restores the state by name through SetState, matching Write, which stores
        /// CoolDownStatus.Name; CoolDownComplete is not read, because the computation derives it
        /// from CoolDownRemainSeconds.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.CoolDownRemainSeconds = stream.DeserializeFloat("CoolDownRemainSeconds");
            this._CoolDownStatusProperty.SetState(stream.DeserializeString("CoolDownStatus"));
            this.IsActiveSkill = stream.DeserializeBool("IsActiveSkill");
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeFloat("CoolDownRemainSeconds", this.CoolDownRemainSeconds);
            stream.SerializeString("CoolDownStatus", this.CoolDownStatus.Name);
            stream.SerializeBool("IsActiveSkill", this.IsActiveSkill);
        }
        
        /// <summary>
        /// Registers the five signals by name; the two Try commands declare
        /// Action&lt;CoolDownStatus&gt; as their parameter type and the other three declare void.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("LeftAreaBeClicked", this.LeftAreaBeClicked)
            {
                ParameterType = typeof(void),
            });
            list.Add(new ViewModelCommandInfo("RightAreaBeClicked", this.RightAreaBeClicked)
            {
                ParameterType = typeof(void),
            });
            list.Add(new ViewModelCommandInfo("HotArea_StartGame", this.HotArea_StartGame)
            {
                ParameterType = typeof(void),
            });
            list.Add(new ViewModelCommandInfo("TryLeftAreaBeClicked", this.TryLeftAreaBeClicked)
            {
                ParameterType = typeof(System.Action<CoolDownStatus>),
            });
            list.Add(new ViewModelCommandInfo("TryRightAreaBeClicked", this.TryRightAreaBeClicked)
            {
                ParameterType = typeof(System.Action<CoolDownStatus>),
            });
        }
        /// <summary>
        /// CoolDownComplete is the only entry whose last flag is true, and it is also the only
        /// property in this class built with ToComputed.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list )
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._CoolDownCompleteProperty, false, false, false , true));
            list.Add(new ViewModelPropertyInfo(this._CoolDownRemainSecondsProperty, false, false, false , false));
            list.Add(new ViewModelPropertyInfo(this._CoolDownStatusProperty, false, false, false , false));
            list.Add(new ViewModelPropertyInfo(this._IsActiveSkillProperty, false, false, false , false));
        }

        /// <summary>
        /// This method is intended to be overridden by derived ViewModel and return all of the observable properties the ‘CoolDownComplete’
        /// computed propert depends on. (Auto Generated Method)
        /// </summary>
        public virtual IEnumerable<IObservableProperty> GetCoolDownCompleteDependents()
        {
            // CoolDownRemainSeconds is the only dependency, so each change to it reruns
            // ComputeCoolDownComplete.
            yield return CoolDownRemainSecondsProperty;
        }
        
        public virtual void ResetCoolDownComplete()
        {
            // Disposing the old subscription first stops repeated resets from stacking several
            // computations on the same property.
            if (_CoolDownCompleteDisposable != null)
            {
                _CoolDownCompleteDisposable.Dispose();
            }

            // DisposeWith ties the subscription to this view model's lifetime. With the derived
            // rule CoolDownRemainSeconds <= 0, a value of 2.5 gives false, and 0 or -0.1 gives
            // true.
            _CoolDownCompleteDisposable = _CoolDownCompleteProperty
                .ToComputed(ComputeCoolDownComplete, GetCoolDownCompleteDependents().ToArray())
                .DisposeWith(this);
        }

        public virtual bool ComputeCoolDownComplete()
        {
            // The base rule always returns false; a subclass override supplies the real test.
            return default(bool);
        }
    }
}
