// Achievements (area 14) and tasks (area 15): counting, the list and its rewards, the "new" badge, the server and the
// platform's achievements; the task batches, their progress on the main screen, their chests and the guided tasks.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using RenleDor.AEX;
using UnityEngine;
using Xunit;

namespace AEX.Tests
{
    public class AchievementTaskTests
    {
        /// <summary>
        /// Looks the group up through the service on every call rather than holding it in the test,
        /// so each assertion reads the achievement's state as it is at that moment.
        /// </summary>
        static AchievementItemGroup Achievement(string id) { return AchievementService.Instance.GetAchievementItemGroupByID(id); }

        /// <summary>
        /// Read through Menu.Screen on every access instead of being stored, so a test that calls
        /// Menu.Start a second time keeps no reference from the first start.
        /// </summary>
        static MainScreenViewModel Main { get { return Menu.Screen<MainScreenViewModel>(); } }

        /// <summary>
        /// Reads TaskManager.Instance.data on each access, so if the manager swaps its data object,
        /// the test still checks the current one.
        /// </summary>
        static TaskData Tasks { get { return TaskManager.Instance.data; } }

        // The infinite-lives prop brewed from full energy and taken when its hour is up.
        static void CompoundInfiniteLives()
        {
            // The same view model takes all three calls below, and 70 steps follow the free-create
            // command so the brew has begun before its start time is rewritten.
            var infinite = Menu.Screen<RoleScreenViewModel>().BViewModel;
            // The power is set before ExecuteUpdateCmd runs, and the create command is sent only
            // after both.
            Menu.Player.GBPower = 100;
            infinite.ExecuteUpdateCmd();
            infinite.FreeCreateCmd.OnNext(new FreeCreateCmdCommand());
            GameWorld.Step(70);
            // DateTime.Now minus 61 minutes, stored as a file-time string, puts the brew one
            // minute past its hour, so the next 70 steps find it ready to collect.
            Menu.Player.GBCreateStartTime = DateTime.Now.AddMinutes(-61).ToFileTime().ToString();
            GameWorld.Step(70);
            infinite.ExecuteClickGetItemCmd();
            // The 130 steps after collecting give the follow-on work time to run, since the
            // callers then check the achievement, the badge and the server copy.
            GameWorld.Step(130);
        }

        [Fact]
        public void Brewing_a_prop_counts_towards_its_achievement_and_a_new_level_shows_the_badge()
        {
            Menu.Start();
            // Checking that the badge is off at a fresh start shows that the later true comes from
            // the brew alone.
            Assert.False(Main.HaveNewAchievementComlplete);

            CompoundInfiniteLives();

            // One brew takes a014's value from 0 to 1, which reaches its first level (whose
            // target, per the screen test, is 1), marks it newly completed, lights the badge and
            // leaves exactly one level waiting to be claimed.
            Assert.Equal(1, Achievement("a014").DynamicItem.CurrentValue);
            Assert.Equal(1, Achievement("a014").DynamicItem.CurrentLevel);
            Assert.True(Achievement("a014").DynamicItem.IsNewCompleted);
            Assert.True(Main.HaveNewAchievementComlplete);
            Assert.Equal(1, AchievementService.Instance.GetWaitingForCollectCount());
        }

        [Fact]
        public void The_achievements_come_from_the_title_data_and_the_players_saved_progress()
        {
            // Only a001 is saved, at value 12 and level 1; it is serialised to JSON under the key
            // the game loads achievement progress from.
            var saved = new[] { new AchievementDynamicItem { AchievementID = "a001", CurrentValue = 12, CurrentLevel = 1 } };
            Menu.Start(new Dictionary<string, string> { { PlayFabItemId.ACHIEVEMENT_DYNAMIC_INFO, JsonConvert.SerializeObject(saved) } });

            // Both lists hold 16 entries although one item was saved, so every achievement gets a
            // dynamic entry whether or not the player has progress on it.
            Assert.Equal(16, AchievementService.Instance.AchievementData.StaticItems.Count);
            Assert.Equal(16, AchievementService.Instance.AchievementData.DynamicItems.Count);
            Assert.Equal(12, Achievement("a001").DynamicItem.CurrentValue);
            // The targets are 10, 100 and 1000: a value of 12 passes the first, and AwardLevel is
            // left at its default 0, so level 1 is claimable, giving the waiting count of 1 and
            // the lit badge.
            Assert.Equal(new[] { 10, 100, 1000 }, Achievement("a001").StaticItem.TargetValuesAtLevel);
            Assert.Equal(1, AchievementService.Instance.GetWaitingForCollectCount());
            Assert.True(Main.HaveNewAchievementComlplete);
        }

        [Fact]
        public void The_achievement_screen_lists_each_enabled_achievement_with_its_progress()
        {
            Menu.Start();
            CompoundInfiniteLives();

            // Clicking the main view's button exercises the real click path, and 5 steps let the
            // screen open.
            Menu.View<MainScreenView>().AchievementButton.onClick.Invoke();
            GameWorld.Step(5);
            var screen = Menu.Screen<AchievementScreenViewModel>();

            Assert.True(screen.IsActive);
            Assert.Equal(16, screen.AchievementCollection.Count);
            // After one brew only a014 can be claimed, so Single finds exactly one claimable item.
            var brewed = screen.AchievementCollection.Single(i => i.CanGetAward);
            Assert.Equal("LOC_Ach_Title_a014", brewed.Title);
            Assert.Equal(1, brewed.CurrentCount);
            // Before claiming, the item shows 1 of 1, the target of the level that is waiting.
            Assert.Equal(1, brewed.TotalCount);
            // Only views with a bound item are counted, so 16 means every listed achievement has a
            // view on screen.
            Assert.Equal(16, UnityEngine.Object.FindObjectsOfType<AchievementItemView>().Count(v => v.AchievementItem != null));
        }

        [Fact]
        public void Claiming_an_achievements_reward_gives_its_lives_once_here_and_on_the_server()
        {
            Menu.Start();
            CompoundInfiniteLives();
            Menu.View<MainScreenView>().AchievementButton.onClick.Invoke();
            GameWorld.Step(5);
            var item = Menu.Screen<AchievementScreenViewModel>().AchievementCollection.Single(i => i.CanGetAward);
            var view = Menu.View<AchievementItemView>(v => v.AchievementItem == item);

            // The claim is made through the item view's own button, and 130 steps let the local
            // grant and the server call both finish.
            view.GetAwardButton.onClick.Invoke();
            GameWorld.Step(130);

            // Lives read 20 both locally and as the server's physical-currency balance, so the
            // reward reached both copies.
            Assert.Equal(20, Menu.Player.Physical);
            Assert.Equal(20, Menu.ServerBalance(PlayFabItemId.CURRENCY_PHYSICAL));
            Assert.Equal(1, Achievement("a014").DynamicItem.AwardLevel);
            Assert.False(item.CanGetAward);
            Assert.False(view.GetAwardButton.interactable);
            Assert.False(Main.HaveNewAchievementComlplete);
            // Once level 1 is claimed, TotalCount moves to 10, the next level's target, while
            // AwardLevel records 1.
            Assert.Equal(10, item.TotalCount);

            // A second level's diamonds claimed while the server refuses the save are given once, and the claim is taken.
            var saved = new[] { new AchievementDynamicItem { AchievementID = "a001", CurrentValue = 120, CurrentLevel = 2, AwardLevel = 1 } };
            // a001 is saved at value 120, level 2 and award 1, so only level 2 is claimable; its
            // reward is the 10 diamonds checked below.
            Menu.Start(new Dictionary<string, string> { { PlayFabItemId.ACHIEVEMENT_DYNAMIC_INFO, JsonConvert.SerializeObject(saved) } });
            Menu.View<MainScreenView>().AchievementButton.onClick.Invoke();
            GameWorld.Step(5);
            item = Menu.Screen<AchievementScreenViewModel>().AchievementCollection.Single(i => i.CanGetAward);
            view = Menu.View<AchievementItemView>(v => v.AchievementItem == item);
            // The balance is read just before the claim, so the later +10 counts this claim's
            // payout and nothing else.
            int diamonds = Menu.Player.Diamond;
            // The reset comes after the screen has loaded and before the click, so only the
            // claim's save meets it.
            PlayFab.PlayFabServer.Reset();
            view.GetAwardButton.onClick.Invoke();
            GameWorld.Step(130);
            // A second click is tried only if the button is enabled again; the diamond check then
            // shows a retried claim does not pay twice.
            if (view.GetAwardButton.interactable) view.GetAwardButton.onClick.Invoke();
            GameWorld.Step(130);
            Assert.Equal(diamonds + 10, Menu.Player.Diamond);
            Assert.False(view.GetAwardButton.interactable);
        }

        [Fact]
        public void A_new_achievement_level_reaches_the_server_and_the_platforms_achievements_once()
        {
            Menu.Start();

            CompoundInfiniteLives();

            // The server's stored string is parsed back into the same item type, so this checks
            // the upload rather than the local copy.
            var saved = JsonConvert.DeserializeObject<List<AchievementDynamicItem>>(Menu.ServerData(PlayFabItemId.ACHIEVEMENT_DYNAMIC_INFO));
            Assert.Equal(1, saved.Single(a => a.AchievementID == "a014").CurrentLevel);
            // NeedUpload false shows no save is still pending once the brew's steps have run.
            Assert.False(AchievementService.Instance.AchievementData.NeedUpload);
            string[] reported = null;
            // The callback fills reported, and one Step lets it run; the single id "a014_1" joins
            // the achievement id and its level, showing the level was reported once.
            Social.LoadAchievements(list => reported = list.Select(a => a.id).ToArray());
            GameWorld.Step();
            Assert.Equal(new[] { "a014_1" }, reported);
        }

        [Fact]
        public void A_level_cleared_in_one_draw_counts_towards_the_one_draw_achievement()
        {
            // Level index 0 is started and one line is drawn, so the win records a draw count of
            // 1.
            Playing.StartLevel(0);
            Playing.DrawLine(new Vector2(-6f, 1f), new Vector2(4f, -1f));

            Playing.WinLevel();

            Assert.Equal(1, DataService.instance.StageInfoList[0].DrawNumber);
            // The same single-draw win adds 1 to a011.
            Assert.Equal(1, Achievement("a011").DynamicItem.CurrentValue);
        }

        // A player at level 6 whose saved tasks are these, pushed at T0 (a fixed day at 10:00), the clock set to "at".
        static readonly DateTime T0 = new DateTime(2030, 1, 10, 10, 0, 0);

        // each task's count in the shipped task table
        static readonly Dictionary<string, int> Counts = new Dictionary<string, int> { { "task_001", 1 }, { "task_003", 2 }, { "task_005", 2 }, { "task_007", 5 }, { "task_010", 10 }, { "task_011", 1 } };

        /// <summary>
        /// Builds an in-progress batch pushed at T0, with todayPushed and totalPushed both 1, each
        /// task targeted at its Counts entry and marked pushed once; an id missing from Counts
        /// throws on the lookup.
        /// </summary>
        static void StartWithTasks(params string[] ids)
        {
            var saved = new TaskData
            {
                status = TaskStatus.IN_PROGRESS,
                batchStartTime = T0,
                lastSysInitTime = T0,
                todayPushed = 1,
                totalPushed = 1,
                taskItems = ids.Select(id => new TaskItem { task_id = id, targetValue = Counts[id], status = TaskItemStatus.TIS_InProgress }).ToList(),
                userTaskItems = ids.ToDictionary(id => id, id => new UserTaskItem { task_id = id, pushedCount = 1 }),
            };
            // The player's stage and the task data are both seeded before the menu starts, so the
            // manager loads this batch instead of making its own.
            Menu.Start(new Dictionary<string, string> { { PlayFabItemId.CURRENT_STAGE_ID, "level_006" }, { PlayFabItemId.TASK_DATA, JsonConvert.SerializeObject(saved) } });
            // The clock starts one minute after the push, so the batch is one minute old when each
            // test begins.
            SetClock(T0.AddMinutes(1));
        }

        /// <summary>
        /// TimeDifference is set to the gap between the wanted time and the real clock, so the
        /// service reads "at"; the 70 steps then let the task timers react, which also moves the
        /// clock on slightly.
        /// </summary>
        static void SetClock(DateTime at)
        {
            TimeService.Instance.TimeDifference = at - DateTime.Now;
            GameWorld.Step(70);
        }

        [Fact]
        public void The_task_batch_is_renewed_when_none_is_done_in_an_hour_times_out_before_the_daily_refresh_and_refreshes_daily()
        {
            StartWithTasks("task_003", "task_005", "task_007");
            Assert.Equal(TaskStatus.IN_PROGRESS, Tasks.status);

            // At 61 minutes with no task done, the batch is replaced: totalPushed goes from 1 to
            // 2, the state stays in progress, and three tasks are pushed again.
            SetClock(T0.AddMinutes(61));
            Assert.Equal(2, Tasks.totalPushed);
            Assert.Equal(TaskStatus.IN_PROGRESS, Tasks.status);
            Assert.Equal(3, Tasks.taskItems.Count);

            // At T0 + 13 hours, 23:00, the batch waits; 05:59 remains until 05:00 the next day,
            // the time the clock is moved past below.
            SetClock(T0.AddHours(13));
            Assert.Equal(TaskStatus.WAIT_DAILY_REFRESH, Tasks.status);
            Assert.True(Main.TaskWaitContentActive);
            Assert.StartsWith("05:59:", Main.NextTaskRemainText);

            // At 05:01 the next day a fresh batch is pushed: totalPushed rises to 3, and
            // todayPushed starts again at 1.
            SetClock(T0.Date.AddDays(1).AddHours(5).AddMinutes(1));
            Assert.Equal(TaskStatus.IN_PROGRESS, Tasks.status);
            Assert.Equal(3, Tasks.totalPushed);
            Assert.Equal(1, Tasks.todayPushed);
            // An extra 70 steps let the save reach the server before its JSON is searched for the
            // new total.
            GameWorld.Step(70);
            Assert.Contains("\"totalPushed\":3", Menu.ServerData(PlayFabItemId.TASK_DATA));
        }

        [Fact]
        public void Brewing_a_prop_advances_the_brewing_task_and_the_main_screen_shows_the_tasks_and_the_one_done()
        {
            // TaskInfo indexes follow the order of the ids passed, so task_003, with a count of 2,
            // sits at index 1 and shows "0/2" in both the view model and its view.
            StartWithTasks("task_011", "task_003", "task_010");
            var infos = Main.TaskInfoCollection;
            Assert.True(Main.TaskProgreessContentActive);
            Assert.Equal(new[] { "LOC_Task_011", "LOC_Task_003", "LOC_Task_010" }, infos.OrderBy(i => i.Index).Select(i => i.DescribeTextShow));
            Assert.Equal("0/2", infos.Single(i => i.Index == 1).ValueTextShow);
            Assert.Equal("0/2", Menu.View<TaskInfoView>(v => v.TaskInfo.Index == 1).ValueText.text);
            // About a minute after the 10:00 push, the remaining text starts 07:58:, just under
            // eight hours.
            Assert.StartsWith("07:58:", Main.CurrentTaskRemainText);

            Menu.Player.GBPower = 100;
            Menu.Screen<RoleScreenViewModel>().BViewModel.ExecuteUpdateCmd();
            Menu.Screen<RoleScreenViewModel>().BViewModel.FreeCreateCmd.OnNext(new FreeCreateCmdCommand());
            // task_011's count is 1, so this single brew completes it, and one done task turns the
            // whole batch to COMPLETED.
            GameWorld.Step(30);

            Assert.Equal(TaskStatus.COMPLETED, Tasks.status);
            Assert.Equal("1/1", infos.Single(i => i.Index == 0).ValueTextShow);
            Assert.True(infos.Single(i => i.Index == 0).IsComplete);
            Assert.True(Main.TaskCompleteContentActive);
            // Completing the task queues one pending chest before anything is claimed.
            Assert.Single(Tasks.PreTreasureChestsItems);
        }

        [Fact]
        public void Claiming_a_done_task_gives_its_chest_once_and_the_tasks_wait_for_the_next_day()
        {
            StartWithTasks("task_011", "task_003", "task_010");
            while (Tasks.status == TaskStatus.IN_PROGRESS) TaskManager.Instance.IncreaseTaskValue("task_003");
            var claim = Menu.View<MainScreenView>().GetTaskRewardButton;

            // Claiming moves the pending chest into treasureChestsItems and sets the batch to wait
            // for the daily refresh.
            claim.onClick.Invoke();
            GameWorld.Step(130);
            Assert.Single(Tasks.treasureChestsItems);
            Assert.Equal(TaskStatus.WAIT_DAILY_REFRESH, Tasks.status);
            Assert.True(Main.TaskWaitContentActive);

            // A second click in the waiting state adds no chest, and the server's JSON holds a
            // non-empty chest array.
            claim.onClick.Invoke();
            GameWorld.Step(130);
            Assert.Single(Tasks.treasureChestsItems);
            Assert.Contains("\"treasureChestsItems\":[{", Menu.ServerData(PlayFabItemId.TASK_DATA));

            // the next day the done task no longer holds back the hourly renewal
            SetClock(T0.Date.AddDays(1).AddHours(5).AddMinutes(1));
            // At 05:01 the next day a new batch is pushed, taking totalPushed from 1 to 2.
            Assert.Equal(TaskStatus.IN_PROGRESS, Tasks.status);
            // Just over an hour later the hourly renewal pushes again, giving 3.
            SetClock(T0.Date.AddDays(1).AddHours(6).AddMinutes(2));
            Assert.Equal(3, Tasks.totalPushed);
        }

        [Fact]
        public void The_naming_task_guides_the_player_to_the_level_tab_and_the_name_field_and_ends_when_named()
        {
            StartWithTasks("task_001", "task_003", "task_010");
            var main = Menu.View<MainScreenView>();

            // The first tutorial button starts the anchor task for task_001 at step 1 and shows
            // the finger.
            main.TaskTutorialButton1.onClick.Invoke();
            Assert.Equal("task_001", TaskManager.Instance.CurrentAnchorTask.TaskId);
            Assert.Equal(1, TaskManager.Instance.CurrentAnchorTask.CurrentStep);
            Assert.True(AnchorTaskBase.UIFinger.activeSelf);

            // Pressing the level tab button the finger points at moves the guide to step 2.
            main.LineLevelButton.onClick.Invoke();
            Assert.Equal(2, TaskManager.Instance.CurrentAnchorTask.CurrentStep);

            // The name is confirmed on the ensure screen; since task_001's count is 1, naming
            // completes the batch and ends the guide.
            Main.ExecuteNamePlayerCmd("Snail Fan");
            Menu.View<EnsureScreenView>().enSureButton.onClick.Invoke();
            GameWorld.Step(130);

            Assert.False(TaskManager.Instance.InAnchorProcess);
            Assert.False(AnchorTaskBase.UIFinger.activeSelf);
            Assert.Equal("Snail Fan", Menu.Player.DisplayName);
            Assert.Equal(TaskStatus.COMPLETED, Tasks.status);
        }

        [Fact]
        public void The_chest_store_holds_three_and_a_chests_skin_is_one_the_player_lacks()
        {
            Menu.Start();
            var tasks = TaskManager.Instance;
            // The player owns skins 0 and 1, which GetSkinId must avoid below.
            Menu.Player.OwnSnailSkinIdArray = new List<int> { 0, 1 };

            // Stages 5, 10 and 15 each add a chest, filling the store to three.
            for (int stage = 5; stage <= 15; stage += 5) Assert.True(tasks.TryAddStageTC(stage));
            // When CanAddStageTC is false, && skips TryAddStageTC, so the check passes whichever
            // of the two refuses stage 20.
            Assert.False(tasks.CanAddStageTC(20) && tasks.TryAddStageTC(20));
            Assert.Equal(3, Tasks.treasureChestsItems.Count);
            // A refused stage is not recorded as had.
            Assert.DoesNotContain(20, Tasks.stageTCAlreadyHave);

            // Twenty draws repeat the check, since a single draw could miss an owned skin by
            // chance.
            for (int i = 0; i < 20; i++) Assert.DoesNotContain(int.Parse(tasks.GetSkinId()), Menu.Player.OwnSnailSkinIdArray);
            // A skin treasure adds its skin_id, parsed to 5, to the owned list.
            tasks.AddTreasurePropsToStorage(new List<Treasure> { new Treasure { id = "skin", count = 1, skin_id = "5" } });
            Assert.Contains(5, Menu.Player.OwnSnailSkinIdArray);

            // With skin 7 worn, two calls with 3 add 2 diamonds in all, leaving 22.
            Menu.Player.SnailSkin = 7;
            tasks.ThreeStarRewardDiamondApply(3);
            tasks.ThreeStarRewardDiamondApply(3);
            Assert.Equal(20 + 2, Menu.Player.Diamond);
        }
    }
}
