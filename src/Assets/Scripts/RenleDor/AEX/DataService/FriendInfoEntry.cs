/*
 * A serializable record of a friend's account identifiers and names; every field is null until
 * set.
 */
using System;

namespace RenleDor.AEX
{
    [Serializable]
    public class FriendInfoEntry
    {
        public string PlayFabId;
        public string Username;
        public string DisplayName;
        public string FacebookId;
        public string FacebookName;
    }
}
