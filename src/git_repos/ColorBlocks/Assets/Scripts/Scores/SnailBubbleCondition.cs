/*
 * Holds the per-id tests that SnailBubbleManager.TryOpenBubble runs after pointing CurrentItem at
 * the candidate item. Each test reads game state from the service singletons and returns whether
 * the bubble may open. On success most tests write CurrentItem's BubbleType, and the prop tests
 * also write PropsList, which the OnOpenSnailBubble listeners then receive. CurrentItem is set
 * before the test runs, so tests that reset PropsList change it even when they return false. None
 * of the methods reads its id argument.
 */
using System.Collections.Generic;
using PogoTools;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace RenleDor.AEX
{
    public static class SnailBubbleCondition
    {
        /// <summary>
        /// Opens while the user may still change their name. It clears BubbleType so the item
        /// carries no prop or achievement type.
        /// </summary>
        public static bool c_sb_1(string id)
        {
            if (DataService.instance.UserCommonInfo.CanModifyUserName)
            {
                SnailBubbleManager.Instance.CurrentItem.BubbleType = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Always returns false, so sb_2 never opens.
        /// </summary>
        public static bool c_sb_2(string id)
        {
            return false;
        }

        /// <summary>
        /// Needs at least one chest, no chest opening right now, and a true answer from
        /// GetBoxItemHaveBox for slot 0.
        /// </summary>
        public static bool c_sb_3(string id)
        {
            if (TaskManager.Instance.data.treasureChestsItems.Count > 0 && MenuService.Instance.OneBoxIsOpening() == false && MenuService.Instance.GetBoxItemHaveBox(0))
            {
                SnailBubbleManager.Instance.CurrentItem.BubbleType = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fires only at exactly three chests with none opening. For example, with two chests it
        /// stays closed.
        /// </summary>
        public static bool c_sb_4(string id)
        {
            if (TaskManager.Instance.data.treasureChestsItems.Count == 3 && MenuService.Instance.OneBoxIsOpening() == false)
            {
                SnailBubbleManager.Instance.CurrentItem.BubbleType = null;
                return true;
            }
            return false;
        }

        public static bool c_sb_5(string id)
        {
            // A fresh list on every call drops entries left by an earlier check. The list stays
            // empty, and the method returns false, while any compound is running.
            SnailBubbleManager.Instance.CurrentItem.PropsList = new List<PropsType>();
            if (!CompoundManager.Instance.IsCompoundSomeOne())
            {
                // Tries indices 0 to 2 as PropsType and stops at the first one that can be
                // compounded, so the list holds at most one entry. For example, if 1 and 2 both
                // qualify, only (PropsType)1 is added.
                for (int i = 0; i < 3; i++)
                {
                    if (CompoundManager.Instance.CanCompoundItem(i) == true)
                    {
                        SnailBubbleManager.Instance.CurrentItem.PropsList.Add((PropsType)i);
                        break;
                    }
                }
            }
            if (SnailBubbleManager.Instance.CurrentItem.PropsList.Count > 0)
            {
                SnailBubbleManager.Instance.CurrentItem.BubbleType = BubbleType.Prop;
                return true;
            }
            return false;
        }

        public static bool c_sb_6(string id)
        {
            SnailBubbleManager.Instance.CurrentItem.PropsList = new List<PropsType>();
            if (!CompoundManager.Instance.IsCompoundSomeOne())
            {
                // Has no break, unlike c_sb_5, so every compoundable index is kept. For example,
                // if 0 and 2 qualify, the list has two entries.
                for (int i = 0; i < 3; i++)
                {
                    if (CompoundManager.Instance.CanCompoundItem(i) == true)
                    {
                        SnailBubbleManager.Instance.CurrentItem.PropsList.Add((PropsType)i);
                    }
                }
            }
            if (SnailBubbleManager.Instance.CurrentItem.PropsList.Count > 0)
            {
                SnailBubbleManager.Instance.CurrentItem.BubbleType = BubbleType.Prop;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Does not check IsCompoundSomeOne. It collects each index whose compound is complete,
        /// whatever else is running.
        /// </summary>
        public static bool c_sb_7(string id)
        {
            SnailBubbleManager.Instance.CurrentItem.PropsList = new List<PropsType>();
            for (int i = 0; i < 3; i++)
            {
                if (CompoundManager.Instance.GetCompoundCompleteItem(i) == true)
                {
                    SnailBubbleManager.Instance.CurrentItem.PropsList.Add((PropsType)i);
                }
            }
            if (SnailBubbleManager.Instance.CurrentItem.PropsList.Count > 0)
            {
                SnailBubbleManager.Instance.CurrentItem.BubbleType = BubbleType.Prop;
                return true;
            }
            return false;
        }


        /// <summary>
        /// Needs GB3 above zero and the infinite prop in the CanButNotUsing state. The list then
        /// holds only INFINITE_HEARTS.
        /// </summary>
        public static bool c_sb_8(string id)
        {
            if (DataService.instance.UserCommonInfo.GB3 > 0)
            {
                if (CompoundManager.Instance.InfinitePropState == PropState.CanButNotUsing)
                {
                    SnailBubbleManager.Instance.CurrentItem.BubbleType = BubbleType.Prop;
                    SnailBubbleManager.Instance.CurrentItem.PropsList = new List<PropsType> ();
                    SnailBubbleManager.Instance.CurrentItem.PropsList.Add(PropsType.INFINITE_HEARTS);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Opens while any achievement is waiting to be collected.
        /// </summary>
        public static bool c_sb_9(string id)
        {
            if (AchievementService.Instance.GetWaitingForCollectCount() > 0)
            {
                SnailBubbleManager.Instance.CurrentItem.BubbleType = BubbleType.ACHIEVEMENT;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Always returns false, so sb_10 never opens.
        /// </summary>
        public static bool c_sb_10(string id)
        {
            return false;
        }

        /// <summary>
        /// Same shape as c_sb_8, but checks GC3 and the explore prop state, and offers
        /// EXPLORER_TOOLS.
        /// </summary>
        public static bool c_sb_11(string id)
        {
            if (DataService.instance.UserCommonInfo.GC3 > 0)
            {
                if (CompoundManager.Instance.ExplorePropState == PropState.CanButNotUsing)
                {
                    SnailBubbleManager.Instance.CurrentItem.BubbleType = BubbleType.Prop;
                    SnailBubbleManager.Instance.CurrentItem.PropsList = new List<PropsType>();
                    SnailBubbleManager.Instance.CurrentItem.PropsList.Add(PropsType.EXPLORER_TOOLS);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Needs a chest and slot 0 reported as open-complete. It leaves BubbleType unchanged.
        /// </summary>
        public static bool c_sb_12(string id)
        {
            if (TaskManager.Instance.data.treasureChestsItems.Count > 0 && MenuService.Instance.GetBoxOpenComplete(0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Acts only while WaitingShowBubble is set. It derives the remaining seconds from
        /// GBStartUseTime and the table's infinite limit_time. Once that reaches zero or less it
        /// clears the flag, so the bubble fires once per raising of the flag.
        /// </summary>
        public static bool c_sb_14(string id)
        {
            if (MenuService.Instance.WaitingShowBubble)
            {
                var remainTime = DataService.instance.GetRemainSecond(DataService.instance.UserCommonInfo.GBStartUseTime,
                    DataService.instance.GeneralInfo.GamePropsDic["infinite"]["limit_time"].Value<int>());
                if (remainTime <= 0)
                {
                    MenuService.Instance.WaitingShowBubble = false;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the same test on the same shared flag as c_sb_14. Whichever of sb_14 and sb_15
        /// TryOpenAllBubble reaches first in priority order clears the flag and leaves the other
        /// false.
        /// </summary>
        public static bool c_sb_15(string id)
        {
            if (MenuService.Instance.WaitingShowBubble)
            {
                var remainTime = DataService.instance.GetRemainSecond(DataService.instance.UserCommonInfo.GBStartUseTime,
                    DataService.instance.GeneralInfo.GamePropsDic["infinite"]["limit_time"].Value<int>());
                if (remainTime <= 0)
                {
                    MenuService.Instance.WaitingShowBubble = false;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns NatureTimePassed directly and clears BubbleType only when it is true.
        /// </summary>
        public static bool c_sb_16(string id)
        {
            if (MiscUserDataManager.Instance.data.NatureTimePassed)
            {
                SnailBubbleManager.Instance.CurrentItem.BubbleType = null;
            }
            return MiscUserDataManager.Instance.data.NatureTimePassed;
        }

    }
}
