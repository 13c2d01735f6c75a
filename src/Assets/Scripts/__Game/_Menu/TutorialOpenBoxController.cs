using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace RenleDor.AEX
{
    /// <summary>
    /// The open-box tutorial after the first tutorial stage: the box is opened on the open-box screen gift by gift,
    /// each gift with a popup introducing the prop; the screen's steps run in the AnimationContinu queue "OpenBoxAtTutorial".
    /// </summary>
    public class TutorialOpenBoxController
    {
        public const string AnimQueueId = "OpenBoxAtTutorial";

        // how far above its gift the introduce popup stands
        private const float PopupOffsetY = 1.2f;

        private static TutorialOpenBoxController instance;

        private readonly List<int> gotSteps = new List<int>();

        public static TutorialOpenBoxController GetInstance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TutorialOpenBoxController();
                }
                return instance;
            }
        }

        private OpenBoxScreenViewModel OpenBoxScreen
        {
            get { return MenuService.Instance.GetMenuScreenViewModel(typeof(OpenBoxScreenViewModel)) as OpenBoxScreenViewModel; }
        }

        public void AddTutorialOpenBoxAnimContinus()
        {
            OpenBoxScreenViewModel openBoxScreen = OpenBoxScreen;
            MainScreenViewModel mainScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;

            // the tutorial's chest, the box the HUD brought in at the pre-tutorial's end, goes to the chest store as a stage's does
            // (TaskManager.TryAddStageTC) and is opened at once
            string chestId = Guid.NewGuid().ToString();
            TaskManager.Instance.data.treasureChestsItems.Add(new TreasureChests { id = chestId, type = TreasureChestsType.FROM_STATE, fromTask = string.Empty, specialId = string.Empty });
            List<Treasure> gifts = TaskManager.Instance.OpenTreasureChests(chestId);
            if (openBoxScreen == null || gifts == null || gifts.Count == 0)
            {
                Debug.LogWarning("TutorialOpenBoxController: no box to open in the tutorial.");
                return;
            }

            gotSteps.Clear();
            if (!openBoxScreen.HaveScreenUIContent)
            {
                openBoxScreen.ExecuteAddScreenUIContainerCmd();
            }
            openBoxScreen.GiftArray = gifts;

            // the HUD's box ends its flight (GameHudScreenView.FlyBoxAtTutorialCmdExecuted, 1 s) where the open-box screen opens it
            AnimationContinu.GetInstance().AddAction(() =>
            {
                if (mainScreen != null)
                {
                    mainScreen.IsFixed = false;
                    mainScreen.IsActive = false;
                }
                (MenuService.Instance.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel).ExecuteDeleteCloneBoxCmd();
                openBoxScreen.IsActive = true;
            }, 1f, true, AnimQueueId);

            AnimationContinu.GetInstance().AddAction(() =>
            {
                // the gifts come one by one, each with its popup (OpenBoxScreenView.FlyIndexGiftCmdExecuted)
                openBoxScreen.ExecuteShowGiftOnStepCmd();
                openBoxScreen.ExecuteFlyIndexGiftCmd();
            }, 0.4f, true, AnimQueueId);

            // played on by the open-box screen once the gifts are collected
            AnimationContinu.GetInstance().AddAction(() =>
            {
                openBoxScreen.IsActive = false;
                if (mainScreen != null)
                {
                    mainScreen.IsActive = true;
                    mainScreen.IsFixed = true;
                }
                MenuService.Instance.Publish(new RefreshScreenCommand());
                MenuService.Instance.Publish(new D_Save());
            }, 0.5f, false, AnimQueueId);
        }

        /// <summary>
        /// The player has read the popup of this gift; after the last one the tutorial box counts as given.
        /// </summary>
        public void TutorialStepGet(int step)
        {
            if (!gotSteps.Contains(step))
            {
                gotSteps.Add(step);
            }

            OpenBoxScreenViewModel openBoxScreen = OpenBoxScreen;
            bool lastStep = openBoxScreen == null || openBoxScreen.GiftArray == null || step >= openBoxScreen.GiftArray.Count - 1;
            if (lastStep && !TutorialTC.My.IsAlreadyGet())
            {
                TutorialTC.My.GetOnce(() => { });
            }
        }

        public Vector3 GetPopupPosition(int step, Transform giftTransform)
        {
            if (giftTransform == null)
            {
                return Vector3.zero;
            }
            return giftTransform.position + new Vector3(0f, PopupOffsetY, 0f);
        }

        /// <summary>
        /// The localized introduce of the prop the gift of this step is.
        /// </summary>
        public string GetTutorialPropIntroduce(int step)
        {
            OpenBoxScreenViewModel openBoxScreen = OpenBoxScreen;
            if (openBoxScreen == null || openBoxScreen.GiftArray == null || step < 0 || step >= openBoxScreen.GiftArray.Count)
            {
                return string.Empty;
            }
            return I2.Loc.ScriptLocalization.Get("Tutorial/LOC_OpenBox_" + openBoxScreen.GiftArray[step].id);
        }
    }
}
