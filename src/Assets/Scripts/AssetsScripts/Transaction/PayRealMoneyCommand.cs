/*
 * Holds a float cash amount, a PayItem and an integer count behind get/set properties with no
 * validation. The derived class adds nothing.
 */
using UnityEngine;

namespace RenleDor.AEX
{
    public class PayRealMoneyCommandBase
    {
        private float _cash;

        private PayItem _itemToPay;

        private int _count;

        /// <summary>
        /// As a float, cash keeps decimal amounts only approximately, so exact equality tests on it
        /// are unreliable.
        /// </summary>
        public float cash
        {
            get
            {
                return this._cash;
            }
            set
            {
                this._cash = value;
            }
        }

        public PayItem itemToPay
        {
            get
            {
                return this._itemToPay;
            }
            set
            {
                this._itemToPay = value;
            }
        }

        public int count
        {
            get
            {
                return this._count;
            }
            set
            {
                this._count = value;
            }
        }
    }

    public class PayRealMoneyCommand : PayRealMoneyCommandBase
    {
    }
}
