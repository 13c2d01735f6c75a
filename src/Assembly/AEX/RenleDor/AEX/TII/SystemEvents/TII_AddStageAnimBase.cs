/*
 * Plain event payload carrying one integer stage index through a get/set property with no range
 * checks.
 */
using uFrame.Attributes;
using UnityEngine;

namespace RenleDor.AEX
{
    public class TII_AddStageAnimBase 
    {
        private int _stage_idx;

        public int stage_idx
        {
            get
            {
                return _stage_idx;
            }
            set
            {
                _stage_idx = value;
            }
        }
    }
}
