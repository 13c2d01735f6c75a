/*
 * Defines the view-model state machine that drives the game's screen flow. The machine starts in
 * an asset-loading state. From there it either moves through nine stage cycles or branches into a
 * separate test stage that loops on itself. The twelve shared triggers and the fifty state objects
 * are all created lazily on first access and then cached. Compose wires each state's outgoing
 * StateTransition objects into Transitions and pairs the shared triggers with those per-state
 * transitions through AddTrigger. It also sets each state's back reference and adds the state to
 * the supplied list. Stages are played in the order 1, 7, 2, 3, 4, 5, 6, 8, 9, then the login-mode
 * choice, the tutorial end, and back to stage 1.
 */
namespace RenleDor.AEX {
    using Invert.StateMachine;
    using System.Collections.Generic;
    using RenleDor.AEX;
    using uFrame.Attributes;
    using uFrame.MVVM.Services;
    using uFrame.MVVM;
    
    
    /// <summary>
    /// Holds one cached instance of every trigger and every state. The same trigger object is
    /// registered on many states, and each registration points it at a different target. So what a
    /// trigger does depends on the state the machine is in when the trigger fires, and the graph
    /// can only be read correctly from Compose.
    /// </summary>
    public class FlowStatusSM : Invert.StateMachine.StateMachine {
        
        /// <summary>
        /// Backing field for the shared WinGame trigger. It stays null until the property getter
        /// first runs, so a newly constructed machine holds no trigger objects at all.
        /// </summary>
        private Invert.StateMachine.StateMachineTrigger _TFST_WinGame;
        
        /// <summary>
        /// Backing field for the ResetStage trigger, the trigger registered on the largest number
        /// of states in Compose.
        /// </summary>
        private Invert.StateMachine.StateMachineTrigger _TFST_ResetStage;
        
        /// <summary>
        /// Backing field for ClickAndNext, which Compose registers on both hint states and end
        /// states.
        /// </summary>
        private Invert.StateMachine.StateMachineTrigger _TFST_ClickAndNext;
        
        /// <summary>
        /// Backing field for DrawSth; like the other trigger fields it is filled by its property on
        /// first read.
        /// </summary>
        private Invert.StateMachine.StateMachineTrigger _TFST_DrawSth;
        
        /// <summary>
        /// Backing field for CutSth, used only by the stage 3 and stage 4 play states.
        /// </summary>
        private Invert.StateMachine.StateMachineTrigger _TFST_CutSth;
        
        /// <summary>
        /// Backing field for StartDraw, used only by the hint states.
        /// </summary>
        private Invert.StateMachine.StateMachineTrigger _TFST_StartDraw;
        
        /// <summary>
        /// Backing field for DelSth, used only by the stage 5 play state.
        /// </summary>
        private Invert.StateMachine.StateMachineTrigger _TFST_DelSth;
        
        /// <summary>
        /// Backing field for PreStartOver, used only by PreStart_s3.
        /// </summary>
        private Invert.StateMachine.StateMachineTrigger _TFST_PreStartOver;
        
        /// <summary>
        /// Backing field for LoginModeEnter, used only by LoginModeChoose.
        /// </summary>
        private Invert.StateMachine.StateMachineTrigger _TFST_LoginModeEnter;
        
        /// <summary>
        /// Backing field for AssetsReady, one of the two triggers that lead out of the start state.
        /// </summary>
        private Invert.StateMachine.StateMachineTrigger _TFST_AssetsReady;
        
        /// <summary>
        /// Backing field for StageReady, registered on every Stage state.
        /// </summary>
        private Invert.StateMachine.StateMachineTrigger _TFST_StageReady;
        
        /// <summary>
        /// Backing field for AssetsReadyForTest, the start state's branch into the test stage.
        /// </summary>
        private Invert.StateMachine.StateMachineTrigger _TFST_AssetsReadyForTest;
        
        /// <summary>
        /// Backing field for the start state. StartState and Compose both read it through the
        /// property, so one instance serves as the entry point and as the source of both asset
        /// transitions.
        /// </summary>
        private TFS_Assets _TFS_Assets;
        
        /// <summary>
        /// Backing field for stage 1's setup state. Stage 1 uses unsuffixed names, while every
        /// later stage carries an _sN suffix.
        /// </summary>
        private TFS_Stage _TFS_Stage;
        
        private TFS_GameStart _TFS_GameStart;
        
        private TFS_GameEnd _TFS_GameEnd;
        
        private TFS_ShowHint _TFS_ShowHint;
        
        private TFS_AfterDrawEnd _TFS_AfterDrawEnd;
        
        /// <summary>
        /// Stage 2 fields follow the same five-state pattern as stage 1: Stage, ShowHint,
        /// GameStart, AfterDrawEnd and GameEnd.
        /// </summary>
        private TFS_Stage_s2 _TFS_Stage_s2;
        
        private TFS_ShowHint_s2 _TFS_ShowHint_s2;
        
        private TFS_GameStart_s2 _TFS_GameStart_s2;
        
        private TFS_AfterDrawEnd_s2 _TFS_AfterDrawEnd_s2;
        
        private TFS_GameEnd_s2 _TFS_GameEnd_s2;
        
        /// <summary>
        /// Stage 3 fields; this stage adds a sixth state, PreStart_s3, whose field is declared
        /// further down.
        /// </summary>
        private TFS_Stage_s3 _TFS_Stage_s3;
        
        private TFS_ShowHint_s3 _TFS_ShowHint_s3;
        
        private TFS_GameStart_s3 _TFS_GameStart_s3;
        
        private TFS_AfterDrawEnd_s3 _TFS_AfterDrawEnd_s3;
        
        private TFS_GameEnd_s3 _TFS_GameEnd_s3;
        
        private TFS_Stage_s4 _TFS_Stage_s4;
        
        private TFS_ShowHint_s4 _TFS_ShowHint_s4;
        
        private TFS_GameStart_s4 _TFS_GameStart_s4;
        
        private TFS_AfterDrawEnd_s4 _TFS_AfterDrawEnd_s4;
        
        private TFS_GameEnd_s4 _TFS_GameEnd_s4;
        
        /// <summary>
        /// Backing field for the state entered after the login-mode choice; its only exit leads
        /// back to stage 1.
        /// </summary>
        private TFS_TutorialEnd _TFS_TutorialEnd;
        
        private TFS_Stage_s5 _TFS_Stage_s5;
        
        private TFS_ShowHint_s5 _TFS_ShowHint_s5;
        
        private TFS_GameStart_s5 _TFS_GameStart_s5;
        
        private TFS_AfterDrawEnd_s5 _TFS_AfterDrawEnd_s5;
        
        private TFS_GameEnd_s5 _TFS_GameEnd_s5;
        
        /// <summary>
        /// Backing field for the extra step of stage 3, which sits between Stage_s3 and
        /// ShowHint_s3.
        /// </summary>
        private TFS_PreStart_s3 _TFS_PreStart_s3;
        
        private TFS_Stage_s6 _TFS_Stage_s6;
        
        private TFS_ShowHint_s6 _TFS_ShowHint_s6;
        
        private TFS_GameStart_s6 _TFS_GameStart_s6;
        
        private TFS_AfterDrawEnd_s6 _TFS_AfterDrawEnd_s6;
        
        private TFS_GameEnd_s6 _TFS_GameEnd_s6;
        
        /// <summary>
        /// Backing field for the state reached after stage 9 ends.
        /// </summary>
        private TFS_LoginModeChoose _TFS_LoginModeChoose;
        
        /// <summary>
        /// Stage 7 fields. Stage 7 is played second, right after stage 1, even though its fields
        /// are declared after stage 6.
        /// </summary>
        private TFS_Stage_s7 _TFS_Stage_s7;
        
        private TFS_ShowHint_s7 _TFS_ShowHint_s7;
        
        private TFS_GameStart_s7 _TFS_GameStart_s7;
        
        private TFS_AfterDrawEnd_s7 _TFS_AfterDrawEnd_s7;
        
        private TFS_GameEnd_s7 _TFS_GameEnd_s7;
        
        private TFS_Stage_s8 _TFS_Stage_s8;
        
        private TFS_ShowHint_s8 _TFS_ShowHint_s8;
        
        private TFS_GameStart_s8 _TFS_GameStart_s8;
        
        private TFS_AfterDrawEnd_s8 _TFS_AfterDrawEnd_s8;
        
        private TFS_GameEnd_s8 _TFS_GameEnd_s8;
        
        private TFS_Stage_s9 _TFS_Stage_s9;
        
        private TFS_ShowHint_s9 _TFS_ShowHint_s9;
        
        private TFS_GameStart_s9 _TFS_GameStart_s9;
        
        private TFS_AfterDrawEnd_s9 _TFS_AfterDrawEnd_s9;
        
        private TFS_GameEnd_s9 _TFS_GameEnd_s9;
        
        /// <summary>
        /// Backing field for the test state, which is reachable only from the start state through
        /// AssetsReadyForTest.
        /// </summary>
        private TFS_TestStage _TFS_TestStage;
        
        /// <summary>
        /// Passes the owning view model and the name of the property that holds this machine
        /// straight to the base constructor. Nothing else is built here, because states and
        /// triggers are created on demand and wired in Compose.
        /// </summary>
        public FlowStatusSM(uFrame.MVVM.ViewModel vm, string propertyName) : 
                base(vm, propertyName) {
        }
        
        /// <summary>
        /// Parameterless form; it hands the base constructor a null view model and an empty
        /// property name.
        /// </summary>
        public FlowStatusSM() : 
                base(null, string.Empty) {
        }
        
        /// <summary>
        /// The entry state is the asset state. The lazy getter is used, so reading StartState
        /// before Compose creates TFS_Assets early, and Compose later reuses that same instance.
        /// </summary>
        public override Invert.StateMachine.State StartState {
            get {
                return this.TFS_Assets;
            }
        }
        
        /// <summary>
        /// Moves a play state to its stage's end state. Compose registers it on GameStart,
        /// GameStart_s2, GameStart_s3 and GameStart_s7, and on every AfterDrawEnd state.
        /// GameStart_s4, _s5, _s6, _s8 and _s9 register no WinGame transition, so in those stages
        /// the end state is reached only after the draw, cut or delete step.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger TFST_WinGame {
            get {
                // On the first read the trigger is built, bound to this machine and named after
                // its property, and then cached. Later reads return that same object, which
                // matters because Compose hands this one object to AddTrigger for several states.
                if ((_TFST_WinGame == null)) {
                    _TFST_WinGame = new Invert.StateMachine.StateMachineTrigger(this, "TFST_WinGame");
                }
                return _TFST_WinGame;
            }
            // Assigning replaces the cached trigger, and assigning null makes the next read build
            // a new one. States that were given a trigger in Compose were given the object held at
            // that moment.
            set {
                _TFST_WinGame = value;
            }
        }
        
        /// <summary>
        /// Sends a stage back to its setup state to replay it. The GameStart, AfterDrawEnd and
        /// GameEnd states of each stage point it at their own Stage state, with stage 1 using
        /// TFS_Stage. TutorialEnd also points it at TFS_Stage, and TestStage points it at itself.
        /// Assets, the Stage and ShowHint states, PreStart_s3 and LoginModeChoose register no
        /// transition for it.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger TFST_ResetStage {
            get {
                if ((_TFST_ResetStage == null)) {
                    _TFST_ResetStage = new Invert.StateMachine.StateMachineTrigger(this, "TFST_ResetStage");
                }
                return _TFST_ResetStage;
            }
            set {
                _TFST_ResetStage = value;
            }
        }
        
        /// <summary>
        /// Its target is chosen by the current state. In every ShowHint state it leads to that
        /// stage's GameStart. In every GameEnd state it leads to the next stage in play order. For
        /// example, the same trigger takes ShowHint_s6 to GameStart_s6, takes GameEnd_s6 to
        /// Stage_s8, and takes GameEnd_s9 to LoginModeChoose.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger TFST_ClickAndNext {
            get {
                if ((_TFST_ClickAndNext == null)) {
                    _TFST_ClickAndNext = new Invert.StateMachine.StateMachineTrigger(this, "TFST_ClickAndNext");
                }
                return _TFST_ClickAndNext;
            }
            set {
                _TFST_ClickAndNext = value;
            }
        }
        
        /// <summary>
        /// Moves GameStart to AfterDrawEnd in stages 1, 2, 6, 7, 8 and 9. Stages 3 and 4 use CutSth
        /// for this step, and stage 5 uses DelSth.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger TFST_DrawSth {
            get {
                if ((_TFST_DrawSth == null)) {
                    _TFST_DrawSth = new Invert.StateMachine.StateMachineTrigger(this, "TFST_DrawSth");
                }
                return _TFST_DrawSth;
            }
            set {
                _TFST_DrawSth = value;
            }
        }
        
        /// <summary>
        /// Registered only on GameStart_s3 and GameStart_s4, each time leading to that stage's
        /// AfterDrawEnd state.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger TFST_CutSth {
            get {
                if ((_TFST_CutSth == null)) {
                    _TFST_CutSth = new Invert.StateMachine.StateMachineTrigger(this, "TFST_CutSth");
                }
                return _TFST_CutSth;
            }
            set {
                _TFST_CutSth = value;
            }
        }
        
        /// <summary>
        /// Registered on every ShowHint state. It targets the same GameStart as ClickAndNext does
        /// from that hint, so either trigger ends the hint with the same result.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger TFST_StartDraw {
            get {
                if ((_TFST_StartDraw == null)) {
                    _TFST_StartDraw = new Invert.StateMachine.StateMachineTrigger(this, "TFST_StartDraw");
                }
                return _TFST_StartDraw;
            }
            set {
                _TFST_StartDraw = value;
            }
        }
        
        /// <summary>
        /// Registered only on GameStart_s5, where it leads to AfterDrawEnd_s5.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger TFST_DelSth {
            get {
                if ((_TFST_DelSth == null)) {
                    _TFST_DelSth = new Invert.StateMachine.StateMachineTrigger(this, "TFST_DelSth");
                }
                return _TFST_DelSth;
            }
            set {
                _TFST_DelSth = value;
            }
        }
        
        /// <summary>
        /// Registered only on PreStart_s3. It ends the extra step of stage 3 and leads on to
        /// ShowHint_s3.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger TFST_PreStartOver {
            get {
                if ((_TFST_PreStartOver == null)) {
                    _TFST_PreStartOver = new Invert.StateMachine.StateMachineTrigger(this, "TFST_PreStartOver");
                }
                return _TFST_PreStartOver;
            }
            set {
                _TFST_PreStartOver = value;
            }
        }
        
        /// <summary>
        /// Registered only on LoginModeChoose, where it leads to TutorialEnd.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger TFST_LoginModeEnter {
            get {
                if ((_TFST_LoginModeEnter == null)) {
                    _TFST_LoginModeEnter = new Invert.StateMachine.StateMachineTrigger(this, "TFST_LoginModeEnter");
                }
                return _TFST_LoginModeEnter;
            }
            set {
                _TFST_LoginModeEnter = value;
            }
        }
        
        /// <summary>
        /// Registered only on the start state. It leads to TFS_Stage, which begins the stage
        /// cycles.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger TFST_AssetsReady {
            get {
                if ((_TFST_AssetsReady == null)) {
                    _TFST_AssetsReady = new Invert.StateMachine.StateMachineTrigger(this, "TFST_AssetsReady");
                }
                return _TFST_AssetsReady;
            }
            set {
                _TFST_AssetsReady = value;
            }
        }
        
        /// <summary>
        /// Registered on every Stage state and leads to that stage's ShowHint. The one exception is
        /// Stage_s3, where it leads to PreStart_s3 instead.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger TFST_StageReady {
            get {
                if ((_TFST_StageReady == null)) {
                    _TFST_StageReady = new Invert.StateMachine.StateMachineTrigger(this, "TFST_StageReady");
                }
                return _TFST_StageReady;
            }
            set {
                _TFST_StageReady = value;
            }
        }
        
        /// <summary>
        /// Registered only on the start state, as an alternative to AssetsReady. It leads to
        /// TFS_TestStage, and no transition built in Compose leads from there back into the stage
        /// cycles.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger TFST_AssetsReadyForTest {
            get {
                if ((_TFST_AssetsReadyForTest == null)) {
                    _TFST_AssetsReadyForTest = new Invert.StateMachine.StateMachineTrigger(this, "TFST_AssetsReadyForTest");
                }
                return _TFST_AssetsReadyForTest;
            }
            set {
                _TFST_AssetsReadyForTest = value;
            }
        }
        
        /// <summary>
        /// The start state, returned by StartState. Its only exits are AssetsReady to TFS_Stage and
        /// AssetsReadyForTest to TFS_TestStage. No transition in Compose targets it.
        /// </summary>
        public virtual TFS_Assets TFS_Assets {
            get {
                // Same lazy pattern as the triggers: the parameterless constructor runs on the
                // first read, and the cached instance is returned from then on.
                if ((_TFS_Assets == null)) {
                    _TFS_Assets = new TFS_Assets();
                }
                return _TFS_Assets;
            }
            // Replace a state only before Compose runs. The transitions Compose builds keep the
            // instances that were read at that moment, while StartState reads the field again on
            // every call.
            set {
                _TFS_Assets = value;
            }
        }
        
        /// <summary>
        /// Setup state of stage 1. It is entered from Assets, and from the ResetStage transitions
        /// of GameStart, AfterDrawEnd, GameEnd and TutorialEnd. Its only exit is StageReady to
        /// TFS_ShowHint.
        /// </summary>
        public virtual TFS_Stage TFS_Stage {
            get {
                if ((_TFS_Stage == null)) {
                    _TFS_Stage = new TFS_Stage();
                }
                return _TFS_Stage;
            }
            set {
                _TFS_Stage = value;
            }
        }
        
        /// <summary>
        /// Play state of stage 1, entered from ShowHint by ClickAndNext or StartDraw. It accepts
        /// WinGame to GameEnd, ResetStage back to Stage, and DrawSth to AfterDrawEnd.
        /// </summary>
        public virtual TFS_GameStart TFS_GameStart {
            get {
                if ((_TFS_GameStart == null)) {
                    _TFS_GameStart = new TFS_GameStart();
                }
                return _TFS_GameStart;
            }
            set {
                _TFS_GameStart = value;
            }
        }
        
        /// <summary>
        /// End state of stage 1, reached by WinGame from GameStart or AfterDrawEnd. Its
        /// ClickAndNext goes to Stage_s7, not Stage_s2, which is why stage 7 is played second.
        /// </summary>
        public virtual TFS_GameEnd TFS_GameEnd {
            get {
                if ((_TFS_GameEnd == null)) {
                    _TFS_GameEnd = new TFS_GameEnd();
                }
                return _TFS_GameEnd;
            }
            set {
                _TFS_GameEnd = value;
            }
        }
        
        /// <summary>
        /// Hint state of stage 1, between Stage and GameStart. Both of its triggers lead to
        /// GameStart, and it registers no ResetStage.
        /// </summary>
        public virtual TFS_ShowHint TFS_ShowHint {
            get {
                if ((_TFS_ShowHint == null)) {
                    _TFS_ShowHint = new TFS_ShowHint();
                }
                return _TFS_ShowHint;
            }
            set {
                _TFS_ShowHint = value;
            }
        }
        
        /// <summary>
        /// The state after stage 1's draw step. From here the stage can only finish with WinGame or
        /// restart with ResetStage.
        /// </summary>
        public virtual TFS_AfterDrawEnd TFS_AfterDrawEnd {
            get {
                if ((_TFS_AfterDrawEnd == null)) {
                    _TFS_AfterDrawEnd = new TFS_AfterDrawEnd();
                }
                return _TFS_AfterDrawEnd;
            }
            set {
                _TFS_AfterDrawEnd = value;
            }
        }
        
        /// <summary>
        /// Setup state of stage 2. It is entered by ClickAndNext from GameEnd_s7 and by stage 2's
        /// own ResetStage transitions.
        /// </summary>
        public virtual TFS_Stage_s2 TFS_Stage_s2 {
            get {
                if ((_TFS_Stage_s2 == null)) {
                    _TFS_Stage_s2 = new TFS_Stage_s2();
                }
                return _TFS_Stage_s2;
            }
            set {
                _TFS_Stage_s2 = value;
            }
        }
        
        public virtual TFS_ShowHint_s2 TFS_ShowHint_s2 {
            get {
                if ((_TFS_ShowHint_s2 == null)) {
                    _TFS_ShowHint_s2 = new TFS_ShowHint_s2();
                }
                return _TFS_ShowHint_s2;
            }
            set {
                _TFS_ShowHint_s2 = value;
            }
        }
        
        /// <summary>
        /// Play state of stage 2. It accepts the same three triggers as stage 1 (ResetStage,
        /// DrawSth and WinGame), though Compose registers them in a different order.
        /// </summary>
        public virtual TFS_GameStart_s2 TFS_GameStart_s2 {
            get {
                if ((_TFS_GameStart_s2 == null)) {
                    _TFS_GameStart_s2 = new TFS_GameStart_s2();
                }
                return _TFS_GameStart_s2;
            }
            set {
                _TFS_GameStart_s2 = value;
            }
        }
        
        public virtual TFS_AfterDrawEnd_s2 TFS_AfterDrawEnd_s2 {
            get {
                if ((_TFS_AfterDrawEnd_s2 == null)) {
                    _TFS_AfterDrawEnd_s2 = new TFS_AfterDrawEnd_s2();
                }
                return _TFS_AfterDrawEnd_s2;
            }
            set {
                _TFS_AfterDrawEnd_s2 = value;
            }
        }
        
        /// <summary>
        /// End state of stage 2; its ClickAndNext leads on to Stage_s3.
        /// </summary>
        public virtual TFS_GameEnd_s2 TFS_GameEnd_s2 {
            get {
                if ((_TFS_GameEnd_s2 == null)) {
                    _TFS_GameEnd_s2 = new TFS_GameEnd_s2();
                }
                return _TFS_GameEnd_s2;
            }
            set {
                _TFS_GameEnd_s2 = value;
            }
        }
        
        /// <summary>
        /// Setup state of stage 3. Unlike every other Stage state, its StageReady goes to
        /// PreStart_s3 rather than straight to the hint.
        /// </summary>
        public virtual TFS_Stage_s3 TFS_Stage_s3 {
            get {
                if ((_TFS_Stage_s3 == null)) {
                    _TFS_Stage_s3 = new TFS_Stage_s3();
                }
                return _TFS_Stage_s3;
            }
            set {
                _TFS_Stage_s3 = value;
            }
        }
        
        /// <summary>
        /// Hint state of stage 3, entered only from PreStart_s3 by PreStartOver.
        /// </summary>
        public virtual TFS_ShowHint_s3 TFS_ShowHint_s3 {
            get {
                if ((_TFS_ShowHint_s3 == null)) {
                    _TFS_ShowHint_s3 = new TFS_ShowHint_s3();
                }
                return _TFS_ShowHint_s3;
            }
            set {
                _TFS_ShowHint_s3 = value;
            }
        }
        
        /// <summary>
        /// Play state of stage 3. It uses CutSth for the step into AfterDrawEnd_s3, and it also
        /// accepts WinGame directly.
        /// </summary>
        public virtual TFS_GameStart_s3 TFS_GameStart_s3 {
            get {
                if ((_TFS_GameStart_s3 == null)) {
                    _TFS_GameStart_s3 = new TFS_GameStart_s3();
                }
                return _TFS_GameStart_s3;
            }
            set {
                _TFS_GameStart_s3 = value;
            }
        }
        
        public virtual TFS_AfterDrawEnd_s3 TFS_AfterDrawEnd_s3 {
            get {
                if ((_TFS_AfterDrawEnd_s3 == null)) {
                    _TFS_AfterDrawEnd_s3 = new TFS_AfterDrawEnd_s3();
                }
                return _TFS_AfterDrawEnd_s3;
            }
            set {
                _TFS_AfterDrawEnd_s3 = value;
            }
        }
        
        /// <summary>
        /// End state of stage 3; its ClickAndNext leads on to Stage_s4.
        /// </summary>
        public virtual TFS_GameEnd_s3 TFS_GameEnd_s3 {
            get {
                if ((_TFS_GameEnd_s3 == null)) {
                    _TFS_GameEnd_s3 = new TFS_GameEnd_s3();
                }
                return _TFS_GameEnd_s3;
            }
            set {
                _TFS_GameEnd_s3 = value;
            }
        }
        
        public virtual TFS_Stage_s4 TFS_Stage_s4 {
            get {
                if ((_TFS_Stage_s4 == null)) {
                    _TFS_Stage_s4 = new TFS_Stage_s4();
                }
                return _TFS_Stage_s4;
            }
            set {
                _TFS_Stage_s4 = value;
            }
        }
        
        public virtual TFS_ShowHint_s4 TFS_ShowHint_s4 {
            get {
                if ((_TFS_ShowHint_s4 == null)) {
                    _TFS_ShowHint_s4 = new TFS_ShowHint_s4();
                }
                return _TFS_ShowHint_s4;
            }
            set {
                _TFS_ShowHint_s4 = value;
            }
        }
        
        /// <summary>
        /// Play state of stage 4, which registers only ResetStage and CutSth. With no WinGame here,
        /// GameEnd_s4 is reached only through AfterDrawEnd_s4.
        /// </summary>
        public virtual TFS_GameStart_s4 TFS_GameStart_s4 {
            get {
                if ((_TFS_GameStart_s4 == null)) {
                    _TFS_GameStart_s4 = new TFS_GameStart_s4();
                }
                return _TFS_GameStart_s4;
            }
            set {
                _TFS_GameStart_s4 = value;
            }
        }
        
        public virtual TFS_AfterDrawEnd_s4 TFS_AfterDrawEnd_s4 {
            get {
                if ((_TFS_AfterDrawEnd_s4 == null)) {
                    _TFS_AfterDrawEnd_s4 = new TFS_AfterDrawEnd_s4();
                }
                return _TFS_AfterDrawEnd_s4;
            }
            set {
                _TFS_AfterDrawEnd_s4 = value;
            }
        }
        
        /// <summary>
        /// End state of stage 4; its ClickAndNext leads on to Stage_s5.
        /// </summary>
        public virtual TFS_GameEnd_s4 TFS_GameEnd_s4 {
            get {
                if ((_TFS_GameEnd_s4 == null)) {
                    _TFS_GameEnd_s4 = new TFS_GameEnd_s4();
                }
                return _TFS_GameEnd_s4;
            }
            set {
                _TFS_GameEnd_s4 = value;
            }
        }
        
        /// <summary>
        /// Reached only from LoginModeChoose by LoginModeEnter. Its single exit, ResetStage,
        /// returns to TFS_Stage, so the cycle restarts at stage 1.
        /// </summary>
        public virtual TFS_TutorialEnd TFS_TutorialEnd {
            get {
                if ((_TFS_TutorialEnd == null)) {
                    _TFS_TutorialEnd = new TFS_TutorialEnd();
                }
                return _TFS_TutorialEnd;
            }
            set {
                _TFS_TutorialEnd = value;
            }
        }
        
        public virtual TFS_Stage_s5 TFS_Stage_s5 {
            get {
                if ((_TFS_Stage_s5 == null)) {
                    _TFS_Stage_s5 = new TFS_Stage_s5();
                }
                return _TFS_Stage_s5;
            }
            set {
                _TFS_Stage_s5 = value;
            }
        }
        
        public virtual TFS_ShowHint_s5 TFS_ShowHint_s5 {
            get {
                if ((_TFS_ShowHint_s5 == null)) {
                    _TFS_ShowHint_s5 = new TFS_ShowHint_s5();
                }
                return _TFS_ShowHint_s5;
            }
            set {
                _TFS_ShowHint_s5 = value;
            }
        }
        
        /// <summary>
        /// Play state of stage 5, which registers only ResetStage and DelSth. Finishing the stage
        /// therefore always passes through AfterDrawEnd_s5.
        /// </summary>
        public virtual TFS_GameStart_s5 TFS_GameStart_s5 {
            get {
                if ((_TFS_GameStart_s5 == null)) {
                    _TFS_GameStart_s5 = new TFS_GameStart_s5();
                }
                return _TFS_GameStart_s5;
            }
            set {
                _TFS_GameStart_s5 = value;
            }
        }
        
        public virtual TFS_AfterDrawEnd_s5 TFS_AfterDrawEnd_s5 {
            get {
                if ((_TFS_AfterDrawEnd_s5 == null)) {
                    _TFS_AfterDrawEnd_s5 = new TFS_AfterDrawEnd_s5();
                }
                return _TFS_AfterDrawEnd_s5;
            }
            set {
                _TFS_AfterDrawEnd_s5 = value;
            }
        }
        
        /// <summary>
        /// End state of stage 5; its ClickAndNext leads on to Stage_s6.
        /// </summary>
        public virtual TFS_GameEnd_s5 TFS_GameEnd_s5 {
            get {
                if ((_TFS_GameEnd_s5 == null)) {
                    _TFS_GameEnd_s5 = new TFS_GameEnd_s5();
                }
                return _TFS_GameEnd_s5;
            }
            set {
                _TFS_GameEnd_s5 = value;
            }
        }
        
        /// <summary>
        /// Extra state that exists only in stage 3, between Stage_s3 and ShowHint_s3. It has no
        /// ResetStage transition, so PreStartOver is the only trigger it registers.
        /// </summary>
        public virtual TFS_PreStart_s3 TFS_PreStart_s3 {
            get {
                if ((_TFS_PreStart_s3 == null)) {
                    _TFS_PreStart_s3 = new TFS_PreStart_s3();
                }
                return _TFS_PreStart_s3;
            }
            set {
                _TFS_PreStart_s3 = value;
            }
        }
        
        public virtual TFS_Stage_s6 TFS_Stage_s6 {
            get {
                if ((_TFS_Stage_s6 == null)) {
                    _TFS_Stage_s6 = new TFS_Stage_s6();
                }
                return _TFS_Stage_s6;
            }
            set {
                _TFS_Stage_s6 = value;
            }
        }
        
        public virtual TFS_ShowHint_s6 TFS_ShowHint_s6 {
            get {
                if ((_TFS_ShowHint_s6 == null)) {
                    _TFS_ShowHint_s6 = new TFS_ShowHint_s6();
                }
                return _TFS_ShowHint_s6;
            }
            set {
                _TFS_ShowHint_s6 = value;
            }
        }
        
        /// <summary>
        /// Play state of stage 6, which registers only ResetStage and DrawSth. It has no direct
        /// WinGame transition.
        /// </summary>
        public virtual TFS_GameStart_s6 TFS_GameStart_s6 {
            get {
                if ((_TFS_GameStart_s6 == null)) {
                    _TFS_GameStart_s6 = new TFS_GameStart_s6();
                }
                return _TFS_GameStart_s6;
            }
            set {
                _TFS_GameStart_s6 = value;
            }
        }
        
        public virtual TFS_AfterDrawEnd_s6 TFS_AfterDrawEnd_s6 {
            get {
                if ((_TFS_AfterDrawEnd_s6 == null)) {
                    _TFS_AfterDrawEnd_s6 = new TFS_AfterDrawEnd_s6();
                }
                return _TFS_AfterDrawEnd_s6;
            }
            set {
                _TFS_AfterDrawEnd_s6 = value;
            }
        }
        
        /// <summary>
        /// End state of stage 6. Its ClickAndNext leads to Stage_s8 and skips stage 7, which was
        /// already played after stage 1.
        /// </summary>
        public virtual TFS_GameEnd_s6 TFS_GameEnd_s6 {
            get {
                if ((_TFS_GameEnd_s6 == null)) {
                    _TFS_GameEnd_s6 = new TFS_GameEnd_s6();
                }
                return _TFS_GameEnd_s6;
            }
            set {
                _TFS_GameEnd_s6 = value;
            }
        }
        
        /// <summary>
        /// Reached by ClickAndNext from GameEnd_s9, after the last stage in play order. Its only
        /// exit is LoginModeEnter to TutorialEnd.
        /// </summary>
        public virtual TFS_LoginModeChoose TFS_LoginModeChoose {
            get {
                if ((_TFS_LoginModeChoose == null)) {
                    _TFS_LoginModeChoose = new TFS_LoginModeChoose();
                }
                return _TFS_LoginModeChoose;
            }
            set {
                _TFS_LoginModeChoose = value;
            }
        }
        
        /// <summary>
        /// Setup state of stage 7, the second stage in play order. It is entered from stage 1's
        /// GameEnd.
        /// </summary>
        public virtual TFS_Stage_s7 TFS_Stage_s7 {
            get {
                if ((_TFS_Stage_s7 == null)) {
                    _TFS_Stage_s7 = new TFS_Stage_s7();
                }
                return _TFS_Stage_s7;
            }
            set {
                _TFS_Stage_s7 = value;
            }
        }
        
        public virtual TFS_ShowHint_s7 TFS_ShowHint_s7 {
            get {
                if ((_TFS_ShowHint_s7 == null)) {
                    _TFS_ShowHint_s7 = new TFS_ShowHint_s7();
                }
                return _TFS_ShowHint_s7;
            }
            set {
                _TFS_ShowHint_s7 = value;
            }
        }
        
        /// <summary>
        /// Play state of stage 7. Like stages 1, 2 and 3, it registers WinGame directly alongside
        /// ResetStage and DrawSth.
        /// </summary>
        public virtual TFS_GameStart_s7 TFS_GameStart_s7 {
            get {
                if ((_TFS_GameStart_s7 == null)) {
                    _TFS_GameStart_s7 = new TFS_GameStart_s7();
                }
                return _TFS_GameStart_s7;
            }
            set {
                _TFS_GameStart_s7 = value;
            }
        }
        
        public virtual TFS_AfterDrawEnd_s7 TFS_AfterDrawEnd_s7 {
            get {
                if ((_TFS_AfterDrawEnd_s7 == null)) {
                    _TFS_AfterDrawEnd_s7 = new TFS_AfterDrawEnd_s7();
                }
                return _TFS_AfterDrawEnd_s7;
            }
            set {
                _TFS_AfterDrawEnd_s7 = value;
            }
        }
        
        /// <summary>
        /// End state of stage 7; its ClickAndNext leads back to Stage_s2, continuing the play order
        /// 1, 7, 2.
        /// </summary>
        public virtual TFS_GameEnd_s7 TFS_GameEnd_s7 {
            get {
                if ((_TFS_GameEnd_s7 == null)) {
                    _TFS_GameEnd_s7 = new TFS_GameEnd_s7();
                }
                return _TFS_GameEnd_s7;
            }
            set {
                _TFS_GameEnd_s7 = value;
            }
        }
        
        /// <summary>
        /// Setup state of stage 8, entered from GameEnd_s6 and by stage 8's own ResetStage
        /// transitions.
        /// </summary>
        public virtual TFS_Stage_s8 TFS_Stage_s8 {
            get {
                if ((_TFS_Stage_s8 == null)) {
                    _TFS_Stage_s8 = new TFS_Stage_s8();
                }
                return _TFS_Stage_s8;
            }
            set {
                _TFS_Stage_s8 = value;
            }
        }
        
        public virtual TFS_ShowHint_s8 TFS_ShowHint_s8 {
            get {
                if ((_TFS_ShowHint_s8 == null)) {
                    _TFS_ShowHint_s8 = new TFS_ShowHint_s8();
                }
                return _TFS_ShowHint_s8;
            }
            set {
                _TFS_ShowHint_s8 = value;
            }
        }
        
        /// <summary>
        /// Play state of stage 8, which registers only ResetStage and DrawSth.
        /// </summary>
        public virtual TFS_GameStart_s8 TFS_GameStart_s8 {
            get {
                if ((_TFS_GameStart_s8 == null)) {
                    _TFS_GameStart_s8 = new TFS_GameStart_s8();
                }
                return _TFS_GameStart_s8;
            }
            set {
                _TFS_GameStart_s8 = value;
            }
        }
        
        public virtual TFS_AfterDrawEnd_s8 TFS_AfterDrawEnd_s8 {
            get {
                if ((_TFS_AfterDrawEnd_s8 == null)) {
                    _TFS_AfterDrawEnd_s8 = new TFS_AfterDrawEnd_s8();
                }
                return _TFS_AfterDrawEnd_s8;
            }
            set {
                _TFS_AfterDrawEnd_s8 = value;
            }
        }
        
        /// <summary>
        /// End state of stage 8; its ClickAndNext leads on to Stage_s9.
        /// </summary>
        public virtual TFS_GameEnd_s8 TFS_GameEnd_s8 {
            get {
                if ((_TFS_GameEnd_s8 == null)) {
                    _TFS_GameEnd_s8 = new TFS_GameEnd_s8();
                }
                return _TFS_GameEnd_s8;
            }
            set {
                _TFS_GameEnd_s8 = value;
            }
        }
        
        public virtual TFS_Stage_s9 TFS_Stage_s9 {
            get {
                if ((_TFS_Stage_s9 == null)) {
                    _TFS_Stage_s9 = new TFS_Stage_s9();
                }
                return _TFS_Stage_s9;
            }
            set {
                _TFS_Stage_s9 = value;
            }
        }
        
        public virtual TFS_ShowHint_s9 TFS_ShowHint_s9 {
            get {
                if ((_TFS_ShowHint_s9 == null)) {
                    _TFS_ShowHint_s9 = new TFS_ShowHint_s9();
                }
                return _TFS_ShowHint_s9;
            }
            set {
                _TFS_ShowHint_s9 = value;
            }
        }
        
        /// <summary>
        /// Play state of stage 9, which registers only ResetStage and DrawSth.
        /// </summary>
        public virtual TFS_GameStart_s9 TFS_GameStart_s9 {
            get {
                if ((_TFS_GameStart_s9 == null)) {
                    _TFS_GameStart_s9 = new TFS_GameStart_s9();
                }
                return _TFS_GameStart_s9;
            }
            set {
                _TFS_GameStart_s9 = value;
            }
        }
        
        public virtual TFS_AfterDrawEnd_s9 TFS_AfterDrawEnd_s9 {
            get {
                if ((_TFS_AfterDrawEnd_s9 == null)) {
                    _TFS_AfterDrawEnd_s9 = new TFS_AfterDrawEnd_s9();
                }
                return _TFS_AfterDrawEnd_s9;
            }
            set {
                _TFS_AfterDrawEnd_s9 = value;
            }
        }
        
        /// <summary>
        /// End state of the last stage in play order; its ClickAndNext leaves the stage cycles for
        /// LoginModeChoose.
        /// </summary>
        public virtual TFS_GameEnd_s9 TFS_GameEnd_s9 {
            get {
                if ((_TFS_GameEnd_s9 == null)) {
                    _TFS_GameEnd_s9 = new TFS_GameEnd_s9();
                }
                return _TFS_GameEnd_s9;
            }
            set {
                _TFS_GameEnd_s9 = value;
            }
        }
        
        /// <summary>
        /// Test state, reachable only from the start state by AssetsReadyForTest. Its one
        /// transition, ResetStage, loops back to itself.
        /// </summary>
        public virtual TFS_TestStage TFS_TestStage {
            get {
                if ((_TFS_TestStage == null)) {
                    _TFS_TestStage = new TFS_TestStage();
                }
                return _TFS_TestStage;
            }
            set {
                _TFS_TestStage = value;
            }
        }
        
        /// <summary>
        /// Builds the whole graph and appends every state of this machine to states. For each state
        /// it creates one StateTransition per outgoing edge (name, source and target), adds that
        /// transition to Transitions, and pairs the shared trigger with it through AddTrigger. It
        /// then sets the state's StateMachine to this machine and appends the state to the list.
        /// Each transition is named after the trigger it is paired with.
        /// </summary>
        public override void Compose(System.Collections.Generic.List<Invert.StateMachine.State> states) {
            // The base composition runs first, so anything it adds to states comes before the
            // states appended here.
            base.Compose(states);
            // The start state gets two exits, AssetsReady to the first stage and
            // AssetsReadyForTest to the test stage. Both getters run here, so both target states
            // are created by this line.
            this.TFS_Assets.TFST_AssetsReady = new Invert.StateMachine.StateTransition("TFST_AssetsReady", this.TFS_Assets, this.TFS_Stage);
            this.Transitions.Add(this.TFS_Assets.TFST_AssetsReady);
            this.TFS_Assets.TFST_AssetsReadyForTest = new Invert.StateMachine.StateTransition("TFST_AssetsReadyForTest", this.TFS_Assets, this.TFS_TestStage);
            this.Transitions.Add(this.TFS_Assets.TFST_AssetsReadyForTest);
            // AddTrigger pairs a machine-wide trigger with this state's own transition. That
            // pairing is what lets one trigger object reach different targets from different
            // states.
            this.TFS_Assets.AddTrigger(this.TFST_AssetsReady, this.TFS_Assets.TFST_AssetsReady);
            this.TFS_Assets.AddTrigger(this.TFST_AssetsReadyForTest, this.TFS_Assets.TFST_AssetsReadyForTest);
            // The back reference is set before the state is added to the list. Every block below
            // repeats this same pair of steps for its own state.
            this.TFS_Assets.StateMachine = this;
            states.Add(this.TFS_Assets);
            // Stage 1 setup has a single exit, StageReady to the hint.
            this.TFS_Stage.TFST_StageReady = new Invert.StateMachine.StateTransition("TFST_StageReady", this.TFS_Stage, this.TFS_ShowHint);
            this.Transitions.Add(this.TFS_Stage.TFST_StageReady);
            this.TFS_Stage.AddTrigger(this.TFST_StageReady, this.TFS_Stage.TFST_StageReady);
            this.TFS_Stage.StateMachine = this;
            states.Add(this.TFS_Stage);
            // Stage 1 play: WinGame ends the stage, ResetStage replays it, and DrawSth moves to
            // the post-draw state.
            this.TFS_GameStart.TFST_WinGame = new Invert.StateMachine.StateTransition("TFST_WinGame", this.TFS_GameStart, this.TFS_GameEnd);
            this.Transitions.Add(this.TFS_GameStart.TFST_WinGame);
            this.TFS_GameStart.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_GameStart, this.TFS_Stage);
            this.Transitions.Add(this.TFS_GameStart.TFST_ResetStage);
            this.TFS_GameStart.TFST_DrawSth = new Invert.StateMachine.StateTransition("TFST_DrawSth", this.TFS_GameStart, this.TFS_AfterDrawEnd);
            this.Transitions.Add(this.TFS_GameStart.TFST_DrawSth);
            this.TFS_GameStart.AddTrigger(this.TFST_WinGame, this.TFS_GameStart.TFST_WinGame);
            this.TFS_GameStart.AddTrigger(this.TFST_ResetStage, this.TFS_GameStart.TFST_ResetStage);
            this.TFS_GameStart.AddTrigger(this.TFST_DrawSth, this.TFS_GameStart.TFST_DrawSth);
            this.TFS_GameStart.StateMachine = this;
            states.Add(this.TFS_GameStart);
            // The end of stage 1 either replays stage 1 or continues to stage 7.
            this.TFS_GameEnd.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_GameEnd, this.TFS_Stage);
            this.Transitions.Add(this.TFS_GameEnd.TFST_ResetStage);
            this.TFS_GameEnd.TFST_ClickAndNext = new Invert.StateMachine.StateTransition("TFST_ClickAndNext", this.TFS_GameEnd, this.TFS_Stage_s7);
            this.Transitions.Add(this.TFS_GameEnd.TFST_ClickAndNext);
            this.TFS_GameEnd.AddTrigger(this.TFST_ResetStage, this.TFS_GameEnd.TFST_ResetStage);
            this.TFS_GameEnd.AddTrigger(this.TFST_ClickAndNext, this.TFS_GameEnd.TFST_ClickAndNext);
            this.TFS_GameEnd.StateMachine = this;
            states.Add(this.TFS_GameEnd);
            // Both hint triggers are given separate transitions that share one target, so each
            // trigger can be told apart by name while having the same effect.
            this.TFS_ShowHint.TFST_ClickAndNext = new Invert.StateMachine.StateTransition("TFST_ClickAndNext", this.TFS_ShowHint, this.TFS_GameStart);
            this.Transitions.Add(this.TFS_ShowHint.TFST_ClickAndNext);
            this.TFS_ShowHint.TFST_StartDraw = new Invert.StateMachine.StateTransition("TFST_StartDraw", this.TFS_ShowHint, this.TFS_GameStart);
            this.Transitions.Add(this.TFS_ShowHint.TFST_StartDraw);
            this.TFS_ShowHint.AddTrigger(this.TFST_ClickAndNext, this.TFS_ShowHint.TFST_ClickAndNext);
            this.TFS_ShowHint.AddTrigger(this.TFST_StartDraw, this.TFS_ShowHint.TFST_StartDraw);
            this.TFS_ShowHint.StateMachine = this;
            states.Add(this.TFS_ShowHint);
            // The post-draw state of stage 1 can finish the stage or restart it, but cannot return
            // to play.
            this.TFS_AfterDrawEnd.TFST_WinGame = new Invert.StateMachine.StateTransition("TFST_WinGame", this.TFS_AfterDrawEnd, this.TFS_GameEnd);
            this.Transitions.Add(this.TFS_AfterDrawEnd.TFST_WinGame);
            this.TFS_AfterDrawEnd.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_AfterDrawEnd, this.TFS_Stage);
            this.Transitions.Add(this.TFS_AfterDrawEnd.TFST_ResetStage);
            this.TFS_AfterDrawEnd.AddTrigger(this.TFST_WinGame, this.TFS_AfterDrawEnd.TFST_WinGame);
            this.TFS_AfterDrawEnd.AddTrigger(this.TFST_ResetStage, this.TFS_AfterDrawEnd.TFST_ResetStage);
            this.TFS_AfterDrawEnd.StateMachine = this;
            states.Add(this.TFS_AfterDrawEnd);
            // The stage 2 block follows the stage 1 pattern exactly, with every target switched to
            // the _s2 states.
            this.TFS_Stage_s2.TFST_StageReady = new Invert.StateMachine.StateTransition("TFST_StageReady", this.TFS_Stage_s2, this.TFS_ShowHint_s2);
            this.Transitions.Add(this.TFS_Stage_s2.TFST_StageReady);
            this.TFS_Stage_s2.AddTrigger(this.TFST_StageReady, this.TFS_Stage_s2.TFST_StageReady);
            this.TFS_Stage_s2.StateMachine = this;
            states.Add(this.TFS_Stage_s2);
            this.TFS_ShowHint_s2.TFST_ClickAndNext = new Invert.StateMachine.StateTransition("TFST_ClickAndNext", this.TFS_ShowHint_s2, this.TFS_GameStart_s2);
            this.Transitions.Add(this.TFS_ShowHint_s2.TFST_ClickAndNext);
            this.TFS_ShowHint_s2.TFST_StartDraw = new Invert.StateMachine.StateTransition("TFST_StartDraw", this.TFS_ShowHint_s2, this.TFS_GameStart_s2);
            this.Transitions.Add(this.TFS_ShowHint_s2.TFST_StartDraw);
            this.TFS_ShowHint_s2.AddTrigger(this.TFST_ClickAndNext, this.TFS_ShowHint_s2.TFST_ClickAndNext);
            this.TFS_ShowHint_s2.AddTrigger(this.TFST_StartDraw, this.TFS_ShowHint_s2.TFST_StartDraw);
            this.TFS_ShowHint_s2.StateMachine = this;
            states.Add(this.TFS_ShowHint_s2);
            // Stage 2 play registers ResetStage, DrawSth and WinGame. The order of registration
            // changes nothing about which target each trigger reaches.
            this.TFS_GameStart_s2.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_GameStart_s2, this.TFS_Stage_s2);
            this.Transitions.Add(this.TFS_GameStart_s2.TFST_ResetStage);
            this.TFS_GameStart_s2.TFST_DrawSth = new Invert.StateMachine.StateTransition("TFST_DrawSth", this.TFS_GameStart_s2, this.TFS_AfterDrawEnd_s2);
            this.Transitions.Add(this.TFS_GameStart_s2.TFST_DrawSth);
            this.TFS_GameStart_s2.TFST_WinGame = new Invert.StateMachine.StateTransition("TFST_WinGame", this.TFS_GameStart_s2, this.TFS_GameEnd_s2);
            this.Transitions.Add(this.TFS_GameStart_s2.TFST_WinGame);
            this.TFS_GameStart_s2.AddTrigger(this.TFST_ResetStage, this.TFS_GameStart_s2.TFST_ResetStage);
            this.TFS_GameStart_s2.AddTrigger(this.TFST_DrawSth, this.TFS_GameStart_s2.TFST_DrawSth);
            this.TFS_GameStart_s2.AddTrigger(this.TFST_WinGame, this.TFS_GameStart_s2.TFST_WinGame);
            this.TFS_GameStart_s2.StateMachine = this;
            states.Add(this.TFS_GameStart_s2);
            this.TFS_AfterDrawEnd_s2.TFST_WinGame = new Invert.StateMachine.StateTransition("TFST_WinGame", this.TFS_AfterDrawEnd_s2, this.TFS_GameEnd_s2);
            this.Transitions.Add(this.TFS_AfterDrawEnd_s2.TFST_WinGame);
            this.TFS_AfterDrawEnd_s2.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_AfterDrawEnd_s2, this.TFS_Stage_s2);
            this.Transitions.Add(this.TFS_AfterDrawEnd_s2.TFST_ResetStage);
            this.TFS_AfterDrawEnd_s2.AddTrigger(this.TFST_WinGame, this.TFS_AfterDrawEnd_s2.TFST_WinGame);
            this.TFS_AfterDrawEnd_s2.AddTrigger(this.TFST_ResetStage, this.TFS_AfterDrawEnd_s2.TFST_ResetStage);
            this.TFS_AfterDrawEnd_s2.StateMachine = this;
            states.Add(this.TFS_AfterDrawEnd_s2);
            // The end of stage 2 replays stage 2 or moves on to stage 3.
            this.TFS_GameEnd_s2.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_GameEnd_s2, this.TFS_Stage_s2);
            this.Transitions.Add(this.TFS_GameEnd_s2.TFST_ResetStage);
            this.TFS_GameEnd_s2.TFST_ClickAndNext = new Invert.StateMachine.StateTransition("TFST_ClickAndNext", this.TFS_GameEnd_s2, this.TFS_Stage_s3);
            this.Transitions.Add(this.TFS_GameEnd_s2.TFST_ClickAndNext);
            this.TFS_GameEnd_s2.AddTrigger(this.TFST_ResetStage, this.TFS_GameEnd_s2.TFST_ResetStage);
            this.TFS_GameEnd_s2.AddTrigger(this.TFST_ClickAndNext, this.TFS_GameEnd_s2.TFST_ClickAndNext);
            this.TFS_GameEnd_s2.StateMachine = this;
            states.Add(this.TFS_GameEnd_s2);
            // Stage 3 setup leads into PreStart_s3, whose block comes later in this method, after
            // stage 5.
            this.TFS_Stage_s3.TFST_StageReady = new Invert.StateMachine.StateTransition("TFST_StageReady", this.TFS_Stage_s3, this.TFS_PreStart_s3);
            this.Transitions.Add(this.TFS_Stage_s3.TFST_StageReady);
            this.TFS_Stage_s3.AddTrigger(this.TFST_StageReady, this.TFS_Stage_s3.TFST_StageReady);
            this.TFS_Stage_s3.StateMachine = this;
            states.Add(this.TFS_Stage_s3);
            this.TFS_ShowHint_s3.TFST_ClickAndNext = new Invert.StateMachine.StateTransition("TFST_ClickAndNext", this.TFS_ShowHint_s3, this.TFS_GameStart_s3);
            this.Transitions.Add(this.TFS_ShowHint_s3.TFST_ClickAndNext);
            this.TFS_ShowHint_s3.TFST_StartDraw = new Invert.StateMachine.StateTransition("TFST_StartDraw", this.TFS_ShowHint_s3, this.TFS_GameStart_s3);
            this.Transitions.Add(this.TFS_ShowHint_s3.TFST_StartDraw);
            this.TFS_ShowHint_s3.AddTrigger(this.TFST_ClickAndNext, this.TFS_ShowHint_s3.TFST_ClickAndNext);
            this.TFS_ShowHint_s3.AddTrigger(this.TFST_StartDraw, this.TFS_ShowHint_s3.TFST_StartDraw);
            this.TFS_ShowHint_s3.StateMachine = this;
            states.Add(this.TFS_ShowHint_s3);
            this.TFS_GameStart_s3.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_GameStart_s3, this.TFS_Stage_s3);
            this.Transitions.Add(this.TFS_GameStart_s3.TFST_ResetStage);
            // Stage 3 uses CutSth for the step into its post-action state.
            this.TFS_GameStart_s3.TFST_CutSth = new Invert.StateMachine.StateTransition("TFST_CutSth", this.TFS_GameStart_s3, this.TFS_AfterDrawEnd_s3);
            this.Transitions.Add(this.TFS_GameStart_s3.TFST_CutSth);
            this.TFS_GameStart_s3.TFST_WinGame = new Invert.StateMachine.StateTransition("TFST_WinGame", this.TFS_GameStart_s3, this.TFS_GameEnd_s3);
            this.Transitions.Add(this.TFS_GameStart_s3.TFST_WinGame);
            this.TFS_GameStart_s3.AddTrigger(this.TFST_ResetStage, this.TFS_GameStart_s3.TFST_ResetStage);
            this.TFS_GameStart_s3.AddTrigger(this.TFST_CutSth, this.TFS_GameStart_s3.TFST_CutSth);
            this.TFS_GameStart_s3.AddTrigger(this.TFST_WinGame, this.TFS_GameStart_s3.TFST_WinGame);
            this.TFS_GameStart_s3.StateMachine = this;
            states.Add(this.TFS_GameStart_s3);
            this.TFS_AfterDrawEnd_s3.TFST_WinGame = new Invert.StateMachine.StateTransition("TFST_WinGame", this.TFS_AfterDrawEnd_s3, this.TFS_GameEnd_s3);
            this.Transitions.Add(this.TFS_AfterDrawEnd_s3.TFST_WinGame);
            this.TFS_AfterDrawEnd_s3.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_AfterDrawEnd_s3, this.TFS_Stage_s3);
            this.Transitions.Add(this.TFS_AfterDrawEnd_s3.TFST_ResetStage);
            this.TFS_AfterDrawEnd_s3.AddTrigger(this.TFST_WinGame, this.TFS_AfterDrawEnd_s3.TFST_WinGame);
            this.TFS_AfterDrawEnd_s3.AddTrigger(this.TFST_ResetStage, this.TFS_AfterDrawEnd_s3.TFST_ResetStage);
            this.TFS_AfterDrawEnd_s3.StateMachine = this;
            states.Add(this.TFS_AfterDrawEnd_s3);
            this.TFS_GameEnd_s3.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_GameEnd_s3, this.TFS_Stage_s3);
            this.Transitions.Add(this.TFS_GameEnd_s3.TFST_ResetStage);
            // The end of stage 3 replays stage 3 or moves on to stage 4.
            this.TFS_GameEnd_s3.TFST_ClickAndNext = new Invert.StateMachine.StateTransition("TFST_ClickAndNext", this.TFS_GameEnd_s3, this.TFS_Stage_s4);
            this.Transitions.Add(this.TFS_GameEnd_s3.TFST_ClickAndNext);
            this.TFS_GameEnd_s3.AddTrigger(this.TFST_ResetStage, this.TFS_GameEnd_s3.TFST_ResetStage);
            this.TFS_GameEnd_s3.AddTrigger(this.TFST_ClickAndNext, this.TFS_GameEnd_s3.TFST_ClickAndNext);
            this.TFS_GameEnd_s3.StateMachine = this;
            states.Add(this.TFS_GameEnd_s3);
            this.TFS_Stage_s4.TFST_StageReady = new Invert.StateMachine.StateTransition("TFST_StageReady", this.TFS_Stage_s4, this.TFS_ShowHint_s4);
            this.Transitions.Add(this.TFS_Stage_s4.TFST_StageReady);
            this.TFS_Stage_s4.AddTrigger(this.TFST_StageReady, this.TFS_Stage_s4.TFST_StageReady);
            this.TFS_Stage_s4.StateMachine = this;
            states.Add(this.TFS_Stage_s4);
            this.TFS_ShowHint_s4.TFST_ClickAndNext = new Invert.StateMachine.StateTransition("TFST_ClickAndNext", this.TFS_ShowHint_s4, this.TFS_GameStart_s4);
            this.Transitions.Add(this.TFS_ShowHint_s4.TFST_ClickAndNext);
            this.TFS_ShowHint_s4.TFST_StartDraw = new Invert.StateMachine.StateTransition("TFST_StartDraw", this.TFS_ShowHint_s4, this.TFS_GameStart_s4);
            this.Transitions.Add(this.TFS_ShowHint_s4.TFST_StartDraw);
            this.TFS_ShowHint_s4.AddTrigger(this.TFST_ClickAndNext, this.TFS_ShowHint_s4.TFST_ClickAndNext);
            this.TFS_ShowHint_s4.AddTrigger(this.TFST_StartDraw, this.TFS_ShowHint_s4.TFST_StartDraw);
            this.TFS_ShowHint_s4.StateMachine = this;
            states.Add(this.TFS_ShowHint_s4);
            // Stage 4 play registers ResetStage and CutSth only.
            this.TFS_GameStart_s4.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_GameStart_s4, this.TFS_Stage_s4);
            this.Transitions.Add(this.TFS_GameStart_s4.TFST_ResetStage);
            this.TFS_GameStart_s4.TFST_CutSth = new Invert.StateMachine.StateTransition("TFST_CutSth", this.TFS_GameStart_s4, this.TFS_AfterDrawEnd_s4);
            this.Transitions.Add(this.TFS_GameStart_s4.TFST_CutSth);
            this.TFS_GameStart_s4.AddTrigger(this.TFST_ResetStage, this.TFS_GameStart_s4.TFST_ResetStage);
            this.TFS_GameStart_s4.AddTrigger(this.TFST_CutSth, this.TFS_GameStart_s4.TFST_CutSth);
            this.TFS_GameStart_s4.StateMachine = this;
            states.Add(this.TFS_GameStart_s4);
            this.TFS_AfterDrawEnd_s4.TFST_WinGame = new Invert.StateMachine.StateTransition("TFST_WinGame", this.TFS_AfterDrawEnd_s4, this.TFS_GameEnd_s4);
            this.Transitions.Add(this.TFS_AfterDrawEnd_s4.TFST_WinGame);
            this.TFS_AfterDrawEnd_s4.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_AfterDrawEnd_s4, this.TFS_Stage_s4);
            this.Transitions.Add(this.TFS_AfterDrawEnd_s4.TFST_ResetStage);
            this.TFS_AfterDrawEnd_s4.AddTrigger(this.TFST_WinGame, this.TFS_AfterDrawEnd_s4.TFST_WinGame);
            this.TFS_AfterDrawEnd_s4.AddTrigger(this.TFST_ResetStage, this.TFS_AfterDrawEnd_s4.TFST_ResetStage);
            this.TFS_AfterDrawEnd_s4.StateMachine = this;
            states.Add(this.TFS_AfterDrawEnd_s4);
            this.TFS_GameEnd_s4.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_GameEnd_s4, this.TFS_Stage_s4);
            this.Transitions.Add(this.TFS_GameEnd_s4.TFST_ResetStage);
            // The end of stage 4 replays stage 4 or moves on to stage 5.
            this.TFS_GameEnd_s4.TFST_ClickAndNext = new Invert.StateMachine.StateTransition("TFST_ClickAndNext", this.TFS_GameEnd_s4, this.TFS_Stage_s5);
            this.Transitions.Add(this.TFS_GameEnd_s4.TFST_ClickAndNext);
            this.TFS_GameEnd_s4.AddTrigger(this.TFST_ResetStage, this.TFS_GameEnd_s4.TFST_ResetStage);
            this.TFS_GameEnd_s4.AddTrigger(this.TFST_ClickAndNext, this.TFS_GameEnd_s4.TFST_ClickAndNext);
            this.TFS_GameEnd_s4.StateMachine = this;
            states.Add(this.TFS_GameEnd_s4);
            // TutorialEnd's ResetStage targets stage 1's setup, which closes the loop back to the
            // first stage.
            this.TFS_TutorialEnd.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_TutorialEnd, this.TFS_Stage);
            this.Transitions.Add(this.TFS_TutorialEnd.TFST_ResetStage);
            this.TFS_TutorialEnd.AddTrigger(this.TFST_ResetStage, this.TFS_TutorialEnd.TFST_ResetStage);
            this.TFS_TutorialEnd.StateMachine = this;
            states.Add(this.TFS_TutorialEnd);
            this.TFS_Stage_s5.TFST_StageReady = new Invert.StateMachine.StateTransition("TFST_StageReady", this.TFS_Stage_s5, this.TFS_ShowHint_s5);
            this.Transitions.Add(this.TFS_Stage_s5.TFST_StageReady);
            this.TFS_Stage_s5.AddTrigger(this.TFST_StageReady, this.TFS_Stage_s5.TFST_StageReady);
            this.TFS_Stage_s5.StateMachine = this;
            states.Add(this.TFS_Stage_s5);
            this.TFS_ShowHint_s5.TFST_ClickAndNext = new Invert.StateMachine.StateTransition("TFST_ClickAndNext", this.TFS_ShowHint_s5, this.TFS_GameStart_s5);
            this.Transitions.Add(this.TFS_ShowHint_s5.TFST_ClickAndNext);
            this.TFS_ShowHint_s5.TFST_StartDraw = new Invert.StateMachine.StateTransition("TFST_StartDraw", this.TFS_ShowHint_s5, this.TFS_GameStart_s5);
            this.Transitions.Add(this.TFS_ShowHint_s5.TFST_StartDraw);
            this.TFS_ShowHint_s5.AddTrigger(this.TFST_ClickAndNext, this.TFS_ShowHint_s5.TFST_ClickAndNext);
            this.TFS_ShowHint_s5.AddTrigger(this.TFST_StartDraw, this.TFS_ShowHint_s5.TFST_StartDraw);
            this.TFS_ShowHint_s5.StateMachine = this;
            states.Add(this.TFS_ShowHint_s5);
            this.TFS_GameStart_s5.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_GameStart_s5, this.TFS_Stage_s5);
            this.Transitions.Add(this.TFS_GameStart_s5.TFST_ResetStage);
            // Stage 5 uses DelSth for the step into its post-action state, and it registers no
            // WinGame here.
            this.TFS_GameStart_s5.TFST_DelSth = new Invert.StateMachine.StateTransition("TFST_DelSth", this.TFS_GameStart_s5, this.TFS_AfterDrawEnd_s5);
            this.Transitions.Add(this.TFS_GameStart_s5.TFST_DelSth);
            this.TFS_GameStart_s5.AddTrigger(this.TFST_ResetStage, this.TFS_GameStart_s5.TFST_ResetStage);
            this.TFS_GameStart_s5.AddTrigger(this.TFST_DelSth, this.TFS_GameStart_s5.TFST_DelSth);
            this.TFS_GameStart_s5.StateMachine = this;
            states.Add(this.TFS_GameStart_s5);
            this.TFS_AfterDrawEnd_s5.TFST_WinGame = new Invert.StateMachine.StateTransition("TFST_WinGame", this.TFS_AfterDrawEnd_s5, this.TFS_GameEnd_s5);
            this.Transitions.Add(this.TFS_AfterDrawEnd_s5.TFST_WinGame);
            this.TFS_AfterDrawEnd_s5.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_AfterDrawEnd_s5, this.TFS_Stage_s5);
            this.Transitions.Add(this.TFS_AfterDrawEnd_s5.TFST_ResetStage);
            this.TFS_AfterDrawEnd_s5.AddTrigger(this.TFST_WinGame, this.TFS_AfterDrawEnd_s5.TFST_WinGame);
            this.TFS_AfterDrawEnd_s5.AddTrigger(this.TFST_ResetStage, this.TFS_AfterDrawEnd_s5.TFST_ResetStage);
            this.TFS_AfterDrawEnd_s5.StateMachine = this;
            states.Add(this.TFS_AfterDrawEnd_s5);
            this.TFS_GameEnd_s5.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_GameEnd_s5, this.TFS_Stage_s5);
            this.Transitions.Add(this.TFS_GameEnd_s5.TFST_ResetStage);
            // The end of stage 5 replays stage 5 or moves on to stage 6.
            this.TFS_GameEnd_s5.TFST_ClickAndNext = new Invert.StateMachine.StateTransition("TFST_ClickAndNext", this.TFS_GameEnd_s5, this.TFS_Stage_s6);
            this.Transitions.Add(this.TFS_GameEnd_s5.TFST_ClickAndNext);
            this.TFS_GameEnd_s5.AddTrigger(this.TFST_ResetStage, this.TFS_GameEnd_s5.TFST_ResetStage);
            this.TFS_GameEnd_s5.AddTrigger(this.TFST_ClickAndNext, this.TFS_GameEnd_s5.TFST_ClickAndNext);
            this.TFS_GameEnd_s5.StateMachine = this;
            states.Add(this.TFS_GameEnd_s5);
            // PreStart_s3 is wired here, so it is appended to states after stage 5's states. The
            // order of the list follows this method, not play order.
            this.TFS_PreStart_s3.TFST_PreStartOver = new Invert.StateMachine.StateTransition("TFST_PreStartOver", this.TFS_PreStart_s3, this.TFS_ShowHint_s3);
            this.Transitions.Add(this.TFS_PreStart_s3.TFST_PreStartOver);
            this.TFS_PreStart_s3.AddTrigger(this.TFST_PreStartOver, this.TFS_PreStart_s3.TFST_PreStartOver);
            this.TFS_PreStart_s3.StateMachine = this;
            states.Add(this.TFS_PreStart_s3);
            this.TFS_Stage_s6.TFST_StageReady = new Invert.StateMachine.StateTransition("TFST_StageReady", this.TFS_Stage_s6, this.TFS_ShowHint_s6);
            this.Transitions.Add(this.TFS_Stage_s6.TFST_StageReady);
            this.TFS_Stage_s6.AddTrigger(this.TFST_StageReady, this.TFS_Stage_s6.TFST_StageReady);
            this.TFS_Stage_s6.StateMachine = this;
            states.Add(this.TFS_Stage_s6);
            this.TFS_ShowHint_s6.TFST_ClickAndNext = new Invert.StateMachine.StateTransition("TFST_ClickAndNext", this.TFS_ShowHint_s6, this.TFS_GameStart_s6);
            this.Transitions.Add(this.TFS_ShowHint_s6.TFST_ClickAndNext);
            this.TFS_ShowHint_s6.TFST_StartDraw = new Invert.StateMachine.StateTransition("TFST_StartDraw", this.TFS_ShowHint_s6, this.TFS_GameStart_s6);
            this.Transitions.Add(this.TFS_ShowHint_s6.TFST_StartDraw);
            this.TFS_ShowHint_s6.AddTrigger(this.TFST_ClickAndNext, this.TFS_ShowHint_s6.TFST_ClickAndNext);
            this.TFS_ShowHint_s6.AddTrigger(this.TFST_StartDraw, this.TFS_ShowHint_s6.TFST_StartDraw);
            this.TFS_ShowHint_s6.StateMachine = this;
            states.Add(this.TFS_ShowHint_s6);
            // Stage 6 play registers ResetStage and DrawSth only.
            this.TFS_GameStart_s6.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_GameStart_s6, this.TFS_Stage_s6);
            this.Transitions.Add(this.TFS_GameStart_s6.TFST_ResetStage);
            this.TFS_GameStart_s6.TFST_DrawSth = new Invert.StateMachine.StateTransition("TFST_DrawSth", this.TFS_GameStart_s6, this.TFS_AfterDrawEnd_s6);
            this.Transitions.Add(this.TFS_GameStart_s6.TFST_DrawSth);
            this.TFS_GameStart_s6.AddTrigger(this.TFST_ResetStage, this.TFS_GameStart_s6.TFST_ResetStage);
            this.TFS_GameStart_s6.AddTrigger(this.TFST_DrawSth, this.TFS_GameStart_s6.TFST_DrawSth);
            this.TFS_GameStart_s6.StateMachine = this;
            states.Add(this.TFS_GameStart_s6);
            this.TFS_AfterDrawEnd_s6.TFST_WinGame = new Invert.StateMachine.StateTransition("TFST_WinGame", this.TFS_AfterDrawEnd_s6, this.TFS_GameEnd_s6);
            this.Transitions.Add(this.TFS_AfterDrawEnd_s6.TFST_WinGame);
            this.TFS_AfterDrawEnd_s6.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_AfterDrawEnd_s6, this.TFS_Stage_s6);
            this.Transitions.Add(this.TFS_AfterDrawEnd_s6.TFST_ResetStage);
            this.TFS_AfterDrawEnd_s6.AddTrigger(this.TFST_WinGame, this.TFS_AfterDrawEnd_s6.TFST_WinGame);
            this.TFS_AfterDrawEnd_s6.AddTrigger(this.TFST_ResetStage, this.TFS_AfterDrawEnd_s6.TFST_ResetStage);
            this.TFS_AfterDrawEnd_s6.StateMachine = this;
            states.Add(this.TFS_AfterDrawEnd_s6);
            this.TFS_GameEnd_s6.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_GameEnd_s6, this.TFS_Stage_s6);
            this.Transitions.Add(this.TFS_GameEnd_s6.TFST_ResetStage);
            // The end of stage 6 jumps to stage 8, because stage 7 has already been played.
            this.TFS_GameEnd_s6.TFST_ClickAndNext = new Invert.StateMachine.StateTransition("TFST_ClickAndNext", this.TFS_GameEnd_s6, this.TFS_Stage_s8);
            this.Transitions.Add(this.TFS_GameEnd_s6.TFST_ClickAndNext);
            this.TFS_GameEnd_s6.AddTrigger(this.TFST_ResetStage, this.TFS_GameEnd_s6.TFST_ResetStage);
            this.TFS_GameEnd_s6.AddTrigger(this.TFST_ClickAndNext, this.TFS_GameEnd_s6.TFST_ClickAndNext);
            this.TFS_GameEnd_s6.StateMachine = this;
            states.Add(this.TFS_GameEnd_s6);
            // The login-mode choice has a single exit, LoginModeEnter to TutorialEnd.
            this.TFS_LoginModeChoose.TFST_LoginModeEnter = new Invert.StateMachine.StateTransition("TFST_LoginModeEnter", this.TFS_LoginModeChoose, this.TFS_TutorialEnd);
            this.Transitions.Add(this.TFS_LoginModeChoose.TFST_LoginModeEnter);
            this.TFS_LoginModeChoose.AddTrigger(this.TFST_LoginModeEnter, this.TFS_LoginModeChoose.TFST_LoginModeEnter);
            this.TFS_LoginModeChoose.StateMachine = this;
            states.Add(this.TFS_LoginModeChoose);
            this.TFS_Stage_s7.TFST_StageReady = new Invert.StateMachine.StateTransition("TFST_StageReady", this.TFS_Stage_s7, this.TFS_ShowHint_s7);
            this.Transitions.Add(this.TFS_Stage_s7.TFST_StageReady);
            this.TFS_Stage_s7.AddTrigger(this.TFST_StageReady, this.TFS_Stage_s7.TFST_StageReady);
            this.TFS_Stage_s7.StateMachine = this;
            states.Add(this.TFS_Stage_s7);
            this.TFS_ShowHint_s7.TFST_ClickAndNext = new Invert.StateMachine.StateTransition("TFST_ClickAndNext", this.TFS_ShowHint_s7, this.TFS_GameStart_s7);
            this.Transitions.Add(this.TFS_ShowHint_s7.TFST_ClickAndNext);
            this.TFS_ShowHint_s7.TFST_StartDraw = new Invert.StateMachine.StateTransition("TFST_StartDraw", this.TFS_ShowHint_s7, this.TFS_GameStart_s7);
            this.Transitions.Add(this.TFS_ShowHint_s7.TFST_StartDraw);
            this.TFS_ShowHint_s7.AddTrigger(this.TFST_ClickAndNext, this.TFS_ShowHint_s7.TFST_ClickAndNext);
            this.TFS_ShowHint_s7.AddTrigger(this.TFST_StartDraw, this.TFS_ShowHint_s7.TFST_StartDraw);
            this.TFS_ShowHint_s7.StateMachine = this;
            states.Add(this.TFS_ShowHint_s7);
            // Stage 7 play registers WinGame directly, like stage 1, along with ResetStage and
            // DrawSth.
            this.TFS_GameStart_s7.TFST_WinGame = new Invert.StateMachine.StateTransition("TFST_WinGame", this.TFS_GameStart_s7, this.TFS_GameEnd_s7);
            this.Transitions.Add(this.TFS_GameStart_s7.TFST_WinGame);
            this.TFS_GameStart_s7.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_GameStart_s7, this.TFS_Stage_s7);
            this.Transitions.Add(this.TFS_GameStart_s7.TFST_ResetStage);
            this.TFS_GameStart_s7.TFST_DrawSth = new Invert.StateMachine.StateTransition("TFST_DrawSth", this.TFS_GameStart_s7, this.TFS_AfterDrawEnd_s7);
            this.Transitions.Add(this.TFS_GameStart_s7.TFST_DrawSth);
            this.TFS_GameStart_s7.AddTrigger(this.TFST_WinGame, this.TFS_GameStart_s7.TFST_WinGame);
            this.TFS_GameStart_s7.AddTrigger(this.TFST_ResetStage, this.TFS_GameStart_s7.TFST_ResetStage);
            this.TFS_GameStart_s7.AddTrigger(this.TFST_DrawSth, this.TFS_GameStart_s7.TFST_DrawSth);
            this.TFS_GameStart_s7.StateMachine = this;
            states.Add(this.TFS_GameStart_s7);
            this.TFS_AfterDrawEnd_s7.TFST_WinGame = new Invert.StateMachine.StateTransition("TFST_WinGame", this.TFS_AfterDrawEnd_s7, this.TFS_GameEnd_s7);
            this.Transitions.Add(this.TFS_AfterDrawEnd_s7.TFST_WinGame);
            this.TFS_AfterDrawEnd_s7.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_AfterDrawEnd_s7, this.TFS_Stage_s7);
            this.Transitions.Add(this.TFS_AfterDrawEnd_s7.TFST_ResetStage);
            this.TFS_AfterDrawEnd_s7.AddTrigger(this.TFST_WinGame, this.TFS_AfterDrawEnd_s7.TFST_WinGame);
            this.TFS_AfterDrawEnd_s7.AddTrigger(this.TFST_ResetStage, this.TFS_AfterDrawEnd_s7.TFST_ResetStage);
            this.TFS_AfterDrawEnd_s7.StateMachine = this;
            states.Add(this.TFS_AfterDrawEnd_s7);
            this.TFS_GameEnd_s7.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_GameEnd_s7, this.TFS_Stage_s7);
            this.Transitions.Add(this.TFS_GameEnd_s7.TFST_ResetStage);
            // The end of stage 7 continues to stage 2, following the play order 1, 7, 2.
            this.TFS_GameEnd_s7.TFST_ClickAndNext = new Invert.StateMachine.StateTransition("TFST_ClickAndNext", this.TFS_GameEnd_s7, this.TFS_Stage_s2);
            this.Transitions.Add(this.TFS_GameEnd_s7.TFST_ClickAndNext);
            this.TFS_GameEnd_s7.AddTrigger(this.TFST_ResetStage, this.TFS_GameEnd_s7.TFST_ResetStage);
            this.TFS_GameEnd_s7.AddTrigger(this.TFST_ClickAndNext, this.TFS_GameEnd_s7.TFST_ClickAndNext);
            this.TFS_GameEnd_s7.StateMachine = this;
            states.Add(this.TFS_GameEnd_s7);
            this.TFS_Stage_s8.TFST_StageReady = new Invert.StateMachine.StateTransition("TFST_StageReady", this.TFS_Stage_s8, this.TFS_ShowHint_s8);
            this.Transitions.Add(this.TFS_Stage_s8.TFST_StageReady);
            this.TFS_Stage_s8.AddTrigger(this.TFST_StageReady, this.TFS_Stage_s8.TFST_StageReady);
            this.TFS_Stage_s8.StateMachine = this;
            states.Add(this.TFS_Stage_s8);
            this.TFS_ShowHint_s8.TFST_ClickAndNext = new Invert.StateMachine.StateTransition("TFST_ClickAndNext", this.TFS_ShowHint_s8, this.TFS_GameStart_s8);
            this.Transitions.Add(this.TFS_ShowHint_s8.TFST_ClickAndNext);
            this.TFS_ShowHint_s8.TFST_StartDraw = new Invert.StateMachine.StateTransition("TFST_StartDraw", this.TFS_ShowHint_s8, this.TFS_GameStart_s8);
            this.Transitions.Add(this.TFS_ShowHint_s8.TFST_StartDraw);
            this.TFS_ShowHint_s8.AddTrigger(this.TFST_ClickAndNext, this.TFS_ShowHint_s8.TFST_ClickAndNext);
            this.TFS_ShowHint_s8.AddTrigger(this.TFST_StartDraw, this.TFS_ShowHint_s8.TFST_StartDraw);
            this.TFS_ShowHint_s8.StateMachine = this;
            states.Add(this.TFS_ShowHint_s8);
            // Stage 8 play registers ResetStage and DrawSth only.
            this.TFS_GameStart_s8.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_GameStart_s8, this.TFS_Stage_s8);
            this.Transitions.Add(this.TFS_GameStart_s8.TFST_ResetStage);
            this.TFS_GameStart_s8.TFST_DrawSth = new Invert.StateMachine.StateTransition("TFST_DrawSth", this.TFS_GameStart_s8, this.TFS_AfterDrawEnd_s8);
            this.Transitions.Add(this.TFS_GameStart_s8.TFST_DrawSth);
            this.TFS_GameStart_s8.AddTrigger(this.TFST_ResetStage, this.TFS_GameStart_s8.TFST_ResetStage);
            this.TFS_GameStart_s8.AddTrigger(this.TFST_DrawSth, this.TFS_GameStart_s8.TFST_DrawSth);
            this.TFS_GameStart_s8.StateMachine = this;
            states.Add(this.TFS_GameStart_s8);
            this.TFS_AfterDrawEnd_s8.TFST_WinGame = new Invert.StateMachine.StateTransition("TFST_WinGame", this.TFS_AfterDrawEnd_s8, this.TFS_GameEnd_s8);
            this.Transitions.Add(this.TFS_AfterDrawEnd_s8.TFST_WinGame);
            this.TFS_AfterDrawEnd_s8.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_AfterDrawEnd_s8, this.TFS_Stage_s8);
            this.Transitions.Add(this.TFS_AfterDrawEnd_s8.TFST_ResetStage);
            this.TFS_AfterDrawEnd_s8.AddTrigger(this.TFST_WinGame, this.TFS_AfterDrawEnd_s8.TFST_WinGame);
            this.TFS_AfterDrawEnd_s8.AddTrigger(this.TFST_ResetStage, this.TFS_AfterDrawEnd_s8.TFST_ResetStage);
            this.TFS_AfterDrawEnd_s8.StateMachine = this;
            states.Add(this.TFS_AfterDrawEnd_s8);
            this.TFS_GameEnd_s8.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_GameEnd_s8, this.TFS_Stage_s8);
            this.Transitions.Add(this.TFS_GameEnd_s8.TFST_ResetStage);
            // The end of stage 8 replays stage 8 or moves on to stage 9.
            this.TFS_GameEnd_s8.TFST_ClickAndNext = new Invert.StateMachine.StateTransition("TFST_ClickAndNext", this.TFS_GameEnd_s8, this.TFS_Stage_s9);
            this.Transitions.Add(this.TFS_GameEnd_s8.TFST_ClickAndNext);
            this.TFS_GameEnd_s8.AddTrigger(this.TFST_ResetStage, this.TFS_GameEnd_s8.TFST_ResetStage);
            this.TFS_GameEnd_s8.AddTrigger(this.TFST_ClickAndNext, this.TFS_GameEnd_s8.TFST_ClickAndNext);
            this.TFS_GameEnd_s8.StateMachine = this;
            states.Add(this.TFS_GameEnd_s8);
            this.TFS_Stage_s9.TFST_StageReady = new Invert.StateMachine.StateTransition("TFST_StageReady", this.TFS_Stage_s9, this.TFS_ShowHint_s9);
            this.Transitions.Add(this.TFS_Stage_s9.TFST_StageReady);
            this.TFS_Stage_s9.AddTrigger(this.TFST_StageReady, this.TFS_Stage_s9.TFST_StageReady);
            this.TFS_Stage_s9.StateMachine = this;
            states.Add(this.TFS_Stage_s9);
            this.TFS_ShowHint_s9.TFST_ClickAndNext = new Invert.StateMachine.StateTransition("TFST_ClickAndNext", this.TFS_ShowHint_s9, this.TFS_GameStart_s9);
            this.Transitions.Add(this.TFS_ShowHint_s9.TFST_ClickAndNext);
            this.TFS_ShowHint_s9.TFST_StartDraw = new Invert.StateMachine.StateTransition("TFST_StartDraw", this.TFS_ShowHint_s9, this.TFS_GameStart_s9);
            this.Transitions.Add(this.TFS_ShowHint_s9.TFST_StartDraw);
            this.TFS_ShowHint_s9.AddTrigger(this.TFST_ClickAndNext, this.TFS_ShowHint_s9.TFST_ClickAndNext);
            this.TFS_ShowHint_s9.AddTrigger(this.TFST_StartDraw, this.TFS_ShowHint_s9.TFST_StartDraw);
            this.TFS_ShowHint_s9.StateMachine = this;
            states.Add(this.TFS_ShowHint_s9);
            // Stage 9 play registers ResetStage and DrawSth only.
            this.TFS_GameStart_s9.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_GameStart_s9, this.TFS_Stage_s9);
            this.Transitions.Add(this.TFS_GameStart_s9.TFST_ResetStage);
            this.TFS_GameStart_s9.TFST_DrawSth = new Invert.StateMachine.StateTransition("TFST_DrawSth", this.TFS_GameStart_s9, this.TFS_AfterDrawEnd_s9);
            this.Transitions.Add(this.TFS_GameStart_s9.TFST_DrawSth);
            this.TFS_GameStart_s9.AddTrigger(this.TFST_ResetStage, this.TFS_GameStart_s9.TFST_ResetStage);
            this.TFS_GameStart_s9.AddTrigger(this.TFST_DrawSth, this.TFS_GameStart_s9.TFST_DrawSth);
            this.TFS_GameStart_s9.StateMachine = this;
            states.Add(this.TFS_GameStart_s9);
            this.TFS_AfterDrawEnd_s9.TFST_WinGame = new Invert.StateMachine.StateTransition("TFST_WinGame", this.TFS_AfterDrawEnd_s9, this.TFS_GameEnd_s9);
            this.Transitions.Add(this.TFS_AfterDrawEnd_s9.TFST_WinGame);
            this.TFS_AfterDrawEnd_s9.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_AfterDrawEnd_s9, this.TFS_Stage_s9);
            this.Transitions.Add(this.TFS_AfterDrawEnd_s9.TFST_ResetStage);
            this.TFS_AfterDrawEnd_s9.AddTrigger(this.TFST_WinGame, this.TFS_AfterDrawEnd_s9.TFST_WinGame);
            this.TFS_AfterDrawEnd_s9.AddTrigger(this.TFST_ResetStage, this.TFS_AfterDrawEnd_s9.TFST_ResetStage);
            this.TFS_AfterDrawEnd_s9.StateMachine = this;
            states.Add(this.TFS_AfterDrawEnd_s9);
            this.TFS_GameEnd_s9.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_GameEnd_s9, this.TFS_Stage_s9);
            this.Transitions.Add(this.TFS_GameEnd_s9.TFST_ResetStage);
            // The end of stage 9 leaves the stage cycles for the login-mode choice.
            this.TFS_GameEnd_s9.TFST_ClickAndNext = new Invert.StateMachine.StateTransition("TFST_ClickAndNext", this.TFS_GameEnd_s9, this.TFS_LoginModeChoose);
            this.Transitions.Add(this.TFS_GameEnd_s9.TFST_ClickAndNext);
            this.TFS_GameEnd_s9.AddTrigger(this.TFST_ResetStage, this.TFS_GameEnd_s9.TFST_ResetStage);
            this.TFS_GameEnd_s9.AddTrigger(this.TFST_ClickAndNext, this.TFS_GameEnd_s9.TFST_ClickAndNext);
            this.TFS_GameEnd_s9.StateMachine = this;
            states.Add(this.TFS_GameEnd_s9);
            // The test stage's ResetStage uses the same instance as both source and target, so
            // firing it keeps the machine in TFS_TestStage.
            this.TFS_TestStage.TFST_ResetStage = new Invert.StateMachine.StateTransition("TFST_ResetStage", this.TFS_TestStage, this.TFS_TestStage);
            this.Transitions.Add(this.TFS_TestStage.TFST_ResetStage);
            this.TFS_TestStage.AddTrigger(this.TFST_ResetStage, this.TFS_TestStage.TFST_ResetStage);
            this.TFS_TestStage.StateMachine = this;
            states.Add(this.TFS_TestStage);
        }
    }
}
