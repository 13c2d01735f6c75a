/*
 * Plain event payload with a string key and a boolean force flag, both unchecked get/set
 * properties; when unset, key stays null and force stays false.
 */
using uFrame.Attributes;
using UnityEngine;

namespace RenleDor.AEX
{
    public class TII_TryStartTutorialBase 
    {
        private string _key;
        private bool _force;

        public string key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }
        public bool force
        {
            get
            {
                return _force;
            }
            set
            {
                _force = value;
            }
        }
    }
}
