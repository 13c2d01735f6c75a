/*
 * Routes twelve event types to twelve empty virtual handlers, subscribing them in Setup after
 * base.Setup(). Behaviour comes only from overrides in a derived service, which run through the
 * delegates bound in Setup; until Setup has run, none of these events are handled.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace RenleDor.AEX {
    public class RecordPlayServiceBase : SystemServiceMonoBehavior {
        /// <summary>
        /// Calling Setup again would subscribe everything a second time, so every handler would run
        /// twice per event.
        /// </summary>
        public override void Setup() {
            base.Setup();
            OnEvent<RP_SetReplayBackScreen>().Subscribe(RP_SetReplayBackScreenHandler);
            OnEvent<RP_Play>().Subscribe(RP_PlayHandler);
            OnEvent<RP_PlayDirectly>().Subscribe(RP_PlayDirectlyHandler);
            OnEvent<RP_PayForResume>().Subscribe(RP_PayForResumeHandler);
            OnEvent<RP_ResetAndPlay>().Subscribe(RP_ResetAndPlayHandler);
            OnEvent<RP_Pause>().Subscribe(RP_PauseHandler);
            OnEvent<RP_Resume>().Subscribe(RP_ResumeHandler);
            OnEvent<RP_Like>().Subscribe(RP_LikeHandler);
            OnEvent<RP_Close>().Subscribe(RP_CloseHandler);
            OnEvent<RP_SetSpeed>().Subscribe(RP_SetSpeedHandler);
            OnEvent<RP_StartRecord>().Subscribe(RP_StartRecordHandler);
            OnEvent<RP_PlayForTutorial>().Subscribe(RP_PlayForTutorialHandler);
        }

        public virtual void RP_SetReplayBackScreenHandler(RP_SetReplayBackScreen data) {
        }

        /// <summary>
        /// RP_Play, RP_PlayDirectly, RP_ResetAndPlay and RP_PlayForTutorial are distinct event
        /// types with separate handlers, so overriding one leaves the others as no-ops.
        /// </summary>
        public virtual void RP_PlayHandler(RP_Play data) {
        }

        public virtual void RP_PlayDirectlyHandler(RP_PlayDirectly data) {
        }

        public virtual void RP_PayForResumeHandler(RP_PayForResume data) {
        }

        public virtual void RP_ResetAndPlayHandler(RP_ResetAndPlay data) {
        }

        public virtual void RP_PauseHandler(RP_Pause data) {
        }

        public virtual void RP_ResumeHandler(RP_Resume data) {
        }

        public virtual void RP_LikeHandler(RP_Like data) {
        }

        public virtual void RP_CloseHandler(RP_Close data) {
        }

        public virtual void RP_SetSpeedHandler(RP_SetSpeed data) {
        }

        public virtual void RP_StartRecordHandler(RP_StartRecord data) {
        }

        /// <summary>
        /// Last of the twelve handlers; an override needs no base call.
        /// </summary>
        public virtual void RP_PlayForTutorialHandler(RP_PlayForTutorial data) {
        }
    }
}
