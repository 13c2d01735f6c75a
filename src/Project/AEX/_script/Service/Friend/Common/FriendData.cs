        /*
         * Holds friend data as a send time and three lists: users to send to, users to receive
         * from, and string ids, each behind a get/set property over a private field. FriendData
         * only adds the Serializable attribute to FriendDataBase. The lists are never created
         * here, so they stay null until a caller assigns them.
         */
        using System;

namespace RenleDor.AEX{
    /// <summary>
    /// All state and members come from FriendDataBase; this subclass only adds the attribute.
    /// </summary>
    [Serializable]
    public class FriendData : FriendDataBase {
        

    }

    public class FriendDataBase {
        
        /// <summary>
        /// Holds default(DateTime), which is DateTime.MinValue, until SendTime is set.
        /// </summary>
        private System.DateTime _SendTime;
        
        private System.Collections.Generic.List<FriendUser> _FriendsForSend;
        
        private System.Collections.Generic.List<FriendUser> _FriendsForReceive;
        
        private System.Collections.Generic.List<string> _PlayFabIdsAlreadySendToday;
        
        public System.DateTime SendTime {
            get {
                return this._SendTime;
            }
            set {
                this._SendTime = value;
            }
        }
        
        public System.Collections.Generic.List<FriendUser> FriendsForSend {
            get {
                return this._FriendsForSend;
            }
            set {
                this._FriendsForSend = value;
            }
        }
        
        public System.Collections.Generic.List<FriendUser> FriendsForReceive {
            get {
                return this._FriendsForReceive;
            }
            set {
                this._FriendsForReceive = value;
            }
        }
        
        public System.Collections.Generic.List<string> PlayFabIdsAlreadySendToday {
            get {
                return this._PlayFabIdsAlreadySendToday;
            }
            // The setter stores the caller's list reference, so later edits to that list show
            // through this property.
            set {
                this._PlayFabIdsAlreadySendToday = value;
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
