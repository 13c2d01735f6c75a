/*
 * Holds the bindable state of a path object: reactive values, three point lists, two state
 * machines and a set of command signals. The fields stay null until Bind creates every one of
 * them. Bind wires five of the signals into state-machine transitions and sets NeedHidePath up as
 * a value recomputed whenever PathObjectDesignTime changes. The Execute methods are the entry
 * points: each builds or passes a command and pushes it into its signal, where subscribers react.
 * Read and Write save and restore the scalar values and both state names under fixed keys, while
 * FillCommands and FillProperties list the same members for the framework.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel.Serialization;

using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using UnityEngine.EventSystems;
using Invert.StateMachine;
using Color = UnityEngine.Color;
using Object = UnityEngine.Object;

namespace RenleDor.AEX
{
    /// <summary>
    /// Every value here lives in an observable wrapper owned by this view model, so the plain-typed
    /// properties further down are shortcuts to a wrapper's Value and only work after Bind.
    /// </summary>
    public class PathObjectViewModelBase : StageElementViewModel 
    {
        /// <summary>
        /// Subscription returned by ResetNeedHidePath; it is kept so that a later reset can dispose
        /// the old computation before a new one is built.
        /// </summary>
        private IDisposable _NeedHidePathDisposable;
        /// <summary>
        /// Created in Bind under the name "State"; the StartDesign, FinishDesign and CancelDesign
        /// signals feed its transitions.
        /// </summary>
        private PathObjectStateMachine _StateProperty;
        private ClosedShapeHintStateMachine _ClosedShapeHintStateProperty;
        /// <summary>
        /// These observable properties are null until Bind runs, so reading any plain-typed
        /// shortcut before then throws a NullReferenceException.
        /// </summary>
        private P<bool> _NeedHidePathProperty;
        private P<bool> _AutoGenerateProperty;
        private P<PathObjectType> _PathObjectTypeProperty;
        private P<PathObjectMode> _PathObjectModeProperty;
        private P<float> _PathObjectLengthProperty;
        private P<int> _PathObjectDesignTimeProperty;
        private P<bool> _BeStepLimitProperty;
        private P<PathObjectViewModel> _TargetBreakPathObjectProperty;
        private P<PathObjectType> _ForceTypeProperty;
        private P<bool> _ForceCircleProperty;
        /// <summary>
        /// The three point lists are created in Bind but are not part of Read or Write, so their
        /// contents are not restored from a saved stream.
        /// </summary>
        private ModelCollection<UnityEngine.Vector3> _CurrentPath;
        private ModelCollection<UnityEngine.Vector3> _BreakPath;
        private ModelCollection<UnityEngine.Vector3> _IntersectionPath;
        
        /// <summary>
        /// One signal per command; Bind gives each one this view model as owner, and until then
        /// every Execute method below would dereference null.
        /// </summary>
        private Signal<StartDesignCommand> _StartDesign;
        private Signal<FinishDesignCommand> _FinishDesign;
        private Signal<CancelDesignCommand> _CancelDesign;
        private Signal<DeleteCommand> _Delete;
        private Signal<PathObjectBreakCommand> _PathObjectBreak;
        private Signal<refreshCurrentPathCommand> _refreshCurrentPath;
        private Signal<AutoGenerateSelfCommand> _AutoGenerateSelf;
        private Signal<DisableCommand> _Disable;
        private Signal<PathObjectOutWorldCommand> _PathObjectOutWorld;
        private Signal<OpenClosedShapeHintCommand> _OpenClosedShapeHint;
        private Signal<CloseClosedShapeHintCommand> _CloseClosedShapeHint;
        private Signal<SolidPathObjectBreakCommand> _SolidPathObjectBreak;
        private Signal<SetSolidBreakEnabledCommand> _SetSolidBreakEnabled;
        private Signal<StartBreakTrailCommand> _StartBreakTrail;
        private Signal<SetBreakTrailCommand> _SetBreakTrail;
        private Signal<EndBreakTrailCommand> _EndBreakTrail;
        private Signal<RefreshBreakPathCommand> _RefreshBreakPath;
        private Signal<ClearBreakPathCommand> _ClearBreakPath;
        private Signal<CreateCirclePathCommand> _CreateCirclePath;
        private Signal<GeneratePhysicsCommand> _GeneratePhysics;
        private Signal<SetPathLengthTipCircleCommand> _SetPathLengthTipCircle;
        private Signal<AbortDesignCommand> _AbortDesign;
        private Signal<SetSelfToLastNeedPayCommand> _SetSelfToLastNeedPay;
        private Signal<CreateRectPathCommand> _CreateRectPath;
        
        
        /// <summary>
        /// The constructor only hands the aggregator to the base class; all fields are built later
        /// in Bind, not here.
        /// </summary>
        public PathObjectViewModelBase(IEventAggregator aggregator):base(aggregator)
            {
        }
        [Inspector(HideInInspector = true)]
        public virtual PathObjectStateMachine StateProperty
        {
            get { return _StateProperty; }
            set { _StateProperty = value; }
        }
        
        [Inspector(HideInInspector = true)]
        public virtual ClosedShapeHintStateMachine ClosedShapeHintStateProperty
        {
            get { return _ClosedShapeHintStateProperty; }
            set { _ClosedShapeHintStateProperty = value; }
        }
        
        /// <summary>
        /// Reads and writes the current state through the state machine's Value, so this is
        /// null-safe only after Bind has created _StateProperty.
        /// </summary>
        [Inspector(HideInInspector = true)]
        public virtual State  State
        {
            get { return StateProperty.Value; }
            set { StateProperty.Value = value; } 
        }
        
        /// <summary>
        /// Same pattern for the hint state machine: the value goes through
        /// ClosedShapeHintStateProperty.Value.
        /// </summary>
        [Inspector(HideInInspector = true)]
        public virtual State  ClosedShapeHintState
        {
            get { return ClosedShapeHintStateProperty.Value; }
            set { ClosedShapeHintStateProperty.Value = value; } 
        }
        
        /// <summary>
        /// Setting one of these wrapper properties swaps the whole observable object, whereas the
        /// matching plain-typed property below only changes its Value.
        /// </summary>
        public virtual P<bool> NeedHidePathProperty
        {
            get { return _NeedHidePathProperty; }
            set { _NeedHidePathProperty = value; } 
        }
        
        public virtual P<bool> AutoGenerateProperty
        {
            get { return _AutoGenerateProperty; }
            set { _AutoGenerateProperty = value; } 
        }
        
        public virtual P<PathObjectType> PathObjectTypeProperty
        {
            get { return _PathObjectTypeProperty; }
            set { _PathObjectTypeProperty = value; } 
        }
        
        public virtual P<PathObjectMode> PathObjectModeProperty
        {
            get { return _PathObjectModeProperty; }
            set { _PathObjectModeProperty = value; } 
        }
        
        public virtual P<float> PathObjectLengthProperty
        {
            get { return _PathObjectLengthProperty; }
            set { _PathObjectLengthProperty = value; } 
        }
        
        public virtual P<int> PathObjectDesignTimeProperty
        {
            get { return _PathObjectDesignTimeProperty; }
            set { _PathObjectDesignTimeProperty = value; } 
        }
        
        public virtual P<bool> BeStepLimitProperty
        {
            get { return _BeStepLimitProperty; }
            set { _BeStepLimitProperty = value; } 
        }
        
        public virtual P<PathObjectViewModel> TargetBreakPathObjectProperty
        {
            get { return _TargetBreakPathObjectProperty; }
            set { _TargetBreakPathObjectProperty = value; } 
        }
        
        public virtual P<PathObjectType> ForceTypeProperty
        {
            get { return _ForceTypeProperty; }
            set { _ForceTypeProperty = value; } 
        }
        
        public virtual P<bool> ForceCircleProperty
        {
            get { return _ForceCircleProperty; }
            set { _ForceCircleProperty = value; } 
        }


        /// <summary>
        /// NeedHidePath is driven by the computation built in ResetNeedHidePath, so a value set
        /// here can be replaced the next time that computation runs.
        /// </summary>
        [Inspector(HideInInspector = true)]
        public virtual  bool NeedHidePath
        {
            get { return NeedHidePathProperty.Value; }
            set { NeedHidePathProperty.Value = value; } 
        }
        
        public virtual  bool AutoGenerate
        {
            get { return AutoGenerateProperty.Value; }
            set { AutoGenerateProperty.Value = value; } 
        }
        
          /// <summary>
          /// Enum values like this one are stored as their underlying int in Write and cast back in
          /// Read, so reordering or renumbering enum members changes what saved numbers mean.
          /// </summary>
          [InspectorRange(0D,0D)]
        public virtual  PathObjectType PathObjectType
        {
            get { return PathObjectTypeProperty.Value; }
            set { PathObjectTypeProperty.Value = value; } 
        }
        
          [InspectorRange(0D,0D)]
        public virtual  PathObjectMode PathObjectMode
        {
            get { return PathObjectModeProperty.Value; }
            set { PathObjectModeProperty.Value = value; } 
        }
        
        public virtual  float PathObjectLength
        {
            get { return PathObjectLengthProperty.Value; }
            set { PathObjectLengthProperty.Value = value; } 
        }
        
        public virtual  int PathObjectDesignTime
        {
            get { return PathObjectDesignTimeProperty.Value; }
            set { PathObjectDesignTimeProperty.Value = value; } 
        }
        
        public virtual  bool BeStepLimit
        {
            get { return BeStepLimitProperty.Value; }
            set { BeStepLimitProperty.Value = value; } 
        }
        
        /// <summary>
        /// Refers to another path object's view model; it is written and read only when the stream
        /// has DeepSerialize set.
        /// </summary>
        public virtual  PathObjectViewModel TargetBreakPathObject
        {
            get { return TargetBreakPathObjectProperty.Value; }
            set { TargetBreakPathObjectProperty.Value = value; } 
        }
        
          /// <summary>
          /// ForceType follows the same int round-trip as PathObjectType in Read and Write.
          /// </summary>
          [InspectorRange(0D,0D)]
        public virtual  PathObjectType ForceType
        {
            get { return ForceTypeProperty.Value; }
            set { ForceTypeProperty.Value = value; } 
        }
        
        public virtual  bool ForceCircle
        {
            get { return ForceCircleProperty.Value; }
            set { ForceCircleProperty.Value = value; } 
        }
        
        
        
        /// <summary>
        /// Point list of the path; like BreakPath and IntersectionPath it is listed in
        /// FillProperties as a collection but never serialized here.
        /// </summary>
        [Inspector(HideInInspector = true)]
        public virtual ModelCollection<Vector3> CurrentPath
        {
            get { return _CurrentPath; }
            set { _CurrentPath = value; } 
        }
        
        [Inspector(HideInInspector = true)]
        public virtual ModelCollection<Vector3> BreakPath
        {
            get { return _BreakPath; }
            set { _BreakPath = value; } 
        }
        
        [Inspector(HideInInspector = true)]
        public virtual ModelCollection<Vector3> IntersectionPath
        {
            get { return _IntersectionPath; }
            set { _IntersectionPath = value; } 
        }
        
        
        
        
        /// <summary>
        /// Each signal property is assigned a fresh Signal in Bind; a setter call replaces it, and
        /// subscriptions made in Bind stay on the old instance.
        /// </summary>
        public virtual Signal<StartDesignCommand> StartDesign
        {
            get { return _StartDesign; }
            set { _StartDesign = value; } 
        }
        
        public virtual Signal<FinishDesignCommand> FinishDesign
        {
            get { return _FinishDesign; }
            set { _FinishDesign = value; } 
        }
        
        public virtual Signal<CancelDesignCommand> CancelDesign
        {
            get { return _CancelDesign; }
            set { _CancelDesign = value; } 
        }
        
        public virtual Signal<DeleteCommand> Delete
        {
            get { return _Delete; }
            set { _Delete = value; } 
        }
        
        public virtual Signal<PathObjectBreakCommand> PathObjectBreak
        {
            get { return _PathObjectBreak; }
            set { _PathObjectBreak = value; } 
        }
        
        public virtual Signal<refreshCurrentPathCommand> refreshCurrentPath
        {
            get { return _refreshCurrentPath; }
            set { _refreshCurrentPath = value; } 
        }
        
        public virtual Signal<AutoGenerateSelfCommand> AutoGenerateSelf
        {
            get { return _AutoGenerateSelf; }
            set { _AutoGenerateSelf = value; } 
        }
        
        public virtual Signal<DisableCommand> Disable
        {
            get { return _Disable; }
            set { _Disable = value; } 
        }
        
        public virtual Signal<PathObjectOutWorldCommand> PathObjectOutWorld
        {
            get { return _PathObjectOutWorld; }
            set { _PathObjectOutWorld = value; } 
        }
        
        public virtual Signal<OpenClosedShapeHintCommand> OpenClosedShapeHint
        {
            get { return _OpenClosedShapeHint; }
            set { _OpenClosedShapeHint = value; } 
        }
        
        public virtual Signal<CloseClosedShapeHintCommand> CloseClosedShapeHint
        {
            get { return _CloseClosedShapeHint; }
            set { _CloseClosedShapeHint = value; } 
        }
        
        public virtual Signal<SolidPathObjectBreakCommand> SolidPathObjectBreak
        {
            get { return _SolidPathObjectBreak; }
            set { _SolidPathObjectBreak = value; } 
        }
        
        public virtual Signal<SetSolidBreakEnabledCommand> SetSolidBreakEnabled
        {
            get { return _SetSolidBreakEnabled; }
            set { _SetSolidBreakEnabled = value; } 
        }
        
        public virtual Signal<StartBreakTrailCommand> StartBreakTrail
        {
            get { return _StartBreakTrail; }
            set { _StartBreakTrail = value; } 
        }
        
        public virtual Signal<SetBreakTrailCommand> SetBreakTrail
        {
            get { return _SetBreakTrail; }
            set { _SetBreakTrail = value; } 
        }
        
        public virtual Signal<EndBreakTrailCommand> EndBreakTrail
        {
            get { return _EndBreakTrail; }
            set { _EndBreakTrail = value; } 
        }
        
        public virtual Signal<RefreshBreakPathCommand> RefreshBreakPath
        {
            get { return _RefreshBreakPath; }
            set { _RefreshBreakPath = value; } 
        }
        
        public virtual Signal<ClearBreakPathCommand> ClearBreakPath
        {
            get { return _ClearBreakPath; }
            set { _ClearBreakPath = value; } 
        }
        
        public virtual Signal<CreateCirclePathCommand> CreateCirclePath
        {
            get { return _CreateCirclePath; }
            set { _CreateCirclePath = value; } 
        }
        
        public virtual Signal<GeneratePhysicsCommand> GeneratePhysics
        {
            get { return _GeneratePhysics; }
            set { _GeneratePhysics = value; } 
        }
        
        public virtual Signal<SetPathLengthTipCircleCommand> SetPathLengthTipCircle
        {
            get { return _SetPathLengthTipCircle; }
            set { _SetPathLengthTipCircle = value; } 
        }
        
        public virtual Signal<AbortDesignCommand> AbortDesign
        {
            get { return _AbortDesign; }
            set { _AbortDesign = value; } 
        }
        
        public virtual Signal<SetSelfToLastNeedPayCommand> SetSelfToLastNeedPay
        {
            get { return _SetSelfToLastNeedPay; }
            set { _SetSelfToLastNeedPay = value; } 
        }
        
        public virtual Signal<CreateRectPathCommand> CreateRectPath
        {
            get { return _CreateRectPath; }
            set { _CreateRectPath = value; } 
        }
        
        
        /// <summary>
        /// Builds every signal, property, collection and state machine, then wires the computed
        /// NeedHidePath value and the five state-machine subscriptions, in that order.
        /// </summary>
        public override void Bind()
        {
            // The base class binds first so its own members exist before this class adds its
            // signals and properties.
            base.Bind();
            // Signals are created before any subscription below, because Subscribe is called on
            // these same instances.
            StartDesign = new Signal<StartDesignCommand>(this);
            FinishDesign = new Signal<FinishDesignCommand>(this);
            CancelDesign = new Signal<CancelDesignCommand>(this);
            Delete = new Signal<DeleteCommand>(this);
            PathObjectBreak = new Signal<PathObjectBreakCommand>(this);
            refreshCurrentPath = new Signal<refreshCurrentPathCommand>(this);
            AutoGenerateSelf = new Signal<AutoGenerateSelfCommand>(this);
            Disable = new Signal<DisableCommand>(this);
            PathObjectOutWorld = new Signal<PathObjectOutWorldCommand>(this);
            OpenClosedShapeHint = new Signal<OpenClosedShapeHintCommand>(this);
            CloseClosedShapeHint = new Signal<CloseClosedShapeHintCommand>(this);
            SolidPathObjectBreak = new Signal<SolidPathObjectBreakCommand>(this);
            SetSolidBreakEnabled = new Signal<SetSolidBreakEnabledCommand>(this);
            StartBreakTrail = new Signal<StartBreakTrailCommand>(this);
            SetBreakTrail = new Signal<SetBreakTrailCommand>(this);
            EndBreakTrail = new Signal<EndBreakTrailCommand>(this);
            RefreshBreakPath = new Signal<RefreshBreakPathCommand>(this);
            ClearBreakPath = new Signal<ClearBreakPathCommand>(this);
            CreateCirclePath = new Signal<CreateCirclePathCommand>(this);
            GeneratePhysics = new Signal<GeneratePhysicsCommand>(this);
            SetPathLengthTipCircle = new Signal<SetPathLengthTipCircleCommand>(this);
            AbortDesign = new Signal<AbortDesignCommand>(this);
            SetSelfToLastNeedPay = new Signal<SetSelfToLastNeedPayCommand>(this);
            CreateRectPath = new Signal<CreateRectPathCommand>(this);
            // The name string given to each property matches the key used for it in Read and
            // Write, so renaming one side means renaming the other to keep saved data loading.
            _NeedHidePathProperty = new P<bool>(this, "NeedHidePath");
            _AutoGenerateProperty = new P<bool>(this, "AutoGenerate");
            _PathObjectTypeProperty = new P<PathObjectType>(this, "PathObjectType");
            _PathObjectModeProperty = new P<PathObjectMode>(this, "PathObjectMode");
            _PathObjectLengthProperty = new P<float>(this, "PathObjectLength");
            _PathObjectDesignTimeProperty = new P<int>(this, "PathObjectDesignTime");
            _BeStepLimitProperty = new P<bool>(this, "BeStepLimit");
            _TargetBreakPathObjectProperty = new P<PathObjectViewModel>(this, "TargetBreakPathObject");
            _ForceTypeProperty = new P<PathObjectType>(this, "ForceType");
            _ForceCircleProperty = new P<bool>(this, "ForceCircle");
            // Collections get the names listed in FillProperties; they start empty after each
            // Bind.
            _CurrentPath = new ModelCollection<Vector3>(this, "CurrentPath");
            _BreakPath = new ModelCollection<Vector3>(this, "BreakPath");
            _IntersectionPath = new ModelCollection<Vector3>(this, "IntersectionPath");
            // Both state machines must exist before the subscriptions below can forward commands,
            // since those lambdas read StateProperty and ClosedShapeHintStateProperty when a
            // command arrives.
            _StateProperty = new PathObjectStateMachine(this, "State");
            _ClosedShapeHintStateProperty = new ClosedShapeHintStateMachine(this, "ClosedShapeHintState");
            // Must run after the properties above: it reads _NeedHidePathProperty and
            // PathObjectDesignTimeProperty, and calling it earlier would hit null fields.
            ResetNeedHidePath();
            // The command object is ignored; only its arrival matters, and it fires the
            // StartDesign transition with true, so ExecuteStartDesign moves the state machine.
            StartDesign.Subscribe(_ =>
            {
                StateProperty.StartDesign.OnNext(true);
            });
            // FinishDesign and CancelDesign follow the same rule: each command becomes one
            // OnNext(true) on the transition of the same name.
            FinishDesign.Subscribe(_ =>
            {
                StateProperty.FinishDesign.OnNext(true);
            });
            CancelDesign.Subscribe(_ =>
            {
                StateProperty.CancelDesign.OnNext(true);
            });
            // The hint commands drive the second state machine: Open fires CSHS_OPEN and Close
            // fires CSHS_CLOSE, independent of the main State.
            OpenClosedShapeHint.Subscribe(_ =>
            {
                ClosedShapeHintStateProperty.CSHS_OPEN.OnNext(true);
            });
            CloseClosedShapeHint.Subscribe(_ =>
            {
                ClosedShapeHintStateProperty.CSHS_CLOSE.OnNext(true);
            });
        }
        /// <summary>
        /// Parameterless Execute methods push a new empty command, so any subscriber to the signal
        /// sees a fresh object each call.
        /// </summary>
        public virtual void ExecuteStartDesign()
        {
            StartDesign.OnNext(new StartDesignCommand(){
            });
        }
        public virtual void ExecuteFinishDesign()
        {
            FinishDesign.OnNext(new FinishDesignCommand(){
            });
        }
        public virtual void ExecuteCancelDesign()
        {
            CancelDesign.OnNext(new CancelDesignCommand(){
            });
        }
        public virtual void ExecuteDelete()
        {
            Delete.OnNext(new DeleteCommand(){
            });
        }
        public virtual void ExecuterefreshCurrentPath()
        {
            refreshCurrentPath.OnNext(new refreshCurrentPathCommand(){
            });
        }
        public virtual void ExecuteAutoGenerateSelf()
        {
            AutoGenerateSelf.OnNext(new AutoGenerateSelfCommand(){
            });
        }
        public virtual void ExecuteDisable()
        {
            Disable.OnNext(new DisableCommand(){
            });
        }
        public virtual void ExecutePathObjectOutWorld()
        {
            PathObjectOutWorld.OnNext(new PathObjectOutWorldCommand(){
            });
        }
        public virtual void ExecuteOpenClosedShapeHint()
        {
            OpenClosedShapeHint.OnNext(new OpenClosedShapeHintCommand(){
            });
        }
        public virtual void ExecuteCloseClosedShapeHint()
        {
            CloseClosedShapeHint.OnNext(new CloseClosedShapeHintCommand(){
            });
        }
        /// <summary>
        /// Argument-taking Execute methods wrap the value in the command's Argument field; for
        /// example ExecuteSetSolidBreakEnabled(true) sends a command whose Argument is true.
        /// </summary>
        public virtual void ExecuteSetSolidBreakEnabled(bool argument)
        {
            SetSolidBreakEnabled.OnNext(new SetSolidBreakEnabledCommand(){Argument = argument});
        }
        /// <summary>
        /// StartBreakTrail, SetBreakTrail and EndBreakTrail each carry their own command; the two
        /// position commands pass the Vector3 through Argument, and EndBreakTrail sends no value.
        /// </summary>
        public virtual void ExecuteStartBreakTrail(UnityEngine.Vector3 argument)
        {
            StartBreakTrail.OnNext(new StartBreakTrailCommand(){Argument = argument});
        }
        public virtual void ExecuteSetBreakTrail(UnityEngine.Vector3 argument)
        {
            SetBreakTrail.OnNext(new SetBreakTrailCommand(){Argument = argument});
        }
        public virtual void ExecuteEndBreakTrail()
        {
            EndBreakTrail.OnNext(new EndBreakTrailCommand(){
            });
        }
        public virtual void ExecuteRefreshBreakPath()
        {
            RefreshBreakPath.OnNext(new RefreshBreakPathCommand(){
            });
        }
        public virtual void ExecuteClearBreakPath()
        {
            ClearBreakPath.OnNext(new ClearBreakPathCommand(){
            });
        }
        public virtual void ExecuteGeneratePhysics()
        {
            GeneratePhysics.OnNext(new GeneratePhysicsCommand(){
            });
        }
        public virtual void ExecuteAbortDesign()
        {
            AbortDesign.OnNext(new AbortDesignCommand(){
            });
        }
        public virtual void ExecuteSetSelfToLastNeedPay()
        {
            SetSelfToLastNeedPay.OnNext(new SetSelfToLastNeedPayCommand(){
            });
        }
        /// <summary>
        /// These overloads take a caller-built command and forward that same object to the signal,
        /// so any fields the caller set reach the subscribers unchanged.
        /// </summary>
        public virtual void Execute(PathObjectBreakCommand argument)
        {
            PathObjectBreak.OnNext(argument);
        }
        public virtual void Execute(SolidPathObjectBreakCommand argument)
        {
            SolidPathObjectBreak.OnNext(argument);
        }
        public virtual void Execute(CreateCirclePathCommand argument)
        {
            CreateCirclePath.OnNext(argument);
        }
        public virtual void Execute(SetPathLengthTipCircleCommand argument)
        {
            SetPathLengthTipCircle.OnNext(argument);
        }
        public virtual void Execute(CreateRectPathCommand argument)
        {
            CreateRectPath.OnNext(argument);
        }
        
        /// <summary>
        /// Restores state from the stream using the same keys and casts as Write; it calls
        /// base.Read first, mirroring Write's base.Write.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // States are restored by name through SetState, so renaming a state in the state
            // machine breaks loading of older saves.
            _StateProperty.SetState(stream.DeserializeString("State"));
            AutoGenerate = stream.DeserializeBool("AutoGenerate");
            // The stored int is cast straight to the enum; an int with no matching member still
            // yields an enum value with that number, since the cast does not check it.
            PathObjectType = (PathObjectType)stream.DeserializeInt("PathObjectType");
            PathObjectMode = (PathObjectMode)stream.DeserializeInt("PathObjectMode");
            PathObjectLength = stream.DeserializeFloat("PathObjectLength");
            PathObjectDesignTime = stream.DeserializeInt("PathObjectDesignTime");
            BeStepLimit = stream.DeserializeBool("BeStepLimit");
            _ClosedShapeHintStateProperty.SetState(stream.DeserializeString("ClosedShapeHintState"));
            // The referenced view model is read only in deep mode; in a shallow read
            // TargetBreakPathObject keeps whatever value it had.
            if (stream.DeepSerialize) TargetBreakPathObject = stream.DeserializeObject<PathObjectViewModel>("TargetBreakPathObject");
            ForceType = (PathObjectType)stream.DeserializeInt("ForceType");
            ForceCircle = stream.DeserializeBool("ForceCircle");
         }
        /// <summary>
        /// Writes each scalar under the key Read expects, converting enums to int and states to
        /// their names.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // State.Name goes through the StateProperty wrapper, so a null current state would
            // throw here.
            stream.SerializeString("State", State.Name);
            stream.SerializeBool("AutoGenerate", AutoGenerate);
            stream.SerializeInt("PathObjectType", (int)PathObjectType);
            stream.SerializeInt("PathObjectMode", (int)PathObjectMode);
            stream.SerializeFloat("PathObjectLength", PathObjectLength);
            stream.SerializeInt("PathObjectDesignTime", PathObjectDesignTime);
            stream.SerializeBool("BeStepLimit", BeStepLimit);
            stream.SerializeString("ClosedShapeHintState", ClosedShapeHintState.Name);
            // The condition matches Read's deep-mode check, so shallow streams hold no
            // TargetBreakPathObject entry.
            if (stream.DeepSerialize) stream.SerializeObject("TargetBreakPathObject", TargetBreakPathObject);
            stream.SerializeInt("ForceType", (int)ForceType);
            stream.SerializeBool("ForceCircle", ForceCircle);
         }
        /// <summary>
        /// Registers each command signal with its name and parameter type for the framework, after
        /// the base class adds its own.
        /// </summary>
        protected override void FillCommands(List<global::uFrame.MVVM.ViewModelCommandInfo> list)
        {
             base.FillCommands(list);
            // typeof(void) marks commands sent with no value; these match the parameterless
            // Execute methods.
            list.Add(new ViewModelCommandInfo("StartDesign", StartDesign){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("FinishDesign", FinishDesign){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("CancelDesign", CancelDesign){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("Delete", Delete){ParameterType = typeof(void)});
            // Commands whose whole object is the parameter use the command type itself, matching
            // the Execute(command) overloads.
            list.Add(new ViewModelCommandInfo("PathObjectBreak", PathObjectBreak){ParameterType = typeof(PathObjectBreakCommand)});
            list.Add(new ViewModelCommandInfo("refreshCurrentPath", refreshCurrentPath){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("AutoGenerateSelf", AutoGenerateSelf){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("Disable", Disable){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("PathObjectOutWorld", PathObjectOutWorld){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("OpenClosedShapeHint", OpenClosedShapeHint){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("CloseClosedShapeHint", CloseClosedShapeHint){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("SolidPathObjectBreak", SolidPathObjectBreak){ParameterType = typeof(SolidPathObjectBreakCommand)});
            // Value-carrying commands list the Argument's type: bool for SetSolidBreakEnabled and
            // Vector3 for the two trail positions.
            list.Add(new ViewModelCommandInfo("SetSolidBreakEnabled", SetSolidBreakEnabled){ParameterType = typeof(bool)});
            list.Add(new ViewModelCommandInfo("StartBreakTrail", StartBreakTrail){ParameterType = typeof(UnityEngine.Vector3)});
            list.Add(new ViewModelCommandInfo("SetBreakTrail", SetBreakTrail){ParameterType = typeof(UnityEngine.Vector3)});
            list.Add(new ViewModelCommandInfo("EndBreakTrail", EndBreakTrail){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("RefreshBreakPath", RefreshBreakPath){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ClearBreakPath", ClearBreakPath){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("CreateCirclePath", CreateCirclePath){ParameterType = typeof(CreateCirclePathCommand)});
            list.Add(new ViewModelCommandInfo("GeneratePhysics", GeneratePhysics){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("SetPathLengthTipCircle", SetPathLengthTipCircle){ParameterType = typeof(SetPathLengthTipCircleCommand)});
            list.Add(new ViewModelCommandInfo("AbortDesign", AbortDesign){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("SetSelfToLastNeedPay", SetSelfToLastNeedPay){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("CreateRectPath", CreateRectPath){ParameterType = typeof(CreateRectPathCommand)});
         }
        

        /// <summary>
        /// Registers each observable after the base class's; the boolean flags follow the kind of
        /// each entry, as the patterns below show.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // NeedHidePath is the only entry with the last flag set, and it is the one value built
            // by ToComputed in ResetNeedHidePath.
            list.Add(new ViewModelPropertyInfo(_NeedHidePathProperty, false, false, false, true));
            list.Add(new ViewModelPropertyInfo(_StateProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_AutoGenerateProperty, false, false, false, false));
            // The enum-typed properties, PathObjectType, PathObjectMode and ForceType, are the
            // ones with the third flag set.
            list.Add(new ViewModelPropertyInfo(_PathObjectTypeProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(_PathObjectModeProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(_PathObjectLengthProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PathObjectDesignTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_BeStepLimitProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ClosedShapeHintStateProperty, false, false, false, false));
            // TargetBreakPathObject, which holds another view model, is the only entry with the
            // first flag set.
            list.Add(new ViewModelPropertyInfo(_TargetBreakPathObjectProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ForceTypeProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(_ForceCircleProperty, false, false, false, false));
            // The three point lists set the second flag, the one all collection entries share.
            list.Add(new ViewModelPropertyInfo(_CurrentPath, false, true, false, false));
            list.Add(new ViewModelPropertyInfo(_BreakPath, false, true, false, false));
            list.Add(new ViewModelPropertyInfo(_IntersectionPath, false, true, false, false));
        }
        /// <summary>
        /// The attribute names _NeedHidePathDisposable as the field that holds the subscription
        /// built from these dependents.
        /// </summary>
        [uFrame.Attributes.BackingField("_NeedHidePathDisposable")]
        public virtual IEnumerable<IObservableProperty> GetNeedHidePathDependents()
        {
            // PathObjectDesignTime is the single dependent, so NeedHidePath is recomputed whenever
            // it changes and not when any other value does.
            yield return PathObjectDesignTimeProperty;
        }
        /// <summary>
        /// Rebuilds the NeedHidePath computation; Bind calls it once, and calling it again after an
        /// override changes the dependents applies the new set.
        /// </summary>
        public virtual void ResetNeedHidePath() {
            // Disposing the previous subscription first keeps one computation alive at a time, so
            // repeated resets do not stack updates on NeedHidePath.
            if (_NeedHidePathDisposable != null) _NeedHidePathDisposable.Dispose();
            // ToComputed recomputes NeedHidePath from ComputeNeedHidePath when a dependent
            // changes, and DisposeWith ties the subscription to this view model's disposal.
            _NeedHidePathDisposable = _NeedHidePathProperty.ToComputed(ComputeNeedHidePath, GetNeedHidePathDependents().ToArray()).DisposeWith(this);
        }

        /// <summary>
        /// In this class the result is false for any design time, so NeedHidePath stays false
        /// unless a subclass overrides this method.
        /// </summary>
        public virtual bool ComputeNeedHidePath() {
			return false;
        }
    }
}
