/*
 * Holds a string ID and an integer Score through plain get/set properties. Any value, negative
 * ones included, is stored as given, and the derived class adds nothing.
 */
using UnityEngine;

namespace RenleDor.AEX {
    public class GP_UpdateLeaderboardBase {
        private string _ID;
        private int _Score;

        public string ID {
            get {
                return this._ID;
            }
            set {
                this._ID = value;
            }
        }

        public int Score {
            get {
                return this._Score;
            }
            set {
                this._Score = value;
            }
        }
    }

    public class GP_UpdateLeaderboard : GP_UpdateLeaderboardBase {
    }
}
