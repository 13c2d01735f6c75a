/*
 * Counts replies for a batch of itemCount asynchronous calls and fires exactly one final callback
 * when the last reply arrives. Every success or error overwrites result, so the final callback
 * receives whichever message came in last. A single error anywhere in the batch sends that final
 * message to failureCallback instead of successCallback.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace RenleDor.AEX {
    public class CallbackGroup : CallbackGroupBase {
        public int itemCount;
        public int currentCount;
        public int errorCount;
        public Action<string> successCallback;
        public Action<string> failureCallback;
        public DataService outerService;
        public string result;

        public CallbackGroup(DataService service) {
            outerService = service;
        }

        /// <summary>
        /// The dictionary is turned into a JSON string so that it can be passed to the string
        /// callbacks.
        /// </summary>
        public void SuccessCallback(Dictionary<string, int> result) {
            this.result = JsonConvert.SerializeObject(result);
            checkTheEndCallback(true);
        }

        public void SuccessCallback(string result) {
            this.result = result;
            checkTheEndCallback(true);
        }

        public void ErrorCallback(string error) {
            result = error;
            checkTheEndCallback(false);
        }

        /// <summary>
        /// The final callback fires only when currentCount equals itemCount exactly, so itemCount
        /// must be set before any reply arrives, and later replies never fire it again. For
        /// example, with itemCount 3 and one error, the third reply calls failureCallback.
        /// </summary>
        private void checkTheEndCallback(bool isSuccess) {
            if (!isSuccess) {
                errorCount++;
            }
            currentCount++;
            if (currentCount == itemCount) {
                if (errorCount == 0) {
                    successCallback(result);
                } else {
                    failureCallback(result);
                }
            }
        }
    }
}
