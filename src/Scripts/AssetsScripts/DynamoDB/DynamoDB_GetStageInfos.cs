/*
 * Pairs one stage id with a list of PlayFab ids, plus a success callback that takes a list of
 * DBStageInfo and a failure callback that takes a string. The base class stores these through
 * get/set properties only, and the derived class adds nothing.
 */
using System;
using UnityEngine;
using PogoTools;
using Amazon.DynamoDBv2;
using Amazon.CognitoIdentity;
using Amazon.DynamoDBv2.Model;
using System.Collections.Generic;

namespace RenleDor.AEX
{
    public class DynamoDB_GetStageInfosBase
    {
        private string _StageId;

        private List<string> _PlayFabIds;

        private Action<List<DBStageInfo>> _SuccessCallback;

        private Action<string> _FailureCallback;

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
        /// The list is kept by reference, so edits the caller makes after assigning it are visible
        /// here. A null or empty list is accepted.
        /// </summary>
        public List<string> PlayFabIds
        {
            get
            {
                return this._PlayFabIds;
            }
            set
            {
                this._PlayFabIds = value;
            }
        }

        public Action<List<DBStageInfo>> SuccessCallback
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

    public class DynamoDB_GetStageInfos : DynamoDB_GetStageInfosBase
    {
    }
}
