/*
 * Keeps the snail skin list UI in step with the player's owned skins. It adds newly obtained skin
 * ids to `UserCommonInfo.OwnSnailSkinIdArray` and notifies listeners through the equip-changed and
 * got-new events. It also keeps each `SortOrder` in `AllSnailSkinItemArray` so owned skins rank
 * ahead of unowned ones. The init handler hooks language and player-change events from
 * `MenuService`. The achievement `a013` is set from the owned count at init and whenever
 * `TryGetNewSnailSkin` adds a skin.
 */
using UnityEngine;
using UniRx;
using System;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Kernel;
using I2.Loc;
using System.Linq;
using DG.Tweening;
using Newtonsoft.Json.Linq;
using UnityEngine.SceneManagement;

namespace RenleDor.AEX
{
    public class SnailSkinUIService : SnailSkinUIServiceBase
    {
        [Inject]
        public DataService dataService;
        /// <summary>
        /// Assigned in `Setup`.
        /// </summary>
        public static SnailSkinUIService Instance;
        

        public RoleScreenViewModel roleScreen;

        public ModelCollection<SnailSkinItemViewModel> AllSnailSkinItemArray;

        /// <summary>
        /// 换皮肤后刷新
        /// </summary>
        public delegate void EuipeSnailSkinChanged(int skinId);
        public event EuipeSnailSkinChanged EquipSnailSkinChangedHandler;
        public delegate void GetNew(int skinId);
        public event GetNew GetNewHandler;

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }
        public override void InitSnailSkinUIServiceHandler(InitSnailSkinUIService data)
        {
            base.InitSnailSkinUIServiceHandler(data);

            // These subscriptions are added each time the init handler runs, so running it again
            // would call each handler more than once per event.
            MenuService.Instance.ChangeLanguageEvent += LangeuageChanged;
            MenuService.Instance.ChangePlayerEvent += RefreshAtChangePlayer;
            RefreshSkinAvievement();

        }

        public void LangeuageChanged()
        {
            for (int i = 0; i < roleScreen.SkinItemCollection.Count; i++)
            {
                roleScreen.SkinItemCollection[i].ExecuteRefreshItemFont();
            }
        }

        public void RefreshAtChangePlayer()
        {
            // Re-sorting waits 0.3 s after the equip-changed event is raised.
            ChangedCurrentEquipSkin(dataService.UserCommonInfo.SnailSkin);
            Observable.Timer(TimeSpan.FromSeconds(0.3f)).Subscribe(_ =>
            {
                SetSortOderAll(); 
            });
            
        }

        public void ChangedCurrentEquipSkin(int skinId)
        {
            this.EquipSnailSkinChangedHandler(skinId); 
        }

        public void RefreshSkinAvievement()
        {
            // The value is the owned count minus one, so 3 owned skins report 2. It is uploaded
            // right away.
            this.Publish(new Achievement_SetValueCommand() { AchievementID = "a013", Value = (DataService.instance.UserCommonInfo.OwnSnailSkinIdArray.Count - 1), DoUpload = true });
        }

        /// <summary>
        /// Returns false and does nothing for a skin already owned. Otherwise it records ownership,
        /// raises `GetNewHandler`, moves the skin's item to the front and updates the achievement
        /// before returning true.
        /// </summary>
        public bool TryGetNewSnailSkin(int skinId)
        {
            if (!dataService.UserCommonInfo.OwnSnailSkinIdArray.Contains(skinId))
            {
                dataService.UserCommonInfo.OwnSnailSkinIdArray.Add(skinId);
                this.GetNewHandler.Invoke(skinId);
                SetSortOrderOwn(skinId);
                RefreshSkinAvievement();
                return true;
            }
            return false;
        }
      
        /// <summary>
        /// Same steps as `TryGetNewSnailSkin`, but with no ownership check and no achievement
        /// update.
        /// </summary>
        private void GetNewSnailSkin(int skinId)
        {
                dataService.UserCommonInfo.OwnSnailSkinIdArray.Add(skinId);
                this.GetNewHandler.Invoke(skinId);
                SetSortOrderOwn(skinId);
        }

        /// <summary>
        /// Owned items count up from 1 in list order, and unowned items count down from the list
        /// length. For example, with ownership [yes, no, yes, no] the orders are 1, 4, 2, 3.
        /// </summary>
        public void SetSortOderAll()
        {
            int arr = 1;
            int arr2 = AllSnailSkinItemArray.Count;
            for(int i = 0; i<AllSnailSkinItemArray.Count; i++)
            {
                if (AllSnailSkinItemArray[i].IsOwn)
                {
                    AllSnailSkinItemArray[i].SortOrder = arr++;
                }
                else
                {
                    AllSnailSkinItemArray[i].SortOrder = arr2--;
                }
            }
        }

        /// <summary>
        /// Gives order 1 to every item with this skin id and leaves all other items unchanged. So
        /// it can share order 1 with an item that already had it until `SetSortOderAll` runs again.
        /// </summary>
        public void SetSortOrderOwn(int skin)
        {
            for (int i = 0; i < AllSnailSkinItemArray.Count; i++)
            {
                if(AllSnailSkinItemArray[i].SkinId == skin)
                {
                    AllSnailSkinItemArray[i].SortOrder = 1;
                }
            }
        }

    }
}
