using UnityEngine;

namespace RenleDor.AEX
{
    public class Treasure
    {
        /// <summary>
        /// 礼物ID
        /// </summary>
        public string id;
        /// <summary>
        /// 礼物个数，只对money/step/skin/skill/tool有意义
        /// </summary>
        public int count;
        /// <summary>
        /// 皮肤ID，只对skin类型有效，可留空
        /// </summary>
        public string skin_id;
    }
}
