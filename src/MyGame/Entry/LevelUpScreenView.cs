/*
 * Runs the level-up screen. When the level-up command executes, it shows or hides the line-length,
 * reward and limit sections, rebuilds the reward and limit containers with one prefab per positive
 * increase, and starts a coroutine that plays the animations in order. The coroutine shows the old
 * level as digit prefabs, scrolls the level number, and counts each item up from zero. It then
 * waits for a left click, which a per-frame subscription held in id reports through CanClosePanel.
 * After the click it deactivates the view model and, after a short delay, publishes menu commands
 * and requests the reward.
 */
using System;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Serialization;
using RenleDor.AEX;
using UniRx;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM.Bindings;
using UDebug = UnityEngine.Debug;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using DarkTonic.MasterAudio;

namespace RenleDor.AEX
{	

    public partial class LevelUpScreenView : LevelUpScreenViewBase 
    {
        public UnityEngine.UI.Text CurrentLevelText;
        public UnityEngine.UI.Text LineLengthText;
        public Transform OldLevelContent;                        //老等级
        public Transform LevelNumContent;                        //等级数字内容
        public GameObject RewardPrefab;                          //奖励预设
        public GameObject PropLimitPreafab;                      //道具上限预设
        public Transform RewardContent;                          //奖励内容
        public Transform PropLimitContent;                       //道具上限内容
        public Transform LineLengthContent;                      //长度变化下标内容
        /// <summary>
        /// Holds the per-frame mouse subscription. It is disposed before it is replaced and again
        /// once the click is seen, so at most one subscription is polling at a time.
        /// </summary>
        private IDisposable id;
        /// <summary>
        /// Written by the per-frame subscription and polled by the animation coroutine, which
        /// resets it to false at its start.
        /// </summary>
        public bool CanClosePanel;
        public GameObject MenuCanvas;
        /// <summary>
        /// Filter for digit characters, so a leading '-' of a negative level gets no prefab.
        /// </summary>
        char[] nums = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

        /// <summary>
        /// Selects which container CreateItem parents a new item under.
        /// </summary>
        private enum RewardOrLimit
        {
            Reward,
            Limit,
        }
        /// <summary>
        /// UpdateLevelUpScreenCmdExecuted casts every integer from 0 to the count minus one to this
        /// enum. The values must therefore stay contiguous from zero, and their order is the order
        /// items are created in.
        /// </summary>
        public enum LevelUpRewardType
        {
            Diamond,
            Heart,
            SnailSkin,
            BoxLimit,
            TicketLimit,
            HeartLimit,
            TowerLimit
        }

        /// <summary>
        /// Loads the item prefab for a type from the guicanvas bundle. SnailSkin and BoxLimit fall
        /// through to default and return null.
        /// </summary>
        GameObject GetAssetRewardType(LevelUpRewardType type)
        {
            switch (type)
            {
                case LevelUpRewardType.Diamond:
                    return AssetBundleManager.GetAssetByType("guicanvas", "LevelUpReward_Diamond", typeof(GameObject), "default") as GameObject;
                case LevelUpRewardType.Heart:
                    return AssetBundleManager.GetAssetByType("guicanvas", "LevelUpReward_Heart", typeof(GameObject), "default") as GameObject;
                case LevelUpRewardType.TicketLimit:
                    return AssetBundleManager.GetAssetByType("guicanvas", "LevelUpReward_Ticket", typeof(GameObject), "default") as GameObject;
                case LevelUpRewardType.HeartLimit:
                    return AssetBundleManager.GetAssetByType("guicanvas", "LevelUpReward_InfiniteLives", typeof(GameObject), "default") as GameObject;
                case LevelUpRewardType.TowerLimit:
                    return AssetBundleManager.GetAssetByType("guicanvas", "LevelUpReward_Tower", typeof(GameObject), "default") as GameObject;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Rebuilds the level digits whenever the level changes. It does nothing until
        /// LevelNumContent has been assigned.
        /// </summary>
        public override void CurrentLevelChanged(int arg1)
        {
            if (LevelNumContent == null)
            {
                return;
            }

            SpawnFashionWord(arg1,LevelNumContent);
        }

        /// <summary>
        /// Replaces Content's children with one Num_ prefab per digit, so 12 yields Num_1 then
        /// Num_2. Unity defers Destroy to the end of the frame, so GetChild(i) stays valid while
        /// the loop runs. The new digits are appended after the old children.
        /// </summary>
        public void SpawnFashionWord(int arg,Transform Content)
        {
            
            for(int i = 0; i < Content.transform.childCount; i++)
                {
                    GameObject deletechild = Content.transform.GetChild(i).gameObject;
                    Destroy(deletechild);
                }

            char[] arr = arg.ToString().ToCharArray();
            for (int i = 0; i < arr.Length; i++)
            {
                if (nums.Contains(arr[i]))
                {
                    GameObject item = AssetBundleManager.GetAssetByType("guicanvas", string.Format("Num_{0}", arr[i]), typeof(GameObject), "default") as GameObject;
                    Transform t = GameObject.Instantiate(item).transform;
                    t.SetParent(Content);
                    t.localScale = Vector3.one;
                }

            }

        }

        /// <summary>
        /// Only toggles ScreenUIContainer when it exists; the base implementation is not called.
        /// </summary>
        public override void SetHideOrShowScreen(bool active)
        {
            if (active)
            {
                if (ScreenUIContainer != null)
                    ScreenUIContainer.SetActive(true);
            }
            else
            {
                if (ScreenUIContainer != null)
                    ScreenUIContainer.SetActive(false);
            }
        }

        public override void LineLengthChanged(float arg1)
        {
            if (LineLengthText == null)
            {
                return;
            }
            // Uses float's default formatting with a unit suffix, so 2.5 shows as "2.5cm".
            LineLengthText.text = arg1 + "cm";
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        /// <summary>
        /// Bind Overload
        /// Note: Use this function to bind events that don't exist on the view model.  If the event/property
        /// exists on the view model, then this function will be automatically called.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
        }
        /// <summary>
        /// 添加是否可以接受鼠标事件的内容判断
        /// </summary>
        public void JudgeClickMouseButton()
        {
            // Disposes any earlier subscription first, so repeated calls do not stack pollers.
            if (id != null)
            {
                id.Dispose();
            }
            id = null;
            id = Observable.EveryUpdate().Subscribe(_ =>
            {
                // Checks once per frame and only on the frame the left button goes down. The flag
                // is never cleared here, so one click is enough.
                if (Input.GetMouseButtonDown(0))
                {
                    CanClosePanel = true;
                }
            });
        }
        /// <summary>
        /// 逐个播放升级界面的动画
        /// </summary>
        /// <returns></returns>
        IEnumerator PlayUpdateLevelUpScreenAnimator()
        {            
            // Cleared first so that a click from before this run cannot skip the wait below.
            CanClosePanel = false;
            Animator LevelNumAnimator = ScreenUIContainer.transform.FindChild("GameObject/LevelNum").
                GetComponent<Animator>();
            // Resets the animator to "New State" while the old level digits are built, then
            // "ScrollNum" plays after one second.
            LevelNumAnimator.Play("New State");
            if (OldLevelContent != null)
            {               
                SpawnFashionWord(LevelUpScreen.OldGrad, OldLevelContent);
            }
            yield return new WaitForSeconds(1f);    
            LevelNumAnimator.enabled = true;
            LevelNumAnimator.Play("ScrollNum");
            yield return new WaitForSeconds(1f);
            //播放左边奖励的动画
            for (int i = 0; i < RewardContent.childCount; i++)
            {
                PlayItemAnim(RewardContent.GetChild(i));
                yield return new WaitForSeconds(0.5f);
            }
            //播放右边道具上限的动画
            for (int i = 0; i < PropLimitContent.childCount; i++)
            {
                PlayItemAnim(PropLimitContent.GetChild(i));
                yield return new WaitForSeconds(0.5f);
            }
            //动画播放完毕，判断是否可以接受鼠标事件
            JudgeClickMouseButton();
            // Polls every 0.1 s until the subscription reports a click.
            while (!CanClosePanel)
            {
                yield return new WaitForSeconds(0.1f);
            }
            if (id != null)
            {
                id.Dispose();
                id = null;
            }
            LevelUpScreen.IsActive = false;
            // When returning to the leaderboard, its black background is activated before the menu
            // requests below.
            if (LevelUpScreen.BackMenueScreenType == typeof(LeaderboardScreenViewModel))
            {
                ActiveBlackBGCmd bgCmd = new ActiveBlackBGCmd();
                bgCmd.IsActive = true;
                bgCmd.ScreenType = typeof(LeaderboardScreenViewModel);
                Publish(bgCmd);
            }
            // Waits 0.4 s, then always requests the main screen as fixed and fires the reward
            // command. It then opens the stored return screen on top, unless that screen is null
            // or the main screen.
            Observable.Timer(TimeSpan.FromSeconds(0.4)).Subscribe(_ =>
            {                
                RequestMenuScreenCommand cmd = new RequestMenuScreenCommand();
                cmd.ScreenType = typeof(MainScreenViewModel);
                cmd.IsFixed = true;
                Publish(cmd);
                LevelUpScreen.ExecuteGetRewardCmd();
                if (LevelUpScreen.BackMenueScreenType != null && LevelUpScreen.BackMenueScreenType != typeof(MainScreenViewModel))
                {
                    cmd = new RequestMenuScreenCommand();
                    cmd.ScreenType = LevelUpScreen.BackMenueScreenType;
                    Publish(cmd);
                    if (LevelUpScreen.BackMenueScreenType == typeof(LeaderboardScreenViewModel))
                    {
                        var lModel = MenuService.Instance.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;
                        // Claims the box for the current game through MenuService when the
                        // leaderboard's win screen has one.
                        if (lModel.WinScreen.haveBox)
                        {
                            MenuService.Instance.GetBoxAtWin(lModel.WinScreen.CurrentGameNumber);
                        }

                    }

                    var mModel = MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;
                    Publish(new RefreshScreenCommand());

                }

            });

        }
        /// <summary>
        /// Entry point for the level-up flow. It sets section visibility, rebuilds the items and
        /// then starts the animation coroutine.
        /// </summary>
        public override void UpdateLevelUpScreenCmdExecuted(UpdateLevelUpScreenCmdCommand command)
        {

            // The line-length section shows only when the length grew, e.g. 12 versus an old 10
            // gives 2 > 0.
            LineLengthContent.parent.gameObject.SetActive(LevelUpScreen.LineLength - LevelUpScreen.OldLineLenth > 0);
            RewardContent.parent.gameObject.SetActive(LevelUpScreen.HaveReward);
            PropLimitContent.parent.gameObject.SetActive(LevelUpScreen.HaveLimitAdd);
            // Both containers are emptied so items from an earlier level-up are not animated
            // again.
            ClearContent(PropLimitContent);
            ClearContent(RewardContent);
            int length = System.Enum.GetValues(typeof(LevelUpRewardType)).Length;
            for (int i = 0; i < length; i++)
            {
                JudgeIsNeedCreate((LevelUpRewardType)i);
            }
            MasterAudio.PlaySound("positive_upgrade");
            StartCoroutine(PlayUpdateLevelUpScreenAnimator());
        }

        /// <summary>
        /// Reads back the count that CreateItem wrote, resets the text to 0 and reveals the item.
        /// It then tweens the number from 0 to that value over 0.3 s, truncating each step, so 50
        /// climbs 0, 1, … 50.
        /// </summary>
        private void PlayItemAnim(Transform content)
        {
            Text text = content.Find("Text").GetComponent<Text>();
            int targetValue = int.Parse(text.text);
            text.text = 0.ToString();
            content.gameObject.SetActive(true);
            DOTween.To(value =>
            {
                text.text = ((int)value).ToString();
            }, 0, targetValue, 0.3f);

        }
        /// <summary>
        /// Lets the sequence be replayed from the component's context menu in the Unity editor.
        /// </summary>
        [ContextMenu("升级效果")]
        public void PlayLevelNumEffect()
        {
            StartCoroutine(PlayUpdateLevelUpScreenAnimator());
        }
        private void ClearContent(Transform content)
        {
            if (content.childCount > 0)
            {
                // The count is captured first, and because Destroy is deferred, GetChild(i) keeps
                // returning the original children.
                int count = content.childCount;
                for (int i = 0; i < count; i++)
                {
                    Destroy(content.GetChild(i).gameObject);
                }
            }
        }

        /// <summary>
        /// Creates an item only for a positive increase. Diamond and Heart go to the reward
        /// container, SnailSkin never creates anything, and the limit types go to the limit
        /// container.
        /// </summary>
        private void JudgeIsNeedCreate(LevelUpRewardType type)
        {
            switch (type)
            {
                case LevelUpRewardType.Diamond:
                    if (LevelUpScreen.DiamondAdd > 0)
                    {
                        CreateItem(RewardOrLimit.Reward, LevelUpScreen.DiamondAdd, GetAssetRewardType(type));
                    }

                    break;
                case LevelUpRewardType.Heart:
                    if (LevelUpScreen.HeartAdd > 0)
                    {
                        CreateItem(RewardOrLimit.Reward, LevelUpScreen.HeartAdd, GetAssetRewardType(type));
                    }
                    break;
                case LevelUpRewardType.SnailSkin:
                    break;
                case LevelUpRewardType.BoxLimit:                    
                    if (LevelUpScreen.BoxLimitAdd > 0)
                    {
                        CreateItem(RewardOrLimit.Limit, LevelUpScreen.BoxLimitAdd, GetAssetRewardType(type));
                    }
                    break;
                case LevelUpRewardType.TicketLimit:
                    if (LevelUpScreen.TicketLimitAdd > 0)
                    {
                        CreateItem(RewardOrLimit.Limit, LevelUpScreen.TicketLimitAdd, GetAssetRewardType(type));
                    }
                    break;
                case LevelUpRewardType.HeartLimit:
                    if (LevelUpScreen.HeartLimitAdd > 0)
                    {
                        CreateItem(RewardOrLimit.Limit, LevelUpScreen.HeartLimitAdd, GetAssetRewardType(type));
                    }
                    break;
                case LevelUpRewardType.TowerLimit:
                    if (LevelUpScreen.TowerLimitAdd > 0)
                    {
                        CreateItem(RewardOrLimit.Limit, LevelUpScreen.TowerLimitAdd, GetAssetRewardType(type));
                    }
                    break;
            }
        }

        private void CreateItem(RewardOrLimit type, int count, GameObject asset)
        {
            Transform t = null;
            switch (type)
            {
                case RewardOrLimit.Limit:
                    t = GameObject.Instantiate(asset).transform;
                    t.SetParent(PropLimitContent);
                    break;
                case RewardOrLimit.Reward:
                    t = GameObject.Instantiate(asset).transform;
                    t.SetParent(RewardContent);
                    break;
            }
            if (t != null)
            {
                t.localScale = Vector3.one;
                // Items start inactive so that PlayItemAnim reveals them one at a time.
                t.gameObject.SetActive(false);
                // A positive count is written as text for PlayItemAnim to parse. Otherwise the
                // Text child is hidden.
                if (count > 0)
                {
                    t.FindChild("Text").GetComponent<Text>().text = count.ToString();
                }
                else
                {
                    t.FindChild("Text").gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Builds the panel under MenuCanvas at sibling index 2, with zero offsets so its rect
        /// matches its anchors. It then makes the panel the screen container and localizes it.
        /// </summary>
        public override void AddScreenUIContainerCmdExecuted(AddScreenUIContainerCmdCommand command)
        {
            base.AddScreenUIContainerCmdExecuted(command);
            GameObject LevelUpPanelPrefab = AssetBundleManager.GetAssetByType("guicanvas", "LevelUpPanel", typeof(GameObject), "Artworks") as GameObject;
            GameObject Panel = GameObject.Instantiate(LevelUpPanelPrefab, MenuCanvas.transform) as GameObject;
            Panel.transform.SetSiblingIndex(2);
            Panel.transform.localScale = Vector3.one;
            Panel.transform.rectTransform().offsetMin = Vector2.zero;
            Panel.transform.rectTransform().offsetMax = Vector2.zero;
            ScreenUIContainer = Panel;
            UIExpandTool.AddLocalize(Panel.transform);
            
            // These path lookups overwrite any references set on the public fields, so the panel
            // hierarchy must keep these child paths.
            CurrentLevelText = ScreenUIContainer.transform.FindChild("GameObject/LevelNum/CurrentLevel").GetComponent<Text>();
            LineLengthText = ScreenUIContainer.transform.FindChild("GameObject/Content/LineLength/Text").GetComponent<Text>();
            PropLimitContent = ScreenUIContainer.transform.FindChild("GameObject/Content/PropLimt/Content");
            RewardContent = ScreenUIContainer.transform.FindChild("GameObject/Content/Reward/Content");
            RewardPrefab = AssetBundleManager.GetAssetByType("guicanvas", "RewardPrefab", typeof(GameObject), "Artworks") as GameObject;
            PropLimitPreafab = AssetBundleManager.GetAssetByType("guicanvas", "PropLimitPrefab", typeof(GameObject), "Artworks") as GameObject;
            LineLengthContent = ScreenUIContainer.transform.FindChild("GameObject/Content/LineLength");
            LevelNumContent = ScreenUIContainer.transform.FindChild("GameObject/LevelNum/CurrentLevel");
            OldLevelContent = ScreenUIContainer.transform.FindChild("GameObject/LevelNum/OldLevel");
        }
    }
}
