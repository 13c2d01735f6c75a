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
    public static class Scenes
    {
        static readonly Dictionary<string, Action<Transform>> contents = new Dictionary<string, Action<Transform>>
        {
            { "MapScene", Map },
            { "MenuScene", Menu },
        };

        // The menu's screens, children of the menu root, and the centre's screens, children of the centre screen, each with
        // what its scene holds inside it that the view reads (SceneObjects.Place).
        static readonly Dictionary<Type, string[]> MenuScreens = new Dictionary<Type, string[]>
        {
            { typeof(MainScreenView), new string[0] },
            { typeof(CenterScreenView), new string[0] },
            { typeof(SettingScreenView), new string[0] },
            { typeof(LeaderboardScreenView), new[] { "LeaderBoardButtons#2", "LeaderBoards#2", ":ScrollRect" } },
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
            { typeof(CNPayScreenView), new string[0] },
            { typeof(DiamondBuyTipPanelView), new string[0] },
            { typeof(FreeDiamondGetScreenView), new string[0] },
            { typeof(RateScreenView), new[] { "!ScreenUIContainer" } },
        };

        static readonly Dictionary<Type, string[]> CenterScreens = new Dictionary<Type, string[]>
        {
            { typeof(RoleScreenView), new[] { "GBButtonSprites#2", "GCButtonSprites#2" } },
            { typeof(DiamondScreenView), new string[0] },
            { typeof(GiftBoxScreenView), new string[0] },
            { typeof(SnailSkinScreenView), new string[0] },
            { typeof(VideoScreenView), new string[0] },
            { typeof(VideoSubScreenView), new string[0] },
        };

        static readonly Dictionary<string, GameObject> roots = new Dictionary<string, GameObject>();

        public static void Loaded(string scene)
        {
            Action<Transform> place;
            if (!contents.TryGetValue(scene, out place)) return;
            Unloaded(scene);
            var root = new GameObject("_" + scene + "Root");
            roots[scene] = root;
            place(root.transform);
        }

        public static void Unloaded(UnityEngine.SceneManagement.Scene scene) { Unloaded(scene.name); }

        static void Unloaded(string scene)
        {
            GameObject root;
            if (roots.TryGetValue(scene, out root) && root != null) UnityEngine.Object.Destroy(root);
            roots.Remove(scene);
        }

        static void Map(Transform root)
        {
            var camera = SceneObjects.Place<Camera>(root, "Main Camera");
            camera.tag = "MainCamera";
            camera.orthographicSize = 6.4f;
            camera.transform.position = new Vector3(0f, 0f, -10f);
            var world = new GameObject("GameWorld").transform;
            world.SetParent(root, false);
            foreach (var name in new[] { "BackgroundContainer", "GrayContainer", "DrawTip" }) new GameObject(name).transform.SetParent(world, false);
            new GameObject("StageDemoContainer").transform.SetParent(root, false);
            SceneObjects.Place<LevelManagerView>(world, "LevelContainer");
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
            var canvas = new GameObject("MenuCanvas(Clone)").transform;
            canvas.SetParent(root, false);
            var menu = SceneObjects.Place<MenuRootView>(canvas, "_MenuRoot");
            foreach (var screen in MenuScreens)
            {
                var view = SceneObjects.PlaceChild(menu, screen.Key, screen.Key.Name.Replace("View", ""), screen.Value);
                if (screen.Key == typeof(CenterScreenView))
                    foreach (var center in CenterScreens) SceneObjects.PlaceChild(view, center.Key, center.Key.Name.Replace("View", ""), center.Value);
            }
            var board = menu.GetComponentInChildren<LeaderboardScreenView>(true);
            board._StartScreen = menu.GetComponentInChildren<StartScreenView>(true);
            board._WinScreen = menu.GetComponentInChildren<WinScreenView>(true);
            board._LoseScreen = menu.GetComponentInChildren<LoseScreenView>(true);
            menu.GetComponentInChildren<GameHudScreenView>(true)._StepScreen = menu.GetComponentInChildren<StepScreenView>(true);
            SceneObjects.Place<GameHudDataView>(menu.transform);
            SceneObjects.Place<LevelManagerGUIView>(menu.transform);
            SceneObjects.Place<CompoundManager>(root);
            SceneObjects.Place<FlyCEffectManager>(root);
            SceneObjects.Place<RecordUIManager>(root);
            SceneObjects.Place<TaskUIManager>(root);
        }
    }
}
