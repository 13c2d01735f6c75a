/*
 * Holds the inputs for a bonus grant: the SourceItem it comes from, the BonusItem and an integer
 * count. The properties store whatever is assigned, so a zero or negative count passes through
 * unchanged. The derived command adds nothing.
 */
using UnityEngine;

namespace RenleDor.AEX
{
    public class BonusAssetsCommandBase
    {
        private SourceItem _fromSource;

        private BonusItem _item;

        private int _count;

        public SourceItem fromSource
        {
            get
            {
                return this._fromSource;
            }
            set
            {
                this._fromSource = value;
            }
        }

        public BonusItem item
        {
            get
            {
                return this._item;
            }
            set
            {
                this._item = value;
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

    public class BonusAssetsCommand : BonusAssetsCommandBase
    {
    }
}
