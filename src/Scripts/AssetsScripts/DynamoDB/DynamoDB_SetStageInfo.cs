/*
 * Holds a PlayFab id string, a StageInfo object, and success and failure callbacks that take
 * strings, all through get/set properties. The derived class adds nothing.
 */
using System;
using UnityEngine;
using PogoTools;
using Amazon.DynamoDBv2;
using Amazon.CognitoIdentity;
using Amazon.DynamoDBv2.Model;

namespace RenleDor.AEX
{
    public class DynamoDB_SetStageInfoBase
    {
        private string _PlayFabId;

        private StageInfo _StageInfo;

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

        /// <summary>
        /// The property has the same name as its type, which C# allows; inside this class,
        /// StageInfo resolves to the property or the type depending on context.
        /// </summary>
        public StageInfo StageInfo
        {
            get
            {
                return this._StageInfo;
            }
            set
            {
                this._StageInfo = value;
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
    }

    public class DynamoDB_SetStageInfo : DynamoDB_SetStageInfoBase
    {
    }
}
