// Record and replay from the start: a run recorded, saved and uploaded, repaired, watched back (the player's own from the
// video gallery, another player's from the leaderboard) with its playback controlled, paid for with tickets, liked and
// counted, left; the record services' error paths.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Amazon.DynamoDBv2.DataModel;
using PlayFab;
using PlayFab.ClientModels;
using RenleDor.AEX;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace AEX.Tests
{
    public class RecordReplayTests
    {
        /// <summary>
        /// Looked up again on every access, so it finds the hud view present at that moment; Unity
        /// returns null until one is built.
        /// </summary>
        static DataService Data { get { return DataService.instance; } }
        static EZReplayManager Replay { get { return EZReplayManager.get; } }
        static RecordHudScreenView Hud { get { return Object.FindObjectOfType<RecordHudScreenView>(); } }

        static void BootToMenu()
        {
            // The few frames after the boot let the menu's screens settle before a test drives
            // them.
            GameWorld.BootToMenu();
            GameWorld.Step(5);
        }

        // The replay hand's clone in the replay, where a replay shows it.
        static Transform HandClone { get { return Replay.marked.First(m => m.prefabLoadPath.EndsWith("ig_replay_hand")).clone.transform; } }

        // The level's part of a run until a level builds here: the replay hand GameView marks and moves along the player's
        // long tap, a star that marks itself; the first touch starts the recording (GameView.HandleOn_TouchStart), and 4 s later
        // the level 2 is won with a first-place score (D_FinishStage's ConfirmHighScoreCallback, GameController.CalcScoreAndUpload).
        static void PlayAndWinLevel2()
        {
            // The hand is the only moving object here: it is marked for recording before the first
            // frame, so the recorder takes it from the start.
            var hand = Object.Instantiate(AssetBundleManager.GetAssetByType<GameObject>("gameeffect", "ig_replay_hand", "Artworks")).AddComponent<ReplayHand>();
            hand.mark4recording();
            // The star is placed at (2, 1), so the hand's path along y = 1 passes through it.
            AssetBundleManager.GetAssetsWithView<CollectableObjectView>("gameeffect", "ig_star").transform.position = new Vector3(2, 1, 0);
            GameWorld.Step();
            // The record is started a frame after the marks, once the marked objects exist in the
            // scene.
            GameWorld.Publish(new RP_StartRecord());
            // There are 241 frames of 0.05 each, so the hand goes from x = -6 to x = 6.
            for (int i = 0; i <= 240; i++)
            {
                hand.SetPosition(new Vector3(-6 + i * 0.05f, 1, 0));
                GameWorld.Step();
            }
            // Score 700 and time 2 are the values the gallery item and the leaderboard hud show
            // later.
            GameWorld.Publish(new D_FinishStage
            {
                StageId = "level_002", IsWin = true, SuccessCallback = s => { }, FailureCallback = f => { },
                UserStageStatInfo = new UserStageStatInfo { CreateTime = DateTime.Now, CurrentScore = 700, CurrentStar = 2, CurrentTime = 2, CurrentSkinId = "0" },
            });
            GameWorld.Step(2);
        }

        // GameController's record steps after a first-place win: the record made, saved locally, marked as waiting, uploaded.
        static string SaveAndUpload(int stage)
        {
            // Both callbacks set this, so the wait ends on a failure too, and the failure text
            // becomes the result.
            string uploaded = null;
            GameWorld.Publish(new R_MakeRecordDataString
            {
                SuccessCallback = m => GameWorld.Publish(new R_Save
                {
                    StageId = stage,
                    SuccessCallback = s =>
                    {
                        // The stage is listed as waiting before the upload starts and is removed
                        // only on success, so a failed upload leaves it for FixUpload.
                        Data.replay_need_upload.Add(stage);
                        GameWorld.Publish(new R_Upload { StageId = stage, SuccessCallback = u => { uploaded = u; Data.replay_need_upload.Remove(stage); }, FailureCallback = f => uploaded = f });
                    },
                }),
            });
            GameWorld.StepUntil(() => uploaded != null);
            // The recorder is stopped only after the upload has read the saved record.
            Replay.stop();
            return uploaded;
        }

        static byte[] S3Object(string key)
        {
            byte[] bytes = null;
            new Amazon.S3.AmazonS3Client(null, null).GetObjectAsync(new Amazon.S3.Model.GetObjectRequest { Key = key },
                r => bytes = r.Exception == null ? RecordService.ReadFully(r.Response.ResponseStream) : new byte[0]);
            GameWorld.StepUntil(() => bytes != null);
            return bytes;
        }

        static DBStageInfo DynamoRow(string playFabId, string stageId)
        {
            DBStageInfo row = null;
            // No stored row leaves the result null, so a separate flag ends the wait.
            var done = false;
            S3Service.Instance.DBContext.LoadAsync<DBStageInfo>(playFabId, stageId, r => { row = r.Result; done = true; });
            GameWorld.StepUntil(() => done);
            return row;
        }

        [Fact]
        public void A_played_levels_run_is_recorded_from_the_first_touch_uploaded_at_its_end_and_watched_back_from_the_win_screen()
        {
            BootToMenu();
            Playing.OpenStartPanel(0);
            var board = Playing.Screen<LeaderboardScreenViewModel>();
            board.ExecuteClickPlayButtonCmd();
            GameWorld.Step(120);
            var game = GameController.GetGame();
            // These are the objects marked before any touch; nothing is recording yet.
            Assert.Equal(new[] { "Ball", "GizmoWood", "ig_star(Clone)", "ig_star(Clone)", "ig_star(Clone)", "ig_stone(Clone)" }, Replay.marked.Select(m => m.name).OrderBy(n => n));

            // The first touch is what switches the recorder to LIVE/RECORD.
            Object.FindObjectOfType<GameView>().HandleOn_TouchStart(new HedgehogTeam.EasyTouch.Gesture { touchCount = 1, position = new Vector2(100, 100), startPosition = new Vector2(100, 100) });
            Assert.Equal(new EZRMode(ViewMode.LIVE, ActionMode.RECORD), Replay.getCurrentMode());
            var ball = Playing.Ball.transform;
            var start = ball.position;
            // the engine's part: the snail's ball rolls to the right
            for (int i = 0; i < 180; i++)
            {
                // 180 frames of 0.05 move the ball 9 to the right.
                ball.position += new Vector3(0.05f, 0, 0);
                GameWorld.Step();
            }
            Playing.DrawLine(new Vector2(-6f, 1f), new Vector2(4f, -1f));
            game.ExecuteCollectOver();
            // The key is only set once the upload has finished, so the wait covers both the stat
            // row and the upload.
            GameWorld.StepUntil(() => Data.StageInfoList[0].UserStatInfoList.Count > 0 && Data.StageInfoList[0].UserStatInfoList[0].replay_s3_key != null);
            var key = Data.StageInfoList[0].UserStatInfoList[0].replay_s3_key;
            Assert.Equal(File.ReadAllBytes(RecordService.Instance.GetFullFileName(1)), S3Object(key));

            board.WinScreen.ExecuteWinWatchRecordCmd();
            GameWorld.StepUntil(() => Hud.RecordHudScreen.CompleteLoading);
            // The clones include the drawn line's PathObject4, so the path drawn during the run is
            // part of the record.
            Assert.Equal(new[] { "Ball_0(Clone)", "GizmoWood_Clone(Clone)", "ig_star(Clone)", "ig_star(Clone)", "ig_star(Clone)", "ig_stone(Clone)", "PathObject4(Clone)" },
                Replay.marked.Select(m => m.clone.name).OrderBy(n => n));
            Assert.Same(GameObject.Find("EZReplayM_sParent").transform, Replay.marked[0].clone.transform.parent);
            var ballClone = Replay.marked.Single(m => m.name == "Ball").clone.transform;
            // the replay shows the ball rolling as recorded: 0.3 to the right a recorded position
            GameWorld.StepUntil(() => Replay.getCurrentPosition() == 10);
            // One recorded position is 6 frames, or 0.3; position 10 is start.x + 3.
            Assert.Equal(start.x + 3f, ballClone.position.x, 2);
            Assert.Equal(start.y, ballClone.position.y, 2);
            GameWorld.StepUntil(() => Hud.RecordHudScreen.PlayComplete);
            Assert.Equal(start.x + 9f, ballClone.position.x, 2);
            // The replay stops 6 short of its maximum position; 9 to the right is the full roll.
            Assert.Equal(Replay.getMaxPositions() - 6, Replay.getCurrentPosition());
            // a second later the replay plays again from its start, the drawn path reset
            GameWorld.StepUntil(() => Replay.getCurrentPosition() < 10);
            Assert.Equal(ActionMode.PLAY, Replay.getCurrentAction());
            Assert.True(GameWorld.Errors.Count == 0, string.Join("\n", GameWorld.Errors));
        }

        [Fact]
        public void A_recorded_run_is_saved_to_its_local_file_and_uploaded_under_the_key_the_stage_row_keeps()
        {
            BootToMenu();
            PlayAndWinLevel2();

            Assert.Equal("stage_info saved!", SaveAndUpload(2));

            // The hand is marked by its clone's name, and the star by the name it was given when
            // loaded.
            Assert.Equal(new[] { "ig_replay_hand(Clone)", "ig_star(Clone)" }, Replay.marked.Select(m => m.name).OrderBy(n => n));
            Assert.Equal(42, Replay.getMaxPositions());
            var file = RecordService.Instance.GetFullFileName(2);
            Assert.EndsWith("rec_files/rec_stage_002", file);
            var key = Data.StageInfoList[1].UserStatInfoList[0].replay_s3_key;
            Assert.StartsWith("user_prod_2/" + Data.UserCommonInfo.PlayFabId + "/rec/level_002/", key);
            Assert.Equal(File.ReadAllBytes(file), S3Object(key));
            // The DynamoDB stage row keeps the same key the local stage data holds.
            Assert.Equal(key, DynamoRow(Data.UserCommonInfo.PlayFabId, "level_002").user_stat_info_list[0].replay_s3_key);
            Assert.Empty(Data.replay_need_upload);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void A_record_left_waiting_for_its_upload_is_repaired_from_its_local_file_and_one_with_no_file_is_dropped()
        {
            BootToMenu();
            PlayAndWinLevel2();
            string saved = null;
            // This saves locally without uploading, leaving stage 2 with a file and no key.
            GameWorld.Publish(new R_MakeRecordDataString { SuccessCallback = m => GameWorld.Publish(new R_Save { StageId = 2, SuccessCallback = s => saved = s }) });
            GameWorld.StepUntil(() => saved != null);
            // Stage 9 was never saved, so it has no local file; stage 2 has one.
            Data.replay_need_upload.AddRange(new[] { 9, 2 });

            Data.FixUpload();
            GameWorld.StepUntil(() => Data.replay_need_upload.Count == 0);

            var key = Data.StageInfoList[1].UserStatInfoList[0].replay_s3_key;
            Assert.Equal(File.ReadAllBytes(RecordService.Instance.GetFullFileName(2)), S3Object(key));
            Assert.Equal(0, RecordService.fix_upload_fail_count);
            // The waiting list is also emptied in its saved ES2 file, not only in memory.
            Assert.Empty(ES2.LoadList<int>("replay_need_upload.txt"));
        }

        [Fact]
        public void The_video_gallery_lists_the_won_stages_and_an_item_plays_the_players_own_replay_which_is_paused_sped_up_and_left()
        {
            BootToMenu();
            PlayAndWinLevel2();
            SaveAndUpload(2);
            GameWorld.Publish(new RequestMenuScreenCommand { ScreenType = typeof(CenterScreenViewModel) });
            GameWorld.Step(5);
            Playing.Screen<CenterScreenViewModel>().ExecuteChangeCurrentScreenType(typeof(VideoScreenViewModel));
            GameWorld.Step(5);

            var gallery = Object.FindObjectOfType<VideoScreenView>();
            Assert.Equal(0, gallery.VideoScreen.RemoveLockStageCount);
            gallery.StageVideoEntryContent.GetChild(0).GetComponent<Button>().onClick.Invoke();
            GameWorld.Step(5);
            var stage = Object.FindObjectOfType<VideoSubScreenView>().VideoSubScreen;
            Assert.True(stage.IsActive);
            Assert.Equal("LOC_StageName_Garage", stage.StageName);
            var item = Object.FindObjectOfType<RecordItemView>();
            Assert.Equal("LOC_General_Level 2", item.transform.Find("LevelText").GetComponent<Text>().text);
            Assert.Equal("700", item.transform.Find("ScoreText").GetComponent<Text>().text);
            Assert.Equal(0, item.RecordItem.Praise);
            Assert.Equal(2, item.RecordItem.Time);
            Assert.Equal(1, item.transform.Find("MiniMap").childCount);

            item.RecordButton.onClick.Invoke();
            GameWorld.StepUntil(() => Hud.RecordHudScreen.CompleteLoading);
            // The test waits for position 3, where the gallery's own replay is seen running after
            // its level intro.
            GameWorld.StepUntil(() => Replay.getCurrentPosition() == 3);
            Assert.Equal("Level 002", RecordPlayService.Instance.preAnim.GetComponentInChildren<TextMesh>().text);
            Assert.Equal(RecordProgressState.NotSupport, Hud.RecordHudScreen.RecordProgressStateProp.Value);
            Assert.False(Hud.ShareButton.gameObject.activeSelf);
            // The hand moves 0.05 per frame and a position is 6 frames, so position p is at -6.05
            // + 0.3p.
            Assert.Equal(-6.05f + 0.3f * Replay.getCurrentPosition(), HandClone.position.x, 2);

            Hud.PauseToggle.isOn = true;
            var paused = Replay.getCurrentPosition();
            // While paused, 30 frames leave the position where it was.
            GameWorld.Step(30);
            Assert.Equal(ActionMode.PAUSED, Replay.getCurrentAction());
            Assert.Equal(paused, Replay.getCurrentPosition());
            Hud.PauseToggle.isOn = false;
            Hud.ChangeSpeedButton.onClick.Invoke();
            Assert.Equal("2x", Hud.PlaySpeed.text);
            GameWorld.Step(30);
            // At 2x, 30 frames advance 10 positions; at 1x they would advance 5.
            Assert.Equal(paused + 10, Replay.getCurrentPosition());
            // The progress is (position + 1) / (max - 5), computed from the positions.
            Assert.Equal((paused + 11) / (Replay.getMaxPositions() - 5f), Hud.RecordHudScreen.CureentTime, 2);

            GameWorld.StepUntil(() => Hud.RecordHudScreen.PlayComplete);
            Assert.Equal(ActionMode.PAUSED, Replay.getCurrentAction());
            Assert.Equal(35, Replay.getCurrentPosition());
            // This is the end position 35: -6.05 + 0.3 × 35 = 4.45.
            Assert.Equal(4.45f, HandClone.position.x, 2);
            // After the pause at the end, the player's own replay starts over and is back at
            // position 3 within 70 frames.
            GameWorld.Step(70);
            Assert.Equal(3, Replay.getCurrentPosition());
            Hud.CloseButton_Progress.onClick.Invoke();
            GameWorld.StepUntil(() => !RecordPlayService.Instance.isPlaying);
            GameWorld.Step(2);
            Assert.Equal(new EZRMode(ViewMode.LIVE, ActionMode.STOPPED), Replay.getCurrentMode());
            // Leaving destroys every clone under the replay parent.
            Assert.Equal(0, GameObject.Find("EZReplayM_sParent").transform.childCount);
            Assert.True(Playing.Screen<CenterScreenViewModel>().IsActive);
            Assert.True(Playing.Screen<MainScreenViewModel>().IsActive);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void Another_players_replay_is_watched_from_the_leaderboard_paid_with_a_ticket_liked_and_counted()
        {
            BootToMenu();
            PlayAndWinLevel2();
            SaveAndUpload(2);
            var first = Data.UserCommonInfo.PlayFabId;
            // This creates the second account before the game itself signs in with it.
            PlayFabClientAPI.LoginWithCustomID(new LoginWithCustomIDRequest { CustomId = "another-device", CreateAccount = true }, r => { }, e => { });
            GameWorld.Step();
            Data.LoginWithUser("another-device", s => { }, f => { });
            GameWorld.StepUntil(() => Data.UserCommonInfo.PlayFabId != first);
            Assert.False(File.Exists(RecordService.Instance.GetFullFileName(2)));   // the last player's replays go with the switch
            GameWorld.Publish(new SubmitSelectedLevelID { SelectedLevelID = 1, SelectedLevelType = LevelType.Normal });
            var board = Playing.Screen<LeaderboardScreenViewModel>();
            board.ExecuteUpdateLeaderboardData();
            GameWorld.StepUntil(() => board.LeaderBoardAroundDic.ContainsKey("level_002"));

            var entry = board.LeaderBoardAroundDic["level_002"].Single(e => e.PlayFabId == first);
            // The test sends the same command the leaderboard row raises, aimed at the first
            // player's level 2 record.
            board.LeaderboardToPlayRecord.OnNext(new LeaderboardToPlayRecordCommand { Sender = board, LeaderboardEntry = entry, PlayfabId = first });
            GameWorld.StepUntil(() => Hud.RecordHudScreen.IsActive && Replay.getCurrentAction() == ActionMode.PLAY);
            Assert.False(Hud.RecordHudScreen.CompletePay);
            Assert.True(Hud.PayPanel.activeSelf);
            Assert.Equal(1, Hud.RecordHudScreen.NeedTicket);
            Assert.Equal(first, Hud.PlayerNameText.text);
            Assert.Equal("700", Hud.RecordScoreText.text);

            // GA3 is set to 1, the NeedTicket amount; the payment brings it to 0.
            Data.UserCommonInfo.GA3 = 1;
            Hud.PayButton.onClick.Invoke();
            // The like is pressed right after the payment, before any frame runs.
            Hud.LikeButton.onClick.Invoke();
            GameWorld.Step(120);
            Assert.True(Hud.RecordHudScreen.CompletePay);
            Assert.Equal(0, Data.UserCommonInfo.GA3);
            Assert.Equal("1", Hud.LikeText.text);
            Assert.False(Hud.LikeButton.interactable);
            Assert.Equal("1", Hud.WatchedCountText.text);
            var row = DynamoRow(first, "level_002").user_stat_info_list[0];
            // The like and the watch are both counted on the record owner's DynamoDB row.
            Assert.Equal(1, row.like);
            Assert.Equal(1, row.watch);
            Assert.True(Replay.getCurrentPosition() > 0);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void A_like_whose_record_key_has_changed_is_refused_and_the_like_button_comes_back()
        {
            BootToMenu();
            PlayAndWinLevel2();
            SaveAndUpload(2);
            string failure = null;

            // The key differs from the one the row keeps, so the conditional update is refused and
            // like stays 0.
            GameWorld.Publish(new DynamoDB_IncreaseLike { StageId = "level_002", PlayFabId = Data.UserCommonInfo.PlayFabId, ReplayS3Key = "an-older-record", SuccessCallback = s => { }, FailureCallback = f => failure = f });
            GameWorld.StepUntil(() => failure != null);

            Assert.StartsWith("ConditionalCheckFailedException", failure);
            Assert.Equal(0, DynamoRow(Data.UserCommonInfo.PlayFabId, "level_002").user_stat_info_list[0].like);
        }

        // Each level's data names its demo (TIIReplaySuff), the record shipped under t3stagereplay: in level 55 the snail rolls
        // along the drawn line through the stars to the stone, where the demo waits to be paid for.
        [Fact]
        public void The_huds_tutorial_replay_button_plays_the_levels_shipped_demo_frame_by_frame()
        {
            // Index 54 is level_055.
            Playing.StartLevel(54, skill: MainObjectSkillType.MoveForward);

            Playing.View<GameHudScreenView>().RecordButton.onClick.Invoke();
            GameWorld.StepUntil(() => Replay.getCurrentAction() == ActionMode.PLAY);

            var info = RecordPlayService.Instance.ReplayInfo;
            Assert.Equal("PogoTutorial", info.PlayFabId);
            Assert.Equal("level_055", info.StageId);
            Assert.True(info.IsNonFreeTutorial);
            Assert.True(Hud.RecordHudScreen.IsTutorial);
            Assert.Equal(1, Hud.RecordHudScreen.NeedTicket);
            Assert.Equal(50, Replay.getMaxPositions());
            var ball = Replay.marked.Single(m => m.name == "Ball").clone.transform;
            GameWorld.StepUntil(() => Replay.getCurrentPosition() == 10);
            Assert.Equal(-4.5f, ball.position.x, 2);
            Assert.Equal(1.5f, ball.position.y, 2);
            // The non-free demo stops paused at 44, six short of its 50 positions, waiting for the
            // payment.
            GameWorld.StepUntil(() => Replay.getCurrentAction() == ActionMode.PAUSED);
            Assert.Equal(44, Replay.getCurrentPosition());
            Assert.Equal(6.5f, ball.position.x, 2);
            Assert.Equal(-1f, ball.position.y, 2);
            Assert.True(GameWorld.Errors.Count == 0, string.Join("\n", GameWorld.Errors));
        }

        // A pre-tutorial level's demo (tutorialstagereplay) is free: it plays to its end and again.
        [Fact]
        public void A_pre_tutorial_levels_replay_button_plays_its_free_demo_to_the_end_and_again()
        {
            GameWorld.BootToMenu();
            GameWorld.Step(5);
            GameWorld.Publish(new RequestMapScreenCommand { ScreenType = typeof(GamePlayScreenViewModel) });
            GameWorld.Publish(new RequestMenuScreenCommand { ScreenType = typeof(GameHudScreenViewModel) });
            // A Tutorial-type level 3 takes the free demo from tutorialstagereplay.
            GameWorld.Publish(new SubmitSelectedLevelID { SelectedLevelID = 3, SelectedLevelType = LevelType.Tutorial });
            GameWorld.Publish(new RequestLoadCurrentLevelCommand());
            GameWorld.Step(120);

            Playing.View<GameHudScreenView>().RecordButton.onClick.Invoke();
            GameWorld.StepUntil(() => Hud.RecordHudScreen.PlayComplete);

            Assert.False(RecordPlayService.Instance.ReplayInfo.IsNonFreeTutorial);
            Assert.True(Hud.RecordHudScreen.CompletePay);
            Assert.Equal(34, Replay.getMaxPositions());
            var ball = Replay.marked.Single(m => m.name == "Ball").clone.transform;
            // the snail ran along the stars' row from the right and down to the stone at (-7, 1)
            Assert.Equal(28, Replay.getCurrentPosition());
            Assert.Equal(-6.81f, ball.position.x, 2);
            Assert.Equal(1.05f, ball.position.y, 2);
            // A free demo replays from the start, with the ball back at its first x.
            GameWorld.StepUntil(() => Replay.getCurrentAction() == ActionMode.PLAY && Replay.getCurrentPosition() == 3);
            Assert.Equal(6.5f, ball.position.x, 2);
            Assert.True(GameWorld.Errors.Count == 0, string.Join("\n", GameWorld.Errors));
        }

        [Fact]
        public void A_stage_no_one_has_a_record_of_tells_the_player_there_is_no_replay()
        {
            BootToMenu();
            PlayAndWinLevel2();
            string notice = null;
            // The subscription is made before the request, so the notice cannot be missed.
            uFrame.Kernel.uFrameKernel.EventAggregator.GetEvent<Noti_PostNotification>().Subscribe(n => notice = n.Content);

            // No record exists under this stage and PlayFab ID.
            RecordUIManager.Instance.EnterRe_Play(typeof(LeaderboardScreenViewModel), "level_005", "5EED00000000FFFF", "a-key");
            GameWorld.StepUntil(() => notice != null);

            Assert.Equal("Noti/LOC_Noti_Replay_Not_Exist", notice);
            Assert.False(RecordPlayService.Instance.isPlaying);
            Assert.True(GameWorld.Errors.Count == 0, string.Join("\n", GameWorld.Errors));
        }
    }
}
