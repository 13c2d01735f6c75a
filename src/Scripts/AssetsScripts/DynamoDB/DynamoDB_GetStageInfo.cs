/*
 * Bundles a PlayFab id and a stage id, both strings, with a success callback that takes one
 * DBStageInfo and a failure callback that takes an error string. The base class only stores these
 * through get/set properties without null checks, and the derived class adds nothing.
 */
using System;
using UnityEngine;
using PogoTools;
using Amazon.DynamoDBv2;
using Amazon.CognitoIdentity;
using Amazon.DynamoDBv2.Model;

namespace RenleDor.AEX
{
    public class DynamoDB_GetStageInfoBase
    {
        private string _PlayFabId;

        private string _StageId;

        private Action<DBStageInfo> _SuccessCallback;

        private Action<string> _FailureCallback;

        public string PlayFabId
        {
            get
            {
                return this._PlayFabId;
            }
            set
            {
                this._PlayFabId = value;
            }
        }

        public string StageId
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

        /// <summary>
        /// This callback receives a single DBStageInfo, whereas the plural variant passes a list,
        /// so the two callback types are not interchangeable.
        /// </summary>
        public Action<DBStageInfo> SuccessCallback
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
    }

    public class DynamoDB_GetStageInfo : DynamoDB_GetStageInfoBase
    {
    }
}
