/*
 * A plain serializable bag of debug switches; each field is false, null or 0 until something sets
 * it.
 */
using System;

namespace RenleDor.AEX
{
    /// <summary>
    /// 开发者指令 (DeveloperCodeService) 设置的调试开关
    /// </summary>
    [Serializable]
    public class DebugParams
    {
        public bool no001;
        public bool no002;
        public bool debug_loop_collecting_game;
        public string debug_black_hole_game_force_level_id;
        public int force_es;
    }
}
