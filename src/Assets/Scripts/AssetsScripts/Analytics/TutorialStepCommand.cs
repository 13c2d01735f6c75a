/*
 * Holds a single TutorialStepItem through a get/set property; only the base class is declared.
 */
using UnityEngine;

namespace RenleDor.AEX {
    public class TutorialStepCommandBase {
        private TutorialStepItem _itemToTutorialStep;

        public TutorialStepItem itemToTutorialStep {
            get {
                return this._itemToTutorialStep;
            }
            set {
                this._itemToTutorialStep = value;
            }
        }
    }
}
