/*
 * View model for the main screen that extends a base view model. It reads player state through
 * DataService and a DataService singleton, and it keeps a few display flags in MenuService's local
 * save object. It mirrors several pairs of base properties (CD/Diamond, Physical/CP, GACount/GA3,
 * GBCount/GB3, GCCount/GC3) so that writing either member of a pair updates both. Most other
 * members are plain fields that other code reads and writes.
 */
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using UniRx;
using uFrame.Kernel.Serialization;
using uFrame.Serialization;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;

using Newtonsoft.Json.Linq;

namespace RenleDor.AEX
{
    public class MainScreenViewModel : MainScreenViewModelBase {

        [Inject]
        public MenuService menuservice;

        /// <summary>
        /// True while LineLevel is below the experience grade, for example LineLevel 3 with Grade
        /// 5. It reads the dataService field, which has no Inject attribute, so that field must be
        /// assigned before this is read.
        /// </summary>
        public bool HaveLevelUp {
            get
            {
             return LineLevel < dataService.ExperienceData.Grade;

            }
        }

        [Inject]
        public TIIService tiiService;

        public DataService dataService;

        /// <summary>
        /// Reads from the DataService singleton, not from the dataService field. It looks up the
        /// "explorer" entry, then its "limit_count" value, and converts that value to int on every
        /// read.
        /// </summary>
        public int GCLimitCount { get { return DataService.instance.GeneralInfo.GamePropsDic["explorer"]["limit_count"].Value<int>(); } }

        public double CGWaitTime;
        public double CDWaitTime;
        public double CPWaitTime;
        public double XPWaitTime;
        public double TicketWaitTime;
        public double HeartWaitTime;
        public double TowerWaitTime;
        public bool NeedPlayXPAnim = false;
        public bool NeedPlayTicketAnim = false;
        public bool NeedPlayHeartAnim = false;
        public bool NeedPlayTowerAnim = false;

        public double SnailAnimWaitTime;

        /// <summary>
        /// Turning the tutorial off also resets TaskTutorialStep to 0. Writing the public
        /// isTutorialTaskSystem field directly skips that reset.
        /// </summary>
        public bool IsTutorialTaskSystem
        {
            get { return isTutorialTaskSystem; }
            set
            {
                isTutorialTaskSystem = value;
                if (!value)
                {
                    TaskTutorialStep = 0;
                }
            }
        }
        bool haveLevelUp = false;

        public bool HaveTask;

        public string TaskDescribe1;
        public string TaskDescribe2;
        public string TaskDescribe3;
        public int TaskTargetValue1;
        public int TaskTargetValue2;
        public int TaskTargetValue3;
        public int TaskCompleteValue1;
        public int TaskCompleteValue2;
        public int TaskCompleteValue3;

        public int CurrentDataDay;

        public int GetTicketNum;

        private bool isNaming;
        /// <summary>
        /// The getter returns true if either the private flag or IsNamingTask is set. The setter
        /// only changes the private flag, so setting this to false still reads true while
        /// IsNamingTask is true.
        /// </summary>
        public bool IsNaming
        {
            get { return isNaming || IsNamingTask; }
            set { isNaming = value; }
        }
        public bool IsNamingTask = false;
        public bool HaveGetTaskAward;

        /// <summary>
        /// These three flags are stored in menuservice.localSaveVariable rather than in this
        /// object, so menuservice must be injected before any of them is touched.
        /// </summary>
        public bool HaveShowClickTask
        {
            get { return menuservice.localSaveVariable.HaveShowClickTask; }
            set { menuservice.localSaveVariable.HaveShowClickTask = value; }
        }
        public bool HaveShowClickAnchor
        {
            get { return menuservice.localSaveVariable.HaveShowClickAnchor; }
            set { menuservice.localSaveVariable.HaveShowClickAnchor = value; }
        }
        public bool HaveShowClickComplete
        {
            get { return menuservice.localSaveVariable.HaveShowClickComplete; }
            set { menuservice.localSaveVariable.HaveShowClickComplete = value; }
        }


        /// <summary>
        /// True whenever the task manager holds at least one pending treasure chest item.
        /// </summary>
        public bool TaskComplete { get { return TaskManager.Instance.data.PreTreasureChestsItems.Count > 0; } }
        public bool ShowTaskEffectNeedDelay;

        public float NextLevelLineLength;
        public int NextLevelTicketProductCount;
        public int NextLevelHeartProductCount;
        public int NextLevelExploreProductCount;
        public bool isTutorialTaskSystem;
        public bool WaiteToShowCompleteEffect;

        /// <summary>
        /// Reactive properties notify their subscribers when their value changes. This one starts
        /// as false.
        /// </summary>
        public UniRx.ReactiveProperty<bool> IsWaitingAds = new ReactiveProperty<bool>(false);

        public UniRx.ReactiveProperty<string> GiftBoxName = new ReactiveProperty<string>();
        public UniRx.ReactiveProperty<bool> ShowFreeDiamondButton = new ReactiveProperty<bool>();

        /// <summary>
        /// Uses &gt;=, so a Physical value above the local maximum also counts as full.
        /// </summary>
        public bool IsCPMax
        {
            get { return dataService.UserCommonInfo.Physical >= dataService.GetLocalCPMax(); }
        }

        /// <summary>
        /// Each mirrored pair works the same way: write the base value, then write the partner only
        /// if it differs. For example, setting CD to 5 while Diamond is 3 stores base.CD = 5 and
        /// then sets Diamond = 5. Diamond's setter stores base.Diamond = 5, sees that CD already
        /// equals 5, and stops. The equality check is what ends the mutual recursion between the
        /// two setters.
        /// </summary>
        public override int CD
        {
            get { return base.CD; }
            set {
                base.CD = value;
                if(Diamond != value)
                {
                    Diamond = value;
                }
            }
        }

        /// <summary>
        /// Physical and CP mirror each other in the same way as CD and Diamond.
        /// </summary>
        public override int Physical
        {
            get { return base.Physical; }
            set
            {
                base.Physical = value;
                if(CP != value)
                {
                    CP = value;
                }
            }
        }

        public override int CP
        {
            get { return base.CP; }
            set
            {
                base.CP = value;
                if (Physical != value)
                {
                    Physical = value;
                }
            }
        }

        public override int Diamond
        {
            get { return base.Diamond; }
            set
            {
                base.Diamond = value;
                if(CD != value)
                {
                    CD = value;
                }
            }
        }
        /// <summary>
        /// GACount and GA3 mirror each other in the same way.
        /// </summary>
        public override int GACount
        {
            get { return base.GACount; }
            set
            {
                base.GACount = value;
                if (GA3 != value)
                {
                    GA3 = value;
                }
            }
        }

        public override int GA3
        {
            get { return base.GA3; }
            set
            {
                base.GA3 = value;
                if (GACount != value)
                {
                    GACount = value;
                }
            }
        }

        /// <summary>
        /// GBCount and GB3 mirror each other in the same way.
        /// </summary>
        public override int GBCount
        {
            get { return base.GBCount; }
            set
            {
                base.GBCount = value;
                if(GB3 != value)
                {
                    GB3 = value;
                }
            }
        }

        public override int GB3
        {
            get { return base.GB3; }
            set
            {
                base.GB3 = value;
                if(GBCount != value)
                {
                    GBCount = value;
                }
            }
        }

        /// <summary>
        /// GCCount and GC3 mirror each other in the same way.
        /// </summary>
        public override int GCCount
        {
            get { return base.GCCount; }
            set
            {
                base.GCCount = value;
                if (GC3 != value)
                {
                    GC3 = value;
                }
            }
        }

        public override int GC3
        {
            get { return base.GC3; }
            set
            {
                base.GC3 = value;
                if (GCCount != value)
                {
                    GCCount = value;
                }
            }
        }

        /// <summary>
        /// Static, so all instances share one value. Nothing in this class reads or writes it.
        /// </summary>
        public static bool AfterBindInvoked = false;

        /// <summary>
        /// Passes the event aggregator straight to the base view model and adds no setup of its
        /// own.
        /// </summary>
        public MainScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
