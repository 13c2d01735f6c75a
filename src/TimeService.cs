/*
 * Keeps an offset from the local clock and runs named periodic callbacks. Setup publishes this
 * instance through the static Instance. T_SetTimeDifferenceHandler derives TimeDifference from the
 * last login time in DataService, or to roughly zero when no login time is available, and
 * GetCurrentTime adds that offset to DateTime.Now. Update adds up unscaled frame time and, once
 * TimerPeriod seconds have passed, ticks the registered TimerActions, removing and finishing those
 * whose Execute returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using uFrame.IOC;
using UniRx;

namespace RenleDor.AEX {
    /// <summary>
    /// 游戏时间服务: 以服务器时间为准的当前时间, 以及每秒执行一次的计时任务 (体力恢复, 道具合成, 宝箱, 广告冷却...)
    /// </summary>
    public class TimeService : TimeServiceBase {

        public static TimeService Instance;

        // 服务器时间 - 本地时间
        public TimeSpan TimeDifference = TimeSpan.Zero;

        public float TimerPeriod = 1f;

        // the sign-in whose login time the difference was taken from
        private DateTime differenceLoginTime;

        private readonly Dictionary<string, TimerAction> timerActions = new Dictionary<string, TimerAction>();
        private float elapsed;

        public override void Setup() {
            base.Setup();
            Instance = this;
        }

        /// <summary>
        /// 登录后以 PlayFab 记录的登录时间 (服务器时钟) 校正本地时间; 同一次登录的数据再次读取时, 登录时间已过去, 差值不变
        /// </summary>
        public override void T_SetTimeDifferenceHandler(T_SetTimeDifference data) {
            base.T_SetTimeDifferenceHandler(data);
            DateTime serverTime = DateTime.Now;
            if (DataService.instance != null && DataService.instance.UserCommonInfo != null
                && DataService.instance.UserCommonInfo.LastLoginTime != default(DateTime)) {
                if (DataService.instance.UserCommonInfo.LastLoginTime == differenceLoginTime) {
                    return;
                }
                differenceLoginTime = DataService.instance.UserCommonInfo.LastLoginTime;
                serverTime = differenceLoginTime;
                if (serverTime.Kind == DateTimeKind.Utc) {
                    serverTime = serverTime.ToLocalTime();
                }
            }
            // For example, a login time that lies 2 seconds before DateTime.Now gives a
            // TimeDifference of −2 s, so GetCurrentTime then runs two seconds behind the local
            // clock.
            TimeDifference = serverTime - DateTime.Now;
            Debug.Log(string.Format("TimeService: time difference {0:0.###}s", TimeDifference.TotalSeconds));
        }

        public DateTime GetCurrentTime() {
            return DateTime.Now + TimeDifference;
        }

        /// <summary>
        /// 加入一个计时任务, 同名任务被替换. 任务每秒执行一次, 返回 true 时结束并执行其完成回调
        /// </summary>
        public void AddTimerAction(string name, TimerAction action) {
            // A null action removes the name instead of storing null, so Update meets no null
            // entry.
            if (action == null) {
                RemoveAction(name);
                return;
            }
            timerActions[name] = action;
        }

        public void RemoveAction(string name) {
            timerActions.Remove(name);
        }

        private void Update() {
            elapsed += Time.unscaledDeltaTime;
            // Unscaled time keeps timers running while timeScale is 0. Elapsed is reset to zero
            // rather than reduced by the period, so any overshoot is dropped: with TimerPeriod 1
            // and frames of 0.6 s, ticks come at 1.2 s and 2.4 s.
            if (elapsed < TimerPeriod) {
                return;
            }
            elapsed = 0f;
            // Iterating a snapshot lets actions add or remove timers during Execute or Finish, and
            // the check skips an entry that was removed or replaced under the same name earlier in
            // this tick.
            foreach (var pair in timerActions.ToList()) {
                TimerAction current;
                if (!timerActions.TryGetValue(pair.Key, out current) || current != pair.Value) {
                    continue;
                }
                if (current.Execute()) {
                    // The entry is removed only if it is still this action, so a replacement
                    // registered under the same name during Execute stays; Finish still runs for
                    // the finished action.
                    if (timerActions.TryGetValue(pair.Key, out current) && current == pair.Value) {
                        timerActions.Remove(pair.Key);
                    }
                    pair.Value.Finish();
                }
            }
        }
    }
}
