/*
 * Controller for PhysicalFriendItemViewModel that adds nothing to the generated base; its
 * initialization only calls the base implementation.
 */
using UnityEngine;

namespace RenleDor.AEX
{
    public class PhysicalFriendItemController : PhysicalFriendItemControllerBase {
        public PhysicalFriendItemController() {
        }

        public override void InitializePhysicalFriendItem(PhysicalFriendItemViewModel viewModel)
        {
            base.InitializePhysicalFriendItem(viewModel);
        }
    }
}
