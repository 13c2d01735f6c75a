// Stand-in for the studio's ads wrapper sylalia.PogoAdsX: an ad is never available, and showing one answers "not watched".
using System;
using System.Collections.Generic;
using UnityEngine;

namespace sylalia
{
    public class PogoAdsX
    {
        static PogoAdsX instance;

        public static PogoAdsX Instance { get { return instance ?? (instance = new PogoAdsX()); } }

        public static bool IsPlayingAds { get; set; }

        public string CurrentReadyAds { get { return string.Empty; } }

        public void Init() { }

        public bool IsReady() { return false; }

        public void Show(string ads, string index, Action<bool> callback)
        {
            if (callback != null) NextFrame.Post(() => callback(false));
        }

        public void RefreshDynamicExtraPriorityPoints(string points) { }
    }
}
