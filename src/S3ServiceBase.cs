/*
 * Subscribes nine event types, two S3_-prefixed and seven DynamoDB_-prefixed, to empty virtual
 * handlers in Setup after base.Setup(). Both groups share this one service and the same dispatch:
 * a derived class overrides the handlers it needs, and the delegates bound in Setup call those
 * overrides.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace RenleDor.AEX {
    public class S3ServiceBase : SystemServiceMonoBehavior {
        /// <summary>
        /// No event of these nine types is handled before this runs.
        /// </summary>
        public override void Setup() {
            base.Setup();
            OnEvent<S3_DownloadRecFile>().Subscribe(S3_DownloadRecFileHandler);
            OnEvent<S3_UploadRecFile>().Subscribe(S3_UploadRecFileHandler);
            OnEvent<DynamoDB_GetStageInfo>().Subscribe(DynamoDB_GetStageInfoHandler);
            OnEvent<DynamoDB_SetStageInfo>().Subscribe(DynamoDB_SetStageInfoHandler);
            OnEvent<DynamoDB_SetDBStageInfo>().Subscribe(DynamoDB_SetDBStageInfoHandler);
            OnEvent<DynamoDB_GetAllDBStageInfo>().Subscribe(DynamoDB_GetAllDBStageInfoHandler);
            OnEvent<DynamoDB_GetStageInfos>().Subscribe(DynamoDB_GetStageInfosHandler);
            OnEvent<DynamoDB_IncreaseLike>().Subscribe(DynamoDB_IncreaseLikeHandler);
            OnEvent<DynamoDB_IncreaseWatch>().Subscribe(DynamoDB_IncreaseWatchHandler);
        }

        public virtual void S3_DownloadRecFileHandler(S3_DownloadRecFile data) {
        }

        public virtual void S3_UploadRecFileHandler(S3_UploadRecFile data) {
        }

        public virtual void DynamoDB_GetStageInfoHandler(DynamoDB_GetStageInfo data) {
        }

        /// <summary>
        /// DynamoDB_SetStageInfo and DynamoDB_SetDBStageInfo are separate event types with separate
        /// handlers, so publishing one never triggers the other.
        /// </summary>
        public virtual void DynamoDB_SetStageInfoHandler(DynamoDB_SetStageInfo data) {
        }

        public virtual void DynamoDB_SetDBStageInfoHandler(DynamoDB_SetDBStageInfo data) {
        }

        public virtual void DynamoDB_GetAllDBStageInfoHandler(DynamoDB_GetAllDBStageInfo data) {
        }

        public virtual void DynamoDB_GetStageInfosHandler(DynamoDB_GetStageInfos data) {
        }

        public virtual void DynamoDB_IncreaseLikeHandler(DynamoDB_IncreaseLike data) {
        }

        /// <summary>
        /// Last handler; like the others, it is empty until overridden.
        /// </summary>
        public virtual void DynamoDB_IncreaseWatchHandler(DynamoDB_IncreaseWatch data) {
        }
    }
}
