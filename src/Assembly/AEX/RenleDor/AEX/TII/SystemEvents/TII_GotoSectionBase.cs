/*
 * Plain event payload carrying a string id through a get/set property with no validation.
 */
using uFrame.Attributes;
using UnityEngine;

namespace RenleDor.AEX
{
    public class TII_GotoSectionBase 
    {
        private string _id;

        public string id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
    }
}
