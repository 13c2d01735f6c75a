/*
 * Queues actions by event type and runs all matching actions when that type fires. One-shot
 * entries are dropped on their first run; permanent ones stay.
 */
using System;
using System.Collections.Generic;

namespace RenleDor.AEX
{
    public class ScreenEventManager
    {
        private class ScreenActionEvent
        {
            public Action Action;
            public ScreenActiveEventType EventType;
            public bool IsPermanent;
        }

        private readonly List<ScreenActionEvent> screenActionEvents = new List<ScreenActionEvent>();

        public void AddScreenActionEvent(Action action, ScreenActiveEventType eventType, bool isPermanent)
        {
            // A null action is ignored, so every stored entry can be invoked without a check.
            if (action == null)
            {
                return;
            }
            screenActionEvents.Add(new ScreenActionEvent { Action = action, EventType = eventType, IsPermanent = isPermanent });
        }

        public void ExcuteScreenActionEvent(ScreenActiveEventType eventType)
        {
            // The matching entries are copied into toRun and one-shot entries are removed before
            // any action runs. An action that registers for the same type therefore runs on the
            // next call, not this one. For example, with two permanent entries and one one-shot
            // entry for the same type, all three run and two remain.
            List<ScreenActionEvent> toRun = screenActionEvents.FindAll(e => e.EventType == eventType);
            screenActionEvents.RemoveAll(e => e.EventType == eventType && !e.IsPermanent);
            for (int i = 0; i < toRun.Count; i++)
            {
                toRun[i].Action();
            }
        }
    }
}
