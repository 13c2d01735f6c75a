/*
 * Central table of the string keys the client uses against PlayFab: virtual currency codes,
 * per-player data keys, per-stage key patterns and title data keys. Every field is a static
 * readonly string, so callers read the value at run time, but unlike const strings these cannot
 * serve as switch case labels or attribute arguments. Each value must match the key stored on the
 * server character for character; renaming a field leaves stored data untouched, while changing
 * its string points every caller at a different key.
 */
namespace RenleDor.AEX
{
    /// <summary>
    /// PlayFab 上的键名: 虚拟货币, 玩家数据 (UserData), 关卡统计 (XXX_ 为关卡 Id 的格式串), Title 数据
    /// </summary>
    public static class PlayFabItemId
    {
        // 虚拟货币
        public static readonly string CURRENCY_PHYSICAL = "CP";
        /// <summary>
        /// These three are PlayFab virtual currency codes, which the service limits to two
        /// characters, unlike the free-form data keys below.
        /// </summary>
        public static readonly string CURRENCY_DIAMOND = "CD";
        public static readonly string CURRENCY_GOLD = "CG";

        // 玩家数据
        public static readonly string CURRENT_STAGE_ID = "current_stage_id";
        /// <summary>
        /// The A, B and C groups each have slots 1 to 3 plus power, create start time and size
        /// keys, with the slot digit after an underscore, as in groceries_a_1.
        /// </summary>
        public static readonly string GROCERIES_A_1 = "groceries_a_1";
        public static readonly string GROCERIES_A_2 = "groceries_a_2";
        public static readonly string GROCERIES_A_3 = "groceries_a_3";
        /// <summary>
        /// The havebox slots are numbered 1 to 3 with no A, B or C letter in their values, though
        /// they sit among the A keys.
        /// </summary>
        public static readonly string GROCERIES_HAVEBOX_1 = "groceries_havebox_1";
        public static readonly string GROCERIES_HAVEBOX_2 = "groceries_havebox_2";
        public static readonly string GROCERIES_HAVEBOX_3 = "groceries_havebox_3";
        public static readonly string GROCERIES_A_POWER = "groceries_a_power";
        public static readonly string GROCERIES_A_CREATE_START_TIME = "groceries_a_create_start_time";
        public static readonly string GROCERIES_A_SIZE = "groceries_a_size";
        public static readonly string GROCERIES_B_1 = "groceries_b_1";
        public static readonly string GROCERIES_B_2 = "groceries_b_2";
        public static readonly string GROCERIES_B_3 = "groceries_b_3";
        public static readonly string GROCERIES_B_POWER = "groceries_b_power";
        public static readonly string GROCERIES_B_CREATE_START_TIME = "groceries_b_create_start_time";
        public static readonly string GROCERIES_B_SIZE = "groceries_b_size";
        public static readonly string GROCERIES_C_1 = "groceries_c_1";
        public static readonly string GROCERIES_C_2 = "groceries_c_2";
        public static readonly string GROCERIES_C_3 = "groceries_c_3";
        /// <summary>
        /// This value has no group letter, so code that builds C keys from a letter pattern will
        /// not produce it.
        /// </summary>
        public static readonly string GROCERIES_BOX = "groceries_box";
        public static readonly string GROCERIES_C_POWER = "groceries_c_power";
        public static readonly string GROCERIES_C_CREATE_START_TIME = "groceries_c_create_start_time";
        public static readonly string GROCERIES_C_SIZE = "groceries_c_size";
        public static readonly string GROCERIES_X = "groceries_x";
        /// <summary>
        /// Box opening flags and start times put the slot digit straight after the word, opening1
        /// rather than opening_1, so code appending a number must match that form.
        /// </summary>
        public static readonly string GROCERIES_BOX_IS_OPENING1 = "groceries_box_is_opening1";
        public static readonly string GROCERIES_BOX_IS_OPENING2 = "groceries_box_is_opening2";
        public static readonly string GROCERIES_BOX_IS_OPENING3 = "groceries_box_is_opening3";
        public static readonly string GROCERIES_BOX_OPEN_START_TIME1 = "groceries_box_open_start_time1";
        public static readonly string GROCERIES_BOX_OPEN_START_TIME2 = "groceries_box_open_start_time2";
        public static readonly string GROCERIES_BOX_OPEN_START_TIME3 = "groceries_box_open_start_time3";
        public static readonly string LINE_LEVEL = "line_level";
        public static readonly string STAGE_INFO_DATA_VERSION = "stage_info_data_version";
        public static readonly string TOTAL_EXPERIENCE = "total_experience";
        /// <summary>
        /// This same string also serves as a platform leaderboard id: AppleGoogleService reports
        /// the player's total stars under it when no board is given.
        /// </summary>
        public static readonly string TOTAL_STAR = "total_star";
        public static readonly string ACHIEVEMENT_DYNAMIC_INFO = "achievement_dynamic_info";
        public static readonly string ONE_DRAW_LEVEL_COUNT = "one_draw_level_count";
        public static readonly string SNAIL_SKIN = "snail_skin";
        public static readonly string OWN_SNAIL_SKIN_ID_ARRAY = "own_snail_skin_id_array";
        public static readonly string LEVEL_LOSE_TIME_ARRAY = "level_lose_time_array";
        public static readonly string GC_LEVEL_ID_ARRAY = "gc_level_id_array";
        public static readonly string OWN_SKILL_ID_ARRAY = "own_skill_id_array";
        public static readonly string OWN_ALL_SNAIL_SKIN = "own_all_snail_skin";
        public static readonly string CAN_MODIFY_USER_NAME = "can_modify_user_name";
        public static readonly string TII_DATA = "tii_data";
        public static readonly string TASK_DATA = "task_data";
        public static readonly string BLACK_HOLE_DATA = "black_hole_data";
        public static readonly string SNAIL_BUBBLE_DYNAMIC = "snail_bubble_dynamic";
        public static readonly string LOCATION_JSON = "location_json";
        public static readonly string VERSION_VALUE = "version_value";
        public static readonly string GB_START_USE_TIME = "gb_start_use_time";
        public static readonly string GC_START_USE_TIME = "gc_start_use_time";
        public static readonly string GC_PROP_USE_COUNT = "gc_prop_use_count";
        public static readonly string LAST_GET_FREE_TICKET_TIME = "last_get_free_ticket_time";
        public static readonly string LAST_OPEN_BOX_START_TIME = "last_open_box_start_time";
        public static readonly string HAVE_OPENED_BOX_COUNT = "have_opened_box_count";
        public static readonly string IS_OPENING_BOX = "is_opening_box";
        /// <summary>
        /// These are player data keys named after the CP currency; they are stored as data, not as
        /// currency codes.
        /// </summary>
        public static readonly string CURRENCY_PHYSICAL_CREATE_START_TIME = "currency_physical_create_start_time";
        public static readonly string CURRENCY_PHYSICAL_MAX = "currency_physical_max";
        public static readonly string CURRENCY_PHYSICAL_EXTRA_GROUP_COUNT = "currency_physical_extra_group_count";
        public static readonly string CURRENCY_PHYSICAL_EXTRA_GIFT = "currency_physical_extra_gift";
        public static readonly string EXPIRE_END_TIME = "expire_end_time";
        public static readonly string EXPIRE_GIFT_ID = "expire_gift_id";
        public static readonly string OPEN_BLACKHOLE_TIP_COUNT = "open_blackhole_tip_count";

        // 关卡数据, string.Format(XXX_..., StageId)
        public static readonly string XXX_STATE_STATUS = "{0}_state_status";
        public static readonly string XXX_STATE_IS_NEW = "{0}_state_is_new";
        public static readonly string XXX_STATE_DRAW_NUMBER = "{0}_state_draw_number";
        public static readonly string XXX_STAGE_MAX_STAR = "{0}_stage_max_star";
        public static readonly string XXX_STAGE_MAX_SLEVEL = "{0}_stage_max_slevel";
        /// <summary>
        /// string.Format with no argument for the placeholder throws FormatException, and an
        /// unformatted value sent as a key would keep the literal braces.
        /// </summary>
        public static readonly string XXX_USER_LOCATION = "{0}_user_location";
        public static readonly string XXX_USER_STAT_INFO_LIST = "{0}_user_stat_info_list";
        public static readonly string XXX_USER_STAT_SCORE = "{0}_user_stat_score";

        // Title 数据
        public static readonly string GENERAL_MISC_TABLE = "general_misc_table";
        public static readonly string GENERAL_PROP_STORE_INFO = "general_prop_store_info";
        public static readonly string GENERAL_PROP_ACHIEVEMENT_STATIC_INFO = "general_prop_achievement_static_info";
        public static readonly string GENERAL_PROP_GRADE_STATIC_INFO = "general_prop_grade_static_info";
        public static readonly string GENERAL_SHARE_CONFIG = "general_share_config";
        /// <summary>
        /// This revision key is title data, separate from the player data keys
        /// STAGE_INFO_DATA_VERSION and VERSION_VALUE above.
        /// </summary>
        public static readonly string GENERAL_SERVER_DATA_REVISION = "general_server_data_revision";
        public static readonly string GENERAL_ADS_PRIORITY_DIC = "general_ads_priority_dic";
        public static readonly string GENERAL_ADS_PRIORITY_OVERRIDE = "general_ads_priority_override";
        /// <summary>
        /// These values have no underscore before table, unlike general_combo_table and most others
        /// below.
        /// </summary>
        public static readonly string GENERAL_GSTABLE = "general_gstable";
        public static readonly string GENERAL_SPLUSTABLE = "general_splustable";
        public static readonly string GENERAL_WORLDTABLE = "general_worldtable";
        public static readonly string GENERAL_BUY_STEP_TABLE = "general_buy_step_table";
        public static readonly string GENERAL_EXPERIENCE_TABLE = "general_experience_table";
        public static readonly string GENERAL_FRAGMENT_POWER_TABLE = "general_fragment_power_table";
        public static readonly string GENERAL_LOOT_DROP_TABLE = "general_loot_drop_table";
        public static readonly string GENERAL_FRAGMENT_COMBINE_TABLE = "general_fragment_combine_table";
        public static readonly string GENERAL_COMBO_TABLE = "general_combo_table";
        public static readonly string GENERAL_GOLD_MULTIPLIER_TABLE = "general_gold_multiplier_table";
        public static readonly string GENERAL_COLLECT_SCOPE_TABLE = "general_collect_scope_table";
        public static readonly string GENERAL_GOLD_PRICE_TABLE = "general_gold_price_table";
        public static readonly string GENERAL_GIFT_PRICE_TABLE = "general_gift_price_table";
        public static readonly string GENERAL_GIFT_TABLE = "general_gift_table";
        public static readonly string GENERAL_DIAMOND_PRICE_TABLE = "general_diamond_price_table";
        public static readonly string GENERAL_SHELL_PRICE_TABLE = "general_shell_price_table";
        public static readonly string GENERAL_FRIEND_PHYSICAL_TABLE = "general_friend_physical_table";
        public static readonly string GENERAL_SKILL_TABLE = "general_skill_table";
        public static readonly string GENERAL_ADS_TICKET_PUSH_TABLE = "general_ads_ticket_push_table";
        /// <summary>
        /// The four TC keys share the general_tc_ prefix and differ only in their last word.
        /// </summary>
        public static readonly string GENERAL_TC_COMMON = "general_tc_common";
        public static readonly string GENERAL_TC_COUNTPROB = "general_tc_countprob";
        public static readonly string GENERAL_TC_PROP = "general_tc_prop";
        public static readonly string GENERAL_TC_SPECIALDIC = "general_tc_specialdic";
        /// <summary>
        /// general_stagetable and general_stagestable differ by one letter, so check which field a
        /// caller uses before changing either.
        /// </summary>
        public static readonly string GENERAL_STAGETABLE = "general_stagetable";
        public static readonly string GENERAL_STAGESTABLE = "general_stagestable";
        public static readonly string GENERAL_BHREWARDTABLE = "general_bhrewardtable";
        public static readonly string GENERAL_GAME_PROPS_DIC = "general_game_props_dic";
        public static readonly string GENERAL_GAME_PROPS_TICKET_DIC = "general_game_props_ticket_dic";
        public static readonly string GENERAL_EXCHANGE_TIME_DIAMOND_DIC = "general_exchange_time_diamond_dic";
        public static readonly string GENERAL_TASK_COMMON_DIC = "general_task_common_dic";
        public static readonly string GENERAL_CN_GOODS_TABLE = "general_cn_goods_table";
        public static readonly string GENERAL_TASK_ELEMENT_LIST = "general_task_element_list";
        public static readonly string GENERAL_IAP_GOODS_TABLE = "general_iap_goods_table";
    }
}
