/*
 * Plain holder for a user-statistics update. Data maps string keys to int values, and
 * SuccessCallback and FailureCallback each take a string. Each property only gets or sets its
 * backing field with no checks, so any of them may be null.
 */
using System;
using System.Collections.Generic;

namespace RenleDor.AEX {
    public class PF_UpdateUserStatistics {
        private Dictionary<string, int> _Data;
        private Action<string> _SuccessCallback;
        private Action<string> _FailureCallback;

        public Dictionary<string, int> Data {
            get { return this._Data; }
            set { this._Data = value; }
        }

        public Action<string> SuccessCallback {
            get { return this._SuccessCallback; }
            set { this._SuccessCallback = value; }
        }

        public Action<string> FailureCallback {
            get { return this._FailureCallback; }
            set { this._FailureCallback = value; }
        }
    }
}
