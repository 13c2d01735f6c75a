// Playing a level and starting it from the start panel: the level built from its data, drawing, the snail, the end.
using System.Linq;
using RenleDor.AEX;
using UnityEngine;
using Xunit;

namespace AEX.Tests
{
    public class PlayTests
    {
        /// <summary>
        /// Shortcut to the DataService singleton whose user and stage data the tests set up and
        /// check.
        /// </summary>
        static DataService Data { get { return DataService.instance; } }

        [Fact]
        public void The_start_panels_play_button_spends_a_life_and_builds_the_level_under_the_game_hud()
        {
            var game = Playing.StartLevel(0);
            GameWorld.Step(5);

            // Starting level 0 through the start panel spent one life, leaving 14.
            Assert.Equal(14, Data.UserCommonInfo.Physical);
            Assert.Equal(typeof(GameHudScreenViewModel), GameWorld.Resolve<MenuService>().MenuRoot.CurrentScreenType);
            // The two roots show different screens at once: the menu root the HUD and the map root
            // the play screen.
            Assert.Equal(typeof(GamePlayScreenViewModel), GameWorld.Resolve<MapService>().MapRoot.CurrentScreenType);
            Assert.IsType<Running>(game.GameFlowState);
            // Level 0's data gives one target, three stars, the snail at (-6, 3) and a wood gizmo
            // under WorldObjectsContainer.
            Assert.Equal("level_001", game.StageInfo.StageId);
            Assert.Single(game.Targets);
            Assert.Equal(3, game.Collectables.Count);
            Assert.Equal(new Vector3(-6f, 3f, 0f), Playing.View<MainObjectView>().transform.position);
            Assert.NotNull(GameObject.Find("WorldObjectsContainer/GizmoWood"));
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void With_no_life_left_the_play_button_starts_nothing()
        {
            GameWorld.BootToMenu();
            GameWorld.Step(5);
            // Lives are emptied after the boot and before the panel opens, so the panel is opened
            // with none left.
            Data.UserCommonInfo.Physical = 0;
            Playing.OpenStartPanel(0);

            Playing.View<StartScreenView>().PlayButton.onClick.Invoke();
            GameWorld.Step(5);

            Assert.Null(Playing.View<GameView>());
            Assert.NotEqual(typeof(GameHudScreenViewModel), GameWorld.Resolve<MenuService>().MenuRoot.CurrentScreenType);
            // Clicking play with no life leaves the count at 0 and builds no GameView.
            Assert.Equal(0, Data.UserCommonInfo.Physical);
        }

        [Fact]
        public void The_start_panels_close_goes_back_to_the_main_screen()
        {
            GameWorld.BootToMenu();
            GameWorld.Step(5);
            // Level 0 is marked Clear before level 1's start panel is opened, and the panel comes
            // with the leaderboard screen active, which closing hides again.
            Data.StageInfoList[0].StageStatus = StageStatus.Clear;
            Playing.OpenStartPanel(1);
            Assert.True(Playing.Screen<LeaderboardScreenViewModel>().IsActive);

            Playing.View<StartScreenView>().CloseButton.onClick.Invoke();
            GameWorld.Step(5);

            Assert.Equal(typeof(MainScreenViewModel), GameWorld.Resolve<MenuService>().MenuRoot.CurrentScreenType);
            Assert.False(Playing.Screen<LeaderboardScreenViewModel>().IsActive);
            Assert.Null(Playing.View<GameView>());
        }

        [Fact]
        public void Drawing_a_free_line_makes_a_live_line_path_counts_a_step_and_readies_the_next_path()
        {
            var game = Playing.StartLevel(0);

            // The line runs from (-6, 1) to (4, -1), so its midpoint (-1, 0) must hit a collider
            // once the path is live.
            Playing.DrawLine(new Vector2(-6f, 1f), new Vector2(4f, -1f));

            var path = game.PlayerGenerateds.First();
            Assert.IsType<Live>(path.State);
            Assert.Equal(PathObjectType.Line, path.PathObjectType);
            Assert.Equal(1, game.CurrentStep);
            // One step drawn out of level 0's three leaves RemainStep at 2.
            Assert.Equal(2, game.RemainStep);
            // The last entry in PlayerGenerateds is a path already made ready for the next stroke
            // but not yet live, so it is Dead.
            Assert.IsType<Dead>(game.PlayerGenerateds.Last().State);
            Assert.NotNull(Physics2D.OverlapPoint(new Vector2(-1f, 0f)));
            Assert.Empty(GameWorld.Errors);
        }
    
        [Fact]
        public void A_star_the_snail_meets_is_picked_up_counted_and_flown_to_the_hud()
        {
            var game = Playing.StartLevel(0);
            var stars = Object.FindObjectsOfType<CollectableObjectView>();

            // Stars come from FindObjectsOfType, so the test uses whichever stars sit first and
            // second in that array.
            Playing.BallMeets(stars[0]);
            // met again once picked (its collider off): no second star
            Playing.BallMeets(stars[0]);
            Playing.BallMeets(stars[1]);

            // Two of the three stars are picked, leaving one collectable in the game.
            Assert.Equal(2, game.CurrentStar);
            Assert.Single(game.Collectables);
            GameWorld.Step(150);
            // The HUD's count reaches 2 only after the stars' flight, hence the 150 frames stepped
            // first.
            Assert.Equal(2, Playing.Screen<GameHudScreenViewModel>().StarCount);
            Assert.False(stars[0].gameObject.activeSelf);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_snail_reaching_the_target_wins_the_level_into_the_collecting_game()
        {
            var game = Playing.StartLevel(0);

            Playing.BallMeets(Playing.View<TargetObjectView>());

            Assert.Empty(game.Targets);
            Assert.IsType<CollectingGame>(game.GameFlowState);
            // Reaching the target marks the snail as over and raises the fever level to 1 as the
            // game enters the collecting phase.
            Assert.True(game.MainObject.is_over);
            Assert.Equal(1, game.FeverLevel);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_collecting_game_sprays_the_gains_a_tap_flies_them_home_and_their_coins_and_power_are_kept()
        {
            var game = Playing.StartLevel(0);
            // Gold is read before the win so the rise can be checked against the coins gained.
            int gold = Data.UserCommonInfo.Gold;
            Playing.BallMeets(Playing.View<TargetObjectView>());
            // The wait ends when the gains start flying on their own; by then one gain object
            // exists for each loot key.
            GameWorld.StepUntil(() => game.gainobjects_begin_auto_fly);
            Assert.Equal(game.LootKeyList.Count, game.GainObjects.Count);

            Playing.Tap(Playing.View<GainObjectView>().transform.position);
            // Stepping runs until the game reaches Won, then 30 more frames before the stored
            // values are read.
            GameWorld.StepUntil(() => game.GameFlowState is Won);
            GameWorld.Step(30);

            Assert.Empty(game.GainObjects);
            Assert.True(game.Gains.GainCoins > 0);
            Assert.Equal(gold + game.Gains.GainCoins, Data.UserCommonInfo.Gold);
            // GBPower is compared with the power gained alone, not with an earlier value plus the
            // gain.
            Assert.Equal(game.Gains.GainPropBPower, Data.UserCommonInfo.GBPower);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void A_won_level_scores_keeps_its_best_run_unlocks_the_next_and_shows_the_win_screen()
        {
            var game = Playing.StartLevel(0);

            Playing.WinLevel();

            // The first entry of stage 0's UserStatInfoList is taken as the kept best run, and its
            // score must equal the game's total score.
            var best = Data.StageInfoList[0].UserStatInfoList[0];
            Assert.Equal(3, Data.StageInfoList[0].MaxStar);
            Assert.Equal(game.gameStatistics.total_score, best.CurrentScore);
            Assert.True(best.CurrentScore > 0);
            // The next stage's status becomes 1 after the win.
            Assert.Equal(1, Data.StageInfoList[1].StageStatus);
            var board = Playing.Screen<LeaderboardScreenViewModel>();
            // The win screen is shown inside the leaderboard screen and carries the game's three
            // stars and the kept score.
            Assert.Equal(typeof(WinScreenViewModel), board.CurrentScreenType);
            Assert.True(board.WinScreen.IsActive);
            Assert.Equal(3, board.WinScreen.GameStar);
            Assert.Equal(best.CurrentScore, board.WinScreen.GameScore);
            Assert.Empty(GameWorld.Errors);
        }

        // Level 31's five steps used up, each path a short line of its own.
        static void UseSteps(GameViewModel game, int count)
        {
            // The loop starts from CurrentStep, so a later call with a larger count draws only the
            // missing strokes; each stroke runs from x -6 to -2 at y = 2 - 0.6 i, e.g. from 0 to 5
            // at y 2, 1.4, 0.8, 0.2 and -0.4.
            for (int i = game.CurrentStep; i < count; i++) Playing.DrawLine(new Vector2(-6f, 2f - i * 0.6f), new Vector2(-2f, 2f - i * 0.6f));
        }

        [Fact]
        public void Past_the_levels_steps_the_next_path_waits_for_steps_to_be_bought()
        {
            var game = Playing.StartLevel(30);
            UseSteps(game, 5);
            // With level 30's five steps used, nothing is left and the HUD shows "0".
            Assert.Equal(0, game.RemainStep);
            Assert.Equal("0", Playing.View<GameHudDataView>().StepInfoText.text);

            // This sixth stroke, at y 2 from x 2 to 6, has no step left to use.
            Playing.DrawLine(new Vector2(2f, 2f), new Vector2(6f, 2f));

            // The game waits in BuyStep with time stopped, and the waiting stroke is not yet a
            // live path: five live paths, one per step used.
            Assert.IsType<BuyStep>(game.GameFlowState);
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(5, game.PlayerGenerateds.Count(p => p.State is Live));
            var steps = Playing.Screen<GameHudScreenViewModel>().StepScreen;
            Assert.True(steps.IsActive);
            // The step screen is opened with 5 as its first offer, StepGD1.
            Assert.Equal(5, steps.StepGD1);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void Buying_steps_with_diamonds_makes_the_waiting_path_and_the_next_strokes_draw_with_the_rest()
        {
            var game = Playing.StartLevel(30);
            UseSteps(game, 5);
            Playing.DrawLine(new Vector2(2f, 2f), new Vector2(6f, 2f));
            // Diamonds are read before buying so the price can be checked.
            int diamonds = Data.UserCommonInfo.Diamond;

            Playing.View<StepScreenView>().BuyButtons[0].onClick.Invoke();
            GameWorld.Step(5);

            Assert.IsType<Running>(game.GameFlowState);
            // The first buy button costs 5 diamonds and buys 5 steps.
            Assert.Equal(diamonds - 5, Data.UserCommonInfo.Diamond);
            // The waiting stroke becomes the sixth live path and uses one bought step, so 5 bought
            // leaves 4 extra.
            Assert.Equal(6, game.PlayerGenerateds.Count(p => p.State is Live));
            Assert.Equal(5, game.total_buy_step);
            Assert.Equal(4, game.RemainExtraStep);
            // The HUD's step text is checked after 70 frames, when it reads "4".
            GameWorld.Step(70);
            Assert.Equal("4", Playing.View<GameHudDataView>().StepInfoText.text);
            // Two more strokes use two extra steps: 8 live paths and 4 - 2 = 2 left, with the game
            // still running.
            Playing.DrawLine(new Vector2(2f, 1f), new Vector2(6f, 1f));
            Playing.DrawLine(new Vector2(2f, 0f), new Vector2(6f, 0f));

            Assert.IsType<Running>(game.GameFlowState);
            Assert.Equal(8, game.PlayerGenerateds.Count(p => p.State is Live));
            Assert.Equal(2, game.RemainExtraStep);
            Assert.Equal("2", Playing.View<GameHudDataView>().StepInfoText.text);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void Short_of_diamonds_the_buy_tip_opens_and_nothing_is_paid()
        {
            var game = Playing.StartLevel(30);
            UseSteps(game, 5);
            Playing.DrawLine(new Vector2(2f, 2f), new Vector2(6f, 2f));
            // Diamonds are set to 4, one short of the 5 that the first buy button takes.
            Data.UserCommonInfo.Diamond = 4;

            Playing.View<StepScreenView>().BuyButtons[0].onClick.Invoke();
            GameWorld.Step(5);

            // Short of diamonds, the buy tip opens, nothing is taken, and the game stays in
            // BuyStep with no extra step.
            Assert.True(Playing.Screen<BuyTipScreenViewModel>().IsActive);
            Assert.Equal(4, Data.UserCommonInfo.Diamond);
            Assert.IsType<BuyStep>(game.GameFlowState);
            Assert.Equal(0, game.RemainExtraStep);
        }

        [Fact]
        public void Giving_up_the_purchase_drops_the_waiting_path_and_plays_on()
        {
            var game = Playing.StartLevel(30);
            UseSteps(game, 5);
            Playing.DrawLine(new Vector2(2f, 2f), new Vector2(6f, 2f));

            // Closing the step screen gives up the purchase without buying.
            Playing.View<StepScreenView>().CloseButton.onClick.Invoke();
            GameWorld.Step(5);

            Assert.IsType<Running>(game.GameFlowState);
            Assert.False(Playing.Screen<GameHudScreenViewModel>().StepScreen.IsActive);
            // Still five live paths, and the last entry is Dead, so the waiting stroke was
            // dropped.
            Assert.Equal(5, game.PlayerGenerateds.Count(p => p.State is Live));
            Assert.IsType<Dead>(game.PlayerGenerateds.Last().State);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void A_skins_extra_step_is_used_once_the_levels_own_are_gone()
        {
            GameWorld.BootToMenu();
            // The skin is set after the boot and before the level starts without a new boot, so
            // the level is built with skin 2.
            Data.UserCommonInfo.SnailSkin = 2;
            var game = Playing.StartLevel(30, boot: false);
            Assert.Equal(1, game.RemainExtraStep);
            // Skin 2 gives one extra step, so level 30's five own steps and that one show "6".
            Assert.Equal("6", Playing.View<GameHudDataView>().StepInfoText.text);

            // Six strokes use the five own steps and then the extra one, and the game stays
            // Running instead of going to BuyStep.
            UseSteps(game, 6);

            Assert.IsType<Running>(game.GameFlowState);
            Assert.Equal(6, game.CurrentStep);
            Assert.Equal(0, game.RemainStep + game.RemainExtraStep);
        }

        [Fact]
        public void A_path_is_no_longer_than_the_line_length_of_the_players_grade_and_skin()
        {
            GameWorld.BootToMenu();
            Data.UserCommonInfo.SnailSkin = 1;
            var game = Playing.StartLevel(0, boot: false);
            // With skin 1 on level 0 the line limit is 22, compared to three decimal places.
            Assert.Equal(22f, game.LineLimitLength, 3);

            // The zigzag's segments add up to 12 + 2 + 12 + 2 + 12 = 40 units, well past the 22
            // limit, so the path is cut short.
            Playing.DrawLine(new Vector2(-6f, 2f), new Vector2(6f, 2f), new Vector2(6f, 0f), new Vector2(-6f, 0f), new Vector2(-6f, -2f), new Vector2(6f, -2f));

            var path = game.PlayerGenerateds.First();
            Assert.IsType<Live>(path.State);
            // The kept path is between 20 and 22 units long, no longer than the limit.
            Assert.InRange(path.PathObjectLength, 20f, 22f);
        }

        [Fact]
        public void A_double_tap_on_a_path_deletes_it()
        {
            var game = Playing.StartLevel(30);
            Playing.DrawLine(new Vector2(-6f, 1f), new Vector2(-2f, 1f));
            var path = game.PlayerGenerateds.First();

            // (-4, 1) is the midpoint of the line drawn from (-6, 1) to (-2, 1).
            Playing.DoubleTap(new Vector2(-4f, 1f));
            GameWorld.Step(5);

            Assert.DoesNotContain(path, game.PlayerGenerateds);
            // No collider is left at the tapped point once the path is deleted.
            Assert.Null(Physics2D.OverlapPoint(new Vector2(-4f, 1f)));
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void A_closed_stroke_makes_a_solid_that_a_quick_stroke_across_cuts_in_two()
        {
            var game = Playing.StartLevel(30);
            // The stroke traces the rectangle from (-6, 2) to (-3, -1) and ends at (-6, 1.8), 0.2
            // from its start, which closes it into a solid.
            Playing.DrawLine(new Vector2(-6f, 2f), new Vector2(-3f, 2f), new Vector2(-3f, -1f), new Vector2(-6f, -1f), new Vector2(-6f, 1.8f));
            var solid = game.PlayerGenerateds.First();
            Assert.Equal(PathObjectType.Solid, solid.PathObjectType);
            // (-4.5, 0.5) is the rectangle's centre, so a collider there shows the solid is filled
            // and not just an outline.
            Assert.NotNull(Physics2D.OverlapPoint(new Vector2(-4.5f, 0.5f)));

            // The swipe at y 0.5 runs from x -6.6 to -2, past both sides of the solid, which spans
            // x -6 to -3.
            Playing.Swipe(new Vector2(-6.6f, 0.5f), new Vector2(-2f, 0.5f));

            Assert.DoesNotContain(solid, game.PlayerGenerateds);
            var pieces = game.PlayerGenerateds.Where(p => p.PathObjectType == PathObjectType.Solid).ToList();
            Assert.Equal(2, pieces.Count);
            // The two pieces lie above and below the cut at y 0.5, within 0.01.
            Assert.Contains(pieces, p => p.CurrentPath.All(v => v.y >= 0.49f));
            Assert.Contains(pieces, p => p.CurrentPath.All(v => v.y <= 0.51f));
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void A_quick_stroke_across_a_line_cuts_it_in_two_and_is_no_path_itself()
        {
            var game = Playing.StartLevel(30);
            Playing.DrawLine(new Vector2(-5f, 2f), new Vector2(-5f, -2f));
            var line = game.PlayerGenerateds.First();

            // The horizontal swipe at y 0 from x -6 to -4 crosses the vertical line at (-5, 0).
            Playing.Swipe(new Vector2(-6f, 0f), new Vector2(-4f, 0f));

            Assert.DoesNotContain(line, game.PlayerGenerateds);
            // Only paths with points are counted, so an empty entry such as the path readied for
            // the next stroke is left out.
            var pieces = game.PlayerGenerateds.Where(p => p.CurrentPath.Count > 0).ToList();
            Assert.Equal(2, pieces.Count);
            Assert.All(pieces, p => Assert.Equal(PathObjectType.Line, p.PathObjectType));
            // cut where the stroke crossed it: an upper half and a lower one
            Assert.Contains(pieces, p => p.CurrentPath.Max(v => v.y) > 1.9f && p.CurrentPath.Min(v => v.y) > -0.3f);
            Assert.Contains(pieces, p => p.CurrentPath.Min(v => v.y) < -1.9f && p.CurrentPath.Max(v => v.y) < 0.3f);
            // The cut keeps CurrentStep at 1: only the first line used a step.
            Assert.Equal(1, game.CurrentStep);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void A_long_tap_grows_a_circle_that_is_made_a_round_solid_where_the_finger_lifts()
        {
            var game = Playing.StartLevel(30);
            var view = Playing.View<GameView>();
            var at = new Vector2(3f, 1f);
            // A finger gesture at the world point is built, and the touch start is raised through
            // EasyTouch before GameView's long-tap handlers are called directly.
            var g = Playing.Finger(at);
            HedgehogTeam.EasyTouch.EasyTouch.RaiseTouchStart(g);
            GameWorld.Step();

            view.On_LongTapStart(g);
            // Thirty frames pass between the long tap's start and its end, giving the circle time
            // to grow.
            GameWorld.Step(30);
            view.On_LongTap(g);
            view.On_LongTapEnd(g);
            HedgehogTeam.EasyTouch.EasyTouch.RaiseTouchUp(g);
            GameWorld.Step(5);

            var circle = game.PlayerGenerateds.First();
            Assert.IsType<Live>(circle.State);
            Assert.Equal(PathObjectType.Solid, circle.PathObjectType);
            // The circle's centre must lie within 0.01 of the point where the finger was held.
            Assert.InRange(Vector2.Distance(at, circle.CircleCentre), 0f, 0.01f);
            // its body stands where it is drawn: a double tap there deletes it
            Playing.DoubleTap(at);
            Assert.DoesNotContain(circle, game.PlayerGenerateds);
            // Deleting the circle does not give its step back: CurrentStep stays 1.
            Assert.Equal(1, game.CurrentStep);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void Two_fingers_spread_a_rectangle_made_a_solid_when_they_lift()
        {
            var game = Playing.StartLevel(30);
            var view = Playing.View<GameView>();
            // Finger positions are written into EasyTouchEx's array in screen space, while the
            // gesture itself only carries a touch count of 2.
            var fingers = HedgehogTeam.EasyTouch.EasyTouchEx.instance.fingerPositions;
            var g = new HedgehogTeam.EasyTouch.Gesture { touchCount = 2 };
            var first = Playing.Finger(new Vector2(-1f, 0f));
            fingers[0] = first.position;
            fingers[1] = Playing.ToScreen(new Vector2(1f, 1f));
            HedgehogTeam.EasyTouch.EasyTouch.RaiseTouchStart(first);
            GameWorld.Step();

            view.On_TouchStart2Fingers(g);
            // The second finger moves from (1, 1) to (2, 1.5) before the fingers lift, so the
            // rectangle spans (-1, 0) to (2, 1.5).
            fingers[1] = Playing.ToScreen(new Vector2(2f, 1.5f));
            view.On_TouchDown2Fingers(g);
            GameWorld.Step();
            view.On_TouchUpFirst2Fingers(g);
            view.On_TouchUpSecond2Fingers(g);
            HedgehogTeam.EasyTouch.EasyTouch.RaiseTouchUp(first);
            GameWorld.Step(5);

            var rect = game.PlayerGenerateds.First();
            Assert.IsType<Live>(rect.State);
            Assert.Equal(PathObjectType.Solid, rect.PathObjectType);
            // Lifting both fingers leaves rectangle mode.
            Assert.False(game.CreateRectMode);
            // (0.5, 0.75) is the rectangle's centre, halfway between (-1, 0) and (2, 1.5).
            Assert.NotNull(Physics2D.OverlapPoint(new Vector2(0.5f, 0.75f)));
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_black_hole_takes_the_snail_to_a_bonus_stage_whose_rewards_are_given_when_its_time_is_up()
        {
            // a skill snail stands in for the normal ball (GameView.SwitchMainObjectSkillExecuted)
            var game = Playing.StartLevel(39, skill: MainObjectSkillType.MoveForward);
            var blackHole = GameObject.Find("WorldObjectsContainer/GizmoBlackHole");

            Playing.BallMeets(blackHole.transform);
            // Ninety frames pass before the bonus stage, its screen and its background effect are
            // checked.
            GameWorld.Step(90);
            Assert.IsType<BlackHoleStage>(game.GameFlowState);
            Assert.True(Playing.Screen<BlackHoleScreenViewModel>().IsActive);
            Assert.True(Playing.View<GamePlayScreenView>().BGPS.gameObject.activeSelf);
            Assert.Equal(2, game.bh_reward_count);
            // The reward objects are found by name: instances that Unity copies get a "(Clone)"
            // suffix, and these also start with "Reward_".
            var rewards = Object.FindObjectsOfType<Transform>().Where(t => t.name.StartsWith("Reward_") && t.name.EndsWith("(Clone)")).ToList();
            var u = Data.UserCommonInfo;
            // A reward may raise any of these five counts, so their sum is recorded and later
            // checked for a rise of 2.
            int owned = u.Diamond + u.GA3 + u.GB3 + u.GC3 + u.Physical;
            foreach (var reward in rewards) Playing.BallMeets(reward);
            Assert.Equal(2, game.bh_reward_getted.Count);

            // Stepping runs until the game is running again, for at most 600 frames, then 180 more
            // before checking.
            GameWorld.StepUntil(() => game.GameFlowState is Running, 60 * 10);
            GameWorld.Step(60 * 3);
            // the time-up gives the rewards and restarts the level once
            Assert.Equal(owned + 2, u.Diamond + u.GA3 + u.GB3 + u.GC3 + u.Physical);
            Assert.IsType<Running>(game.GameFlowState);
            Assert.True(game.IsFromRestart);
            Assert.True(Playing.Screen<GameHudScreenViewModel>().IsActive);
            // Once used, level 39 no longer has a black hole.
            Assert.False(BlackHoleDataManager.Instance.GetHaveBlackHold(39));
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void A_level_loaded_for_a_replay_adds_its_prohibited_zones_and_clearing_empties_the_container()
        {
            Playing.StartLevel(0);
            // The level manager's root is resolved by its registered name.
            var root = GameWorld.Resolve<LevelManagerViewModel>("LevelManagerRoot");
            var container = Playing.View<LevelManagerView>().LevelContainer;

            // The replay load is sent straight into the root's command stream, and the prohibited
            // zone is found at once, with no frame stepped.
            root.LoadCurrentLevelForReplay.OnNext(new LoadCurrentLevelForReplayCommand { StageId = "level_001" });
            Assert.NotNull(container.Find("ProhibitedZone"));

            root.ExecuteClearLevelContainer();
            GameWorld.Step();
            // The container's child count is read one frame after clearing.
            Assert.Equal(0, container.childCount);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_skill_picked_on_the_start_panel_goes_into_the_levels_mechanism_and_the_hud()
        {
            GameWorld.BootToMenu();
            GameWorld.Step(5);
            // Skill id 1 is added to the owned skills so the panel's skill button has one to
            // select.
            Data.UserCommonInfo.OwnSkillIdArray.Add(1);
            Playing.OpenStartPanel(0);
            var panel = Playing.View<StartScreenView>();

            panel.SkillButton.onClick.Invoke();
            Assert.Equal(1, panel.StartScreen.SelectSkill);
            panel.PlayButton.onClick.Invoke();
            GameWorld.Step(5);

            // Selected skill 1 reaches the level as Jump, active in the mechanism and shown on the
            // HUD.
            Assert.Equal(MainObjectSkillType.Jump, Playing.Game.Mechanism.MainObjectSkillType);
            Assert.True(Playing.Game.Mechanism.IsActiveSkill);
            Assert.Equal(MainObjectSkillType.Jump, Playing.Screen<GameHudScreenViewModel>().SkillType);
            panel.SkillButton.onClick.Invoke();
            // A second click on the skill button sets the selection back to 0.
            Assert.Equal(0, panel.StartScreen.SelectSkill);
        }

        [Fact]
        public void The_snail_of_a_level_starts_awake_facing_the_world_and_rolls_with_it()
        {
            var game = Playing.StartLevel(0);
            var snail = Playing.View<MainObjectView>();

            Assert.IsType<MainObject_Normal>(game.MainObject.Status);
            // A normal snail's body is not kinematic, so physics moves it from the start.
            Assert.False(snail.Body.isKinematic);
            // A positive x scale on the in-game snail is the facing checked here.
            Assert.True(snail.SnailInGameVC.transform.localScale.x > 0f);
            Assert.Equal(new Vector3(-6f, 3f, 0f), game.MainObject.Position);

            // Turning to a ball enables the ball's sprite and sets the flag that records the turn.
            game.MainObject.ExecuteAnim_ToBall();
            Assert.True(snail.BallTran.GetComponent<SpriteRenderer>().enabled);
            Assert.True(game.MainObject.had_turn_to_ball_already);
        }

        [Fact]
        public void The_snail_of_a_pre_tutorial_level_sleeps_until_woken()
        {
            GameWorld.BootToMenu();
            GameWorld.Step(5);
            // The level is loaded by publishing the three commands by hand, with level 0 marked as
            // a tutorial level, instead of through the start panel.
            GameWorld.Publish(new RequestMapScreenCommand { ScreenType = typeof(GamePlayScreenViewModel) });
            GameWorld.Publish(new SubmitSelectedLevelID { SelectedLevelID = 0, SelectedLevelType = LevelType.Tutorial });
            GameWorld.Publish(new RequestLoadCurrentLevelCommand());
            var game = Playing.Game;

            Assert.IsType<MainObject_Silent>(game.MainObject.Status);
            // A silent snail's body is kinematic, so physics does not move it until it is set back
            // to normal.
            Assert.True(Playing.View<MainObjectView>().Body.isKinematic);
            game.MainObject.MainObjectStatusToNormal.OnNext(new MainObjectStatusToNormalCommand());
            Assert.False(Playing.View<MainObjectView>().Body.isKinematic);
        }

        [Fact]
        public void The_levels_wood_is_built_from_its_data_in_the_chapters_skin()
        {
            Playing.StartLevel(0);

            var wood = GameObject.Find("WorldObjectsContainer/GizmoWood").GetComponent<sylalia.GizmoWood>();
            // Level 0's wood is built with four vertices and the GARBAGE skin, and its collider
            // covers (2, -4).
            Assert.Equal(4, wood.VertexGroup.childCount);
            Assert.Equal(sylalia.GizmoWoodSkin.GARBAGE, wood.currentSkin);
            Assert.Same(wood.GetComponent<Collider2D>(), Physics2D.OverlapPoint(new Vector2(2f, -4f)));
            // The wood's LevelName is "Level_001", with a capital L, while the stage id is
            // "level_001".
            Assert.Equal("Level_001", wood.GetComponent<GizmoWoodView>().GizmoWood.LevelName);
        }

        [Fact]
        public void Reaching_the_target_raises_the_fever_and_shows_a_combo_for_its_time()
        {
            var game = Playing.StartLevel(0);

            Playing.BallMeets(Playing.View<TargetObjectView>());

            var combo = game.ComboCollection.Single();
            Assert.Equal(1, combo.Level);
            // The combo's duration is read from the ComboTable row picked by the size of the
            // mechanism's PropB and its "intensity_second" column.
            Assert.Equal((float)Data.GeneralInfo.ComboTable[DataService.PropSizeList[game.Mechanism.PropB]]["intensity_second"], combo.LastSecond);
            Assert.Single(game.FeverLevelIncreaseTime);
            // The frames stepped are the combo's seconds times 60, rounded up, plus 30; e.g. 2.5
            // seconds gives 150 + 30 = 180 frames, after which the combo is gone.
            GameWorld.Step(Mathf.CeilToInt(combo.LastSecond * 60) + 30);
            Assert.Empty(game.ComboCollection);
        }

        [Fact]
        public void The_uis_requests_reach_the_game_being_played()
        {
            var game = Playing.StartLevel(0);

            GameWorld.Publish(new RequestPauseGameCommand());
            // Each request changes the game's state as soon as it is published, without a frame
            // stepped.
            Assert.IsType<Paused>(game.GameFlowState);
            GameWorld.Publish(new RequestResumeGameCommand());
            Assert.IsType<Running>(game.GameFlowState);
            GameWorld.Publish(new RequestPlaybackStartCommand());
            Assert.IsType<PlaybackPlaying>(game.PlaybackState);
            GameWorld.Publish(new RequestEndGameCommand());
            Assert.IsType<Finished>(game.GameFlowState);
            // One frame after the game ends, its GameView is gone.
            GameWorld.Step();
            Assert.Null(Playing.View<GameView>());
        }

        [Fact]
        public void A_tap_on_a_hot_area_uses_the_snails_skill_which_then_cools_down()
        {
            GameWorld.BootToMenu();
            GameWorld.Step(5);
            // Owning skill 2 and selecting it on level 30's panel gives a MoveForward snail.
            Data.UserCommonInfo.OwnSkillIdArray.Add(2);
            Playing.OpenStartPanel(30);
            var panel = Playing.View<StartScreenView>();
            panel.SkillButton.onClick.Invoke();
            panel.PlayButton.onClick.Invoke();
            // 120 frames are stepped so the game is built before the snail is checked.
            GameWorld.Step(120);
            var game = Playing.Game;
            Assert.IsType<MainObject_SkillMoveForwardViewModel>(game.MainObject);
            var snail = Playing.View<MainObjectView>();
            // A known starting velocity of (2, 0) lets each skill's push be read off exactly.
            snail.Body.velocity = new Vector2(2f, 0f);
            var hotArea = GameWorld.Resolve<MapService>().MapRoot.HotArea;
            Assert.IsType<HotArea_CD_Ready>(hotArea.CoolDownStatus);

            Playing.Tap(GameObject.Find("HotAreas_LeftSprite").transform.position);
            // The left hot area's tap raises x from 2 to 7 and starts the cooldown.
            Assert.Equal(new Vector2(7f, 0f), snail.Body.velocity);
            Assert.IsType<HotArea_CD_Waiting>(hotArea.CoolDownStatus);

            // A tap on the right area during the cooldown leaves the velocity at (7, 0).
            Playing.Tap(GameObject.Find("HotAreas_RightSprite").transform.position);
            Assert.Equal(new Vector2(7f, 0f), snail.Body.velocity);
            // After 70 frames the cooldown is over and the hot area is ready again.
            GameWorld.Step(70);
            Assert.IsType<HotArea_CD_Ready>(hotArea.CoolDownStatus);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void A_hot_area_tap_of_the_jump_skill_pushes_the_snail_up_by_the_skill_tables_force()
        {
            Playing.StartLevel(54, skill: MainObjectSkillType.Jump);
            var snail = Playing.View<MainObjectView>();
            snail.Body.velocity = new Vector2(2f, 0f);

            Playing.Tap(GameObject.Find("HotAreas_LeftSprite").transform.position);

            // The jump keeps x at 2 and sets y from 0 to 5.
            Assert.Equal(new Vector2(2f, 5f), snail.Body.velocity);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void A_hot_area_tap_of_the_drop_skill_pushes_the_snail_down_by_the_skill_tables_force()
        {
            Playing.StartLevel(54, skill: MainObjectSkillType.Drop);
            var snail = Playing.View<MainObjectView>();
            snail.Body.velocity = new Vector2(2f, 0f);

            Playing.Tap(GameObject.Find("HotAreas_RightSprite").transform.position);

            // The drop keeps x at 2 and sets y from 0 to -5.
            Assert.Equal(new Vector2(2f, -5f), snail.Body.velocity);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void A_hot_area_tap_of_the_half_gravity_skill_halves_the_worlds_gravity()
        {
            Playing.StartLevel(54, skill: MainObjectSkillType.HalfGravity);

            Playing.Tap(GameObject.Find("HotAreas_LeftSprite").transform.position);

            // -4.905 is half of -9.81, Unity's default 2D gravity.
            Assert.Equal(new Vector2(0f, -4.905f), Physics2D.gravity);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_star_magnet_skill_gives_the_ball_a_magnet_of_the_skill_tables_radius_that_picks_up_the_stars_it_meets()
        {
            var game = Playing.StartLevel(54, skill: MainObjectSkillType.StarMagnet);
            // The magnet is a CircleCollider2D on the ball's "StarMagnet" child, with a radius of
            // 2.
            var magnet = Playing.Ball.transform.Find("StarMagnet").GetComponent<CircleCollider2D>();
            Assert.Equal(2f, magnet.radius);

            // A contact between the magnet and a star counts the star with no touch by the ball
            // itself.
            Physics2D.Contact(magnet, Playing.View<CollectableObjectView>().GetComponent<Collider2D>());

            Assert.Equal(1, game.CurrentStar);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_resurrect_skill_brings_the_snail_that_falls_out_back_to_its_start_once()
        {
            var game = Playing.StartLevel(54, skill: MainObjectSkillType.Resurrect);
            var snail = Playing.View<MainObjectView>();
            // The snail is placed below the level at (3, -9) and falling, as if it had fallen out.
            snail.Body.position = new Vector2(3f, -9f);
            snail.Body.velocity = new Vector2(1f, -6f);

            // The first fall onto the world edge is undone: the snail is put back at (-7, 1.5) at
            // rest, and the game keeps running.
            Playing.BallMeets(Playing.View<WorldEdgeView>(), false);
            GameWorld.Step(5);
            Assert.IsType<Running>(game.GameFlowState);
            Assert.Equal(new Vector2(-7f, 1.5f), snail.Body.position);
            Assert.Equal(Vector2.zero, snail.Body.velocity);

            // A second fall is not undone, and the level is lost.
            Playing.BallMeets(Playing.View<WorldEdgeView>(), false);
            GameWorld.Step(5);
            Assert.IsType<Lost>(game.GameFlowState);
            Assert.Empty(GameWorld.Errors);
        }
    }
}
