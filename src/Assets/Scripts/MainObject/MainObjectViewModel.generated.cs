/*
 * Holds the reactive state and command channels for the main object's view model, built on
 * StageElementViewModel. Bind must run before any other member is used. It creates every signal
 * and property backing field, attaches five derived values to their Compute methods through
 * ToComputed, and routes two signals into transitions of the Status state machine. Each ExecuteX
 * method builds a command and pushes it through the matching signal, while FillCommands and
 * FillProperties describe the same members to the framework by name and parameter type. Read and
 * Write persist only Status, Position, Velocity and FlyingSeconds, using the same keys in the same
 * order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Invert.StateMachine;
using UnityEngine;
using uFrame.MVVM;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using RenleDor.AEX;

namespace RenleDor.AEX {
    /// <summary>
    /// Every member is virtual, so a subclass can replace any accessor, Execute method or Compute
    /// method. As shown here, the five Compute methods only return their type's default value.
    /// </summary>
    public class MainObjectViewModelBase : StageElementViewModel {
        /// <summary>
        /// Holds the subscription that ToComputed returns in ResetNeedTurnToBall, so the next reset
        /// can dispose it before wiring again. The four Disposable fields below do the same for
        /// MaxVelocity, TotalMoveDistance, AbsoluteMoveDistance and CountOfDrop.
        /// </summary>
        private IDisposable _NeedTurnToBallDisposable;
        
        private IDisposable _MaxVelocityDisposable;
        
        private IDisposable _TotalMoveDistanceDisposable;
        
        private IDisposable _AbsoluteMoveDistanceDisposable;
        
        private IDisposable _CountOfDropDisposable;
        
        /// <summary>
        /// The Status state machine object. It is null until Bind creates it, so Status, Read and
        /// Write throw a NullReferenceException if called earlier.
        /// </summary>
        private MainObjectStatus _StatusProperty;
        
        /// <summary>
        /// Derived from ComputeNeedTurnToBall, with Velocity as its listed dependent. Like every
        /// backing field here, it stays null until Bind.
        /// </summary>
        private P<bool> _NeedTurnToBallProperty;
        
        /// <summary>
        /// Derived from ComputeMaxVelocity, with Velocity as its listed dependent.
        /// </summary>
        private P<float> _MaxVelocityProperty;
        
        /// <summary>
        /// Derived from ComputeTotalMoveDistance, with Position as its listed dependent.
        /// </summary>
        private P<float> _TotalMoveDistanceProperty;
        
        /// <summary>
        /// Derived from ComputeAbsoluteMoveDistance. Its listed dependent is TotalMoveDistance,
        /// itself derived from Position, so the dependency runs Position, then TotalMoveDistance,
        /// then AbsoluteMoveDistance.
        /// </summary>
        private P<float> _AbsoluteMoveDistanceProperty;
        
        /// <summary>
        /// Derived from ComputeCountOfDrop, with Velocity as its listed dependent.
        /// </summary>
        private P<int> _CountOfDropProperty;
        
        /// <summary>
        /// A plain value that Read and Write persist under the key "Position". It is also the
        /// dependent of TotalMoveDistance.
        /// </summary>
        private P<Vector3> _PositionProperty;
        
        /// <summary>
        /// Persisted under "Velocity". It is the listed dependent of three derived values:
        /// NeedTurnToBall, MaxVelocity and CountOfDrop.
        /// </summary>
        private P<Vector3> _VelocityProperty;
        
        /// <summary>
        /// Persisted under "FlyingSeconds". Nothing in this class depends on it.
        /// </summary>
        private P<float> _FlyingSecondsProperty;
        
        /// <summary>
        /// Neither persisted nor derived. FillProperties is the only place in this class that
        /// registers it.
        /// </summary>
        private P<string> _MainObjectPropertiesTestProperty;
        
        /// <summary>
        /// Every signal field stays null until Bind. This one and MainObjectStatusToSilent are the
        /// only two that Bind subscribes to itself, turning each into a Status transition.
        /// </summary>
        private Signal<MainObjectStatusToNormalCommand> _MainObjectStatusToNormal;
        
        private Signal<MainObjectStatusToSilentCommand> _MainObjectStatusToSilent;
        
        private Signal<PickUpCollectableCommand> _PickUpCollectable;
        
        private Signal<ReachTargetCommand> _ReachTarget;
        
        private Signal<OutOfWorldEdgeCommand> _OutOfWorldEdge;
        
        private Signal<PerformSkillCommand> _PerformSkill;
        
        /// <summary>
        /// Its command carries a bool Argument, filled by ExecuteEasyTouchEvent.
        /// </summary>
        private Signal<EasyTouchEventCommand> _EasyTouchEvent;
        
        private Signal<TargetArrivedCommand> _TargetArrived;
        
        private Signal<MainObject_BlinkHighlightCommand> _MainObject_BlinkHighlight;
        
        private Signal<Anim_ToBallCommand> _Anim_ToBall;
        
        private Signal<Skeleton_DisappearCommand> _Skeleton_Disappear;
        
        private Signal<MainObject_WinGameCommand> _MainObject_WinGame;
        
        private Signal<Anim_ToFlyCommand> _Anim_ToFly;
        
        /// <summary>
        /// This signal has no parameterless ExecuteX method. It is only fed through
        /// Execute(SnailFaceToCommand), which passes on a command the caller has already built.
        /// </summary>
        private Signal<SnailFaceToCommand> _SnailFaceTo;
        
        private Signal<Anim_ToNormalCommand> _Anim_ToNormal;
        
        private Signal<SpecialInitCommand> _SpecialInit;
        
        /// <summary>
        /// Its command carries a GizmoPortalViewModel, filled by ExecutePassPortal.
        /// </summary>
        private Signal<PassPortalCommand> _PassPortal;
        
        private Signal<RestartMainObjectCommand> _RestartMainObject;
        
        /// <summary>
        /// Its command carries a bool Argument, filled by ExecuteSetKinematic.
        /// </summary>
        private Signal<SetKinematicCommand> _SetKinematic;
        
        /// <summary>
        /// Like SnailFaceTo, this signal is only fed through an Execute overload that receives a
        /// ready-made command.
        /// </summary>
        private Signal<MiscCMDCommand> _MiscCMD;
        
        /// <summary>
        /// Only passes the aggregator to the base class. No signal or property exists until Bind
        /// runs.
        /// </summary>
        public MainObjectViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// The setter replaces the state machine object itself, not its current state. The
        /// transition lambdas in Bind read this property each time they fire, so they follow a
        /// replacement.
        /// </summary>
        public virtual MainObjectStatus StatusProperty {
            get {
                return _StatusProperty;
            }
            set {
                this._StatusProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes the state through StatusProperty.Value. The type is the general State,
        /// and Write stores only its Name.
        /// </summary>
        public virtual State Status {
            get {
                return this.StatusProperty.Value;
            }
            set {
                this.StatusProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Setting this replaces the whole object. ToComputed was handed the earlier object, so the
        /// new one is not wired until ResetNeedTurnToBall runs again.
        /// </summary>
        public virtual P<bool> NeedTurnToBallProperty {
            get {
                return _NeedTurnToBallProperty;
            }
            set {
                this._NeedTurnToBallProperty = value;
            }
        }
        
        /// <summary>
        /// As with NeedTurnToBallProperty, a replacement needs ResetMaxVelocity before it is
        /// attached to ComputeMaxVelocity.
        /// </summary>
        public virtual P<float> MaxVelocityProperty {
            get {
                return _MaxVelocityProperty;
            }
            set {
                this._MaxVelocityProperty = value;
            }
        }
        
        /// <summary>
        /// A replacement needs ResetTotalMoveDistance, and then ResetAbsoluteMoveDistance, because
        /// the latter captured this field's earlier object as its dependent.
        /// </summary>
        public virtual P<float> TotalMoveDistanceProperty {
            get {
                return _TotalMoveDistanceProperty;
            }
            set {
                this._TotalMoveDistanceProperty = value;
            }
        }
        
        public virtual P<float> AbsoluteMoveDistanceProperty {
            get {
                return _AbsoluteMoveDistanceProperty;
            }
            set {
                this._AbsoluteMoveDistanceProperty = value;
            }
        }
        
        public virtual P<int> CountOfDropProperty {
            get {
                return _CountOfDropProperty;
            }
            set {
                this._CountOfDropProperty = value;
            }
        }
        
        /// <summary>
        /// The dependents array in ResetTotalMoveDistance is a snapshot taken with ToArray. If this
        /// object is replaced after Bind, that array still names the old object until the reset
        /// runs again.
        /// </summary>
        public virtual P<Vector3> PositionProperty {
            get {
                return _PositionProperty;
            }
            set {
                this._PositionProperty = value;
            }
        }
        
        /// <summary>
        /// Three reset methods snapshot this object as a dependent. Replacing it means calling
        /// ResetNeedTurnToBall, ResetMaxVelocity and ResetCountOfDrop to list the new one.
        /// </summary>
        public virtual P<Vector3> VelocityProperty {
            get {
                return _VelocityProperty;
            }
            set {
                this._VelocityProperty = value;
            }
        }
        
        public virtual P<float> FlyingSecondsProperty {
            get {
                return _FlyingSecondsProperty;
            }
            set {
                this._FlyingSecondsProperty = value;
            }
        }
        
        public virtual P<string> MainObjectPropertiesTestProperty {
            get {
                return _MainObjectPropertiesTestProperty;
            }
            set {
                this._MainObjectPropertiesTestProperty = value;
            }
        }
        
        /// <summary>
        /// This wrapper and the ones below go through the current object's Value. They throw a
        /// NullReferenceException before Bind, and after a replacement they act on whichever object
        /// the accessor now returns.
        /// </summary>
        public virtual bool NeedTurnToBall {
            get {
                return this.NeedTurnToBallProperty.Value;
            }
            set {
                this.NeedTurnToBallProperty.Value = value;
            }
        }
        
        public virtual float MaxVelocity {
            get {
                return this.MaxVelocityProperty.Value;
            }
            set {
                this.MaxVelocityProperty.Value = value;
            }
        }
        
        public virtual float TotalMoveDistance {
            get {
                return this.TotalMoveDistanceProperty.Value;
            }
            set {
                this.TotalMoveDistanceProperty.Value = value;
            }
        }
        
        public virtual float AbsoluteMoveDistance {
            get {
                return this.AbsoluteMoveDistanceProperty.Value;
            }
            set {
                this.AbsoluteMoveDistanceProperty.Value = value;
            }
        }
        
        public virtual int CountOfDrop {
            get {
                return this.CountOfDropProperty.Value;
            }
            set {
                this.CountOfDropProperty.Value = value;
            }
        }
        
        public virtual Vector3 Position {
            get {
                return this.PositionProperty.Value;
            }
            set {
                this.PositionProperty.Value = value;
            }
        }
        
        public virtual Vector3 Velocity {
            get {
                return this.VelocityProperty.Value;
            }
            set {
                this.VelocityProperty.Value = value;
            }
        }
        
        public virtual float FlyingSeconds {
            get {
                return this.FlyingSecondsProperty.Value;
            }
            set {
                this.FlyingSecondsProperty.Value = value;
            }
        }
        
        public virtual string MainObjectPropertiesTest {
            get {
                return this.MainObjectPropertiesTestProperty.Value;
            }
            set {
                this.MainObjectPropertiesTestProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Bind assigns a fresh signal through this setter, so a subclass that overrides the setter
        /// sees that assignment.
        /// </summary>
        public virtual Signal<MainObjectStatusToNormalCommand> MainObjectStatusToNormal {
            get {
                return _MainObjectStatusToNormal;
            }
            set {
                this._MainObjectStatusToNormal = value;
            }
        }
        
        public virtual Signal<MainObjectStatusToSilentCommand> MainObjectStatusToSilent {
            get {
                return _MainObjectStatusToSilent;
            }
            set {
                this._MainObjectStatusToSilent = value;
            }
        }
        
        public virtual Signal<PickUpCollectableCommand> PickUpCollectable {
            get {
                return _PickUpCollectable;
            }
            set {
                this._PickUpCollectable = value;
            }
        }
        
        public virtual Signal<ReachTargetCommand> ReachTarget {
            get {
                return _ReachTarget;
            }
            set {
                this._ReachTarget = value;
            }
        }
        
        public virtual Signal<OutOfWorldEdgeCommand> OutOfWorldEdge {
            get {
                return _OutOfWorldEdge;
            }
            set {
                this._OutOfWorldEdge = value;
            }
        }
        
        public virtual Signal<PerformSkillCommand> PerformSkill {
            get {
                return _PerformSkill;
            }
            set {
                this._PerformSkill = value;
            }
        }
        
        public virtual Signal<EasyTouchEventCommand> EasyTouchEvent {
            get {
                return _EasyTouchEvent;
            }
            set {
                this._EasyTouchEvent = value;
            }
        }
        
        public virtual Signal<TargetArrivedCommand> TargetArrived {
            get {
                return _TargetArrived;
            }
            set {
                this._TargetArrived = value;
            }
        }
        
        public virtual Signal<MainObject_BlinkHighlightCommand> MainObject_BlinkHighlight {
            get {
                return _MainObject_BlinkHighlight;
            }
            set {
                this._MainObject_BlinkHighlight = value;
            }
        }
        
        public virtual Signal<Anim_ToBallCommand> Anim_ToBall {
            get {
                return _Anim_ToBall;
            }
            set {
                this._Anim_ToBall = value;
            }
        }
        
        public virtual Signal<Skeleton_DisappearCommand> Skeleton_Disappear {
            get {
                return _Skeleton_Disappear;
            }
            set {
                this._Skeleton_Disappear = value;
            }
        }
        
        public virtual Signal<MainObject_WinGameCommand> MainObject_WinGame {
            get {
                return _MainObject_WinGame;
            }
            set {
                this._MainObject_WinGame = value;
            }
        }
        
        public virtual Signal<Anim_ToFlyCommand> Anim_ToFly {
            get {
                return _Anim_ToFly;
            }
            set {
                this._Anim_ToFly = value;
            }
        }
        
        public virtual Signal<SnailFaceToCommand> SnailFaceTo {
            get {
                return _SnailFaceTo;
            }
            set {
                this._SnailFaceTo = value;
            }
        }
        
        public virtual Signal<Anim_ToNormalCommand> Anim_ToNormal {
            get {
                return _Anim_ToNormal;
            }
            set {
                this._Anim_ToNormal = value;
            }
        }
        
        public virtual Signal<SpecialInitCommand> SpecialInit {
            get {
                return _SpecialInit;
            }
            set {
                this._SpecialInit = value;
            }
        }
        
        public virtual Signal<PassPortalCommand> PassPortal {
            get {
                return _PassPortal;
            }
            set {
                this._PassPortal = value;
            }
        }
        
        public virtual Signal<RestartMainObjectCommand> RestartMainObject {
            get {
                return _RestartMainObject;
            }
            set {
                this._RestartMainObject = value;
            }
        }
        
        public virtual Signal<SetKinematicCommand> SetKinematic {
            get {
                return _SetKinematic;
            }
            set {
                this._SetKinematic = value;
            }
        }
        
        public virtual Signal<MiscCMDCommand> MiscCMD {
            get {
                return _MiscCMD;
            }
            set {
                this._MiscCMD = value;
            }
        }
        
        /// <summary>
        /// Order matters here. Signals and properties must exist before the Reset calls, because
        /// each reset dereferences its own field and the dependents methods read Velocity, Position
        /// and TotalMoveDistance. _StatusProperty must also exist before either status signal
        /// fires.
        /// </summary>
        public override void Bind() {
            // The base class binds its own members first, before this class adds its signals and
            // properties.
            base.Bind();
            // Signals are assigned through the public setters, while the properties further down
            // are written straight to their backing fields.
            this.MainObjectStatusToNormal = new Signal<MainObjectStatusToNormalCommand>(this);
            this.MainObjectStatusToSilent = new Signal<MainObjectStatusToSilentCommand>(this);
            this.PickUpCollectable = new Signal<PickUpCollectableCommand>(this);
            this.ReachTarget = new Signal<ReachTargetCommand>(this);
            this.OutOfWorldEdge = new Signal<OutOfWorldEdgeCommand>(this);
            this.PerformSkill = new Signal<PerformSkillCommand>(this);
            this.EasyTouchEvent = new Signal<EasyTouchEventCommand>(this);
            this.TargetArrived = new Signal<TargetArrivedCommand>(this);
            this.MainObject_BlinkHighlight = new Signal<MainObject_BlinkHighlightCommand>(this);
            this.Anim_ToBall = new Signal<Anim_ToBallCommand>(this);
            this.Skeleton_Disappear = new Signal<Skeleton_DisappearCommand>(this);
            this.MainObject_WinGame = new Signal<MainObject_WinGameCommand>(this);
            this.Anim_ToFly = new Signal<Anim_ToFlyCommand>(this);
            this.SnailFaceTo = new Signal<SnailFaceToCommand>(this);
            this.Anim_ToNormal = new Signal<Anim_ToNormalCommand>(this);
            this.SpecialInit = new Signal<SpecialInitCommand>(this);
            this.PassPortal = new Signal<PassPortalCommand>(this);
            this.RestartMainObject = new Signal<RestartMainObjectCommand>(this);
            this.SetKinematic = new Signal<SetKinematicCommand>(this);
            this.MiscCMD = new Signal<MiscCMDCommand>(this);
            // The name strings passed here for Position, Velocity and FlyingSeconds are the same
            // keys that Read and Write use for those values.
            this._NeedTurnToBallProperty = new P<bool>(this, "NeedTurnToBall");
            this._MaxVelocityProperty = new P<float>(this, "MaxVelocity");
            this._TotalMoveDistanceProperty = new P<float>(this, "TotalMoveDistance");
            this._AbsoluteMoveDistanceProperty = new P<float>(this, "AbsoluteMoveDistance");
            this._CountOfDropProperty = new P<int>(this, "CountOfDrop");
            this._PositionProperty = new P<Vector3>(this, "Position");
            this._VelocityProperty = new P<Vector3>(this, "Velocity");
            this._FlyingSecondsProperty = new P<float>(this, "FlyingSeconds");
            this._MainObjectPropertiesTestProperty = new P<string>(this, "MainObjectPropertiesTest");
            this._StatusProperty = new MainObjectStatus(this, "Status");
            // TotalMoveDistance is reset before AbsoluteMoveDistance, so the object listed as
            // AbsoluteMoveDistance's dependent already has its own computation attached. On this
            // first call every Disposable field is null, so no disposal happens.
            this.ResetNeedTurnToBall();
            this.ResetMaxVelocity();
            this.ResetTotalMoveDistance();
            this.ResetAbsoluteMoveDistance();
            this.ResetCountOfDrop();
            // The command payload is ignored and true is pushed into the ToNormal transition.
            // StatusProperty is read when the signal fires, not when the subscription is made.
            MainObjectStatusToNormal.Subscribe(_ => {
                        StatusProperty.ToNormal.OnNext(true);
                    });
            // Same pattern as above, but it drives the ToSilent transition.
            MainObjectStatusToSilent.Subscribe(_ => {
                        StatusProperty.ToSilent.OnNext(true);
                    });
        }
        
        /// <summary>
        /// Sends a new empty command, which the subscription in Bind turns into a ToNormal
        /// transition. A NullReferenceException follows if Bind has not run.
        /// </summary>
        public virtual void ExecuteMainObjectStatusToNormal() {
            this.MainObjectStatusToNormal.OnNext(new MainObjectStatusToNormalCommand() {
            });
        }
        
        /// <summary>
        /// Sends an empty command, which becomes a ToSilent transition through the subscription in
        /// Bind.
        /// </summary>
        public virtual void ExecuteMainObjectStatusToSilent() {
            this.MainObjectStatusToSilent.OnNext(new MainObjectStatusToSilentCommand() {
            });
        }
        
        /// <summary>
        /// This and the other parameterless Execute methods below only push a fresh empty command.
        /// Any response comes from whatever has subscribed to the signal.
        /// </summary>
        public virtual void ExecutePickUpCollectable() {
            this.PickUpCollectable.OnNext(new PickUpCollectableCommand() {
            });
        }
        
        public virtual void ExecuteReachTarget() {
            this.ReachTarget.OnNext(new ReachTargetCommand() {
            });
        }
        
        public virtual void ExecuteOutOfWorldEdge() {
            this.OutOfWorldEdge.OnNext(new OutOfWorldEdgeCommand() {
            });
        }
        
        public virtual void ExecutePerformSkill() {
            this.PerformSkill.OnNext(new PerformSkillCommand() {
            });
        }
        
        /// <summary>
        /// The bool is copied into the command's Argument. This matches the typeof(bool) that
        /// FillCommands registers for EasyTouchEvent.
        /// </summary>
        public virtual void ExecuteEasyTouchEvent(bool argument) {
            this.EasyTouchEvent.OnNext(new EasyTouchEventCommand() {
                        Argument = argument,
                    });
        }
        
        public virtual void ExecuteTargetArrived() {
            this.TargetArrived.OnNext(new TargetArrivedCommand() {
            });
        }
        
        public virtual void ExecuteMainObject_BlinkHighlight() {
            this.MainObject_BlinkHighlight.OnNext(new MainObject_BlinkHighlightCommand() {
            });
        }
        
        public virtual void ExecuteAnim_ToBall() {
            this.Anim_ToBall.OnNext(new Anim_ToBallCommand() {
            });
        }
        
        public virtual void ExecuteSkeleton_Disappear() {
            this.Skeleton_Disappear.OnNext(new Skeleton_DisappearCommand() {
            });
        }
        
        public virtual void ExecuteMainObject_WinGame() {
            this.MainObject_WinGame.OnNext(new MainObject_WinGameCommand() {
            });
        }
        
        public virtual void ExecuteAnim_ToFly() {
            this.Anim_ToFly.OnNext(new Anim_ToFlyCommand() {
            });
        }
        
        public virtual void ExecuteAnim_ToNormal() {
            this.Anim_ToNormal.OnNext(new Anim_ToNormalCommand() {
            });
        }
        
        public virtual void ExecuteSpecialInit() {
            this.SpecialInit.OnNext(new SpecialInitCommand() {
            });
        }
        
        /// <summary>
        /// The portal view model is placed in the command unchanged, null included.
        /// </summary>
        public virtual void ExecutePassPortal(GizmoPortalViewModel argument) {
            this.PassPortal.OnNext(new PassPortalCommand() {
                        Argument = argument,
                    });
        }
        
        public virtual void ExecuteRestartMainObject() {
            this.RestartMainObject.OnNext(new RestartMainObjectCommand() {
            });
        }
        
        /// <summary>
        /// The bool goes into Argument. FillCommands lists SetKinematic with typeof(bool).
        /// </summary>
        public virtual void ExecuteSetKinematic(bool argument) {
            this.SetKinematic.OnNext(new SetKinematicCommand() {
                        Argument = argument,
                    });
        }
        
        /// <summary>
        /// Forwards a command the caller built, without copying or checking it. This is the only
        /// entry point for SnailFaceTo in this class.
        /// </summary>
        public virtual void Execute(SnailFaceToCommand argument) {
            SnailFaceTo.OnNext(argument);
        }
        
        /// <summary>
        /// Forwards the caller's command as is. It is the only entry point for MiscCMD here.
        /// </summary>
        public virtual void Execute(MiscCMDCommand argument) {
            MiscCMD.OnNext(argument);
        }
        
        /// <summary>
        /// Keys and order mirror Write. A stream written by Write restores Status first, then
        /// Position, Velocity and FlyingSeconds.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // The state is restored by name through SetState, using the string that Write produced
            // from Status.Name.
            this._StatusProperty.SetState(stream.DeserializeString("Status"));
            // These assignments go through the public wrappers, so they land on whichever property
            // objects Bind created.
            this.Position = stream.DeserializeVector3("Position");
            this.Velocity = stream.DeserializeVector3("Velocity");
            this.FlyingSeconds = stream.DeserializeFloat("FlyingSeconds");
        }
        
        /// <summary>
        /// Only four values are written. The five derived values and MainObjectPropertiesTest are
        /// not persisted, so a Read never sets them.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            // Stores the state's Name rather than the object, which is the form Read passes back
            // to SetState.
            stream.SerializeString("Status", Status.Name);
            stream.SerializeVector3("Position", Position);
            stream.SerializeVector3("Velocity", Velocity);
            stream.SerializeFloat("FlyingSeconds", FlyingSeconds);
        }
        
        /// <summary>
        /// Registers each signal under its name with a parameter type. Parameterless commands use
        /// typeof(void), the two bool commands use typeof(bool), and the two forwarding commands
        /// use their whole command type.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // Each entry reads the signal through its accessor at call time, so before Bind the
            // list would hold null signals.
            list.Add(new ViewModelCommandInfo("MainObjectStatusToNormal", MainObjectStatusToNormal) {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("MainObjectStatusToSilent", MainObjectStatusToSilent) {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("PickUpCollectable", PickUpCollectable) {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("ReachTarget", ReachTarget) {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("OutOfWorldEdge", OutOfWorldEdge) {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("PerformSkill", PerformSkill) {
                        ParameterType = typeof(void),
                    });
            // Declared as bool to match the Argument filled by ExecuteEasyTouchEvent.
            list.Add(new ViewModelCommandInfo("EasyTouchEvent", EasyTouchEvent) {
                        ParameterType = typeof(bool),
                    });
            list.Add(new ViewModelCommandInfo("TargetArrived", TargetArrived) {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("MainObject_BlinkHighlight", MainObject_BlinkHighlight) {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("Anim_ToBall", Anim_ToBall) {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("Skeleton_Disappear", Skeleton_Disappear) {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("MainObject_WinGame", MainObject_WinGame) {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("Anim_ToFly", Anim_ToFly) {
                        ParameterType = typeof(void),
                    });
            // The parameter type is the command itself, because the only way to send it is
            // Execute(SnailFaceToCommand).
            list.Add(new ViewModelCommandInfo("SnailFaceTo", SnailFaceTo) {
                        ParameterType = typeof(SnailFaceToCommand),
                    });
            list.Add(new ViewModelCommandInfo("Anim_ToNormal", Anim_ToNormal) {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("SpecialInit", SpecialInit) {
                        ParameterType = typeof(void),
                    });
            // Declared as GizmoPortalViewModel, the argument type of ExecutePassPortal.
            list.Add(new ViewModelCommandInfo("PassPortal", PassPortal) {
                        ParameterType = typeof(GizmoPortalViewModel),
                    });
            list.Add(new ViewModelCommandInfo("RestartMainObject", RestartMainObject) {
                        ParameterType = typeof(void),
                    });
            // Declared as bool to match ExecuteSetKinematic.
            list.Add(new ViewModelCommandInfo("SetKinematic", SetKinematic) {
                        ParameterType = typeof(bool),
                    });
            // Like SnailFaceTo, it registers the full command type, matching
            // Execute(MiscCMDCommand).
            list.Add(new ViewModelCommandInfo("MiscCMD", MiscCMD) {
                        ParameterType = typeof(MiscCMDCommand),
                    });
        }
        
        /// <summary>
        /// The fifth constructor argument is true for exactly the five properties wired through
        /// Reset and Compute methods, and false for the other five.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_NeedTurnToBallProperty, false, false, false, true));
            list.Add(new ViewModelPropertyInfo(_MaxVelocityProperty, false, false, false, true));
            list.Add(new ViewModelPropertyInfo(_TotalMoveDistanceProperty, false, false, false, true));
            list.Add(new ViewModelPropertyInfo(_AbsoluteMoveDistanceProperty, false, false, false, true));
            list.Add(new ViewModelPropertyInfo(_CountOfDropProperty, false, false, false, true));
            // From here on the entries are the non-derived properties: Status, Position, Velocity,
            // FlyingSeconds and MainObjectPropertiesTest.
            list.Add(new ViewModelPropertyInfo(_StatusProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PositionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_VelocityProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_FlyingSecondsProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_MainObjectPropertiesTestProperty, false, false, false, false));
        }
        
        /// <summary>
        /// Enumerated once inside ResetNeedTurnToBall through ToArray. That array holds whichever
        /// Velocity object the accessor returned at reset time.
        /// </summary>
        public virtual System.Collections.Generic.IEnumerable<IObservableProperty> GetNeedTurnToBallDependents() {
            yield return this.VelocityProperty;
        }
        
        public virtual System.Collections.Generic.IEnumerable<IObservableProperty> GetMaxVelocityDependents() {
            yield return this.VelocityProperty;
        }
        
        /// <summary>
        /// Lists Position, so TotalMoveDistance is tied to the object returned by PositionProperty
        /// when ResetTotalMoveDistance runs.
        /// </summary>
        public virtual System.Collections.Generic.IEnumerable<IObservableProperty> GetTotalMoveDistanceDependents() {
            yield return this.PositionProperty;
        }
        
        /// <summary>
        /// Reads the backing field directly instead of the accessor. A subclass override of
        /// TotalMoveDistanceProperty's getter does not change which object is listed here.
        /// </summary>
        public virtual System.Collections.Generic.IEnumerable<IObservableProperty> GetAbsoluteMoveDistanceDependents() {
            yield return this._TotalMoveDistanceProperty;
        }
        
        /// <summary>
        /// Lists Velocity, the same dependent used by NeedTurnToBall and MaxVelocity.
        /// </summary>
        public virtual System.Collections.Generic.IEnumerable<IObservableProperty> GetCountOfDropDependents() {
            yield return this.VelocityProperty;
        }
        
        /// <summary>
        /// Disposes the previous subscription, if any, then wires the property again. Calling this
        /// a second time leaves one subscription, not two.
        /// </summary>
        public virtual void ResetNeedTurnToBall() {
            if ((this._NeedTurnToBallDisposable != null)) {
                this._NeedTurnToBallDisposable.Dispose();
            }
            // Hands ToComputed the Compute delegate and a snapshot of the dependents.
            // DisposeWith(this) ties the subscription to this view model, and the stored value
            // lets the next reset dispose it first.
            this._NeedTurnToBallDisposable = this._NeedTurnToBallProperty.ToComputed(new System.Func<bool>(this.ComputeNeedTurnToBall), GetNeedTurnToBallDependents().ToArray()).DisposeWith(this);
        }
        
        /// <summary>
        /// Same dispose-then-rewire sequence, using ComputeMaxVelocity and Velocity.
        /// </summary>
        public virtual void ResetMaxVelocity() {
            if ((this._MaxVelocityDisposable != null)) {
                this._MaxVelocityDisposable.Dispose();
            }
            this._MaxVelocityDisposable = this._MaxVelocityProperty.ToComputed(new System.Func<float>(this.ComputeMaxVelocity), GetMaxVelocityDependents().ToArray()).DisposeWith(this);
        }
        
        /// <summary>
        /// Same sequence, using ComputeTotalMoveDistance and Position. Run it before
        /// ResetAbsoluteMoveDistance whenever both are reset.
        /// </summary>
        public virtual void ResetTotalMoveDistance() {
            if ((this._TotalMoveDistanceDisposable != null)) {
                this._TotalMoveDistanceDisposable.Dispose();
            }
            this._TotalMoveDistanceDisposable = this._TotalMoveDistanceProperty.ToComputed(new System.Func<float>(this.ComputeTotalMoveDistance), GetTotalMoveDistanceDependents().ToArray()).DisposeWith(this);
        }
        
        /// <summary>
        /// Same sequence, using ComputeAbsoluteMoveDistance and the TotalMoveDistance field as
        /// dependent.
        /// </summary>
        public virtual void ResetAbsoluteMoveDistance() {
            if ((this._AbsoluteMoveDistanceDisposable != null)) {
                this._AbsoluteMoveDistanceDisposable.Dispose();
            }
            this._AbsoluteMoveDistanceDisposable = this._AbsoluteMoveDistanceProperty.ToComputed(new System.Func<float>(this.ComputeAbsoluteMoveDistance), GetAbsoluteMoveDistanceDependents().ToArray()).DisposeWith(this);
        }
        
        /// <summary>
        /// Same sequence, using ComputeCountOfDrop and Velocity.
        /// </summary>
        public virtual void ResetCountOfDrop() {
            if ((this._CountOfDropDisposable != null)) {
                this._CountOfDropDisposable.Dispose();
            }
            this._CountOfDropDisposable = this._CountOfDropProperty.ToComputed(new System.Func<int>(this.ComputeCountOfDrop), GetCountOfDropDependents().ToArray()).DisposeWith(this);
        }
        
        /// <summary>
        /// Returns false, the bool default, unless a subclass overrides it. This is the delegate
        /// that ResetNeedTurnToBall hands to ToComputed.
        /// </summary>
        public virtual bool ComputeNeedTurnToBall() {
            return default(bool);
        }
        
        /// <summary>
        /// Returns 0f unless overridden. It is the delegate used for MaxVelocity.
        /// </summary>
        public virtual float ComputeMaxVelocity() {
            return default(float);
        }
        
        /// <summary>
        /// Returns 0f unless overridden. It is used for TotalMoveDistance.
        /// </summary>
        public virtual float ComputeTotalMoveDistance() {
            return default(float);
        }
        
        /// <summary>
        /// Returns 0f unless overridden. It is used for AbsoluteMoveDistance.
        /// </summary>
        public virtual float ComputeAbsoluteMoveDistance() {
            return default(float);
        }
        
        /// <summary>
        /// Returns 0, the int default, unless overridden. It is the delegate used for CountOfDrop.
        /// </summary>
        public virtual int ComputeCountOfDrop() {
            return default(int);
        }
    }
}
