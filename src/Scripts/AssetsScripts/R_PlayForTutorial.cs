/*
 * Holds a stage id, a request mark, an asset bundle id and a properties string, plus a single
 * callback that takes an RP_CommandStatus. All of these are plain get/set properties. Only
 * RP_PlayForTutorialBase is declared, with no derived class. Because there is one callback,
 * success and failure are told apart by the status value it receives, not by separate callbacks.
 */
using System;
using UnityEngine;

namespace RenleDor.AEX {

    public class RP_PlayForTutorialBase {
        private string _StageId;

        private Action<RP_CommandStatus> _Callback;

        private string _RequestMark;

        private string _AssetBundleId;

        private string _Properties;

        public string StageId {
            get {
                return this._StageId;
            }
            set {
                this._StageId = value;
            }
        }

        public Action<RP_CommandStatus> Callback {
            get {
                return this._Callback;
            }
            set {
                this._Callback = value;
            }
        }

        public string RequestMark {
            get {
                return this._RequestMark;
            }
            set {
                this._RequestMark = value;
            }
        }

        public string AssetBundleId {
            get {
                return this._AssetBundleId;
            }
            set {
                this._AssetBundleId = value;
            }
        }

        /// <summary>
        /// Properties is a single string, not a collection, so any structure inside it is left to
        /// whoever reads it.
        /// </summary>
        public string Properties {
            get {
                return this._Properties;
            }
            set {
                this._Properties = value;
            }
        }
    }
}
