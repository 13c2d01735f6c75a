using System;
using Newtonsoft.Json.Linq;
using PogoTools;
using UniRx;

namespace RenleDor.AEX
{
    /// <summary>
    /// Opens the player's boxes (the treasure chests in TaskManager's storage) one after another: the first box not
    /// opened yet opens by itself over GetOneBoxOpenNeedTime seconds, then the next. The state lives in UserCommonInfo
    /// (IsOpeningBox, HaveOpenedBoxCount, LastOpenBoxStartTime as a file time) so the time runs on while the game is off.
    /// </summary>
    public class OpenBoxManager : Singleton<OpenBoxManager>
    {
        private IDisposable ticker;

        private UserCommonInfo UserInfo
        {
            get { return DataService.instance.UserCommonInfo; }
        }

        // boxes whose opening has finished; a collected box takes one off
        public int OpenedBoxCount
        {
            get { return UserInfo.HaveOpenedBoxCount; }
            set { UserInfo.HaveOpenedBoxCount = Math.Max(0, value); }
        }

        public int OwnBoxCount
        {
            get
            {
                if (TaskManager.Instance == null || TaskManager.Instance.data == null || TaskManager.Instance.data.treasureChestsItems == null)
                {
                    return 0;
                }
                return TaskManager.Instance.data.treasureChestsItems.Count;
            }
        }

        public int HaveNotOpenedBoxCount
        {
            get { return Math.Max(0, OwnBoxCount - OpenedBoxCount); }
        }

        // seconds one box takes to open
        public int GetOneBoxOpenNeedTime
        {
            get { return DataService.instance.GeneralInfo.TCCommon["tc_opening"]["value"].Value<int>(); }
        }

        // seconds left on the box that is opening
        public int RemainTime
        {
            get
            {
                if (!UserInfo.IsOpeningBox)
                {
                    return GetOneBoxOpenNeedTime;
                }
                double passed = (Now() - DateTime.FromFileTime(UserInfo.LastOpenBoxStartTime)).TotalSeconds;
                return Math.Max(0, GetOneBoxOpenNeedTime - (int)Math.Floor(passed));
            }
        }

        public void InitData()
        {
            if (OpenedBoxCount > OwnBoxCount)
            {
                OpenedBoxCount = OwnBoxCount;
            }
            TryCollectBox(false);

            if (ticker != null)
            {
                ticker.Dispose();
            }
            ticker = Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe(_ => TryCollectBox(false));
        }

        /// <summary>
        /// Finishes the opening box once its time is up (at once when openNow, the player paid for it),
        /// then starts on the next box not opened yet.
        /// </summary>
        public void TryCollectBox(bool openNow)
        {
            bool changed = false;

            if (UserInfo.IsOpeningBox && HaveNotOpenedBoxCount == 0)
            {
                UserInfo.IsOpeningBox = false;
                changed = true;
            }

            // each box whose time is up opens; the next one began when it finished, even while the game was off
            while (UserInfo.IsOpeningBox && (openNow || RemainTime <= 0))
            {
                DateTime finished = openNow ? Now() : DateTime.FromFileTime(UserInfo.LastOpenBoxStartTime).AddSeconds(GetOneBoxOpenNeedTime);
                openNow = false;
                OpenedBoxCount++;
                UserInfo.IsOpeningBox = HaveNotOpenedBoxCount > 0;
                UserInfo.LastOpenBoxStartTime = finished.ToFileTime();
                changed = true;
            }

            if (!UserInfo.IsOpeningBox && HaveNotOpenedBoxCount > 0)
            {
                UserInfo.IsOpeningBox = true;
                UserInfo.LastOpenBoxStartTime = Now().ToFileTime();
                changed = true;
            }

            if (changed)
            {
                DataService.instance.Publish(new D_Save());
            }
        }

        private static DateTime Now()
        {
            return TimeService.Instance != null ? TimeService.Instance.GetCurrentTime() : DateTime.Now;
        }
    }
}
