/*
 * Holds a ConsumeItem and an integer diamondsCount through get/set properties that apply no
 * checks, so any count, including zero or a negative one, is stored as given. The derived class
 * adds nothing.
 */
using UnityEngine;

namespace RenleDor.AEX
{
    public class ConsumeDiamondsCommandBase
    {
        private ConsumeItem _itemToConsume;
        private int _diamondsCount;

        public ConsumeItem itemToConsume
        {
            get
            {
                return this._itemToConsume;
            }
            set
            {
                this._itemToConsume = value;
            }
        }
        public int diamondsCount
        {
            get { return _diamondsCount; }
            set { _diamondsCount = value; }
        }
    }

    public class ConsumeDiamondsCommand : ConsumeDiamondsCommandBase
    {
    }
}
