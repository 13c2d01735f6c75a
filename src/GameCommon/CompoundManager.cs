/*
 * Tracks three compound slots (A, B and C) and two timed props for a role screen. It turns
 * remaining-time values from DataService into view-model flags, events and timeService timers.
 * InitCompoundInfo must run first: it stores the view model and time service, copies prop counts,
 * initialises the three child view models, then sets each slot's state. A slot timer reports the
 * remaining seconds on each tick and sets the state to false once they reach zero. For the props,
 * InitPropUseState subscribes handlers and derives each PropState; entering IsUsing starts a
 * timer, and that timer's completion derives the state again.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;
using RenleDor.AEX;

public class CompoundManager : MonoBehaviour
{
    /// <summary>
    /// Overwritten with MenuService's time service in InitCompoundInfo, and every slot and prop
    /// timer in this class is registered through it.
    /// </summary>
    public RenleDor.AEX.TimeService timeService;

    public delegate void CompoundAStateChangedHandler(bool isCompounding);
    public event CompoundAStateChangedHandler CompoundAStateChanged;

    public delegate void CompoundBStateChangedHandler(bool isCompounding);
    public event CompoundBStateChangedHandler CompoundBStateChanged;

    public delegate void CompoundCStateChangedHandler(bool isCompounding);
    public event CompoundCStateChangedHandler CompoundCStateChanged;

    //gb提示的使用状态
    public delegate void UseBStateChangedHandler(bool isUsing);
    public event UseBStateChangedHandler UseBStateChanged;

    //gc探索的使用状态
    public delegate void UseCStateChangedHandler(bool isUsing);
    public event UseCStateChangedHandler UseCStateChanged;

    //当ga的剩余时间变化
    public delegate void CompoundARemainTimeChangedHandler(int time);
    public event CompoundARemainTimeChangedHandler CompoundARemainTimeChanged;

    public delegate void CompoundBRemainTimeChangedHandler(int time);
    public event CompoundBRemainTimeChangedHandler CompoundBRemainTimeChanged;

    public delegate void CompoundCRemainTimeChangedHandler(int time);
    public event CompoundCRemainTimeChangedHandler CompoundCRemainTimeChanged;

    /// <summary>
    /// Holds whichever instance ran Awake last; RefreshGPropCount and InitGATimer call through it
    /// rather than through this.
    /// </summary>
    public static CompoundManager Instance;
    /// <summary>
    /// Set by InitCompoundInfo; StartCompound, CanCompoundItem and GetCompoundCompleteItem read it,
    /// so they need that call to have run.
    /// </summary>
    public RoleScreenViewModel roleScreen;

	private void Awake()
    {
        Instance = this;
    }   
    void Start()
    {
        
    }

	#region initcompoundinfo
	public void InitCompoundInfo(RoleScreenViewModel roleScreen)
	{
        this.roleScreen = roleScreen;
        // Must be assigned before InitGATimer, InitGBTimer and InitGCTimer below, because their
        // state handlers may register timers on it.
        timeService =MenuService.Instance.timeService;

        //给gp赋值
		roleScreen.GACount = DataService.instance.UserCommonInfo.GA3;
        roleScreen.GBCount = DataService.instance.UserCommonInfo.GB3;
		roleScreen.GCCount = DataService.instance.UserCommonInfo.GC3;
        //要先初始化时间，再调用initaterbind
        roleScreen.AViewModel.ExecuteInitAfterBindCmd();
        roleScreen.BViewModel.ExecuteInitAfterBindCmd();
        roleScreen.CViewModel.ExecuteInitAfterBindCmd();
        //调用update更新界面
        roleScreen.AViewModel.ExecuteUpdateCmd();
        roleScreen.BViewModel.ExecuteUpdateCmd();
        roleScreen.CViewModel.ExecuteUpdateCmd();

        InitGATimer();
        InitGBTimer();
        InitGCTimer();

        // Runs after the timer setup, using the same size and remaining-time rule, but reads GSize
        // from the child view models instead of UserCommonInfo.
        StartCompound();
	}
	
    /// <summary>
    /// 检查是否有道具没有处理完
    /// </summary>
    /// <returns></returns>
    public bool IsCompoundSomeOne()
    {
        // True if any slot has a nonzero size and positive remaining time. For example, GASize 0
        // with A time 50, plus GBSize 2 with B time 10, returns true through the B term.
        if ((DataService.instance.UserCommonInfo.GASize != 0 && DataService.instance.GetARemainTime() > 0) || (DataService.instance.UserCommonInfo.GBSize != 0 && DataService.instance.GetBRemainTime() > 0) || (DataService.instance.UserCommonInfo.GCSize != 0 && DataService.instance.GetCRemainTime() > 0))
        {
            return true;
        }
        return false;
    }

    public void StartCompound()
    {
        // Uses the same rule as IsCompoundSomeOne, but its size values come from the view models,
        // so the two can disagree if those differ from UserCommonInfo.
        if ((roleScreen.AViewModel.GSize != 0 && DataService.instance.GetARemainTime() > 0) || (roleScreen.BViewModel.GSize != 0 && DataService.instance.GetBRemainTime() > 0) || (roleScreen.CViewModel.GSize != 0 && DataService.instance.GetCRemainTime() > 0))
        {
            roleScreen.IsCompounding = true;
        }
        else
        {
            roleScreen.IsCompounding = false;
        }
    }

    /// <summary>
    /// g道具变更后更新g-
    /// </summary>
    public void RefreshGPropCount()
    {
        roleScreen.GACount = DataService.instance.UserCommonInfo.GA3;
        roleScreen.GBCount = DataService.instance.UserCommonInfo.GB3;
        roleScreen.GCCount = DataService.instance.UserCommonInfo.GC3;
        // Derives both prop states again, since GB3 and GC3 feed into them.
        Instance.RefreshPropUseState();
    }

    public void WhenCompoundARemainTimeChanged(int time)
    {
        CompoundARemainTimeChanged(time);
    }

    public void WhenCompoundBRemainTimeChanged(int time)
    {
        CompoundBRemainTimeChanged(time);
    }

    public void WhenCompoundCRemainTimeChanged(int time)
    {
        CompoundCRemainTimeChanged(time);
    }

    public void WhenCompoundAStateChanged(bool isCompounding)
    {
        CompoundAStateChanged(isCompounding);

        // Only a true state starts the A timer; the timer's own completion passes false, so it
        // does not register itself again.
        if (isCompounding)
        {
            StartGATimer();
        }
    }

    public void WhenCompoundBStateChanged(bool isCompounding)
    {
        CompoundBStateChanged(isCompounding);
        // Unlike slot A, the timer is attempted for either value. StartGBTimer registers one only
        // when B's remaining time is positive, so the false call from the timer's completion adds
        // nothing.
        StartGBTimer();
    }

    public void WhenCompoundCStateChanged(bool isCompounding)
    {
        CompoundCStateChanged(isCompounding);
        // Follows the same pattern as slot B: StartGCTimer is called for either value and checks
        // C's remaining time itself.
        StartGCTimer();
    }

    /// <summary>
    /// 改变gb提示的使用状态
    /// </summary>
    /// <param name="isUsing">true为使用中</param>
    public void WhenUseBStateChanged(bool isUsing)
    {
        UseBStateChanged(isUsing);
    }

    /// <summary>
    /// 改变gc探索的使用状态
    /// </summary>
    /// <param name="isUsing">true为使用中</param>
    public void WhenUseCStateChanged(bool isUsing)
    {
        UseCStateChanged(isUsing);
    }

    public void InitGATimer()
    {
        // The three branches give two outcomes: true only when GASize is nonzero and remaining
        // time is positive, false otherwise.
        if (DataService.instance.UserCommonInfo.GASize != 0)
        {
            if (DataService.instance.GetARemainTime() > 0)
            {
                Instance.WhenCompoundAStateChanged (true);
            }
            else
            {
                Instance.WhenCompoundAStateChanged (false);
            }
        }
        else{
            Instance.WhenCompoundAStateChanged (false);
        }
    }

    public void InitGBTimer()
    {
        if (DataService.instance.UserCommonInfo.GBSize != 0)
        {
            if (DataService.instance.GetBRemainTime() > 0)
            {
                WhenCompoundBStateChanged (true);
            }
            else
            {
                WhenCompoundBStateChanged (false);
            }
        }
        else{
            WhenCompoundBStateChanged (false);
        }
    }

    public void InitGCTimer()
    {
        if (DataService.instance.UserCommonInfo.GCSize != 0)
        {
            if (DataService.instance.GetCRemainTime() > 0)
            {
                WhenCompoundCStateChanged (true);
            }
            else
            {
                WhenCompoundCStateChanged (false);
            }
        }
        else{
            WhenCompoundCStateChanged (false);
        }
    }

    /// <summary>
    /// Hands the conversion of remaining time to a diamond count over to MenuService.
    /// </summary>
    private int GetNeedDiamond(int remainTime)
    {
        return MenuService.Instance.GetNeedDiamond(remainTime);
    }

    public void RefreshAtChangePlayer ()
    {
    }

	#endregion

	public bool CanCompoundItem(int index)
	{
        // Index 0, 1 and 2 map to the A, B and C view models; any other index returns false.
        switch (index)
		{
			case 0:
                return roleScreen.AViewModel.CanCompoundItem;
			case 1:
                return roleScreen.BViewModel.CanCompoundItem;
			case 2:
                return roleScreen.CViewModel.CanCompoundItem;
			default:
				return false;
		}
	}

	public bool GetCompoundCompleteItem(int index)
	{
		// Uses the same index mapping as CanCompoundItem; returns true only when that view model's
		// CompoundState is Complete, and unknown indexes fall through to false.
		switch (index)
		{
			case 0:
                if (roleScreen.AViewModel.CompoundState == CompoundState.Complete)
				{
					return true;
				}
				break;
			case 1:
                if (roleScreen.BViewModel.CompoundState == CompoundState.Complete)
				{
					return true;
				}
				break;
			case 2:
                if (roleScreen.CViewModel.CompoundState == CompoundState.Complete)
				{
					return true;
				}
				break;
		}
		return false;
	}

    #region Timer
	/// <summary>
	/// 开始ga合成，在UI点击合成时调用
	/// </summary>
	public void StartGATimer()
	{
		int aRemainTime = DataService.instance.GetARemainTime();

        // A zero or negative remaining time registers nothing and raises no time event.
        if(aRemainTime > 0)
        {
            // Registered under the key CompoundA. The first delegate reads the remaining time,
            // reports it, and returns true once it is at or below zero. The completion delegate
            // sets slot A's state to false.
            timeService.AddTimerAction("CompoundA", new TimerAction(() =>
            {
                int t = DataService.instance.GetARemainTime();
                WhenCompoundARemainTimeChanged(t);
                if(t <= 0)
                {
                    return true;
                }
                return false;
            }, () =>
            {
                WhenCompoundAStateChanged(false);
            }));
        }
	}

	public void StartGBTimer()
	{
        int bRemainTime = DataService.instance.GetBRemainTime();
        if(bRemainTime > 0)
        {
            // Follows the A pattern under the key CompoundB. Its completion sets B's state to
            // false, which reaches StartGBTimer again, but nothing is registered because the
            // remaining time is no longer positive.
            timeService.AddTimerAction("CompoundB", new TimerAction(() =>
            {
                int t = DataService.instance.GetBRemainTime();
                WhenCompoundBRemainTimeChanged(t);
                if(t <= 0)
                {
                    return true;
                }
                return false;
            }, () =>
            {
                WhenCompoundBStateChanged(false);
            }));
        }
    }

    public void StartGCTimer()
    {
        int cRemainTime = DataService.instance.GetCRemainTime();
        if(cRemainTime > 0)
        {
            // Follows the A pattern under the key CompoundC; its completion ends the same way as
            // B's.
            timeService.AddTimerAction("CompoundC", new TimerAction(() =>
            {
                int t = DataService.instance.GetCRemainTime();
                WhenCompoundCRemainTimeChanged(t);
                if(t <= 0)
                {
                    return true;
                }
                return false;
            }, () =>
            {
                WhenCompoundCStateChanged(false);
            }));
        }
    }
	#endregion

    #region 

    /// <summary>
    /// Both start as null, so the first ChangeInfinitePropState or ChangeExplorePropState call
    /// always stores a value and raises its event.
    /// </summary>
    public PropState? InfinitePropState;
    public PropState? ExplorePropState;
    public delegate void InfiniteStateChangedHandler(PropState state);
    public event InfiniteStateChangedHandler InfiniteStateChangedEvent;

    public delegate void ExploreStateChangedHandler(PropState state);
    public event ExploreStateChangedHandler ExploreStateChangedEvent;

    public delegate void ExploreRemainCountChangedHandler(int RemianCount);
    public event ExploreRemainCountChangedHandler ExploreRemainCountChangedEvent;


    public delegate void UseExploreRemainTimeChangedHandler(int RemianTime);
    public event UseExploreRemainTimeChangedHandler UseExploreRemainTimeChangedEvent;
    public delegate void UseInfiniteRemainTimeChangedHandler(int RemianTime);
    public event UseInfiniteRemainTimeChangedHandler UseInfiniteRemainTimeChangedEvent;

    void ChangeInfinitePropState(PropState type)
    {
        // Raises the event only on a real change; a second IsUsing call while already IsUsing does
        // nothing, so it cannot start a second timer.
        if (InfinitePropState != type)
        {
            InfinitePropState = type;
            if (InfiniteStateChangedEvent != null)
                InfiniteStateChangedEvent(type);
        }

    }
    void ChangeExplorePropState(PropState type)
    {
        if (ExplorePropState != type)
        {
            ExplorePropState = type;
            if (ExploreStateChangedEvent != null)
                ExploreStateChangedEvent(type);
        }

    }
    public void StartUseInfinite()
    {
        ChangeInfinitePropState(PropState.IsUsing);
    }
    public void StartUseExplore()
    {
        ChangeExplorePropState(PropState.IsUsing);
    }
    void InitInfinitePropState()
    {

        // Priority order: an active use period wins, then a stage at or below unlock_level, then a
        // positive GB3 count. For example, pCurrentStageId 5 with unlock_level 5 gives
        // CanNotUsing; the stage must exceed unlock_level before the count is checked.
        float second = DataService.instance.GetRemainSecond(DataService.instance.UserCommonInfo.GBStartUseTime, DataService.instance.GeneralInfo.GamePropsDic["infinite"]["limit_time"].Value<int>());
        if (second > 0)
            ChangeInfinitePropState(PropState.IsUsing);
        else if (DataService.instance.UserCommonInfo.pCurrentStageId <= DataService.instance.GeneralInfo.GamePropsDic["infinite"]["unlock_level"].Value<int>())
        {
            ChangeInfinitePropState(PropState.CanNotUsing);
        }
        else if (DataService.instance.UserCommonInfo.GB3 > 0)
        {
            ChangeInfinitePropState(PropState.CanButNotUsing);
        }
        else
        {
            ChangeInfinitePropState(PropState.UnLockNotEnough);
        }
    }
    void InitExplorePropState()
    {

        // Same decision order as the infinite prop, but using the explorer entry, GCStartUseTime
        // and GC3.
        float second = DataService.instance.GetRemainSecond(DataService.instance.UserCommonInfo.GCStartUseTime, DataService.instance.GeneralInfo.GamePropsDic["explorer"]["limit_time"].Value<int>());
        if (second > 0)
            ChangeExplorePropState(PropState.IsUsing);
        else if (DataService.instance.UserCommonInfo.pCurrentStageId <= DataService.instance.GeneralInfo.GamePropsDic["explorer"]["unlock_level"].Value<int>())
        {
            ChangeExplorePropState(PropState.CanNotUsing);
        }
        else if (DataService.instance.UserCommonInfo.GC3 > 0)
        {
            ChangeExplorePropState(PropState.CanButNotUsing);
        }
        else
        {
            ChangeExplorePropState(PropState.UnLockNotEnough);
        }
    }
    /// <summary>
    /// Set while the infinite timer runs, so repeated IsUsing events cannot register a second timer
    /// until the completion clears it.
    /// </summary>
    private bool IsCalculateGBUse = false;
    void AddInfiniteTimer()
    {
        int UseGBRemainTime = DataService.instance.GetRemainSecond(DataService.instance.UserCommonInfo.GBStartUseTime, DataService.instance.GeneralInfo.GamePropsDic["infinite"]["limit_time"].Value<int>());
        if (UseGBRemainTime > 0 && !IsCalculateGBUse)
        {
            IsCalculateGBUse = true;
            // limit_time is read once and captured, so every tick uses that value for the whole
            // run.
            var needTime = DataService.instance.GeneralInfo.GamePropsDic["infinite"]["limit_time"].Value<int>();
            // Sends the starting value before the timer is registered.
            UseInfiniteRemainTimeChangedEvent(UseGBRemainTime);
            timeService.AddTimerAction("InfiniteTimer", new TimerAction(() =>
            {
                // Updates the captured local, so the return below ends the timer once the
                // remaining seconds reach zero.
                UseGBRemainTime = DataService.instance.GetRemainSecond(DataService.instance.UserCommonInfo.GBStartUseTime, needTime);
                UseInfiniteRemainTimeChangedEvent(UseGBRemainTime);
                return UseGBRemainTime <= 0;
            }, () =>
            {
                // Cleared first so a later IsUsing transition can start a new timer. With
                // remaining seconds at or below zero, the derived state moves off IsUsing.
                IsCalculateGBUse = false;
                InitInfinitePropState();
            }));
        }
    }
    private int remainExploreCount;
    /// <summary>
    /// The setter raises ExploreRemainCountChangedEvent only on change. The backing field starts at
    /// 0, so an initial value of 0 raises nothing.
    /// </summary>
    int RemainExploreCount
    {
        get { return remainExploreCount; }
        set
        {
            if (value != remainExploreCount)
            {
                remainExploreCount = value;
                ExploreRemainCountChangedEvent(value);
            }
        }
    }
    private bool IsCalculateGCUse = false;
    void AddExploreTimer()
    {
        int UseGCRemainTime = DataService.instance.GetRemainSecond(DataService.instance.UserCommonInfo.GCStartUseTime, DataService.instance.GeneralInfo.GamePropsDic["explorer"]["limit_time"].Value<int>());
        var limitCount = DataService.instance.GeneralInfo.GamePropsDic["explorer"]["limit_count"].Value<int>();
        // The initial count comes from GCPropUseCount, while each tick below works it out again
        // from the size of GCLevelIdArray.
        RemainExploreCount = limitCount - DataService.instance.UserCommonInfo.GCPropUseCount;
        // A timer starts only when time is left, none is running and the use count is below
        // limit_count. For example, limit_count 3 with GCPropUseCount 3 sets the count to 0 and
        // starts nothing.
        if (UseGCRemainTime > 0 && !IsCalculateGCUse && DataService.instance.UserCommonInfo.GCPropUseCount < limitCount)
        {
            IsCalculateGCUse = true;
            var needTime = DataService.instance.GeneralInfo.GamePropsDic["explorer"]["limit_time"].Value<int>();
            UseExploreRemainTimeChangedEvent(UseGCRemainTime);
            timeService.AddTimerAction("ExploreTimer", new TimerAction(() =>
            {
                UseGCRemainTime = DataService.instance.GetRemainSecond(DataService.instance.UserCommonInfo.GCStartUseTime, needTime);
                RemainExploreCount = limitCount - DataService.instance.UserCommonInfo.GCLevelIdArray.Count;
                // Running out of count ends the period early: the reported time is forced to 0,
                // which makes the tick return true. For example, limit_count 3 with three entries
                // in GCLevelIdArray gives 0.
                if (RemainExploreCount <= 0)
                {
                    UseGCRemainTime = 0;
                    UseExploreRemainTimeChangedEvent(UseGCRemainTime);
                }
                else
                {
                    UseExploreRemainTimeChangedEvent(UseGCRemainTime);
                }
                return UseGCRemainTime <= 0;
            }, () =>
            {
                // Resets the start time and level list before InitExplorePropState, so the state
                // is derived from the reset values. It then saves, updates the level select screen
                // only if it is active, and publishes a screen refresh.
                DataService.instance.UserCommonInfo.GCStartUseTime = "0";
                DataService.instance.UserCommonInfo.GCLevelIdArray.Clear();
                IsCalculateGCUse = false;
                InitExplorePropState();
                DataService.instance.Publish(new D_Save());
                var levelSelect = MapService.Instence.GetMapScreenViewModel(typeof(LevelSelectScreenViewModel)) as LevelSelectScreenViewModel;
                if (levelSelect.IsActive)
                {
                    levelSelect.UpdateAllStage.OnNext(new UpdateAllStageCommand());
                }

                DataService.instance.Publish(new RefreshScreenCommand());
            }));
        }
    }
    /// <summary>
    /// A timer starts here only if a state newly becomes IsUsing, because the change methods ignore
    /// repeated values.
    /// </summary>
    public void RefreshPropUseState()
    {
        InitInfinitePropState();
        InitExplorePropState();
    }
    public void InitPropUseState()
    {
        // Each call adds another pair of handlers; the IsCalculate flags stop duplicate handlers
        // from registering a second timer while one runs. Subscribing before the Init calls lets
        // an initial IsUsing state start its timer.
        InfiniteStateChangedEvent += (PropState state) =>
         {
             switch (state)
             {
                 case PropState.IsUsing:
                     AddInfiniteTimer();
                     break;
                 default:
                     break;
             }
         };
        ExploreStateChangedEvent += (PropState state) =>
        {
            switch (state)
            {
                case PropState.IsUsing:
                    AddExploreTimer();
                    break;
                default:
                    break;
            }
        };
        InitInfinitePropState();
        InitExplorePropState();
    }
    #endregion
}
