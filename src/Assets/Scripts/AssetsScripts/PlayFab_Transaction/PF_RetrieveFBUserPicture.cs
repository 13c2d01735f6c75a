/*
 * Carries a PlayFab id string plus success and failure callbacks that each take a string, all
 * through get/set properties with no checks. The derived class adds nothing.
 */
using PlayFab;
using PlayFab.ClientModels;
using System;
using UnityEngine;

namespace RenleDor.AEX {
    public class PF_RetrieveFBUserPictureBase {
        private string _PlayFabId;
        private Action<string> _SuccessCallback;
        private Action<string> _FailureCallback;

        /// <summary>
        /// The id is stored as given; null or empty ids are not rejected here.
        /// </summary>
        public string PlayFabId {
            get { return this._PlayFabId; }
            set { this._PlayFabId = value; }
        }

        public Action<string> SuccessCallback {
            get {
                return _SuccessCallback;
            }
            set {
                _SuccessCallback = value;
            }
        }

        public Action<string> FailureCallback {
            get {
                return _FailureCallback;
            }
            set {
                _FailureCallback = value;
            }
        }
    }

    public class PF_RetrieveFBUserPicture : PF_RetrieveFBUserPictureBase {
    }
}
