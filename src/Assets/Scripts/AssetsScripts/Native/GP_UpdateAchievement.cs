/*
 * Holds a string ID and an integer Count through plain get/set properties. No null or range check
 * is applied, and the derived class adds nothing.
 */
using UnityEngine;

namespace RenleDor.AEX {
    public class GP_UpdateAchievementBase {
        private int _Count;
        private string _ID;

        public int Count {
            get {
                return this._Count;
            }
            set {
                this._Count = value;
            }
        }

        public string ID {
            get {
                return this._ID;
            }
            set {
                this._ID = value;
            }
        }
    }

    public class GP_UpdateAchievement : GP_UpdateAchievementBase {
    }
}
