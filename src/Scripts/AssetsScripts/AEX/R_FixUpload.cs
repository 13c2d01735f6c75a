/*
 * Holds an integer stage id plus success and failure callbacks, each taking a string, behind
 * get/set properties that store values unchecked. The derived class adds nothing.
 */
using System;
using UnityEngine;

namespace RenleDor.AEX {
    public class R_FixUploadBase {
        private int _StageId;

        private Action<string> _SuccessCallback;

        private Action<string> _FailureCallback;

        /// <summary>
        /// StageId defaults to 0 until it is assigned.
        /// </summary>
        public int StageId {
            get {
                return this._StageId;
            }
            set {
                this._StageId = value;
            }
        }

        public Action<string> SuccessCallback {
            get {
                return this._SuccessCallback;
            }
            set {
                this._SuccessCallback = value;
            }
        }

        public Action<string> FailureCallback {
            get {
                return this._FailureCallback;
            }
            set {
                this._FailureCallback = value;
            }
        }
    }

    public class R_FixUpload : R_FixUploadBase {
    }
}
