/*
 * Holds the record HUD screen's state on top of its generated base view model. It keeps plain
 * fields for replay and pause data, plus UniRx reactive properties and WProperty holders for views
 * to bind. Four reactive properties are created lazily on first access and wrapped by plain-value
 * properties. CompleteLoading and IsActive work together so that IsLoading is cleared once the
 * screen is both active and done loading, whichever of the two happens second.
 */
using System;
using uFrame.MVVM;
using UniRx;

namespace RenleDor.AEX
{
    public class RecordHudScreenViewModel : RecordHudScreenViewModelBase
    {
        public RecordSource RecordSource;

        public string ReplayS3Key;

        public UniRx.ReactiveProperty<string> CNPayText = new UniRx.ReactiveProperty<string>();

        public bool IsSelf;

        public bool IsPause;

        public UniRx.ReactiveProperty<bool> IsWaitingAds = new UniRx.ReactiveProperty<bool>(false);

        public WProperty<float> ShareRemainProgressProp = new WProperty<float>();

        public WProperty<RecordProgressState> RecordProgressStateProp = new WProperty<RecordProgressState>();

        public WProperty<bool> CanClickShareButtonProp = new WProperty<bool>();

        public WProperty<bool> IsShareMode = new WProperty<bool>();

        public WProperty<bool> HaveSharedRecoding = new WProperty<bool>();

        public WProperty<bool> IsPauseState = new WProperty<bool>();

        public WProperty<bool> ShowShareProgress = new WProperty<bool>();

        public WProperty<bool> ActiveLoadingPanel = new WProperty<bool>();

        public WProperty<bool> ShowUnLockButtonIcon = new WProperty<bool>();

        private bool completeLoading = false;

        private UniRx.ReactiveProperty<System.TimeSpan> adsRemainTimeProp;

        public UniRx.ReactiveProperty<bool> LimitLikeFun;

        private UniRx.ReactiveProperty<bool> showUnlockAdsButtonProp;

        private UniRx.ReactiveProperty<bool> showCurrentLevelNumProp;

        private ReactiveProperty<bool> limitUnlockButtonProp;

        public RecordHudScreenViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) { }

        /// <summary>
        /// D3 pads LevelNum to at least three digits: 7 gives "Level_007", 42 gives "Level_042",
        /// and 1234 stays "Level_1234".
        /// </summary>
        public string LevelID
        {
            get => $"Level_{LevelNum:D3}";
        }

        /// <summary>
        /// Setting true while active clears IsLoading at once. Setting true while inactive only
        /// records the flag, and the IsActive setter clears IsLoading later, on activation. Setting
        /// false never touches IsLoading.
        /// </summary>
        public bool CompleteLoading
        {
            get => completeLoading;

            set
            {
                completeLoading = value;

                if (value && IsActive)
                {
                    IsLoading = !value;
                }
            }
        }

        /// <summary>
        /// Deactivation resets CompleteLoading, so a reactivated screen keeps IsLoading until
        /// CompleteLoading is set true again. Activation after loading has already completed clears
        /// IsLoading immediately.
        /// </summary>
        public override bool IsActive
        {
            get => base.IsActive;

            set
            {
                base.IsActive = value;

                if (!value)
                {
                    CompleteLoading = false;
                }
                else if (CompleteLoading)
                {
                    IsLoading = false;
                }
            }
        }

        public int LineLevel
        {
            get => PlayerLineLevel;

            set
            {
                PlayerLineLevel = value;
            }
        }

        public string PlayfabID { get; set; }

        /// <summary>
        /// The inequality check skips assigning an equal TimeSpan, so writing the same remaining
        /// time never reaches the reactive property's setter.
        /// </summary>
        public TimeSpan AdsRemainTime
        {
            get => AdsRemainTimeProp.Value;

            set
            {
                if (AdsRemainTimeProp.Value != value)
                {
                    AdsRemainTimeProp.Value = value;
                }
            }
        }

        /// <summary>
        /// Created on first read, so callers never get null here even though the backing field
        /// starts null. The field stays null until something reads this property or AdsRemainTime.
        /// </summary>
        public UniRx.ReactiveProperty<TimeSpan> AdsRemainTimeProp
        {
            get
            {
                if (adsRemainTimeProp == null)
                {
                    adsRemainTimeProp = new UniRx.ReactiveProperty<TimeSpan>();
                }

                return adsRemainTimeProp;
            }
        }

        public bool ShowUnlockAdsButton
        {
            get => ShowUnlockAdsButtonProp.Value;

            set
            {
                if (ShowUnlockAdsButtonProp.Value != value)
                {
                    ShowUnlockAdsButtonProp.Value = value;
                }
            }
        }

        /// <summary>
        /// Lazily created like AdsRemainTimeProp, and ShowUnlockAdsButton guards its writes with
        /// the same equality check.
        /// </summary>
        public UniRx.ReactiveProperty<bool> ShowUnlockAdsButtonProp
        {
            get
            {
                if (showUnlockAdsButtonProp == null)
                {
                    showUnlockAdsButtonProp = new UniRx.ReactiveProperty<bool>();
                }

                return showUnlockAdsButtonProp;
            }
        }

        public UniRx.ReactiveProperty<bool> ShowCurrentLevelNumProp
        {
            get
            {
                if (showCurrentLevelNumProp == null)
                {
                    showCurrentLevelNumProp = new ReactiveProperty<bool>();
                }

                return showCurrentLevelNumProp;
            }
        }

        /// <summary>
        /// Unlike AdsRemainTime and ShowUnlockAdsButton, this setter assigns without comparing
        /// against the current value.
        /// </summary>
        public bool ShowCurrentLevelNum
        {
            get => ShowCurrentLevelNumProp.Value;
            set => ShowCurrentLevelNumProp.Value = value;
        }

        public ReactiveProperty<bool> LimitUnlockButtonProp
        {
            get
            {
                if (limitUnlockButtonProp == null)
                {
                    limitUnlockButtonProp = new ReactiveProperty<bool>();
                }

                return limitUnlockButtonProp;
            }
        }

        /// <summary>
        /// Same unguarded pass-through as ShowCurrentLevelNum, over the lazily created
        /// LimitUnlockButtonProp.
        /// </summary>
        public bool LimitUnlockButton
        {
            get => LimitUnlockButtonProp.Value;
            set => LimitUnlockButtonProp.Value = value;
        }
    }
}
