/*
 * Pairs a per-tick check with an optional completion callback. A null check counts as finished at
 * once, and Finish skips a null callback.
 */
using System;

namespace RenleDor.AEX {
    public class TimerAction {
        private readonly Func<bool> action;
        private readonly Action onComplete;

        public TimerAction(Func<bool> action, Action onComplete) {
            this.action = action;
            this.onComplete = onComplete;
        }

        /// <summary>
        /// Runs one tick; true means the timer is done.
        /// </summary>
        public bool Execute() {
            return action == null || action();
        }

        public void Finish() {
            if (onComplete != null) {
                onComplete();
            }
        }
    }
}
