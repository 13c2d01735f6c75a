/*
 * Keeps the player's tutorial and level-progress flags in memory and persists each one to Unity
 * PlayerPrefs. The constructor loads the boolean flags once, and every setter writes its key only
 * when the value actually changes. One flag is kept twice, once for the pre-tutorial level and
 * once for all other levels. The last-entered level is read lazily on first access and capped at
 * the last stage that has status 1 or 2.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RenleDor.AEX
{
    public class LocalSaveVariable
    {

        #region 关卡相关
 
        private bool haveShowClickTask;
        public bool HaveShowClickTask
        {
            get { return haveShowClickTask; }
            set
            {
                // Skipping unchanged values avoids redundant PlayerPrefs writes, and the text
                // stored is exactly "True" or "False", which the constructor compares against when
                // loading.
                if (haveShowClickTask != value)
                {
                    haveShowClickTask = value;
                    PlayerPrefs.SetString("HaveShowClickTask", !value ? "False" : "True");
                }
            }
        }
        private bool haveShowClickAnchor;
        public bool HaveShowClickAnchor
        {
            get { return haveShowClickAnchor; }
            set
            {
                if (haveShowClickAnchor != value)
                {
                    haveShowClickAnchor = value;
                    PlayerPrefs.SetString("HaveShowClickAnchor", !value ? "False" : "True");
                }
            }
        }

        private bool haveShowClickComplete;
        public bool HaveShowClickComplete
        {
            get { return haveShowClickComplete; }
            set
            {
                if (haveShowClickComplete != value)
                {
                    haveShowClickComplete = value;
                    PlayerPrefs.SetString("HaveShowClickComplete", !value ? "False" : "True");
                }
            }
        }

        private bool haveCompleteTaskTutorial;
        public bool HaveCompleteTaskTutorial
        {
            get { return haveCompleteTaskTutorial; }
            set
            {
                if (haveCompleteTaskTutorial != value)
                {
                    haveCompleteTaskTutorial = value;
                    PlayerPrefs.SetString("HaveCompleteTaskTutorial", !value ? "False" : "True");
                }
            }
        }

        private bool shouldShowRecordButtonFinger;
        private bool shouldShowRecordButtonFinger_pretutorial;
        /// <summary>
        /// The get and set both ask GameController whether the current level is the pre-tutorial
        /// one, so a value set in one mode stays hidden while in the other.
        /// </summary>
        public bool ShouldShowRecordButtonFinger
        {
            get
            {
                if (GameController.GetGame().IsPreTutorialLevel)
                {
                    return shouldShowRecordButtonFinger_pretutorial;
                }else
                {
                    return shouldShowRecordButtonFinger;
                }
            }
            set
            {
                if (GameController.GetGame().IsPreTutorialLevel)
                {
                    if (shouldShowRecordButtonFinger_pretutorial != value)
                    {
                        shouldShowRecordButtonFinger_pretutorial = value;
                        PlayerPrefs.SetString("ShouldShowRecordButtonFinger_pretutorial", !value ? "False" : "True");
                    }
                }else
                {
                    if (shouldShowRecordButtonFinger != value)
                    {
                        shouldShowRecordButtonFinger = value;
                        PlayerPrefs.SetString("ShouldShowRecordButtonFinger", !value ? "False" : "True");
                    }
                }
            }
        }

        /// <summary>
        /// Null means the value has not been read yet, and the LastEnterLevelID getter fills it on
        /// first access.
        /// </summary>
        private int ?lastEnterLevelID;
        public void ResetLastEnterLevel()
        {
            // FindLastIndex gives -1 when no stage has status 1 or 2, so a reset can store -1.
            // Assigning through the property also writes the result to PlayerPrefs.
            var index = DataService.instance.StageInfoList.FindLastIndex(f => f.StageStatus == 1 || f.StageStatus == 2);
            LastEnterLevelID = index;
        }
        public LocalSaveVariable()
        {
            // Any stored text other than exactly "True", including a key that was never written,
            // loads as false.
            shouldShowRecordButtonFinger = PlayerPrefs.GetString("ShouldShowRecordButtonFinger") == "True";
            shouldShowRecordButtonFinger_pretutorial = PlayerPrefs.GetString("ShouldShowRecordButtonFinger_pretutorial") == "True";
            haveShowClickTask = PlayerPrefs.GetString("HaveShowClickTask") == "True";
            haveShowClickAnchor = PlayerPrefs.GetString("HaveShowClickAnchor") == "True";
            haveShowClickComplete = PlayerPrefs.GetString("HaveShowClickComplete") == "True";
            haveCompleteTaskTutorial = PlayerPrefs.GetString("HaveCompleteTaskTutorial") == "True";
        }
        public int LastEnterLevelID
        {
            get
            {
                // The stored value defaults to -1 when the key is absent and is capped at the last
                // stage index with status 1 or 2. For example, a stored 7 with that stage at index
                // 4 gives 4. The capped value is cached only and is not written back.
                if (lastEnterLevelID == null)
                {
                    lastEnterLevelID = PlayerPrefs.GetInt("LastEnterLevelID", -1);
                    var index = DataService.instance.StageInfoList.FindLastIndex(f => f.StageStatus == 1 || f.StageStatus == 2);
                    if (lastEnterLevelID != null && lastEnterLevelID > index)
                    {
                        lastEnterLevelID = index;
                    }
                }
                return lastEnterLevelID.Value;
            }
            set
            {
                // Unlike the boolean flags, this setter writes to PlayerPrefs on every assignment,
                // even when the value is unchanged.
                PlayerPrefs.SetInt("LastEnterLevelID", value);
                lastEnterLevelID = value;
            }
        }

        static Predicate<StageInfo> bus;
        static Predicate<StageInfo> but;
        #endregion
    }
}
