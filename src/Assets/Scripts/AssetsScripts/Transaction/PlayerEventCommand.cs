/*
 * Holds an EventItem plus a string-to-string attribute dictionary behind get/set properties; only
 * the base class is declared. The dictionary is kept by reference, so later edits the caller makes
 * to it show through this property.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RenleDor.AEX
{
    public class PlayerEventCommandBase
    {
        private EventItem _itemToEvent;

        private Dictionary<string, string> _attributes;

        public EventItem itemToEvent
        {
            get
            {
                return this._itemToEvent;
            }
            set
            {
                this._itemToEvent = value;
            }
        }

        public Dictionary<string, string> attributes
        {

            get
            {
                return this._attributes;
            }
            set
            {
                this._attributes = value;
            }
        }
    }
}
