/*
 * Holds a Facebook id string with a result callback and an error callback, each taking a string,
 * behind get/set properties; the derived class adds nothing. The callbacks are named Result and
 * Error, not Success and Failure as in the PlayFab picture command.
 */
using System;
using UnityEngine;

namespace RenleDor.AEX {
    public class F_RetrieveUserPictureBase {
        private string _FacebookId;
        private Action<string> _ResultCallback;
        private Action<string> _ErrorCallback;

        public string FacebookId {
            get { return this._FacebookId; }
            set { this._FacebookId = value; }
        }

        public Action<string> ResultCallback {
            get {
                return _ResultCallback;
            }
            set {
                _ResultCallback = value;
            }
        }

        public Action<string> ErrorCallback {
            get {
                return _ErrorCallback;
            }
            set {
                _ErrorCallback = value;
            }
        }
    }

    public class F_RetrieveUserPicture : F_RetrieveUserPictureBase {
    }
}
