/*
 * Holds a float cash amount, a PayChannel and a PayRMBItem behind get/set properties; only the
 * base class is declared. Because cash is a float, decimal amounts such as 0.1 are held only
 * approximately.
 */
using UnityEngine;

namespace RenleDor.AEX {
    public class PayRMBCommandBase {
        private float _cash;

        private PayChannel _channel;

        private PayRMBItem _itemToPay;

        public float cash {
            get {
                return this._cash;
            }
            set {
                this._cash = value;
            }
        }

        public PayChannel channel {
            get {
                return this._channel;
            }
            set {
                this._channel = value;
            }
        }

        public PayRMBItem itemToPay {
            get {
                return this._itemToPay;
            }
            set {
                this._itemToPay = value;
            }
        }
    }
}
