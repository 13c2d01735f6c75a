/*
 * Holds the inputs for a load: an integer stage id, a string asset bundle id, and success and
 * failure callbacks that each take a string. The base class stores these through plain get/set
 * properties with no checks, and R_LoadFromResource adds nothing.
 */
using System;
using UnityEngine;

namespace RenleDor.AEX
{
    public class R_LoadFromResourceBase
    {
        private int _StageId;

        private Action<string> _SuccessCallback;

        private Action<string> _FailureCallback;

        private string _AssetBundleId;

        /// <summary>
        /// StageId here is an int, whereas several sibling commands use a string StageId, so a
        /// value passed between them needs converting.
        /// </summary>
        public int StageId
        {
            get
            {
                return this._StageId;
            }
            set
            {
                this._StageId = value;
            }
        }

        public Action<string> SuccessCallback
        {
            get
            {
                return this._SuccessCallback;
            }
            set
            {
                this._SuccessCallback = value;
            }
        }

        public Action<string> FailureCallback
        {
            get
            {
                return this._FailureCallback;
            }
            set
            {
                this._FailureCallback = value;
            }
        }

        public string AssetBundleId
        {
            get
            {
                return this._AssetBundleId;
            }
            set
            {
                this._AssetBundleId = value;
            }
        }
    }

    public class R_LoadFromResource : R_LoadFromResourceBase
    {
    }
}
