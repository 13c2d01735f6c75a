/*
 * Adds no event subscriptions; Setup only runs the base class's setup.
 */
using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace RenleDor.AEX {
    public class OtherSimpleServiceBase : SystemServiceMonoBehavior {
        public override void Setup() {
            base.Setup();
        }
    }
}
