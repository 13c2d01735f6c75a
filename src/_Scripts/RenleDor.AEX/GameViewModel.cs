/*
 * Level-play view model over a generated base: it holds the current stage, mechanism data and many
 * per-level counters and flags as public fields, works out the remaining steps and time from
 * StageInfo, and raises the fever level. Only the two overrides and FeverLevelIncrease carry logic
 * in this class; the other fields are plain state with no behaviour of their own here.
 */
namespace RenleDor.AEX
{
    using System.Collections.Generic;
    using GameDataEditor;
    using UnityEngine;
    using uFrame.MVVM;

    public class GameViewModel : GameViewModelBase
    {
        public StageInfo StageInfo;
        public GDELevelMechanismData mechanismData;
        public MapService MapServiceInstance;
        public ReplayHand ReplayHand;

        public bool IsTutorialLevel;
        public bool IsPreTutorialLevel;
        public bool IsNonFreeTutorialLevel;
        public bool NeedSkipPreTutorialLevel;
        public bool IsFromRestart;
        public int restart_time;
        public bool in_game_tutorial;
        public bool demo_anim_cleared;
        public string game_guid_str;
        public Vector2 touchStartPosition;

        public float LineLimitLength;
        public int DrawNumber;
        public int action_count;
        public int LastStarsCount;
        public int StarNumberHistory;
        public int total_buy_step;
        public bool got_a_stage_tc;
        public GameStatistics gameStatistics;
        public GameStatistics gameMaxStatistics;

        /// <summary>
        /// Highest FeverLevel reached through FeverLevelIncrease; nothing here lowers it.
        /// </summary>
        public int max_fever_level;
        /// <summary>
        /// Gets one timestamp per FeverLevelIncrease call.
        /// </summary>
        public List<int> FeverLevelIncreaseTime = new List<int>();

        public List<string> LootKeyList = new List<string>();
        public int spray_remain_count;
        public int spray_max_count;
        public int remain_collected_count;
        public int gain_collected_count;
        public bool gains_is_kinematic;
        public bool fly_to_target_began;
        public bool gainobjects_begin_auto_fly;
        public bool collect_hand_tutorial_this_time;

        public bool bh_liveOnStart;
        public int bh_reward_count;
        public List<BHRewardType> bh_reward_getted = new List<BHRewardType>();
        public Vector3 CenterOfBlackHole;

        public GameViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        // The level's steps less those used, never below none.
        public override int ComputeRemainStep()
        {
            // Without a stage the answer is 0. Example: MaxStep 30 and CurrentStep 34 give 0, not
            // -4.
            return StageInfo == null ? 0 : Mathf.Max(StageInfo.MaxStep - CurrentStep, 0);
        }

        // The level's time less that played, never below none.
        public override int ComputeRemainTime()
        {
            // AvgTime serves as the level's time budget here; a null stage gives 0.
            return StageInfo == null ? 0 : Mathf.Max(StageInfo.AvgTime - CurrentTime, 0);
        }

        // A target reached: the fever (combo) level goes up, its time is kept for the statistics.
        public void FeverLevelIncrease()
        {
            FeverLevel++;
            if (FeverLevel > max_fever_level)
            {
                max_fever_level = FeverLevel;
            }
            // Recreated if the list was set to null, so the Add below cannot fail on it.
            if (FeverLevelIncreaseTime == null)
            {
                FeverLevelIncreaseTime = new List<int>();
            }
            // Stored as CurrentTime * 1000 + CurrentTimeMilli: time 12 with milli 345 gives 12345.
            FeverLevelIncreaseTime.Add(CurrentTime * 1000 + CurrentTimeMilli);
            // The combo command runs after the level, maximum and timestamp are updated.
            ExecuteAddCombo();
        }
    }
}
