/*
 * Bundles a string stage id, an integer maximum result count, a success callback that takes a list
 * of LeaderboardEntry and a failure callback that takes a string. The base class only stores these
 * through get/set properties, and the derived class adds nothing.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RenleDor.AEX {
    public class D_GetLeaderboardAroundCurrentUserExBase {
        private Action<List<LeaderboardEntry>> _SuccessCallback;
        private Action<string> _FailureCallback;
        private int _MaxResultCount;
        private string _StageId;

        public Action<List<LeaderboardEntry>> SuccessCallback {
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

        /// <summary>
        /// No range is enforced, so zero or negative counts are stored as given.
        /// </summary>
        public int MaxResultCount {
            get {
                return this._MaxResultCount;
            }
            set {
                this._MaxResultCount = value;
            }
        }

        public string StageId {
            get {
                return this._StageId;
            }
            set {
                this._StageId = value;
            }
        }
    }

    public class D_GetLeaderboardAroundCurrentUserEx : D_GetLeaderboardAroundCurrentUserExBase {
    }
}
