/*
 * Runs a timed task system in which a one-second UniRx interval refreshes the current time, feeds
 * a per-minute counter task and decides whether to push a new batch of three weighted-random
 * tasks, mark the batch as expired, or wait for the daily reset. Progress calls raise a task's
 * completed value. Reaching the target marks the whole batch completed and queues a pending
 * treasure chest; CollectTC moves pending chests into storage, and OpenTreasureChests rolls their
 * contents and credits them to the user. Stages can grant chests directly, limited by a
 * three-chest storage space, and three-star results grant skins and diamonds. All persistent state
 * lives in data, which must be assigned before Init and is uploaded through taskService after
 * changes; a separate section drives one anchor task's steps at a time.
 */
using System;
using System.Collections.Generic;
using NCalc;
using Newtonsoft.Json.Linq;
using UnityEngine;
using DG.Tweening;
using System.Linq;
using UniRx;
using sylalia;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace RenleDor.AEX
{
    public class TaskManager : MonoBehaviour
    {
        /// <summary>
        /// Static handle to the manager; nothing in this class assigns it.
        /// </summary>
        public static TaskManager Instance;

        public TaskService taskService;
        public DataService dataService;
        public TimeService timeService;

        /// <summary>
        /// Tables copied by reference from GeneralInfo in Init. TaskElementList maps a task key to
        /// its definition, which holds NCalc strings for "filter" and "count", a "priority" weight,
        /// "special_id" and an "anchor" flag.
        /// </summary>
        public JObject TaskCommonDic;
        public JObject TaskElementList;
        public JArray TCCountProb;
        public JArray TCProp;
        public JObject TCSpecialDic;
        public JArray StageTable;
        public JObject FragmentCombineTable;

        public bool editor_test;
        /// <summary>
        /// When editor_test is set, StartRefresh uses this as the clock's starting point, and
        /// RefreshCurrentTime then advances it by Unity's Time.time instead of asking timeService.
        /// </summary>
        public DateTime current_time_test = new DateTime(2016, 6, 25, 2, 40, 30);
        /// <summary>
        /// Rebuilt by InitTaskCandidate before every slot draw; it holds the tasks that passed all
        /// filters, in TaskElementList order, with running weight totals.
        /// </summary>
        public List<TaskCandidate> taskCandidates;
        /// <summary>
        /// Task keys excluded from the next draw: the previous batch's tasks plus those already
        /// chosen for earlier slots of the current batch.
        /// </summary>
        public List<string> ignoreTasks;
        /// <summary>
        /// Snapshot of user progress exposed to the NCalc expressions. Within this class these
        /// fields are set only in Init, so filters and targets see the values from that moment.
        /// </summary>
        public int _userLevel;
        public int _userExp;
        public int _curStageId;

        /// <summary>
        /// The one-second refresh subscription. Disposing it stops RefreshUpdate, so no further
        /// automatic pushes or expiry checks happen until StartRefresh runs again.
        /// </summary>
        public IDisposable refreshCanceller;

        /// <summary>
        /// Persistent task state: counters, current batch items, per-task history, per-batch
        /// scratch storage and chests. Most methods dereference it without a null check.
        /// </summary>
        public TaskData data;
        public DateTime sysStartTime;
        /// <summary>
        /// The "now" used by every remaining-time computation. It is refreshed at each tick and in
        /// StartRefresh, so reads between ticks can be up to a second stale.
        /// </summary>
        public DateTime fixedCurrentTime;
        public float sysStartSec;

        /// <summary>
        /// Built in Init from the "count_down", "pushing_interval" and "reset_time" entries (hours,
        /// minutes, seconds). They are the batch's duration, the gap from one batch start to the
        /// next push, and the time of day of the daily reset.
        /// </summary>
        public TimeSpan batchTimeSpan;
        public TimeSpan pushTimeSpan;
        public TimeSpan dailyRefreshPointInDay;

        /// <summary>
        /// Holds data.lastSysInitTime as it was before StartRefresh overwrote it with the current
        /// time.
        /// </summary>
        public DateTime lastSysInitTime_bak;

        /// <summary>
        /// One entry per batch slot. An empty entry lets the weighted draw pick the task. A
        /// non-empty entry such as "005" forces "task_005" into that slot, provided at least one
        /// candidate passed the filters.
        /// </summary>
        public string[] task_numbers = new[] { string.Empty, string.Empty, string.Empty };

        #region Event

        /// <summary>
        /// Handlers are raised synchronously from the state-changing methods below, each after a
        /// null check; none of the raises is guarded against exceptions thrown by listeners.
        /// </summary>
        public event PushNewBatch PushNewBatchHandler;
        public event TaskInnerCountChanged TaskInnerCountChangedHandler;
        public event CompleteTask CompleteTaskHandler;
        public event GotStageTreasureChest GotStageTreasureChestHandler;
        public event GotStageSkin GotStageSkinHandler;
        public delegate void PushNewBatch();
        public delegate void TaskInnerCountChanged(string task_id);
        public delegate void CompleteTask(string task_id);
        public delegate void GotStageTreasureChest(string tc_id);
        public delegate void GotStageSkin(List<string> skin_id_list);
        public event OverTimeToWait OverTimeToWaitHandler;
        public event OnTaskStatusChanged OnTaskStatusChangedHandler;
        public event OnTaskTimeChanged OnTaskTimeChangedHandler;
        public delegate void OverTimeToWait();
        public delegate void OnTaskStatusChanged(TaskStatus status);
        public delegate void OnTaskTimeChanged();

        #endregion

        /// <summary>
        /// Entry in a cumulative-weight table. prob is the task's own priority, and prob_sum is the
        /// total of all priorities up to and including this entry.
        /// </summary>
        [Serializable]
        public class TaskCandidate
        {
            public string taskId;
            public float prob;
            public float prob_sum;
        }

        /// <summary>
        /// Read through the DataService singleton on every access, not from the injected
        /// dataService field. Keys are skin ids as strings; entries hold fields such as "tc_prob",
        /// "level", "world" and "reward_diamond_pcs".
        /// </summary>
        public JObject SkinDic
        {
            get { return DataService.instance.GeneralInfo.SkinDic; }
        }

        /// <summary>
        /// Does nothing when data is null. Otherwise it stores the status and notifies listeners
        /// even when the status did not change.
        /// </summary>
        public void SetTaskStatus(TaskStatus status)
        {
            if (data != null)
            {
                data.status = status;
                if (OnTaskStatusChangedHandler != null)
                    OnTaskStatusChangedHandler(data.status);
            }
        }

        /// <summary>
        /// A task qualifies when its NCalc "filter" evaluates true with the current parameters, it
        /// is not in ignoreTasks, and SpecialFilter accepts it. The method returns the total
        /// weight. For example, qualifying priorities 2, 3 and 5 give prob_sum values 2, 5 and 10
        /// and a return of 10; a draw of 4 then lands on the second task.
        /// </summary>
        public float InitTaskCandidate()
        {
            taskCandidates = new List<TaskCandidate>();
            float sum = 0;
            foreach (var pair in TaskElementList)
            {
                // The filter is parsed fresh for each task on every call, and parameters are added
                // per task because completedCount and pushedCount differ from task to task.
                Expression e = TaskElementList[pair.Key]["filter"].NCalc();
                AddParameters(e, pair.Key);
                if (Convert.ToBoolean(e.Evaluate()) && !ignoreTasks.Contains(pair.Key) && SpecialFilter(pair.Key))
                {
                    float p = pair.Value["priority"].Value<float>();
                    sum += p;
                    taskCandidates.Add(new TaskCandidate { taskId = pair.Key, prob = p, prob_sum = sum });
                }
            }

            return sum;
        }

        /// <summary>
        /// Applies per-key conditions on user info on top of the data-driven filter, and any key
        /// not listed passes. task_002 and task_014 can never both qualify, because one needs the
        /// id field to be null and the other needs it non-null.
        /// </summary>
        public bool SpecialFilter(string task_key)
        {
            if (task_key == "task_001")
            {
                return dataService.UserCommonInfo.CanModifyUserName == true;
            }
            else if(task_key == "task_002")
            {
                return dataService.UserCommonInfo.FacebookId == null;
            }
            else if (task_key == "task_011")
            {
                return true;
            }
            else if (task_key == "task_012")
            {
                return true;
            }
            else if (task_key == "task_013")
            {
                return DataService.instance.UserCommonInfo.GA3 >= 1;
            }
            else if (task_key == "task_014")
            {
                return dataService.UserCommonInfo.FacebookId != null;
            }
            else if (task_key == "task_015")
            {
                return DataService.instance.UserCommonInfo.GB3 >= 1;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Replaces all three slots of the batch. Seeding ignoreTasks with the outgoing tasks keeps
        /// a task from appearing in two consecutive batches when other candidates qualify. Each
        /// chosen task is added to ignoreTasks, which stops one batch from holding it twice, and
        /// its pushedCount goes up.
        /// </summary>
        public void GetNewTasksItems()
        {
            int taskCount = 3;
            // Reads the previous batch's ids before any slot is overwritten. This is why the slot
            // list is replaced in place rather than rebuilt.
            if (data.taskItems != null)
                ignoreTasks = data.taskItems.Select(a => a.task_id).ToList();
            else
                ignoreTasks = new List<string>();

            if (data.taskItems == null)
                data.taskItems = new List<TaskItem>();

            // Pads the list to three entries so that indexes 0 to 2 can be assigned below; an
            // empty placeholder stays in a slot that no draw fills.
            while (data.taskItems.Count < 3)
            {
                data.taskItems.Add(new TaskItem());
            }

            if (data.userTaskItems == null)
                data.userTaskItems = new Dictionary<string, UserTaskItem>();

            for (int i = 0; i < taskCount; i++)
            {
                // The candidates are recomputed for every slot, because the previous slot's pick
                // was added to ignoreTasks and its pushedCount may change the filter results.
                float prob_sum = InitTaskCandidate();
                float p = UnityEngine.Random.Range(0f, prob_sum);

                for (int j = 0; j < taskCandidates.Count; j++)
                {
                    TaskCandidate t = taskCandidates[j];
                    string taskId = null;
                    // Walks the cumulative table and takes the first entry whose running total
                    // exceeds the draw. For example, with prob_sum values 2, 5 and 10 and p = 7.5,
                    // the first two entries are skipped and the third is chosen.
                    if (string.IsNullOrEmpty(task_numbers[i]))
                    {
                        if (p < t.prob_sum)
                        {
                            taskId = t.taskId;
                        }
                    }
                    else
                    {
                        // A forced slot ignores the draw and is chosen on the first pass of the
                        // loop. It is still not forced when the candidate list is empty, because
                        // the loop body then never runs.
                        taskId = string.Format("task_{0}", task_numbers[i]);
                    }

                    if (!string.IsNullOrEmpty(taskId))
                    {
                        ignoreTasks.Add(taskId);
                        data.taskItems[i] = CreateTaskItem(taskId);
                        if (data.userTaskItems.ContainsKey(taskId))
                        {
                            data.userTaskItems[taskId].pushedCount++;
                        }
                        else
                        {
                            data.userTaskItems.Add(taskId, new UserTaskItem()
                            {
                                task_id = taskId,
                                pushedCount = 1,
                                completedCount = 0,
                            });
                        }
                        // Stops at the first match. Without this, later entries would also satisfy
                        // p < prob_sum, because the totals only grow.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Exposes userLevel, userExp, curStageId, completedCount and pushedCount to a task's
        /// expressions. A task that has never been pushed reads 0 for both counts.
        /// data.userTaskItems must already exist.
        /// </summary>
        public void AddParameters(Expression exp, string task_id)
        {
            exp.Parameters["userLevel"] = _userLevel;
            exp.Parameters["userExp"] = _userExp;
            exp.Parameters["curStageId"] = _curStageId;
            exp.Parameters["completedCount"] = data.userTaskItems.ContainsKey(task_id) ? data.userTaskItems[task_id].completedCount : 0;
            exp.Parameters["pushedCount"] = data.userTaskItems.ContainsKey(task_id) ? data.userTaskItems[task_id].pushedCount : 0;
        }

        /// <summary>
        /// The task's NCalc "count" expression sets the target. For example, "3 + pushedCount" for
        /// a task pushed once before evaluates to 4. A new item starts in progress with zero done.
        /// </summary>
        public TaskItem CreateTaskItem(string task_id)
        {
            Expression e = TaskElementList[task_id]["count"].NCalc();
            AddParameters(e, task_id);
            int target = Convert.ToInt32(e.Evaluate());

            return new TaskItem()
            {
                task_id = task_id,
                targetValue = target,
                completedValue = 0,
                status = TaskItemStatus.TIS_InProgress,
            };
        }

        /// <summary>
        /// Must run after data, dataService and timeService are set. It caches the tables, builds
        /// the three time spans, snapshots user progress and creates any missing collections. It
        /// then shuts the system off if the current stage is below the MiscTable
        /// "OpenTaskAfterLevel" threshold.
        /// </summary>
        public void Init()
        {
            Debug.Log("TaskManager: Init()");
            TaskCommonDic = dataService.GeneralInfo.TaskCommonDic;
            TaskElementList = dataService.GeneralInfo.TaskElementList;
            TCCountProb = dataService.GeneralInfo.TCCountProb;
            TCProp = dataService.GeneralInfo.TCProp;
            TCSpecialDic = dataService.GeneralInfo.TCSpecialDic;
            FragmentCombineTable = dataService.GeneralInfo.FragmentCombineTable;
            StageTable = dataService.GeneralInfo.StageTable;
            // Each entry must supply integer "h", "m" and "s" fields. For example, h 1, m 30, s 0
            // gives 01:30:00.
            batchTimeSpan = new TimeSpan(TaskCommonDic["count_down"]["h"].Value<int>(), TaskCommonDic["count_down"]["m"].Value<int>(), TaskCommonDic["count_down"]["s"].Value<int>());
            pushTimeSpan = new TimeSpan(TaskCommonDic["pushing_interval"]["h"].Value<int>(), TaskCommonDic["pushing_interval"]["m"].Value<int>(), TaskCommonDic["pushing_interval"]["s"].Value<int>());
            dailyRefreshPointInDay = new TimeSpan(TaskCommonDic["reset_time"]["h"].Value<int>(), TaskCommonDic["reset_time"]["m"].Value<int>(), TaskCommonDic["reset_time"]["s"].Value<int>());

            _userLevel = dataService.UserCommonInfo.LineLevel;
            _userExp = dataService.UserCommonInfo.TotalExp;
            _curStageId = dataService.UserCommonInfo.pCurrentStageId;

            if (data.PreTreasureChestsItems == null)
                data.PreTreasureChestsItems = new List<TreasureChests>();

            if (data.treasureChestsItems == null)
                data.treasureChestsItems = new List<TreasureChests>();

            if (data.stageTCAlreadyHave == null)
                data.stageTCAlreadyHave = new List<int>();

            if (data.threeStarRewardDiamondList == null)
                data.threeStarRewardDiamondList = new List<string>();

            if (data.taskTempStorage == null)
                data.taskTempStorage = new Dictionary<string, List<string>>();

            // ShutOff resets counters, clears the batch and uploads, so a player under the
            // threshold starts from empty state once the system opens.
            if(DataService.instance.UserCommonInfo.pCurrentStageId < DataService.instance.GeneralInfo.MiscTable["OpenTaskAfterLevel"]["v0"].Value<int>())
            {
                ShutOff();
            }

            // TaskManager starts only when is not off
            if (data.status != TaskStatus.SYSTEM_OFF)
            {
                StartRefresh();
            }
        }

        /// <summary>
        /// Stops the tick and resets batch state to empty. Chests already in storage,
        /// stageTCAlreadyHave and threeStarRewardDiamondList are left as they are.
        /// </summary>
        public void ShutOff()
        {
            if (refreshCanceller != null)
            {
                refreshCanceller.Dispose();
                refreshCanceller = null;
            }
            SetTaskStatus(TaskStatus.SYSTEM_OFF);
            // The default DateTime is earlier than any refresh point, so once the system runs
            // again DailyRefreshPush treats the day as not yet served.
            data.batchStartTime = new DateTime();
            data.todayPushed = 0;
            data.todayCompleted = 0;
            data.totalPushed = 0;
            data.totalCompleted = 0;
            data.taskItems = new List<TaskItem>();
            data.userTaskItems = new Dictionary<string, UserTaskItem>();
            data.PreTreasureChestsItems = new List<TreasureChests>();
            data.taskTempStorage = new Dictionary<string, List<string>>();
            UploadTaskData();
        }

        /// <summary>
        /// Returns true only when the system was off and the player has reached the threshold
        /// stage. In that case it starts ticking and pushes a batch at once instead of waiting for
        /// a refresh rule. A running system whose player is below the threshold is shut off
        /// instead.
        /// </summary>
        public bool TryStartSystemFirstTime()
        {
            if (data.status == TaskStatus.SYSTEM_OFF)
            {
                if (DataService.instance.UserCommonInfo.pCurrentStageId >= DataService.instance.GeneralInfo.MiscTable["OpenTaskAfterLevel"]["v0"].Value<int>())
                {
                    StartRefresh();
                    PushNew();
                    return true;
                }
            }
            else
            {
                if (DataService.instance.UserCommonInfo.pCurrentStageId < DataService.instance.GeneralInfo.MiscTable["OpenTaskAfterLevel"]["v0"].Value<int>())
                {
                    ShutOff();
                }
            }
            return false;
        }

        /// <summary>
        /// The start time and Time.time are recorded before RefreshCurrentTime so that, in editor
        /// test mode, the simulated clock begins at exactly current_time_test. Any previous
        /// subscription is disposed first so that only one tick runs.
        /// </summary>
        public void StartRefresh()
        {
            if (editor_test)
            {
                sysStartTime = current_time_test;
            }
            else
            {
                sysStartTime = timeService.GetCurrentTime();
            }
            sysStartSec = Time.time;
            if (refreshCanceller != null)
            {
                refreshCanceller.Dispose();
            }
            // AddTo ties the subscription to this component's GameObject, so the interval also
            // ends when that object is destroyed.
            refreshCanceller = Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe(RefreshUpdate).AddTo(this);

            RefreshCurrentTime();

            // Copies the previous init time before it is overwritten, so the last session's start
            // stays readable after the restart.
            lastSysInitTime_bak = new DateTime(data.lastSysInitTime.Ticks);
            data.lastSysInitTime = new DateTime(fixedCurrentTime.Ticks);
        }

        /// <summary>
        /// Starts a batch at the current time. It bumps the daily and total push counters and
        /// clears the per-batch scratch storage, which resets both the duplicate-parameter lists
        /// and task_010's leftover seconds, then draws three tasks.
        /// </summary>
        public void PushNew()
        {
            data.batchStartTime = new DateTime(fixedCurrentTime.Ticks);
            data.todayPushed++;
            data.totalPushed++;
            data.taskTempStorage.Clear();
            GetNewTasksItems();

            taskService.UploadTaskData();

            // publish message

            if (PushNewBatchHandler != null)
                PushNewBatchHandler();
            // Status becomes IN_PROGRESS only after listeners are notified, so PushNewBatch
            // handlers still see the previous status.
            SetTaskStatus(TaskStatus.IN_PROGRESS);
        }

        /// <summary>
        /// The batch's deadline is its start plus count_down. For example, a start at 10:00 with a
        /// one-hour count_down ends at 11:00.
        /// </summary>
        public DateTime GetBatchEndTime()
        {
            return data.batchStartTime + batchTimeSpan;
        }

        public TimeSpan GetBatchRemainTime()
        {
            return GetBatchEndTime() - fixedCurrentTime;
        }

        /// <summary>
        /// The earliest next push is the batch start plus pushing_interval. For example, a start at
        /// 10:00 with a four-hour interval gives 14:00, no matter when the batch expired.
        /// </summary>
        public DateTime GetNextBatchTime()
        {
            return data.batchStartTime + pushTimeSpan;
        }

        public TimeSpan GetRemainTimeFromNext()
        {
            return GetNextBatchTime() - fixedCurrentTime;
        }

        /// <summary>
        /// If the time of day is before the reset point, the next reset is today; otherwise it is
        /// tomorrow. For example, with a reset at 05:00, 03:00 gives today 05:00 and 06:00 gives
        /// tomorrow 05:00.
        /// </summary>
        public DateTime GetNextDailyRefreshTime()
        {
            DateTime d;
            TimeSpan time = fixedCurrentTime.TimeOfDay;
            if (time < dailyRefreshPointInDay)
            {
                d = new DateTime(fixedCurrentTime.Ticks);
            }
            else
            {
                d = new DateTime(fixedCurrentTime.Ticks).AddDays(1);
            }

            return d.Date + dailyRefreshPointInDay;
        }

        public TimeSpan GetRemainFromNextDailyRefresh()
        {
            return GetNextDailyRefreshTime() - fixedCurrentTime;
        }

        /// <summary>
        /// Runs once a second. Time checks that could push or change status are skipped while a
        /// completed task's chest is still pending, so the batch's completed state holds until
        /// CollectTC or ClearPTC empties the pending list.
        /// </summary>
        public void RefreshUpdate(long l)
        {
            RefreshCurrentTime();

            // Adds one second to task_010's accumulator; every full minute becomes one unit of
            // progress.
            IncreaseTaskValueWithPara2("task_010", 1);

            if (data.PreTreasureChestsItems.Count == 0)
            {
                DailyRefreshPush();
                NextBatchPush();
                CheckForTimeUp();
            }

            if (OnTaskTimeChangedHandler != null)
                OnTaskTimeChangedHandler();
        }

        /// <summary>
        /// Test mode derives the time from the recorded start plus elapsed game time, so it pauses
        /// and scales with Time.time. Otherwise it reads timeService.
        /// </summary>
        public void RefreshCurrentTime()
        {
            if (editor_test)
            {
                fixedCurrentTime = sysStartTime + TimeSpan.FromSeconds(Time.time - sysStartSec);
            }
            else
            {
                fixedCurrentTime = timeService.GetCurrentTime();
            }
        }

        /// <summary>
        /// Finds the most recent reset point. That is today's point once it has passed, and
        /// yesterday's before then. A batch that started before that point belongs to an earlier
        /// day, so the daily counters are reset and a batch is pushed.
        /// </summary>
        public void DailyRefreshPush()
        {
            if (data == null)
            {
                 data = new TaskData();
            }
            RefreshCurrentTime();

            // For example, with a reset at 05:00 and the time at 03:00, the last reset was
            // yesterday at 05:00. A batch that started the day before yesterday is therefore
            // stale.
            if (fixedCurrentTime.TimeOfDay < dailyRefreshPointInDay)
            {
                DateTime refreshPointDate = fixedCurrentTime.Date.AddDays(-1) + dailyRefreshPointInDay;
                if (data.batchStartTime < refreshPointDate)
                {
                    TimeSpan t = GetRemainFromNextDailyRefresh();
                    // A push happens only if a whole batch fits before the next reset. For
                    // example, with a one-hour count_down, at 04:30 there are 30 minutes left
                    // before a 05:00 reset, so no batch is pushed until after the reset.
                    if (t > batchTimeSpan)
                    {
                        data.todayPushed = 0;
                        data.todayCompleted = 0;
                        PushNew();
                    }
                }
            }
            else
            {
                DateTime refreshPointDate = fixedCurrentTime.Date + dailyRefreshPointInDay;
                if (data.batchStartTime < refreshPointDate)
                {
                    TimeSpan t = GetRemainFromNextDailyRefresh();
                    if (t > batchTimeSpan)
                    {
                        data.todayPushed = 0;
                        data.todayCompleted = 0;
                        PushNew();
                    }
                }
            }
        }

        /// <summary>
        /// Pushes an extra batch within the same day once pushing_interval has passed since the
        /// last batch started. This happens only if a full batch still fits before the reset and no
        /// task was completed today.
        /// </summary>
        public void NextBatchPush()
        {
            TimeSpan t1 = GetRemainFromNextDailyRefresh();

            if (t1 > batchTimeSpan)
            {
                TimeSpan t2 = GetRemainTimeFromNext();

                // Because todayCompleted is checked, one completed task stops further interval
                // pushes until DailyRefreshPush resets the counter.
                if (t2 < new TimeSpan(0, 0, 0) && data.todayCompleted == 0)
                {
                    PushNew();
                }
            }
        }

        /// <summary>
        /// Only acts after the batch deadline. It chooses WAIT_NEXT_BATCH when another batch can
        /// still be pushed today under NextBatchPush's rules, and WAIT_DAILY_REFRESH otherwise.
        /// </summary>
        public void CheckForTimeUp()
        {
            TimeSpan t1 = GetBatchRemainTime();

            if (t1 < new TimeSpan(0, 0, 0))
            {
                TimeSpan t2 = GetRemainFromNextDailyRefresh();
                if (t2 > batchTimeSpan && data.todayCompleted == 0)
                {
                    // The status check fires OverTimeToWait once per transition; without it the
                    // handler would fire every second after the deadline.
                    if (data.status != TaskStatus.WAIT_NEXT_BATCH)
                    {
                        SetTaskStatus(TaskStatus.WAIT_NEXT_BATCH);
                        if (OverTimeToWaitHandler != null)
                            OverTimeToWaitHandler();
                    }
                }
                else
                {
                    if (data.status != TaskStatus.WAIT_DAILY_REFRESH)
                    {
                        SetTaskStatus(TaskStatus.WAIT_DAILY_REFRESH);
                        if (OverTimeToWaitHandler != null)
                            OverTimeToWaitHandler();
                    }
                }
            }
        }

        /// <summary>
        /// Counts at most once per distinct para string for each task within a batch, because
        /// PushNew clears the scratch lists. A repeated para is ignored. A list entry is created
        /// even for a task that is not in the current batch.
        /// </summary>
        public void IncreaseTaskValueWithPara(string task_id, string para, int value = 1, bool upload = true)
        {
            if (data.status == TaskStatus.IN_PROGRESS)
            {
                bool found = false;
                // The para is recorded only when progress is applied, and only while the status is
                // IN_PROGRESS.
                if (data.taskTempStorage.ContainsKey(task_id))
                {
                    if (data.taskTempStorage[task_id].Contains(para))
                    {
                        found = true;
                    }
                }
                else
                {
                    data.taskTempStorage.Add(task_id, new List<string>());
                }
                if (!found)
                {
                    IncreaseTaskValue(task_id, value, upload);
                    data.taskTempStorage[task_id].Add(para);
                }
            }
        }

        /// <summary>
        /// Stores the seconds left over for the task as a string in slot 0 of its scratch list. For
        /// example, a stored "59" plus 1 second gives p = 60, so r = 1, "0" is stored and one unit
        /// of progress is added.
        /// </summary>
        public void IncreaseTaskValueWithPara2(string task_id, int sec)
        {
            if (data.status == TaskStatus.IN_PROGRESS)
            {
                int p = 0;
                if (data.taskTempStorage.ContainsKey(task_id))
                {
                    // The existing list must hold a number at index 0. IncreaseTaskValueWithPara
                    // on the same task id would create an empty list, and reading index 0 from it
                    // throws.
                    p = Convert.ToInt32(data.taskTempStorage[task_id][0]);
                }
                else
                {                    
                    data.taskTempStorage.Add(task_id, new List<string>(){"0"});
                }
                p += sec;
                int r = p / 60;
                p = p % 60;
                data.taskTempStorage[task_id][0] = Convert.ToString(p);
                // This call happens on every tick. When r is 0 the value is unchanged and no
                // upload is requested, but the inner-count event still fires if the task is in the
                // batch.
                IncreaseTaskValue(task_id, r, r != 0);
            }
        }

        /// <summary>
        /// Returns true only for the call that reaches or passes the target. CompletedTask switches
        /// the overall status to COMPLETED, so once any task completes, later calls in the batch
        /// stop counting.
        /// </summary>
        public bool IncreaseTaskValue(string task_id, int value = 1, bool upload = true)
        {
            bool found = false;
            if (data.status == TaskStatus.IN_PROGRESS)
            {
                // SingleOrDefault expects at most one batch item with this id. A task that is not
                // in the batch returns false without raising any event.
                TaskItem item = (from ti in data.taskItems
                    where ti.task_id == task_id
                    select ti).SingleOrDefault();

                if (item == null)
                    return found;

                item.completedValue += value;

                if (TaskInnerCountChangedHandler != null)
                    TaskInnerCountChangedHandler(task_id);

                // An upload happens either through CompletedTask or here. The upload flag lets
                // callers batch many small increments.
                if (item.completedValue >= item.targetValue)
                {
                    CompletedTask(task_id);
                    found = true;
                }
                else if (upload)
                {
                    taskService.UploadTaskData();
                }
            }

            return found;
        }

        /// <summary>
        /// Requires the task to be in the batch and in userTaskItems; GetNewTasksItems creates both
        /// when it pushes the task. The order is: counters, then status, then item state and
        /// history, then the pending chest, then the upload, and only then the CompleteTask event.
        /// </summary>
        public void CompletedTask(string task_id)
        {
            data.todayCompleted++;
            data.totalCompleted++;
            SetTaskStatus(TaskStatus.COMPLETED);

            (
                from ti in data.taskItems
                where ti.task_id == task_id
                select ti).Single().status = TaskItemStatus.TIS_Completed;

            data.userTaskItems[task_id].completedCount++;

            // The chest is held in the pending list, which also pauses the time rules in
            // RefreshUpdate until it is collected or cleared.
            TryAddTaskTC(task_id);

            taskService.UploadTaskData();

            if (CompleteTaskHandler != null)
                CompleteTaskHandler(task_id);
        }

        public void UploadTaskData()
        {
            taskService.UploadTaskData();
        }

        /// <summary>
        /// Queues a pending chest tagged with the task and the task's "special_id". When special_id
        /// is non-empty, the contents come from TCSpecialDic. Each call adds a new chest with a new
        /// GUID id and returns true.
        /// </summary>
        public bool TryAddTaskTC(string task_id)
        {
            string id = Guid.NewGuid().ToString();
            data.PreTreasureChestsItems.Add(new TreasureChests
            {
                id = id,
                type = TreasureChestsType.FROM_TASK,
                fromTask = task_id,
                specialId = TaskElementList[task_id]["special_id"].Value<string>(),
            });

            if (GotStageTreasureChestHandler != null)
                GotStageTreasureChestHandler(id);

            UploadTaskData();
            return true;
        }

        /// <summary>
        /// Moves every pending chest into storage and returns how many were moved; unlike
        /// TryAddStageTC, this path does not check TCStorageSpace. The task slot that produced each
        /// chest is marked collected, and the batch then waits for the daily reset.
        /// </summary>
        public int CollectTC()
        {
            int count = 0;
            for (int i = 0; i < data.PreTreasureChestsItems.Count; i++)
            {
                TreasureChests t = data.PreTreasureChestsItems[i];
                for (int j = 0; j < data.taskItems.Count; j++)
                {
                    TaskItem ti = data.taskItems[j];
                    if (ti.task_id == t.fromTask)
                    {
                        ti.status = TaskItemStatus.TIS_Collected;
                    }
                }
                data.treasureChestsItems.Add(t);
                count++;
            }
            // Clearing the pending list lets RefreshUpdate resume its push and expiry checks on
            // the next tick.
            ClearPTC();

            SetTaskStatus(TaskStatus.WAIT_DAILY_REFRESH);
            UploadTaskData();

            sylalia.C.print("CollectTC:" + count);

            return count;
        }

        /// <summary>
        /// Drops pending chests without storing them. It moves the batch into the daily-reset wait,
        /// just as collecting does.
        /// </summary>
        public void ClearPTC()
        {
            data.PreTreasureChestsItems.Clear();
            SetTaskStatus(TaskStatus.WAIT_DAILY_REFRESH);
            UploadTaskData();
        }

        /// <summary>
        /// Reports whether TryAddStageTC might still grant chests for a stage. It returns false
        /// once the stage is recorded, and also when the stage is missing from StageTable or lists
        /// TCCount 0. It does not look at storage space.
        /// </summary>
        public bool CanAddStageTC(int stage)
        {
            int curStage = 0;
            int curTCCount = 0;
            string curSpecialId = string.Empty;

            if (data.stageTCAlreadyHave.Contains(stage))
            {
                return false;
            }

            // check the given stage id
            for (int i = 0; i < StageTable.Count; i++)
            {
                JToken tb = StageTable.GetItem(i);
                if (stage == tb["Stage"].Value<int>())
                {
                    curStage = stage;
                    curTCCount = tb["TCCount"].Value<int>();
                    break;
                }
            }
            if (curTCCount == 0)  // can't find stage
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Records the stage as handled without granting anything, so both CanAddStageTC and
        /// TryAddStageTC refuse it from then on.
        /// </summary>
        public void GiveUpStageTC(int stage)
        {
            data.stageTCAlreadyHave.Add(stage);
            UploadTaskData();
        }


        /// <summary>
        /// Grants a stage's chests directly into storage, capped at TCStorageSpace. If the stage
        /// has a "TCSpecial" id, one special chest is granted. Otherwise up to "TCCount" plain
        /// chests are granted. When nothing fits, the stage is not recorded, so a later call can
        /// try again.
        /// </summary>
        public bool TryAddStageTC(int stage)
        {
            int curStage = 0;
            int curTCCount = 0;
            string curSpecialId = string.Empty;

            if (data.stageTCAlreadyHave.Contains(stage))
            {
                return false;
            }

            // check the given stage id
            for (int i = 0; i < StageTable.Count; i++)
            {
                JToken tb = StageTable.GetItem(i);
                if (stage == tb["Stage"].Value<int>())
                {
                    curStage = stage;
                    curTCCount = tb["TCCount"].Value<int>();
                    curSpecialId = tb["TCSpecial"].Value<string>();
                    break;
                }
            }

            // The stage number serves as the found flag, so a stage numbered 0 is treated as not
            // found.
            if (curStage == 0)  // can't find stage
            {
                return false;
            }

            if (!string.IsNullOrEmpty(curSpecialId))  // stage's special tc
            {
                if (TCStorageSpace > data.treasureChestsItems.Count)
                {
                    string id = Guid.NewGuid().ToString();
                    data.treasureChestsItems.Add(new TreasureChests
                    {
                        id = id,
                        type = TreasureChestsType.FROM_STATE,
                        fromTask = string.Empty,
                        specialId = curSpecialId,
                    });

                    if (GotStageTreasureChestHandler != null)
                        GotStageTreasureChestHandler(id);

                    data.stageTCAlreadyHave.Add(stage);

                    UploadTaskData();

                    return true;
                }
            }
            else if (curTCCount > 0)  // stage's normal tc
            {
                int p = 0;
                // Chests are added only while storage has room. For example, with 2 chests stored
                // and TCCount 3, one chest is added, the other two are dropped, and the method
                // returns true.
                for (int i = 0; i < curTCCount; i++)
                {
                    if (TCStorageSpace > data.treasureChestsItems.Count)
                    {
                        string id = Guid.NewGuid().ToString();
                        data.treasureChestsItems.Add(new TreasureChests
                        {
                            id = id,
                            type = TreasureChestsType.FROM_STATE,
                            fromTask = string.Empty,
                            specialId = string.Empty,
                        });

                        if (GotStageTreasureChestHandler != null)
                            GotStageTreasureChestHandler(id);

                        // The stage is appended once per added chest and may appear more than
                        // once. The Contains checks are unaffected.
                        data.stageTCAlreadyHave.Add(stage);

                        p++;
                    }
                }

                if (p > 0)
                {
                    UploadTaskData();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Maximum number of stored chests, enforced only by TryAddStageTC.
        /// </summary>
        public int TCStorageSpace
        {
            get { return 3; }
        }

        /// <summary>
        /// Single throws when no stored chest, or more than one, has this id.
        /// </summary>
        public TreasureChests GetTC(string id)
        {
            return (from a in data.treasureChestsItems where a.id == id select a).Single();
        }

        public void DelTC(string id)
        {
            data.treasureChestsItems.Remove(GetTC(id));
        }

        /// <summary>
        /// Chest contents are rolled when the chest is opened, not when it is granted. A plain
        /// chest draws a random number of distinct prop kinds. A special chest returns the fixed
        /// amounts listed in TCSpecialDic.
        /// </summary>
        public List<Treasure> GetTreasuresTC(string tcId)
        {
            TreasureChests t = GetTC(tcId);
            List<Treasure> ret = new List<Treasure>();

            if (string.IsNullOrEmpty(t.specialId))
            {
                string prob_string = string.Empty;
                string count_string = string.Empty;
                switch (t.type)
                {
                    case TreasureChestsType.FROM_TASK:
                        prob_string = "task_prob";
                        count_string = "task_count";
                        break;
                    case TreasureChestsType.FROM_STATE:
                        prob_string = "stage_prob";
                        count_string = "stage_count";
                        break;
                }

                // The weight and amount columns come from the chest's origin, "task_" or "stage_".
                // The existProp list stops a prop kind from being drawn twice in one chest.
                int c = GetTreasureCount();
                List<string> existProp = new List<string>();
                for (int i = 0; i < c; i++)
                {
                    List<ProbElement<JToken>> candidates = new List<ProbElement<JToken>>();
                    float sum = 0;
                    // The weighted table is rebuilt for each draw, leaving out kinds already
                    // drawn, so the remaining weights renormalise. For example, weights 5, 3 and 2
                    // with the first drawn leave 3 and 2 out of a total of 5.
                    foreach (JToken tb in TCProp)
                    {
                        if (!existProp.Contains(tb["id"].Value<string>()))
                        {
                            sum += tb[prob_string].Value<float>();
                            candidates.Add(new ProbElement<JToken>() {obj = tb, key=tb["id"].Value<string>(), prob_sum = sum});
                        }
                    }
                    float p = UnityEngine.Random.Range(0f, sum);
                    ProbElement<JToken> result = null;
                    for (int j = 0; j < candidates.Count; j++)
                    {
                        ProbElement<JToken> candidate = candidates[j];
                        if (p < candidate.prob_sum)
                        {
                            result = candidate;
                            break;
                        }
                    }
                    string id = result.obj["id"].Value<string>();
                    int iCount = result.obj[count_string].Value<int>();
                    string skin_id = string.Empty;
                    // A skin is always a single item of an unowned skin. If every skin is owned,
                    // "skin" is excluded and c is raised, so that the draw is repeated. For
                    // example, with c = 2 and the first draw a skin the player cannot get, c
                    // becomes 3 and two other kinds are still returned.
                    if (id == "skin")
                    {
                        skin_id = GetSkinId();
                        iCount = 1;
                        if (string.IsNullOrEmpty(skin_id))
                        {
                            existProp.Add("skin");
                            c++;
                            continue;
                        }
                    }

                    ret.Add(new Treasure()
                    {
                        id = id,
                        count = iCount,
                        skin_id = skin_id,
                    });
                    existProp.Add(id);
                }
            }
            else
            {
                // Fixed contents. Each listed kind with a non-zero count is added. The skin is
                // added only when its id is non-empty and the player does not already own it.
                JToken sp = TCSpecialDic[t.specialId];
                foreach (string p in new[] { "ticket", "ticket_frag", "infinite", "infinite_frag", "explorer", "explorer_frag", "diamond", "physics", "skin" })
                {
                    if (p == "skin")
                    {
                        string key = sp[p].Value<string>();
                        if (!string.IsNullOrEmpty(key) && !IsSkinAlreadyHave(Convert.ToInt32(key)))
                        {
                            if (!string.IsNullOrEmpty(key))
                            {
                                ret.Add(new Treasure() { id = p, count = 1, skin_id = key });
                            }
                        }
                    }
                    else
                    {
                        int count = sp[p].Value<int>();
                        if (count != 0)
                        {
                            ret.Add(new Treasure() { id = p, count = count, skin_id = string.Empty });
                        }

                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Picks how many items a plain chest holds, weighted by each TCCountProb row's "prob". For
        /// example, weights 0.5, 0.3 and 0.2 with p = 0.6 give running totals 0.5 and then 0.8, so
        /// the second row's "count" is used.
        /// </summary>
        public int GetTreasureCount()
        {
            List<JToken> list = TCCountProb.ToList();
            float f = list.Sum(a => a["prob"].Value<float>());
            float p = UnityEngine.Random.Range(0f, f);
            JToken cur = null;
            float sum = 0;
            for (int i = 0; i < list.Count; i++)
            {
                JToken a = list[i];
                sum += a["prob"].Value<float>();
                if (p < sum)
                {
                    cur = a;
                    break;
                }
            }

            return cur["count"].Value<int>();
        }
        
        /// <summary>
        /// Owning everything through the all-skins flag counts as owning every key.
        /// </summary>
        public bool IsSkinAlreadyHave(int key)
        {
            if(dataService.UserCommonInfo.OwnAllSanilSkin || dataService.UserCommonInfo.OwnSnailSkinIdArray.Contains(key))
                return true;

            return false;
        }
        
        /// <summary>
        /// Weighted pick by "tc_prob" among the skins the player does not own, returning the skin
        /// key. Returns null when no unowned skin has a positive total weight, which GetTreasuresTC
        /// uses to exclude the skin kind.
        /// </summary>
        public string GetSkinId()
        {
            List<ProbElement<JToken>> candidates = new List<ProbElement<JToken>>();
            float sum = 0;

            foreach (var p in SkinDic)
            {
                if (!IsSkinAlreadyHave(Convert.ToInt32(p.Key)))
                {
                    sum += p.Value["tc_prob"].Value<float>();
                    candidates.Add(new ProbElement<JToken>() {obj = p.Value, key = p.Key, prob_sum = sum});
                }
            }

            if (sum == 0)
                return null;

            float k = UnityEngine.Random.Range(0f, sum);
            ProbElement<JToken> result = null;
            for (int i = 0; i < candidates.Count; i++)
            {
                ProbElement<JToken> c = candidates[i];
                if (k < c.prob_sum)
                {
                    result = c;
                    break;
                }
            }

            return result.key;
        }

        /// <summary>
        /// Credits each treasure to user info by its id. The three fragment kinds are clamped to
        /// the "max" entry's "need_energy" in FragmentCombineTable. For example, with a cap of 100,
        /// a stored 95 plus 10 becomes 100. One save message is published after all treasures are
        /// applied.
        /// </summary>
        public void AddTreasurePropsToStorage(List<Treasure> treasures)
        {
            UserCommonInfo u = dataService.UserCommonInfo;
            GradeInfo c = dataService.CurrentGradeInfo;
            int cpMax = FragmentCombineTable["max"]["need_energy"].Value<int>();
            int cpLocalMax = dataService.GetLocalCPMax();
            for (int i = 0; i < treasures.Count; i++) 
            {
                Treasure t = treasures[i];
                switch (t.id) 
                {
                    case "ticket":
                        u.GA3 += t.count;
                        break;
                    case "ticket_frag":
                        u.GAPower += t.count;
                        u.GAPower = Math.Min(cpMax, u.GAPower);
                        break;
                    case "infinite":
                        u.GB3 += t.count;
                        break;
                    case "infinite_frag":
                        u.GBPower += t.count;
                        u.GBPower = Math.Min(cpMax, u.GBPower);
                        break;
                    case "explorer":
                        u.GC3 += t.count;
                        break;
                    case "explorer_frag":
                        u.GCPower += t.count;
                        u.GCPower = Math.Min(cpMax, u.GCPower);
                        break;
                    case "diamond":
                        u.Diamond += t.count;
                        break;
                    case "physics":
                        // This kind goes through a D_AddOrSubtractCP message instead of being
                        // written to user info directly.
                        dataService.Publish(new D_AddOrSubtractCP {Count = t.count});
                        break;
                    case "skin":
                        int skinId = Convert.ToInt32(t.skin_id);
                        SnailSkinUIService.Instance.TryGetNewSnailSkin(skinId);
                        break;
                } 
            }
            taskService.Publish(new D_Save());
        }

        /// <summary>
        /// Rolls the contents, credits them, removes the chest, then uploads, in that order. The
        /// returned list is what the player actually received. An unknown id throws in GetTC before
        /// anything is credited.
        /// </summary>
        public List<Treasure> OpenTreasureChests(string id)
        {
            List<Treasure> t = GetTreasuresTC(id);
            AddTreasurePropsToStorage(t);

            DelTC(id);

            taskService.UploadTaskData();
            return t;
        }

        /// <summary>
        /// Same sequence applied to the oldest stored chest. Returns null, instead of an empty
        /// list, when storage is empty.
        /// </summary>
        public List<Treasure> OpenFirstTreasureChests()
        {
            if (data.treasureChestsItems.Count > 0)
            {
                string id = data.treasureChestsItems[0].id;
                List<Treasure> t = GetTreasuresTC(id);
                AddTreasurePropsToStorage(t);

                DelTC(id);

                taskService.UploadTaskData();
                return t;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Enabling only restarts the tick. The status stays SYSTEM_OFF until DailyRefreshPush or
        /// NextBatchPush pushes a batch. Disabling stops the tick but, unlike ShutOff, keeps
        /// counters, batch items and history.
        /// </summary>
        public void SetSystemEnable(bool enable)
        {
            if (enable)
            {
                if (data.status == TaskStatus.SYSTEM_OFF)
                {
                    StartRefresh();
                    taskService.UploadTaskData();
                }
            }
            else
            {
                if (data.status != TaskStatus.SYSTEM_OFF)
                {
                    SetTaskStatus(TaskStatus.SYSTEM_OFF);
                    
                    if (refreshCanceller != null)
                    {
                        refreshCanceller.Dispose();
                        refreshCanceller = null;
                    }
                    taskService.UploadTaskData();
                }
            }
        }

        /// <summary>
        /// Grants every skin whose "level" matches when that stage has three stars. Single requires
        /// exactly one StageInfo with this level number.
        /// </summary>
        public bool TryGetStageSkin(int levelNumber)
        {
            bool ret = false;
            StageInfo info = (from si in dataService.StageInfoList
                where si.LevelNumber == levelNumber
                select si).Single();
            if (info.MaxStar == 3)
            {
                foreach (var p in SkinDic)
                {
                    if (p.Value["level"].Value<int>() == levelNumber)
                    {
                        int key = Convert.ToInt32(p.Key);
                        SnailSkinUIService.Instance.TryGetNewSnailSkin(key);
                    }
                }
            }
            
            return ret;
        }

        /// <summary>
        /// Grants the world's skins only when all 30 levels of its range have three stars. Returns
        /// true if at least one skin was newly granted.
        /// </summary>
        public bool TryGetWorldSkin(int levelNumber)
        {
            bool ret = false;
            int[] worldInfo = levelNumber2WorldNumber(levelNumber);
            int p = (from si in dataService.StageInfoList
                     where si.LevelNumber >= worldInfo[1] && si.LevelNumber <= worldInfo[2]
                        && si.MaxStar == 3
                     select si).Count();
            if (p == 30)
            {
                foreach (var item in SkinDic)
                {
                    if (item.Value["world"].Value<int>() == worldInfo[0])
                    {
                        int key = Convert.ToInt32(item.Key);
                        if (SnailSkinUIService.Instance.TryGetNewSnailSkin(key))
                        {
                            ret = true;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Worlds are blocks of 30 levels: ret[0] is the world, and ret[1] to ret[2] its first and
        /// last level. For example, level 45 gives world 2 and levels 31 to 60. Level 30 gives
        /// floor(29 / 30) + 1 = 1, with levels 1 to 30.
        /// </summary>
        public int[] levelNumber2WorldNumber(int levelNumber)
        {
            int[] ret = new int[3];
            ret[0] = Mathf.FloorToInt((float)(levelNumber - 1) / 30f) + 1;
            ret[1] = (ret[0] - 1) * 30 + 1;
            ret[2] = ret[0] * 30;
            return ret;
        }
        
        /// <summary>
        /// Pays the equipped skin's "reward_diamond_pcs" at most once for each pair of skin and
        /// level. The equipped skin must have an entry in SkinDic.
        /// </summary>
        public bool ThreeStarRewardDiamondApply(int levelNumber)
        {
            int key = dataService.UserCommonInfo.SnailSkin;
            int value = SkinDic[Convert.ToString(key)]["reward_diamond_pcs"].Value<int>();
            if (value > 0)
            {
                // The key combines the skin and level, for example "7-12", so the same level pays
                // again under a different skin.
                string ret = string.Format("{0}-{1}", key, levelNumber);
                if (!data.threeStarRewardDiamondList.Contains(ret))
                {
                    data.threeStarRewardDiamondList.Add(ret);
                    dataService.UserCommonInfo.Diamond += value;
                    taskService.Publish(new D_Save());
                }
            }

            return false;
        }

        // Anchor Task--------------------------------------------------------

        public bool InAnchorProcess;
        /// <summary>
        /// At most one anchor task is active at a time. InAnchorProcess must be true whenever this
        /// is used.
        /// </summary>
        public AnchorTaskBase CurrentAnchorTask;

        /// <summary>
        /// With no arguments, it advances the current task. With arguments, it advances only when
        /// they match the current task id and step. For example, a caller passing step 1 while the
        /// task is on step 2 gets false and nothing moves.
        /// </summary>
        public bool TryStepNextAnchorTask(string task_id = "", int step = -1)
        {
            if (InAnchorProcess)
            {
                if (string.IsNullOrEmpty(task_id))
                {
                    task_id = CurrentAnchorTask.TaskId;
                }
                if (step == -1)
                {
                    step = CurrentAnchorTask.CurrentStep;
                }
                if (task_id == CurrentAnchorTask.TaskId && step == CurrentAnchorTask.CurrentStep)
                {
                    NextAnchorTask();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public void PrevAnchorTask()
        {
            if (InAnchorProcess)
            {
                CurrentAnchorTask.PrevStep();
            }
        }

        public void NextAnchorTask()
        {
            if (InAnchorProcess)
            {
                CurrentAnchorTask.NextStep();
            }
        }

        public void StartAnchorTask(string task_id)
        {
            StartAnchorTask(GetAnchorTask(task_id));
        }

        /// <summary>
        /// Any task already running is skipped before the new one replaces it. The new task always
        /// starts at step 1. A null task, such as GetAnchorTask returns for an unknown id, cannot
        /// be started.
        /// </summary>
        public void StartAnchorTask(AnchorTaskBase anchorTask)
        {
            if (InAnchorProcess)
            {
                CurrentAnchorTask.Skip();
                InAnchorProcess = false;
                CurrentAnchorTask = null;
            }

            InAnchorProcess = true;
            CurrentAnchorTask = anchorTask;
            CurrentAnchorTask.GotoStep(1);
        }

        /// <summary>
        /// Passing false calls Skip on the task first. Either way the manager then forgets the
        /// task.
        /// </summary>
        public void EndAnchorTask(bool isComplete)
        {
            if (InAnchorProcess)
            {
                if (!isComplete)
                {
                    CurrentAnchorTask.Skip();
                }

                InAnchorProcess = false;
                CurrentAnchorTask = null;
            }
        }

        public static string sAnchorTask = "锚点任务";
        public static Color cAnchorTask = new Color(1f, 0.6f, 3f);
        /// <summary>
        /// These copies take the values of sAnchorTask and cAnchorTask when the type is
        /// initialised. Later assignments to those two fields do not change them.
        /// </summary>
        public static string lT = sAnchorTask;
        public static Color lC = cAnchorTask;

        /// <summary>
        /// Reads the "anchor" flag from the task definition through the DataService singleton, not
        /// the cached TaskElementList.
        /// </summary>
        public bool IsAnchorTask(string taskInd)
        {
            return DataService.instance.GeneralInfo.TaskElementList[taskInd]["anchor"].Value<bool>();
        }

        /// <summary>
        /// Maps each known id to its own anchor-task class and passes the id to the constructor.
        /// Unknown ids log an error and return null.
        /// </summary>
        public AnchorTaskBase GetAnchorTask(string task_id)
        {
            AnchorTaskBase ret = null;
            switch (task_id)
            {
                case "task_001":
                    ret = new AnchorTask_task_001(task_id);
                    break;
                case "task_012":
                    ret = new AnchorTask_task_012(task_id);
                    break;
                case "task_012_2":
                    ret = new AnchorTask_task_012_2(task_id);
                    break;
                case "task_014":
                    ret = new AnchorTask_task_014(task_id);
                    break;
                case "task_015":
                    ret = new AnchorTask_task_015(task_id);
                    break;
                case "task_002":
                    ret = new AnchorTask_task_002(task_id);
                    break;
                case "task_013":
                    ret = new AnchorTask_task_013(task_id);
                    break;
                case "task_011":
                    ret = new AnchorTask_task_011(task_id);
                    break;
                case "task_016":
                    ret = new AnchorTask_task_016(task_id);
                    break;
                case "sb_3":
                    ret = new AnchorTask_sb_3(task_id);
                    break;
                case "sb_4":
                    ret = new AnchorTask_sb_4(task_id);
                    break;
                case "sb_5":
                    ret = new AnchorTask_sb_5(task_id);
                    break;
                case "sb_6":
                    ret = new AnchorTask_sb_6(task_id);
                    break;
                case "sb_7":
                    ret = new AnchorTask_sb_7(task_id);
                    break;
                case "sb_8":
                    ret = new AnchorTask_sb_8(task_id);
                    break;
                case "sb_9":
                    ret = new AnchorTask_sb_9(task_id);
                    break;
                case "sb_11":
                    ret = new AnchorTask_sb_11(task_id);
                    break;
                case "sb_12":
                    ret = new AnchorTask_sb_12(task_id);
                    break;
                case "sb_13":
                    ret = new AnchorTask_sb_13(task_id);
                    break;
                case "sb_14":
                    ret = new AnchorTask_sb_14(task_id);
                    break;
                case "sb_15":
                    ret = new AnchorTask_sb_15(task_id);
                    break;
                case "sb_16":
                    ret = new AnchorTask_sb_16(task_id);
                    break;
                default:
                    Debug.LogError("GetAnchorTask no case: " + task_id);
                    break;
            }

            return ret;
        }
    }
}
