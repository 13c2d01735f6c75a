/*
 * Subscribes eight event types to empty virtual handlers during Setup, after base.Setup(). A
 * derived service supplies the behaviour by overriding handlers; the delegates bound in Setup
 * reach those overrides, and any handler that is not overridden ignores its events.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace RenleDor.AEX {
    public class RecordServiceBase : SystemServiceMonoBehavior {
        /// <summary>
        /// A subclass that overrides Setup without calling this version loses all eight
        /// subscriptions.
        /// </summary>
        public override void Setup() {
            base.Setup();
            OnEvent<R_Save>().Subscribe(R_SaveHandler);
            OnEvent<R_Load>().Subscribe(R_LoadHandler);
            OnEvent<R_Upload>().Subscribe(R_UploadHandler);
            OnEvent<R_Download>().Subscribe(R_DownloadHandler);
            // Its handler returns void, so any data an override produces must leave by a route
            // other than a return value.
            OnEvent<R_MakeRecordDataString>().Subscribe(R_MakeRecordDataStringHandler);
            OnEvent<R_LoadSmart>().Subscribe(R_LoadSmartHandler);
            OnEvent<R_LoadFromResource>().Subscribe(R_LoadFromResourceHandler);
            OnEvent<R_FixUpload>().Subscribe(R_FixUploadHandler);
        }

        public virtual void R_SaveHandler(R_Save data) {
        }

        public virtual void R_LoadHandler(R_Load data) {
        }

        public virtual void R_UploadHandler(R_Upload data) {
        }

        public virtual void R_DownloadHandler(R_Download data) {
        }

        public virtual void R_MakeRecordDataStringHandler(R_MakeRecordDataString data) {
        }

        public virtual void R_LoadSmartHandler(R_LoadSmart data) {
        }

        public virtual void R_LoadFromResourceHandler(R_LoadFromResource data) {
        }

        public virtual void R_FixUploadHandler(R_FixUpload data) {
        }
    }
}
