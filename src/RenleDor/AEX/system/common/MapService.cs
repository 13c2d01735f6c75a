/*
 * Keeps the map's screens in step with MapRoot.CurrentScreenType. A RequestMapScreenCommand sets
 * that type; the subscription made in Setup then sets IsActive true on each screen of exactly that
 * type and false on the rest, and screens added later get the same check on arrival. Other events
 * are routed to particular screens looked up by type through GetMapScreenViewModel, which caches
 * what it finds. Instence is only useful after Setup, since Setup stores it. The last two methods
 * clear the EZReplay parent's children and put the replay manager back in live mode.
 */
namespace RenleDor.AEX
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using uFrame.Kernel;
    using UniRx;
    using UnityEngine;

    public class MapService : SystemServiceMonoBehavior
    {
        [uFrame.IOC.Inject("MapRoot")]
        public MapRootViewModel MapRoot;
        public bool NotCurrentLevelClickLimit;
        private static MapService instence;
        /// <summary>
        /// Cache from view model type to the screen found for it; only GetMapScreenViewModel fills
        /// it.
        /// </summary>
        private Dictionary<System.Type, MapCommonScreenViewModel> ScreenDic = new Dictionary<System.Type, MapCommonScreenViewModel>();

        public static MapService Instence
        {
            get
            {
                return instence;
            }
        }

        public override void Setup()
        {
            base.Setup();
            // Instence stays null until this runs; a second MapService set up later replaces the
            // first.
            instence = this;
            this.OnEvent<RequestMapScreenCommand>().Subscribe(this.RequestMapScreenCommandHandler);
            this.OnEvent<RequestMapScreenIsActived>().Subscribe(this.RequestMapScreenIsActivedHandler);
            this.OnEvent<RequestMapResetCommand>().Subscribe(this.RequestMapResetCommandHandler);
            this.OnEvent<RequestChangeMapCharacterSkinCommand>().Subscribe(this.RequestChangeMapCharacterSkinCommandHandler);
            // the game's shake and black-hole look of the play screen
            this.OnEvent<GamePlayScreen_ShockCommand>().Subscribe(c => (this.GetMapScreenViewModel(typeof(GamePlayScreenViewModel)) as GamePlayScreenViewModel).GamePlayScreen_Shock.OnNext(c));
            this.OnEvent<BG_BlackHoleStyleCommand>().Subscribe(c => (this.GetMapScreenViewModel(typeof(GamePlayScreenViewModel)) as GamePlayScreenViewModel).BG_BlackHoleStyle.OnNext(c));
            this.MapRoot.CurrentScreenTypeProperty.Subscribe<System.Type>(new Action<System.Type>(this.CurrentScreenChanged));
            // Only Add notifications pass, and only the first new item of each is taken; removals
            // and resets reach no handler here.
            this.MapRoot.Screens.Where<NotifyCollectionChangedEventArgs>(a => (a.Action == System.Collections.ObjectModel.NotifyCollectionChangedAction.Add)).Select<NotifyCollectionChangedEventArgs, MapCommonScreenViewModel>(a => (a.NewItems[0] as MapCommonScreenViewModel)).Subscribe<MapCommonScreenViewModel>(new Action<MapCommonScreenViewModel>(this.ScreenAdded));
        }

        public virtual void RequestMapScreenCommandHandler(RequestMapScreenCommand data)
        {
            this.MapRoot.CurrentScreenType = data.ScreenType;
        }

        // the map is bound (MapRootView): its side of the menu start's two
        public virtual void RequestMapScreenIsActivedHandler(RequestMapScreenIsActived data)
        {
            MapCommonScreenViewModel screen = this.GetMapScreenViewModel(data.ScreenType);
            if (screen != null)
            {
                screen.IsActive = data.IsActive;
            }
            // Called even when no screen of the requested type exists.
            MenuService.Instance.TryStartMenuScene();
        }

        // the character's skin changed (CharacterService): the map's character wears it
        public virtual void RequestChangeMapCharacterSkinCommandHandler(RequestChangeMapCharacterSkinCommand data)
        {
            LevelSelectScreenViewModel levelSelect = this.GetMapScreenViewModel(typeof(LevelSelectScreenViewModel)) as LevelSelectScreenViewModel;
            // Nothing happens when no level-select screen exists.
            if (levelSelect != null)
            {
                levelSelect.CharacterSkinId = data.SkinId;
            }
        }

        // the player's data loaded again: the level-select map is built again from it
        public virtual void RequestMapResetCommandHandler(RequestMapResetCommand data)
        {
            LevelSelectScreenViewModel levelSelect = this.GetMapScreenViewModel(typeof(LevelSelectScreenViewModel)) as LevelSelectScreenViewModel;
            if (levelSelect != null)
            {
                levelSelect.ExecuteResetLevelSelectScreenCmd();
            }
        }

        private void CurrentScreenChanged(System.Type screenType)
        {
            for (int i = 0; i < this.MapRoot.Screens.Count; i++)
            {
                MapCommonScreenViewModel screen = this.MapRoot.Screens[i];
                bool active = screen.GetType() == screenType;
                // Writing only on a difference leaves screens already in the right state
                // untouched.
                if (screen.IsActive != active)
                {
                    screen.IsActive = active;
                }
            }
        }

        private void ScreenAdded(MapCommonScreenViewModel screen)
        {
            // A null current type leaves a new screen inactive, since GetType never returns null.
            screen.IsActive = this.MapRoot.CurrentScreenType == screen.GetType();
        }

        public MapCommonScreenViewModel GetMapScreenViewModel(Type screenViewModelType)
        {
            // Only found screens are cached, so a type with no screen is searched again on each
            // call. A cached screen is still returned after it leaves MapRoot.Screens.
            if (ScreenDic.ContainsKey(screenViewModelType))
            {
                return ScreenDic[screenViewModelType];
            }
            MapCommonScreenViewModel m = this.MapRoot.Screens.FirstOrDefault<MapCommonScreenViewModel>(s => (s.GetType() == screenViewModelType));
            if (m != null)
            {
                ScreenDic.Add(screenViewModelType, m);
            }
            return m;
        }

        public void ClearEZReplayParent()
        {
            GameObject parent = GameObject.Find("EZReplayM_sParent");
            if (parent == null)
            {
                return;
            }
            // Unity defers Destroy to the end of the frame, so childCount does not change while
            // the loop runs.
            for (int i = parent.transform.childCount - 1; i >= 0; i--)
            {
                Destroy(parent.transform.GetChild(i).gameObject);
            }
        }

        public void ReloadEZReplayManager()
        {
            ClearEZReplayParent();
            EZReplayManager.get.stop();
            EZReplayManager.get.switchModeTo(ViewMode.LIVE);
            EZReplayManager.get.marked.Clear();
        }
    }
}
