/*
 * Wraps one FacebookInteractionItem in a get/set property; the derived FacebookInteractionCommand
 * adds nothing.
 */
using UnityEngine;

namespace RenleDor.AEX {
    public class FacebookInteractionCommandBase {
        private FacebookInteractionItem _itemToFacebookInteraction;

        public FacebookInteractionItem itemToFacebookInteraction {
            get {
                return this._itemToFacebookInteraction;
            }
            set {
                this._itemToFacebookInteraction = value;
            }
        }
    }

    public class FacebookInteractionCommand : FacebookInteractionCommandBase {
    }
}
