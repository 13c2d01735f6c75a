/*
 * Pairs a PropItem with an integer propAmount through get/set properties. Neither is validated, so
 * a null item or a non-positive amount is stored unchanged, and the derived class adds nothing.
 */
using UnityEngine;

namespace RenleDor.AEX
{
    public class ConsumePropsCommandBase
    {
        private PropItem _propToConsume;
        private int _propAmount;
        public PropItem propToConsume
        {
            get
            {
                return this._propToConsume;
            }
            set
            {
                this._propToConsume = value;
            }
        }

        public int propAmount
        {
            get { return _propAmount; }
            set { _propAmount = value; }
        }
    }

    public class ConsumePropsCommand : ConsumePropsCommandBase
    {
    }
}
