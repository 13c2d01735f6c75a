// Playing a level from the menu: the start panel of a level, the player's finger on the screen, the engine's contacts.
using System.Linq;
using HedgehogTeam.EasyTouch;
using RenleDor.AEX;
using UnityEngine;

namespace AEX.Tests
{
    public static class Playing
    {
        /// <summary>
        /// Read on each call, so it is the game the level manager holds at that moment.
        /// </summary>
        public static GameViewModel Game { get { return GameWorld.Resolve<LevelManagerViewModel>("LevelManagerRoot").CurrentGame; } }

        /// <summary>
        /// Null when the screen found is not a T.
        /// </summary>
        public static T Screen<T>() where T : class { return GameWorld.Resolve<MenuService>().GetMenuScreenViewModel(typeof(T)) as T; }

        /// <summary>
        /// The first active T in the scene, or null when there is none.
        /// </summary>
        public static T View<T>() where T : Object { return Object.FindObjectOfType<T>(); }

        // The level's start panel, opened as the level's entry on the map opens it (LevelEntryController.SelectLevel).
        public static void OpenStartPanel(int levelId)
        {
            GameWorld.Publish(new SubmitSelectedLevelID { SelectedLevelID = levelId, SelectedLevelType = LevelType.Normal });
            GameWorld.Publish(new RequestLeaderBoardRightScreenCommand { ScreenType = typeof(StartScreenViewModel), OpenType = 1, NeedRefreshLeaderBoard = true });
            // Five frames for the panel to come up.
            GameWorld.Step(5);
        }

        // A player past the tutorial at the menu, who has cleared the levels before this one, opens its start panel, picks the
        // skill (one he owns) and presses play.
        public static GameViewModel StartLevel(int levelId, bool boot = true, MainObjectSkillType skill = MainObjectSkillType.None)
        {
            if (boot) GameWorld.BootToMenu();
            GameWorld.Step(5);
            for (int i = 0; i < levelId; i++) DataService.instance.StageInfoList[i].StageStatus = StageStatus.Clear;
            // the drawing operations those levels opened (LevelManagerView.try_open_user_operate)
            foreach (var limit in TIISettings.Instance.level_limit)
                if (limit.Value <= levelId) TIIService.instance.SetKeyValue(limit.Key, true);
            if (skill != MainObjectSkillType.None) DataService.instance.UserCommonInfo.OwnSkillIdArray.Add((int)skill);
            OpenStartPanel(levelId);
            var panel = View<StartScreenView>();
            while (panel.StartScreen.SelectSkill != (int)skill) panel.SkillButton.onClick.Invoke();
            panel.PlayButton.onClick.Invoke();
            // Two seconds of game time after play, for the level to be built and shown.
            var shown = Time.time + 2f;
            GameWorld.StepUntil(() => Time.time > shown);
            return Game;
        }

        // The snail's ball, the physics body the engine moves.
        public static Collider2D Ball { get { return View<MainObjectView>().BallTran.GetComponent<Collider2D>(); } }

        // The engine's part: the snail's ball meets (or leaves) the object's collider.
        public static void BallMeets(Component other, bool enter = true)
        {
            // enter false sends the ball leaving the collider.
            Physics2D.Contact(Ball, other.GetComponent<Collider2D>(), enter);
        }

        // The snail picks up every star and reaches the target; the player taps a gain of the collecting game, which ends the level won.
        public static void WinLevel()
        {
            foreach (var star in Object.FindObjectsOfType<CollectableObjectView>()) BallMeets(star);
            BallMeets(View<TargetObjectView>());
            GameWorld.StepUntil(() => Game.gainobjects_begin_auto_fly);
            Tap(View<GainObjectView>().transform.position);
            GameWorld.StepUntil(() => Game.GameFlowState is Finished);
        }

        // The screen point the main camera shows the world point at.
        public static Vector2 ToScreen(Vector2 world)
        {
            var cam = Camera.main;
            // The orthographic view spans 2h high and 2w wide around the camera. With h = 5 and an
            // aspect of 1.6, w is 8, so a point 8 units right of the camera lands on the screen's
            // right edge.
            float h = cam.orthographicSize, w = h * cam.aspect;
            var c = cam.transform.position;
            return new Vector2(((world.x - c.x) / w + 1f) / 2f * UnityEngine.Screen.width, ((world.y - c.y) / h + 1f) / 2f * UnityEngine.Screen.height);
        }

        // The player's finger at the world point, the mouse with it.
        public static Gesture Finger(Vector2 world)
        {
            var at = ToScreen(world);
            Input.MoveMouse(at);
            return new Gesture { touchCount = 1, startPosition = at, position = at };
        }

        // One finger down at the first point, through the others a frame each, and up.
        public static void Draw(params Vector2[] points) { Draw(0.05f, points); }

        // A quick stroke from one world point to another, a finger step each fifth of a unit (two fingers side by side: touchCount 2).
        public static void Swipe(Vector2 from, Vector2 to, int fingers = 1)
        {
            // One step for every 0.2 units, both ends included: 2 units give 10 steps and 11
            // points.
            int n = Mathf.CeilToInt((to - from).magnitude / 0.2f);
            Draw(0.01f, Enumerable.Range(0, n + 1).Select(i => Vector2.Lerp(from, to, i / (float)n)).ToArray(), fingers);
        }

        static void Draw(float stepTime, Vector2[] points, int fingers = 1)
        {
            // The first point goes out as the touch start and again as a down with zero delta.
            var g = Finger(points[0]);
            g.touchCount = fingers;
            EasyTouch.RaiseTouchStart(g);
            GameWorld.Step();
            foreach (var p in points)
            {
                var s = ToScreen(p);
                g.deltaPosition = s - g.position;
                g.position = s;
                // The time per step sets the stroke's speed: 0.01 s in a swipe, 0.05 s in a
                // drawing.
                g.actionTime += stepTime;
                Input.MoveMouse(s);
                EasyTouch.RaiseTouchDown(g);
                GameWorld.Step();
            }
            EasyTouch.RaiseTouchUp(g);
            GameWorld.Step(3);
        }

        // A finger's tap at the world point.
        public static void Tap(Vector2 world)
        {
            var g = Finger(world);
            EasyTouch.RaiseTouchStart(g);
            // Start and up in the same frame: a tap, not a hold.
            EasyTouch.RaiseTouchUp(g);
            GameWorld.Step();
        }

        // Two quick taps at the world point.
        public static void DoubleTap(Vector2 world)
        {
            EasyTouch.RaiseDoubleTap(Finger(world));
            GameWorld.Step();
        }

        // A line through the world points, a finger step each half unit.
        public static void DrawLine(params Vector2[] corners)
        {
            var points = new System.Collections.Generic.List<Vector2> { corners[0] };
            for (int c = 1; c < corners.Length; c++)
            {
                // One step for every half unit, with the end corner included and the start corner
                // not repeated: 4 units give 8 steps, and a repeated corner adds none.
                int n = Mathf.CeilToInt((corners[c] - corners[c - 1]).magnitude / 0.5f);
                points.AddRange(Enumerable.Range(1, n).Select(i => Vector2.Lerp(corners[c - 1], corners[c], i / (float)n)));
            }
            Draw(points.ToArray());
        }
    }
}
