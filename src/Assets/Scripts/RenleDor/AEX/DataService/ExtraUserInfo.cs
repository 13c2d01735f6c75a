using System;

namespace RenleDor.AEX
{
    /// <summary>
    /// 其他玩家 (好友, 排行榜玩家) 的账户信息, 以 PlayFabId 为键缓存于 DataService.ExtraUserInfoDic
    /// </summary>
    [Serializable]
    public class ExtraUserInfo
    {
        public string PlayFabId;
        public string DisplayName;
        public string FacebookId;
        public string FacebookName;
    }
}
