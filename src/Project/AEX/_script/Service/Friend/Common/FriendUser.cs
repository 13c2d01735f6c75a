        /*
         * Holds one friend entry as a PlayFab id and a display name, each behind a get/set
         * property over a private field. FriendUser only adds the Serializable attribute to
         * FriendUserBase. FriendData keeps lists of these users for its send and receive sides.
         */
        using System;

namespace RenleDor.AEX{
    [Serializable]
    public class FriendUser : FriendUserBase {
		
    }

    public class FriendUserBase {
        
        private string _PlayFabId;
        
        private string _DisplayName;
        
        public string PlayFabId {
            get {
                return this._PlayFabId;
            }
            set {
                // Values are stored as given, with no check, so null or empty ids are kept.
                this._PlayFabId = value;
            }
        }
        
        public string DisplayName {
            get {
                return this._DisplayName;
            }
            set {
                this._DisplayName = value;
            }
        }
        
        public virtual string Serialize() {
                uFrame.Serialization.JSONClass json = new uFrame.Serialization.JSONClass();

                return json.ToString();
        }

        public virtual void Deserialize(string json) {
            uFrame.Serialization.JSONNode rootNode = uFrame.Serialization.JSON.Parse(json);
            

        }
    }
}
