/*
 * Holds three strings, a PlayFab id, a stage id and a replay S3 key, along with success and
 * failure callbacks that each take a string. The base class keeps them in get/set properties with
 * no validation, and the derived class adds nothing.
 */
using System;
using UnityEngine;
using PogoTools;
using Amazon.DynamoDBv2;
using Amazon.CognitoIdentity;
using Amazon.DynamoDBv2.Model;

namespace RenleDor.AEX
{
    public class DynamoDB_IncreaseLikeBase
    {
        private string _PlayFabId;

        private string _StageId;

        private string _ReplayS3Key;

        private Action<string> _SuccessCallback;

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
        /// The key is stored exactly as given, and a null or empty key is not rejected here.
        /// </summary>
        public string ReplayS3Key
        {
            get
            {
                return this._ReplayS3Key;
            }
            set
            {
                this._ReplayS3Key = value;
            }
        }

        /// <summary>
        /// Both callbacks are stored without null checks, so whoever invokes them has to handle an
        /// unset callback.
        /// </summary>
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
    }

    public class DynamoDB_IncreaseLike : DynamoDB_IncreaseLikeBase
    {
    }
}
