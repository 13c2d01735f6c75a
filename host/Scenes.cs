// The scenes' part: the objects Unity's scenes hold, placed with SceneObjects when the game loads the scene, under a root
// named after it ("_MapSceneRoot", "_MenuSceneRoot", the names the game finds them by), destroyed when it unloads it.
using System;
using System.Collections.Generic;
using RenleDor.AEX;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.UI;

namespace AEX.Host
{
    /// <summary>
    /// Keeps at most one root GameObject per scene name. GameStart's sceneLoaded handler calls
    /// Loaded with the scene's name, and its sceneUnloaded event is wired to Unloaded(Scene), so
    /// roots are built and destroyed in step with the scenes.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Maps a scene name to the method that fills its root. A scene missing here, IntroScene
        /// among them, gets no root and nothing placed.
        /// </summary>
        static readonly Dictionary<string, Action<Transform>> contents = new Dictionary<string, Action<Transform>>
        {
            { "MapScene", Map },
            { "MenuScene", Menu },
            { "TutorialScene", Tutorial },
        };

        // The menu's screens, children of the menu root, and the centre's screens, children of the centre screen, each with
        // what its scene holds inside it that the view reads (SceneObjects.Place).
        static readonly Dictionary<Type, string[]> MenuScreens = new Dictionary<Type, string[]>
        {
            { typeof(MainScreenView), new string[0] },
            { typeof(CenterScreenView), new string[0] },
            { typeof(SettingScreenView), new[] { "LanguageButtons#2" } },
            { typeof(LeaderboardScreenView), new[] { "LeaderBoardButtons#2", "LeaderBoards#2", ":ScrollRect", "LeaderBoardServiceItem:LeaderboardItem" } },
            { typeof(StartScreenView), new string[0] },
            { typeof(GameHudScreenView), new[] { "GameHudLine/Box" } },
            { typeof(PauseScreenView), new string[0] },
            { typeof(WinScreenView), new[] { "Stars#3", "StarsPos#3" } },
            { typeof(LoseScreenView), new string[0] },
            { typeof(LevelUpScreenView), new string[0] },
            { typeof(StepScreenView), new[] { "BuyButtons#3" } },
            { typeof(BuyTipScreenView), new string[0] },
            { typeof(TipScreenView), new string[0] },
            { typeof(EnsureScreenView), new string[0] },
            { typeof(RestartScreenView), new string[0] },
            { typeof(RequestScreenView), new string[0] },
            { typeof(RecordHudScreenView), new string[0] },
            { typeof(ShopScreenView), new string[0] },
            { typeof(AchievementScreenView), new string[0] },
            { typeof(PhysicalInteractionScreenView), new string[0] },
            { typeof(OpenBoxScreenView), new string[0] },
            { typeof(BoxTipScreenView), new string[0] },
            { typeof(GetStageSkinScreenView), new string[0] },
            { typeof(BlackHoleScreenView), new string[0] },
            { typeof(CNPayScreenView), new[] { "!ScreenUIContainer" } },
            { typeof(DiamondBuyTipPanelView), new string[0] },
            { typeof(FreeDiamondGetScreenView), new[] { "!ScreenUIContainer" } },
            { typeof(RateScreenView), new[] { "!ScreenUIContainer" } },
        };

        /// <summary>
        /// Menu places these under the CenterScreen view rather than under the menu root; the role
        /// screen then gets its items from RoleScreenItems.
        /// </summary>
        static readonly Dictionary<Type, string[]> CenterScreens = new Dictionary<Type, string[]>
        {
            { typeof(RoleScreenView), new[] { "GBButtonSprites#2", "GCButtonSprites#2" } },
            { typeof(VideoScreenView), new string[0] },
            { typeof(VideoSubScreenView), new string[0] },
        };

        // The shop's tabs, children of the shop screen.
        static readonly Type[] ShopScreens = { typeof(DiamondScreenView), typeof(GiftBoxScreenView), typeof(SnailSkinScreenView) };

        /// <summary>
        /// Holds the root placed for each scene name. An entry can outlive its GameObject, so
        /// Unloaded tests the root against null, which is Unity's test for a destroyed object,
        /// before destroying it.
        /// </summary>
        static readonly Dictionary<string, GameObject> roots = new Dictionary<string, GameObject>();

        public static void Loaded(string scene)
        {
            Action<Transform> place;
            // Scenes with no entry in contents are ignored, and roots is left untouched for them.
            if (!contents.TryGetValue(scene, out place)) return;
            // Clears any root left from an earlier load of the same scene. A scene loaded again
            // without an unload, as on a full restart, then ends up with one root, not two.
            Unloaded(scene);
            var root = new GameObject("_" + scene + "Root");
            // The root is registered before place runs, so if filling throws partway, the next
            // Unloaded still finds the half-built root and destroys it.
            roots[scene] = root;
            place(root.transform);
        }

        /// <summary>
        /// Matches the SceneManager.sceneUnloaded signature and forwards the scene's name.
        /// </summary>
        public static void Unloaded(UnityEngine.SceneManagement.Scene scene) { Unloaded(scene.name); }

        static void Unloaded(string scene)
        {
            GameObject root;
            // Unity defers Destroy to the end of the frame, so the root still exists for the rest
            // of this one.
            if (roots.TryGetValue(scene, out root) && root != null) UnityEngine.Object.Destroy(root);
            // Runs even when no root was found; removing a missing key does nothing.
            roots.Remove(scene);
        }

        // The role screen's compound items, each in the field the screen binds it through, and its three box slots.
        static void RoleScreenItems(RoleScreenView role)
        {
            // Needs the role screen already placed; Menu calls this only after placing the
            // CenterScreens under the centre screen.
            role._AViewModel = SceneObjects.Place<CompoundAItemView>(role.transform);
            role._BViewModel = SceneObjects.Place<CompoundBItemView>(role.transform);
            role._CViewModel = SceneObjects.Place<CompoundCItemView>(role.transform);
            // With i = 0, 1, 2 this gives children "OpenBoxItem1" to "OpenBoxItem3" with _Index 0
            // to 2, so each index is one lower than the number in the name.
            for (int i = 0; i < 3; i++) SceneObjects.PlaceChild<OpenBoxItemView>(role, "OpenBoxItem" + (i + 1))._Index = i;
        }

        static void Map(Transform root)
        {
            // The map camera is tagged so Camera.main finds it, and is set 10 units back on z from
            // the origin.
            var camera = SceneObjects.Place<Camera>(root, "Main Camera");
            camera.tag = "MainCamera";
            camera.orthographicSize = 6.4f;
            camera.transform.position = new Vector3(0f, 0f, -10f);
            // GameWorld must exist before LevelContainer is placed under it. Its three named
            // children are bare GameObjects with no components.
            var world = new GameObject("GameWorld").transform;
            world.SetParent(root, false);
            foreach (var name in new[] { "BackgroundContainer", "GrayContainer", "DrawTip" }) new GameObject(name).transform.SetParent(world, false);
            new GameObject("StageDemoContainer").transform.SetParent(root, false);
            SceneObjects.Place<LevelManagerView>(world, "LevelContainer");
            // The canvas is the transform of the object SceneObjects places with a
            // GraphicRaycaster, named MapCanvas. The effect image, the hot area and MapRoot all
            // hang from it.
            var canvas = SceneObjects.Place<GraphicRaycaster>(root, "MapCanvas").transform;
            SceneObjects.Place<MapEffectRenderImage>(canvas);
            SceneObjects.Place<HotAreaView>(canvas, "HotArea", "Left/HotAreas_LeftSprite:SpriteRenderer,CircleCollider2D", "Right/HotAreas_RightSprite:SpriteRenderer,CircleCollider2D");
            var map = SceneObjects.Place<MapRootView>(canvas, "MapRoot");
            SceneObjects.PlaceChild<LevelSelectScreenView>(map, "LevelSelectScreen");
            SceneObjects.PlaceChild<GamePlayScreenView>(map, "GamePlayScreen", "ScreenUIContainer=GameWorld");
        }

        static void Menu(Transform root)
        {
            SceneObjects.Place<UnityEngine.EventSystems.EventSystem>(root);
            // A bare transform with no components, named as Unity names an instantiated copy.
            var canvas = new GameObject("MenuCanvas(Clone)").transform;
            canvas.SetParent(root, false);
            var menu = SceneObjects.Place<MenuRootView>(canvas, "_MenuRoot");
            foreach (var screen in MenuScreens)
            {
                // The child's name is the type's name with "View" removed: CenterScreenView
                // becomes "CenterScreen", and DiamondBuyTipPanelView becomes "DiamondBuyTipPanel".
                var view = SceneObjects.PlaceChild(menu, screen.Key, screen.Key.Name.Replace("View", ""), screen.Value);
                if (screen.Key == typeof(CenterScreenView))
                {
                    foreach (var center in CenterScreens) SceneObjects.PlaceChild(view, center.Key, center.Key.Name.Replace("View", ""), center.Value);
                    // GetComponentInChildren without true skips inactive objects, so the role
                    // screen must be active at this point.
                    RoleScreenItems(view.GetComponentInChildren<RoleScreenView>());
                    ((CenterScreenView)view).VideoToggle.isOn = false;   // the scene holds the role tab on, the video tab off
                }
                if (screen.Key == typeof(ShopScreenView))
                    foreach (var tab in ShopScreens) SceneObjects.PlaceChild(view, tab, tab.Name.Replace("View", ""));
                if (screen.Key == typeof(MainScreenView))
                    for (int i = 0; i < 3; i++) SceneObjects.PlaceChild<TaskInfoView>(view, "TaskInfo" + (i + 1));
            }
            // the leaderboard's panels, as the scene sets them
            var board = UnityEngine.Object.FindObjectOfType<LeaderboardScreenView>();
            // These three lookups search every loaded object, not just this root, so they depend
            // on the screens placed by the loop above.
            board._StartScreen = UnityEngine.Object.FindObjectOfType<StartScreenView>();
            board._WinScreen = UnityEngine.Object.FindObjectOfType<WinScreenView>();
            board._LoseScreen = UnityEngine.Object.FindObjectOfType<LoseScreenView>();
            SceneObjects.Place<BubbleUISceneView>(canvas, "BubbleUIScene");
            SceneObjects.Place<BlackBGController>(canvas);
            // Passing true lets both lookups find screens that are inactive.
            menu.GetComponentInChildren<GameHudScreenView>(true)._StepScreen = menu.GetComponentInChildren<StepScreenView>(true);
            SceneObjects.Place<GameHudDataView>(menu.transform);
            SceneObjects.Place<LevelManagerGUIView>(menu.transform);
            SceneObjects.Place<CompoundManager>(root);
            SceneObjects.Place<FlyCEffectManager>(root);
            SceneObjects.Place<RecordUIManager>(root);
            SceneObjects.Place<TaskUIManager>(root);
            // the language buttons, named after their languages
            var settings = menu.GetComponentInChildren<SettingScreenView>(true);
            // Expects LanguageButtons to hold at least two entries once the setting screen is
            // placed.
            settings.LanguageButtons[0].name = "Language_English";
            settings.LanguageButtons[1].name = "Language_Chinese";
            // the world skin's screen opens on the menu's canvas, where the map's skin flies to it
            menu.GetComponentInChildren<GetStageSkinScreenView>(true).MenuCanvas = canvas.gameObject;
            SceneObjects.Place<TIIRootView>(canvas, "TIIRoot");
            SceneObjects.Place<TutorialPopupScreenView>(canvas, "TutorialPopupScreen").MenuCanvas = canvas.gameObject;
        }

        static void Tutorial(Transform root)
        {
            SceneObjects.Place<UnityEngine.EventSystems.EventSystem>(root);
            var camera = SceneObjects.Place<Camera>(root, "Main Camera");
            camera.tag = "MainCamera";
            camera.transform.position = new Vector3(0f, 0f, -10f);
            var tutorial = SceneObjects.Place<TutorialRootView>(root, "TutorialRoot");
            // The root is new on each load, so the listener is added once per placed tutorial
            // root.
            tutorial.ReplayButton.onClick.AddListener(tutorial.ExecuteResetStage);
        }
    }
}
