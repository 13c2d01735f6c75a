using Dest.Math.Ex;
using UnityEngine;

namespace AEX
{
    // The border drawn around a prohibited zone (a child of the ProhibitedZone prefab).
    public class LimitedArea : MonoBehaviour
    {
        public Polygon2Ex Area;
        public bool IsSolid;
        public bool ShowBorder;

        /// <summary>
        /// Border visibility is applied only to a Renderer on this GameObject. Without one, only
        /// the fields change. Setting ShowBorder later does not update the renderer.
        /// </summary>
        public void Build(Polygon2Ex area, bool isSolid, bool showBorder)
        {
            Area = area;
            IsSolid = isSolid;
            ShowBorder = showBorder;

            var renderer = GetComponent<Renderer>();
            if (renderer != null)
            {
                renderer.enabled = showBorder;
            }
        }
    }
}
