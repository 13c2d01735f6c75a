/*
 * Holds a single integer level behind a get/set property. Any value, including zero or a negative
 * one, is stored, and the derived class adds nothing.
 */
using UnityEngine;

namespace RenleDor.AEX
{
    public class PlayerSetLevelCommandBase
    {
        private int _level;

        public int level
        {
            get
            {
                return this._level;
            }
            set
            {
                this._level = value;
            }
        }
    }

    public class PlayerSetLevelCommand : PlayerSetLevelCommandBase
    {
    }
}
