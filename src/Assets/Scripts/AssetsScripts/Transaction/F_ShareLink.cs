/*
 * Holds two callbacks: a parameterless one for success and one that takes an error string. Unlike
 * its sibling commands, the success callback carries no payload. The properties store both
 * callbacks without null checks, and the derived class adds nothing.
 */
using System;
using UnityEngine;

namespace RenleDor.AEX {
    public class F_ShareLinkBase {
        private Action _SuccessCallback;

        private Action<string> _ErrorCallback;

        public Action SuccessCallback {
            get {
                return this._SuccessCallback;
            }
            set {
                this._SuccessCallback = value;
            }
        }

        public Action<string> ErrorCallback {
            get {
                return this._ErrorCallback;
            }
            set {
                this._ErrorCallback = value;
            }
        }
    }

    public class F_ShareLink : F_ShareLinkBase {
    }
}
