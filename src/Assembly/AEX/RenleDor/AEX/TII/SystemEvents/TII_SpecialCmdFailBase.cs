/*
 * Plain event payload carrying a tsn_id string through a get/set property with no checks.
 */
using uFrame.Attributes;
using UnityEngine;

namespace RenleDor.AEX
{
    public class TII_SpecialCmdFailBase 
    {
        private string _tsn_id;

        public string tsn_id
        {
            get
            {
                return _tsn_id;
            }
            set
            {
                _tsn_id = value;
            }
        }
    }
}
