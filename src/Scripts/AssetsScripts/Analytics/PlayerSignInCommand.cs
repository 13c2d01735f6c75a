/*
 * Holds a single string playerID behind a get/set property with no checks, so null or empty ids
 * are kept; the derived class adds nothing.
 */
using UnityEngine;

namespace RenleDor.AEX
{
    public class PlayerSignInCommandBase
    {
        private string _playerID;

        public string playerID
        {
            get
            {
                return this._playerID;
            }
            set
            {
                this._playerID = value;
            }
        }
    }

    public class PlayerSignInCommand : PlayerSignInCommandBase
    {
    }
}
