/*
 * Extends the win screen view model with reward flags, injected services and values computed from
 * game data. These are a best-score test, a share check, a per-stage maximum power taken from the
 * loot table and cached by level, and three ratios of stored power to what a compound needs.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace RenleDor.AEX
{
    public partial class WinScreenViewModel : WinScreenViewModelBase
    {
        public WProperty<bool> ShowRewardRecordButton = new WProperty<bool>();
        public WProperty<bool> HaveGetShareReward = new WProperty<bool>();
        [Inject]
        public MenuService menuService;
        [Inject]
        public TIIService tiiService;
        public int OldStarCount;
        public bool haveBox;
        /// <summary>
        /// levelNumber and stageMaxPower hold GetCurrentStageMaxPower's last result; the starting
        /// level of -1 makes the first lookup miss the cache.
        /// </summary>
        private int levelNumber = -1;
        private float stageMaxPower = 10.0f;

        public bool IsBestScore
        {
            get
            {
                // Ties count as a best: with BestScore 500 and GameScore 500, this is true.
                return BestScore <= GameScore;
            }
        }

        public bool CanShareCurrentRecord
        {
            get
            {
                return IsBestScore && MenuService.Instance.CurrentDiveceSupportEveryPlay;
            }
        }

        public float GetCurrentStageMaxPower
        {
            get
            {
                JArray lootJArray = DataService.instance.GeneralInfo.LootDropTable;
                int levelIndex = GameController.GetGame().StageInfo.LevelNumber;
                // For the same level, returns the stored value without scanning the table.
                if (levelIndex == levelNumber)
                {
                    return stageMaxPower;
                }
                else
                {
                    // The level is recorded before the scan, so if no row's from_stage to to_stage
                    // range contains it, stageMaxPower keeps its previous value (10 at first) and
                    // later calls reuse that value.
                    levelNumber = levelIndex;
                    for (int i = 0; i < lootJArray.Count; ++i)
                    {
                        if (levelIndex >= lootJArray[i]["from_stage"].Value<int>() && levelIndex <= lootJArray[i]["to_stage"].Value<int>())
                        {
                            // Only the first matching row counts. The result is the largest of
                            // red, yellow and blue times loot_energy, never below 0, scaled by
                            // 1.6: loot_energy 10 with red 0.5, yellow 0.3 and blue 0.2 gives 5,
                            // so the result is 8.
                            float redPowerR = 0.0f;
                            int lootEnery = lootJArray[i]["loot_energy"].Value<int>();
                            float redPower = lootJArray[i]["red"].Value<float>() * lootEnery;
                            float yellowPower = lootJArray[i]["yellow"].Value<float>() * lootEnery;
                            float bluePower = lootJArray[i]["blue"].Value<float>() * lootEnery;
                            if(redPower > redPowerR)
                            {
                                redPowerR = redPower;
                            }
                            if(yellowPower > redPowerR)
                            {
                                redPowerR = yellowPower;
                            }
                            if(bluePower > redPowerR)
                            {
                                redPowerR = bluePower;
                            }
                            stageMaxPower = redPowerR * 1.6f;
                            break;
                        }
                    }
                    UnityEngine.Debug.Log("<color=red>当前关卡能量最多量</color>" + stageMaxPower);
                    return stageMaxPower;
                }
            }
        }

        /// <summary>
        /// Divides stored power by the need for compound index 0, so 30 of 120 gives 0.25. The cast
        /// makes this float division, so a need of 0 yields infinity or NaN instead of throwing.
        /// Indexes 1 and 2 below work the same way.
        /// </summary>
        public float GetPAFillAmount()
        {
            return DataService.instance.UserCommonInfo.GAPower / (float)DataService.instance.GetCompoundNeedPower(0);
        }

        public float GetPBFillAmount()
        {
            return DataService.instance.UserCommonInfo.GBPower / (float)DataService.instance.GetCompoundNeedPower(1);
        }

        public float GetPCFillAmount()
        {
            return DataService.instance.UserCommonInfo.GCPower / (float)DataService.instance.GetCompoundNeedPower(2);
        }

        public bool IsS = false;
        public bool IsGreatS = false;
        public int CurrentGameNumber = 0;
        public int ComboScore = 0;
        public int OneLineScore = 0;

        public int[] StarExp = new int[4];
        public int LastStarLevel = 0;

        public WinScreenViewModel(IEventAggregator aggregator) : base(aggregator)
        {

        }
    }
}
