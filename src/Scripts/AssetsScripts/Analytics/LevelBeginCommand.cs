/*
 * Holds a single string levelID behind a get/set property with no checks, so null or empty ids are
 * kept; the derived class adds nothing.
 */
using UnityEngine;

namespace RenleDor.AEX
{
    public class LevelBeginCommandBase
    {
        private string _levelID;

        public string levelID
        {
            get
            {
                return this._levelID;
            }
            set
            {
                this._levelID = value;
            }
        }
    }

    public class LevelBeginCommand : LevelBeginCommandBase
    {
    }
}
