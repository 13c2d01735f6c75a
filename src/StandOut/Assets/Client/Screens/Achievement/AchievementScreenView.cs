/*
 * Shows the achievement list as pooled item views laid out in two columns inside a scrollable
 * content rect. AfterBind loads the item prefab and warms the "Achievement" pool.
 * AchievementCollectionCreateView later spawns from that pool, so it depends on AfterBind having
 * run. AchievementCollectionAdded parents and positions each new view and records it in the list
 * that SetShowItems and GetFirstAchievemntItem index into. When the screen's active state changes,
 * it publishes a black background command, requests a refresh on activation, and slides the UI
 * container in or out after a delay.
 */
using System;
using DarkTonic.MasterAudio;
using PathologicalGames;
using uFrame.MVVM.Bindings;
using UnityEngine;
using System.Collections.Generic;
using UniRx;
using uFrame.MVVM;
using UnityEngine.UI;


namespace RenleDor.AEX
{
    public class AchievementScreenView : AchievementScreenViewBase
    {
        public UnityEngine.UI.Button ClosePanelButton;
        public GameObject PanelButtonForScreen;
        public Transform AchievementItemContent;
        public RectTransform AchievementItemContentRect;
        private Vector2 ItemSizeDelta=new Vector2(500,160);
        private SpawnPool spawnPool;
        private GameObject AchievementItemPrefab;
        /// <summary>
        /// Backing field of AchievmentItemList, filled in the order views are added; that order,
        /// not sibling order, sets each item's grid slot.
        /// </summary>
        private List<GameObject> achievmentItemList;
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);

        }

        public override void Bind()
        {
            base.Bind();
            // The same button sends Close to the view model and plays the close sound.
            this.BindButtonToCommand(this.ClosePanelButton, this.AchievementScreen.Close);
            this.BindButtonToHandler(this.ClosePanelButton, () =>
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("CloseButton");
            });

            // Cached so the add and lock handlers can resize the content and read its height.
            AchievementItemContentRect = AchievementItemContent.rectTransform();
        }

        public override void AfterBind()
        {
            base.AfterBind();

            // The prefab must be loaded before prespawning, since every Spawn call in this view
            // uses it.
            AchievementItemPrefab = AssetBundleManager.GetAssetByType("guicanvas", "AchievementItem", typeof(GameObject), "Artworks") as GameObject;

            PreSpawnAchievementIetem();
        }

        void PreSpawnAchievementIetem()
        {
            spawnPool = PoolManager.Pools["Achievement"];
            // Spawning 14 items and then despawning them all leaves inactive instances in the pool
            // for later Spawn calls to reuse.
            int preSpawnItemCount = 14;

            for (int i = 0; i < preSpawnItemCount; i++)
            {
                spawnPool.Spawn(AchievementItemPrefab, AchievementItemContent);
            }

            spawnPool.DespawnAll();
        }
        public override void QuitScreenCmdExecuted(QuitScreenCmdCommand command)
        {
            base.QuitScreenCmdExecuted(command);

            // Clicking the button reuses the normal close path, so the Close command and the sound
            // both run.
            if (AchievementScreen.IsActive && AchievementScreen.CanReceiveEvent)
            {
                ClosePanelButton.onClick.Invoke();
            }

        }
        public override uFrame.MVVM.ViewBase AchievementCollectionCreateView(uFrame.MVVM.ViewModel viewModel)
        {
            var item = spawnPool.Spawn(AchievementItemPrefab);
            var go = item.gameObject;

            var view = go.EnsureComponent<AchievementItemView>();           
            view.InjectView = InjectView;
            // The view model and identifier are set before SetupBindings so the bindings attach to
            // this view model.
            view.SetViewModelObjectSilently(viewModel);
            view.SetIdentifierSilently(view.Identifier);

            view.SetupBindings();

            return view;
        }

        List<GameObject> AchievmentItemList
        {
            get
            {
                if (achievmentItemList == null)
                {
                    achievmentItemList = new List<GameObject>();
                }
                return achievmentItemList;
            }
            set
            {
                achievmentItemList=value;
            }
        }

        /// <summary> 根据传入的开始索引,显示指定的多个成就卡牌
        /// 
        /// </summary>
        public void SetShowItems(int startIndex)
        {

            // Shows at most nine items, startIndex through startIndex+8, clamped to the last
            // index. With startIndex 4 and 10 items, endIndex is 9: items 4 to 9 stay active and 0
            // to 3 are hidden. With an empty list, endIndex is -1 and nothing runs.
            int endIndex = startIndex + 8 >= AchievmentItemList.Count ? AchievmentItemList.Count - 1 : startIndex + 8;
            for (int i = 0; i < AchievmentItemList.Count; i++)
            {
                if (i < startIndex || i > endIndex)
                {
                    AchievmentItemList[i].SetActive(false);
                }
                else
                {
                    AchievmentItemList[i].SetActive(true);
                }
            }

        }
        public override void AchievementCollectionAdded(uFrame.MVVM.ViewBase view)
        {
            view.transform.SetParent(AchievementItemContent);
            view.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            view.transform.localScale = Vector3.one;
            // Sibling order follows SortNum, while the grid position below follows insertion
            // order.
            view.transform.SetSiblingIndex(view.GetViewModel<AchievementItemViewModel>().SortNum);
            
            AchievmentItemList.Add(view.gameObject);

            int itemCount = AchievmentItemList.Count-1;
            // Top-left anchors make anchoredPosition measure from the content's top-left corner.
            view.rectTransform().anchorMin = Vector2.up;
            view.rectTransform().anchorMax = Vector2.up;

            view.rectTransform().sizeDelta = ItemSizeDelta;
            // Even indices go to x 3 and odd ones to x 530, and each pair shares a row 190 lower.
            // Index 3 gives (530, -195).
            view.rectTransform().anchoredPosition = new Vector2(3 + 527*(itemCount % 2), -5-190*(int)(itemCount*0.5f)); 
            // Content height grows per row; after index 3 it is 165 + 190 = 355.
            AchievementItemContentRect.sizeDelta = new Vector2(1033, 165 + 190 * (int)(itemCount * 0.5f));


        }

        void HideAchievementItems()
        {
            for (int i = 0; i < AchievmentItemList.Count; i++)
            {
                   AchievmentItemList[i].SetActive(false);
            }
        }

        public override void  IsActiveChanged(bool arg1)
        {
 	        base.IsActiveChanged(arg1);

            ActiveBlackBGCmd blackBG = new ActiveBlackBGCmd();
            blackBG.IsActive = arg1;
            blackBG.ScreenType = typeof (AchievementScreenViewModel);

            Publish(blackBG);

            if (arg1)
            {
                this.AchievementScreen.RefreshScreenCmd.OnNext(new RefreshScreenCmdCommand());
            }
            if (arg1)
            {
                // After 0.8 seconds the container snaps to its shown position, but only if the
                // screen is still active, so a quick toggle does not misplace it. AddTo ties the
                // timer to this component's lifetime.
                Observable.Timer(TimeSpan.FromSeconds(0.8)).Subscribe(_ =>
                {
                    if(this.AchievementScreen.IsActive)
                         this.ScreenUIContainer.transform.rectTransform().anchoredPosition3D = Vector3.zero;
                }).AddTo(this);
            }
            else
            {
                // This mirrors the open case: the container moves to y -719 only if the screen is
                // still inactive when the timer fires.
                Observable.Timer(TimeSpan.FromSeconds(0.8)).Subscribe(_ =>
                {
                    if (!this.AchievementScreen.IsActive)
                        this.ScreenUIContainer.transform.rectTransform().anchoredPosition3D = new Vector3(0, -719,0);
                }).AddTo(this);
            }


        }


        /// <summary>
        /// 根据GUI动画flag，唤起角色
        /// </summary>
        /// <param name="arg1"></param>
        public override void GUIAnimationFlagChanged(string arg1)
        {
            // Open_Ended hides the character, Close_Ended rolls it back onto the main screen, and
            // other flags are ignored.
            switch (arg1)
            {
                case "Open_Ended":
                    {
                        RequestCharacterInGUICommand roleGUIRequestHideCommand = new RequestCharacterInGUICommand();
                        roleGUIRequestHideCommand.GUIHolderFlag = "Hide";
                        roleGUIRequestHideCommand.AnimationSequenceFlag = "Hide";

                        Publish(roleGUIRequestHideCommand);
                    }
                    break;
                case "Close_Ended":
                    {
                        RequestCharacterInGUICommand roleGUIRequestCommand = new RequestCharacterInGUICommand();
                        roleGUIRequestCommand.GUIHolderFlag = "MainScreen";
                        roleGUIRequestCommand.AnimationSequenceFlag = "RollIn";

                        Publish(roleGUIRequestCommand);
                    }
                    break;
                default:
                    break;
            }
        }

        public override void LockFirstCompleteAchievementCmdExecuted(LockFirstCompleteAchievementCmdCommand command)
        {


            // The scroll offset follows the first achievement's row: index 5 gives 5 + 190*2 =
            // 385. It is capped at content height minus 501, so a height of 735 limits it to 234.
            float showPosY = 5 + 190 * (int)(AchievementScreen.FirstAchievementIndex * 0.5f);
            if (showPosY > AchievementItemContentRect.sizeDelta.y - 501)
            {
                showPosY = AchievementItemContentRect.sizeDelta.y - 501;
            }
            AchievementItemContent.rectTransform().anchoredPosition = new Vector2(0, showPosY);

        }

        /// <summary>
        /// 获取第一个成就奖杯
        /// </summary>
        /// <returns></returns>
        public Transform GetFirstAchievemntItem()
        {
            // FirstAchievementIndex must be below the item count, or the list indexer throws.
            return AchievmentItemList[AchievementScreen.FirstAchievementIndex].transform;
        }
    }
}
