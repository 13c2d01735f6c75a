/*
 * Holds a BuyItem, a separate string itemID and an integer diamondsCount, each behind a get/set
 * property. itemID is stored independently of itemToBuy, so nothing here keeps the two in
 * agreement. The derived class adds nothing.
 */
using UnityEngine;

namespace RenleDor.AEX
{
    public class BuyWithDiamondsCommandBase
    {
        private BuyItem _itemToBuy;
        private string _itemID;
        private int _diamondsCount;

        public BuyItem itemToBuy
        {
            get
            {
                return this._itemToBuy;
            }
            set
            {
                this._itemToBuy = value;
            }
        }

        public string itemID
        {
            get { return _itemID; }
            set { _itemID = value; }
        }

        public int diamondsCount
        {
            get
            {
                return this._diamondsCount;
            }
            set
            {
                this._diamondsCount = value;
            }
        }
    }

    public class BuyWithDiamondsCommand : BuyWithDiamondsCommandBase
    {
    }
}
