/*
 * Mirrors TaskManager's task status onto MainScreenViewModel. When the init request arrives,
 * InitTaskUIService subscribes to TaskManager's status, inner-count and time events and then syncs
 * once. SetTaskStateFormTaskStatus maps each TaskStatus to a TaskState. The TaskState setter
 * re-initialises the task entries and switches which one of three content panels (wait, progress,
 * complete) is visible. Time events rewrite the countdown texts as hh:mm:ss. Three tutorial steps
 * are shown and dismissed through flags on the same view model.
 */
using RenleDor.AEX;
using System;
using UniRx;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
	public class TaskUIService : TaskUIServiceBase
	{
		/// <summary>
		/// Filled in by the uFrame container through the Inject attribute.
		/// </summary>
		[Inject]
		public TimeService timeService;
        /// <summary>
        /// Assigned in Setup, so it is null until Setup has run.
        /// </summary>
        public static TaskUIService Instance;
		/// <summary>
		/// Backing field for TaskState. TryGoInTaskTutorial reads it directly, so it sees the state
		/// last assigned through the property.
		/// </summary>
		private TaskState taskState;

		/// <summary>
		/// Cache for the MainScreen getter; it is filled on first access.
		/// </summary>
		private MainScreenViewModel mainScreen;
		
		/// <summary>
		/// The setter runs its side effects on every assignment, even when the value is unchanged.
		/// Reassigning TaskComplete therefore re-initialises every entry and re-runs the
		/// completion-effect logic.
		/// </summary>
		private TaskState TaskState
		{
			get
			{ 
				return taskState;
			}
			set
			{
				taskState = value;
				switch (taskState)
				{
					case TaskState.TaskSystemOff:
						break;
                    case TaskState.WaitNextTask:
                        break;
                    case TaskState.TaskComplete:
                        // Every entry in TaskInfoCollection is re-initialised before the panels
                        // switch, so each one reflects the current task data.
                        for (int i = 0; i < MainScreen.TaskInfoCollection.Count; i++)
                        {
                            MainScreen.TaskInfoCollection[i].ExecuteInitTaskInfoCmd();
                        }
                        break;
                    case TaskState.CurrentTaskNotComplete:
                        for (int i = 0; i < MainScreen.TaskInfoCollection.Count; i++)
                        {
                            MainScreen.TaskInfoCollection[i].ExecuteInitTaskInfoCmd();
                        }
                        break;

					default:
						break;
				}
				// Runs for every state, including TaskSystemOff and WaitNextTask, which skip the
				// per-entry init above.
				SetTaskContentState(taskState);
			}
		}

        private bool HaveCompleteTask
        {
            get { return TaskManager.Instance.data.PreTreasureChestsItems.Count > 0; }
        }

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        public override void RequestInitTaskUIServiceHandler(RequestInitTaskUIService data)
        {
            // The base handler runs first, then the event subscriptions are made.
            base.RequestInitTaskUIServiceHandler(data);
            InitTaskUIService();
        }

		public void InitTaskUIService()
		{
            // The status argument is ignored. SetTaskStateFormTaskStatus re-reads
            // TaskManager.Instance.data.status instead.
            TaskManager.Instance.OnTaskStatusChangedHandler += status =>
            {
                SetTaskStateFormTaskStatus();
            };
            TaskManager.Instance.TaskInnerCountChangedHandler += delegate(string task_id)
            {
                RefreshTaskValueText(task_id);
            };
            // The initial sync makes the screen match the current status without waiting for the
            // first status event.
            SetTaskStateFormTaskStatus();
            TaskManager.Instance.OnTaskTimeChangedHandler += GetRemainTime;
		}

		/// <summary>
		/// Each state hides the other two panels at once. Its own panel is shown immediately if no
		/// other panel was visible, or after 0.3 s otherwise. For example, going from wait to
		/// in-progress hides the wait panel now and shows the progress panel 0.3 s later.
		/// </summary>
		private void SetTaskContentState(TaskState taskState)
		{
			switch (taskState)
			{
				case TaskState.TaskSystemOff:
					MainScreen.TaskWaitContentActive = false;
					MainScreen.TaskCompleteContentActive = false;
					MainScreen.TaskProgreessContentActive = false;
					break;
                case TaskState.CurrentTaskNotComplete:
                    if (MainScreen.TaskWaitContentActive || MainScreen.TaskCompleteContentActive)
                    {
                        // Observable.Timer fires once. The subscription is not kept, so the
                        // delayed assignment still runs even if the state changes again within
                        // those 0.3 s.
                        Observable.Timer(TimeSpan.FromSeconds(0.3)).Subscribe(_ =>
                        {
                            MainScreen.TaskProgreessContentActive = true;
                        });
                    } else
                    {
                        MainScreen.TaskProgreessContentActive = true;
                    }

					MainScreen.TaskWaitContentActive = false;
					MainScreen.TaskCompleteContentActive = false;
					// Fills the countdown text right away instead of waiting for the next time
					// event.
					GetProgressRemainTime();
					break;
				case TaskState.WaitNextTask:
                    if ((MainScreen.TaskCompleteContentActive || MainScreen.TaskProgreessContentActive))
                    {
                        Observable.Timer(TimeSpan.FromSeconds(0.3)).Subscribe(_ =>
                        {
                            MainScreen.TaskWaitContentActive = true;
                        });
                    } else
                    {
                        MainScreen.TaskWaitContentActive = true;
                    }

					MainScreen.TaskCompleteContentActive = false;
					MainScreen.TaskProgreessContentActive = false;
                    NextTaskRemainTime();
					break;
				case TaskState.TaskComplete:
                    // The award flag is cleared each time the state enters TaskComplete.
                    if (MainScreen.HaveGetTaskAward)
                    {
                        MainScreen.HaveGetTaskAward = false;
                    }
                    if (MainScreen.TaskWaitContentActive || MainScreen.TaskProgreessContentActive)
                    {
                        Observable.Timer(TimeSpan.FromSeconds(0.3)).Subscribe(_ =>
                        {
                            MainScreen.TaskCompleteContentActive = true;
                        });
                    } else
                    {
                        MainScreen.TaskCompleteContentActive = true;
                    }

					MainScreen.TaskWaitContentActive = false;
					MainScreen.TaskProgreessContentActive = false;
                    // The completion effect is shown now only while the main screen is active and
                    // exactly one screen is open. Otherwise WaiteToShowCompleteEffect is set so
                    // the effect can be shown later.
                    if (MainScreen.IsActive && MenuService.Instance.GetCurrentOpenScreenCount() == 1)
                    {
                        MainScreen.TaskCompleteShouldShow = true;
                    }
                    else
                    {
                        MainScreen.WaiteToShowCompleteEffect = true;
                    }
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// 倒计时
		/// </summary>
		public void GetRemainTime()
		{
            // Only IN_PROGRESS and the two wait statuses update a text; SYSTEM_OFF and COMPLETED
            // leave both texts unchanged.
            if (TaskManager.Instance.data.status == TaskStatus.IN_PROGRESS)
            {
                GetProgressRemainTime();
            }
            else if (TaskManager.Instance.data.status == TaskStatus.WAIT_NEXT_BATCH
                || TaskManager.Instance.data.status == TaskStatus.WAIT_DAILY_REFRESH)
            {
                NextTaskRemainTime();
            }
		}

		public void GetProgressRemainTime()
		{
			int remainSeconds = (int)TaskManager.Instance.GetBatchRemainTime().TotalSeconds;
			// The fractional seconds are truncated before formatting, and hours are not wrapped at
			// 24. For example, 3725 s gives 3725/3600 = 1, 125/60 = 2 and 3725%60 = 5, which
			// produces "01:02:05", and 90000 s produces "25:00:00".
			MainScreen.CurrentTaskRemainText = string.Format("{0:00}:{1:00}:{2:00}", remainSeconds / 3600, remainSeconds % 3600 / 60, remainSeconds % 60);
		}

		public void NextTaskRemainTime()
		{
            // Stays 0 for any other status, which gives "00:00:00".
            int remainSeconds = 0;
            if (TaskManager.Instance.data.status == TaskStatus.WAIT_NEXT_BATCH)
            {
                // Mathf.Abs shows a time that has already passed as its magnitude, so -90 s is
                // displayed as "00:01:30".
                remainSeconds = Mathf.Abs((int)TaskManager.Instance.GetRemainTimeFromNext().TotalSeconds);
            }
            else if (TaskManager.Instance.data.status == TaskStatus.WAIT_DAILY_REFRESH)
            {
                remainSeconds = Mathf.Abs((int)TaskManager.Instance.GetRemainFromNextDailyRefresh().TotalSeconds);
            }
			MainScreen.NextTaskRemainText = string.Format("{0:00}:{1:00}:{2:00}", remainSeconds / 3600, remainSeconds % 3600 / 60, remainSeconds % 60);
		}

		private void SetTaskTutorialState(TaskState taskState)
		{
			switch (taskState)
			{
				case TaskState.TaskSystemOff:
					break;
				case TaskState.CurrentTaskNotComplete:
					break;
				case TaskState.WaitNextTask:
					break;
				case TaskState.TaskComplete:
                    break;
			}
			
		}

		/// <summary>
		/// Looks up the view model by type and casts it with as. If the lookup fails, the cache
		/// stays null, the lookup is retried on the next access, and callers dereferencing the
		/// result throw.
		/// </summary>
		private MainScreenViewModel MainScreen
		{
			get
			{
				if (mainScreen == null)
				{
                    mainScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;
				}
				return mainScreen;
			}
		}

		/// <summary>
		/// Both wait statuses collapse into WaitNextTask. Any status not listed leaves TaskState as
		/// it is, so none of the setter's side effects run.
		/// </summary>
		public void SetTaskStateFormTaskStatus()
		{
			switch (TaskManager.Instance.data.status)
			{
				case TaskStatus.SYSTEM_OFF:
					TaskState = TaskState.TaskSystemOff;
					break;
				case TaskStatus.IN_PROGRESS:
					TaskState = TaskState.CurrentTaskNotComplete;
					break;
				case TaskStatus.WAIT_DAILY_REFRESH:
					TaskState = TaskState.WaitNextTask;
					break;
				case TaskStatus.WAIT_NEXT_BATCH:
						TaskState = TaskState.WaitNextTask;
					break;
				case TaskStatus.COMPLETED:
					TaskState = TaskState.TaskComplete;
					break;
				default:
					break;
			}
		}

		//刷新任务数值显示
        public void RefreshTaskValueText(string task_id)
		{
			// Each entry's Index is used as its position in taskItems, and every entry whose item
			// matches task_id is refreshed.
			for (int i = 0; i < MainScreen.TaskInfoCollection.Count; i++)
			{
                if (TaskManager.Instance.data.taskItems[MainScreen.TaskInfoCollection[i].Index].task_id == task_id)
                {
                    MainScreen.TaskInfoCollection[i].ExecuteRefreshValueTextCmd();
                }
			}
		}

        /// <summary>
        /// Checks the first three taskItems and returns true at the first anchor task. taskItems
        /// must hold at least three items, or the indexing throws.
        /// </summary>
        public bool HaveAnchorTask()
        {
            bool result = false;
            for (int i = 0; i < 3; i++)
            {
                result = TaskManager.Instance.IsAnchorTask(TaskManager.Instance.data.taskItems[i].task_id);
                if (result == true)
                {
                    return result;
                }
            }
            return result;
        }

		/// <summary>
		/// Step 1 shows the progress hint and step 3 the completion hint; step 2 shows the anchor
		/// hint and also requires an anchor task. Each step needs the matching state and must not
		/// have been shown before. On success it sets the show flag and returns true; any other
		/// step returns false.
		/// </summary>
		public bool TryGoInTaskTutorial(int step)
		{
			switch (step)
			{
				case 1:
					if (!(MainScreen.HaveShowClickTask) && taskState == TaskState.CurrentTaskNotComplete && !MainScreen.HaveShowClickTask)
					{
						MainScreen.TaskTutorialClickProgressShow = true;
						return true;
					}
					break;
				case 2:
                    if (!(MainScreen.HaveShowClickAnchor) && taskState == TaskState.CurrentTaskNotComplete && HaveAnchorTask() && !MainScreen.HaveShowClickAnchor)
					{
						MainScreen.TaskTutorialClickAnchorShow = true;
						return true;
					}
					break;
				case 3:
					if (!(MainScreen.HaveShowClickComplete) && taskState == TaskState.TaskComplete && !MainScreen.HaveShowClickComplete)
					{
						MainScreen.TaskTutorialClickCompleteShow = true;
						return true;
					}
					break;
				default:
					break;
			}
			return false;
		}

		/// <summary>
		/// A step is marked as seen only if its hint was actually showing. Calling this for a hint
		/// that never appeared leaves it eligible for TryGoInTaskTutorial.
		/// </summary>
		public void GoOutTaskTutorial(int step)
		{
			switch (step)
			{
				case 1:
                    if (MainScreen.TaskTutorialClickProgressShow)
                    {
                        MainScreen.TaskTutorialClickProgressShow = false;
                        MainScreen.HaveShowClickTask = true;
                    }
					break;
				case 2:
                    if (MainScreen.TaskTutorialClickAnchorShow)
                    {
                        MainScreen.TaskTutorialClickAnchorShow = false;
                        MainScreen.HaveShowClickAnchor = true;
                    }

					break;
				case 3:
                    if (MainScreen.TaskTutorialClickCompleteShow)
                    {
                        MainScreen.TaskTutorialClickCompleteShow = false;
                        MainScreen.HaveShowClickComplete = true;
                    }
					break;
				default:
					break;
			}
		}
	}

}
