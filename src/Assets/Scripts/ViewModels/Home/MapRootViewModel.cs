/*
 * Adds hand-written state to the level-select view model: a stage id that drives CurrentStage, a
 * switch that instead pins CurrentStage to a fixed count of 4, and a raycast flag whose writes can
 * be locked. The map root subclass adds nothing. Bind() must have run before CurrentStageId or
 * IsUsingGCProp is set, because both setters write through CurrentStage.
 */
namespace RenleDor.AEX {
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using UniRx;
    
    
    public class LevelSelectScreenViewModel : LevelSelectScreenViewModelBase {
        private int currentStageId;
        
        private bool isUsingGCProp;
        
        public int CurrentLevelId;
        
        public int CurrentMapIndex;
        
        public bool ReceiveLock;
        
        // The tiiService.
        [uFrame.IOC.Inject]
        public TIIService tiiService;
        
        private UniRx.ReactiveProperty<bool> canReceiveRaycastsProp;
        
        public LevelSelectScreenViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public int CurrentStageId {
            get {
                return this.currentStageId;
            }
            set {
                this.currentStageId = value;
                this.SetCurrentStage();
            }
        }
        
        /// <summary>
        /// Chooses which value CurrentStage shows, and skips the write when it already matches. For
        /// example, with CurrentStageId = 2 and IsUsingGCProp false, CurrentStage becomes 2.
        /// Setting IsUsingGCProp to true then moves it to 4, and setting it back to false returns
        /// it to 2.
        /// </summary>
        private void SetCurrentStage() {
            if ((this.isUsingGCProp == false)) {
                if ((this.CurrentStage != this.CurrentStageId)) {
                    this.CurrentStage = this.CurrentStageId;
                }
            }
            else {
                if ((this.CurrentStage != this.TotalStageCount)) {
                    this.CurrentStage = this.TotalStageCount;
                }
            }
        }
        
        public bool IsUsingGCProp {
            get {
                return this.isUsingGCProp;
            }
            set {
                this.isUsingGCProp = value;
                this.SetCurrentStage();
            }
        }
        
        public int TotalStageCount {
            get {
                return 4;
            }
        }
        
        /// <summary>
        /// Auto-property with no initializer; it stays null until something assigns it.
        /// </summary>
        public UniRx.ReactiveProperty<int> LastCanPlayLevelId {
            get;
            set;
        }
        
        /// <summary>
        /// Created lazily on first access, so the flag starts as false and never reads as null.
        /// </summary>
        public UniRx.ReactiveProperty<bool> CanReceiveRaycastsProp {
            get {
                if ((this.canReceiveRaycastsProp == null)) {
                    this.canReceiveRaycastsProp = new UniRx.ReactiveProperty<bool>();
                }
                return this.canReceiveRaycastsProp;
            }
        }
        
        public bool CanReceiveRaycasts {
            get {
                return this.CanReceiveRaycastsProp.Value;
            }
            set {
                // A write is dropped when it equals the current value or when ReceiveLock is true.
                // For example, with ReceiveLock true, setting true over false leaves the flag
                // false.
                if (((this.CanReceiveRaycastsProp.Value != value) 
                            && (this.ReceiveLock == false))) {
                    this.CanReceiveRaycastsProp.Value = value;
                }
            }
        }
    }
    
    public class MapRootViewModel : MapRootViewModelBase {
        public MapRootViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
