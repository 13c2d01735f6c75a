/*
 * Portal collider view that moves a main object through the portal when its trigger is entered. It
 * returns early unless this portal and its target are both enabled, this portal is not cooling
 * down, and the entering collider belongs to a MainObjectViewModel's view.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace RenleDor.AEX
{
    public class GizmoPortalColliderView : GizmoPortalColliderViewBase
    {
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        // The snail enters the portal core: it is sent to the target portal, and both portals cool down.
        public void OnTriggerEnter2D(Collider2D other)
        {
            var portal = GizmoPortalCollider.ParentVM;
            if (portal == null || !portal.DynamicEnable || portal.cooldown_time > 0)
            {
                return;
            }

            var target = portal.TargetGizmoPortalVM;
            if (target == null || !target.DynamicEnable)
            {
                return;
            }

            // GetComponentInParent also searches the collider's own object and its ancestors, so
            // colliders on child objects count.
            var view = other.GetComponentInParent<ViewBase>();
            var mainObject = view == null ? null : view.ViewModelObject as MainObjectViewModel;
            if (mainObject == null)
            {
                return;
            }

            portal.ExecuteMainObjectPassed();
            target.ExecuteMainObjectPassed();
            mainObject.ExecutePassPortal(portal);
        }
    }
}
