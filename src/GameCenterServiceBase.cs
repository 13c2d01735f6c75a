/*
 * Subscribes three event types to empty virtual handlers in Setup, after base.Setup(), leaving
 * their behaviour to overrides in a derived service.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace RenleDor.AEX {
    public class GameCenterServiceBase : SystemServiceMonoBehavior {
        /// <summary>
        /// Nothing is received until this runs; a second call would double each subscription.
        /// </summary>
        public override void Setup() {
            base.Setup();
            OnEvent<GC_InitGameCenter>().Subscribe(GC_InitGameCenterHandler);
            OnEvent<GC_UpdateAchievement>().Subscribe(GC_UpdateAchievementHandler);
            OnEvent<GC_UpdateLeaderboard>().Subscribe(GC_UpdateLeaderboardHandler);
        }

        public virtual void GC_InitGameCenterHandler(GC_InitGameCenter data) {
        }

        public virtual void GC_UpdateAchievementHandler(GC_UpdateAchievement data) {
        }

        public virtual void GC_UpdateLeaderboardHandler(GC_UpdateLeaderboard data) {
        }
    }
}
