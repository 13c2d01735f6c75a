/*
 * Holds a leaderboard screen's state: entry lists cached per string key, loading flags backed by
 * three LeaderboardStateData objects, reactive flags for binding, and two injected services. The
 * loading-complete properties forward reads and writes to the IsLoading value of ServiceState and
 * FriendState, so observers of those values see every assignment. One flag persists across
 * sessions through PlayerPrefs.
 */
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.Events;


namespace RenleDor.AEX
{
	public class LeaderboardScreenViewModel : LeaderboardScreenViewModelBase
	{
		[uFrame.IOC.Inject]public TIIService tiiService;
		[uFrame.IOC.Inject]public DataService dataService;
		/// <summary>
		/// Has no storage of its own: it returns whatever ServiceState.IsLoading currently holds
		/// and assigns straight into it.
		/// </summary>
		public bool ServiceLoadingComplete
		{
			get
			{
				return ServiceState.IsLoading.Value;
			}
			set
			{
				ServiceState.IsLoading.Value=value;
			}
		}
		public bool FriendLoadingComplete
		{
			get
			{
				return FriendState.IsLoading.Value;
			}
			set
			{
				FriendState.IsLoading.Value=value;
			}
		}
		public bool CanLoadingUp;
		public bool CanLoadingDown;
		public bool ShowRecordButton;
		public int LevelNum;
		public bool LimitPLayerRecordButton;
		public UniRx.ReactiveProperty<bool> TutorialLimit;
		private UniRx.ReactiveProperty<LeaderboardContentType?> showLeaderboadContentType;
		public bool NeedShowLookOtherRecordTip;
		public bool HaveSelfAtTopLeaderboard=false;
		/// <summary>
		/// Each dictionary maps a string key to its own list and starts empty, so reading an absent
		/// key with the indexer throws KeyNotFoundException.
		/// </summary>
		public System.Collections.Generic.Dictionary<string,System.Collections.Generic.List<LeaderboardEntry>> LeaderBoardAroundDic=new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<LeaderboardEntry>>()  ;
		public System.Collections.Generic.Dictionary<string,System.Collections.Generic.List<LeaderboardEntry>> LeaderBoardFriendDic=new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<LeaderboardEntry>>()  ;
		public System.Collections.Generic.Dictionary<string,System.Collections.Generic.List<LeaderboardEntry>> LeaderboardAroundTopDic=new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<LeaderboardEntry>>()  ;
		public System.Collections.Generic.Dictionary<string,CanLoadingDownAndUpInfo> AroundCanLoadingDownAndUpInfo=new System.Collections.Generic.Dictionary<string, CanLoadingDownAndUpInfo> ();
		public bool PlayUnfoldAnimWhenExecuteFunc = true;
		public System.Collections.Generic.HashSet<int> WaitingUpdateStages=new System.Collections.Generic.HashSet<int>();
		public uFrame.MVVM.ModelCollection<LeaderboardEntry> TopLeaderboardData=new uFrame.MVVM.ModelCollection<LeaderboardEntry>();
		public override int SiblingIndex
		{
			get
			{
				// Returns 6 on every read; the setter only updates the base value, which this
				// getter never consults.
				return 6;
			}
			set
			{
				base.SiblingIndex=value;
			}
		}
		public bool PlayerSelectUnfold=true;
		public UniRx.ReactiveProperty<LeaderboardContentType?> ShowLeaderboadContentType
		{
			get
			{
				// Created on first access and reused afterwards, so the getter never returns null
				// and subscribers share one instance.
				if(this.showLeaderboadContentType==null)
				{
					this.showLeaderboadContentType = new UniRx.ReactiveProperty<LeaderboardContentType?>();
				}
				return this.showLeaderboadContentType;
			}
		}
		public LeaderboardScreenViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
				base(aggregator)
		{
		}
		/// <summary>
		/// Initialised inline, so both loading-complete properties can be used once construction
		/// completes.
		/// </summary>
		public LeaderboardStateData ServiceState = new LeaderboardStateData(){};
		public LeaderboardStateData FriendState = new LeaderboardStateData(){};
		public LeaderboardStateData TopLeaderboardState = new LeaderboardStateData(){};
		public UniRx.ReactiveProperty<bool> PointerToFriend = new UniRx.ReactiveProperty<bool>();
		public UniRx.ReactiveProperty<bool> IsServiceTopModel = new UniRx.ReactiveProperty<bool>();
		public UniRx.ReactiveProperty<bool> IsFriendTopModel = new UniRx.ReactiveProperty<bool>();
		public bool HaveClickLeaderboardTopButton {
			get {
				return PlayerPrefs.GetInt ("ClockTopTimes", 0) != 0;
			}
			set {
				 // Ignores the assigned value and stores 1, so assigning false also makes the
				 // getter return true from then on.
				 PlayerPrefs.SetInt ("ClockTopTimes", 1);
			}
		}
	}
}
