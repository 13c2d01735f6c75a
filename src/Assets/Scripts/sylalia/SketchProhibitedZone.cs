/*
 * Shows a prohibited zone as a RageSpline polygon. ApplyForProhibitedZone first runs
 * InitRageSpline, which finds or adds the RageSpline and sets a looped outline, a solid white
 * fill, no emboss and no physics. It then replaces the spline's points, places the transform and
 * rebuilds the mesh.
 */
using System.Collections.Generic;
using UnityEngine;

namespace sylalia
{
    public class SketchProhibitedZone : MonoBehaviour
    {
        public RageSpline rageSpline;
        public RageSplineStyle rageSplineStyle;

        public void InitRageSpline()
        {
            // Reuses an existing RageSpline, so repeated calls never add a second one.
            rageSpline = GetComponent<RageSpline>();
            if (rageSpline == null)
            {
                rageSpline = gameObject.AddComponent<RageSpline>();
            }

            rageSpline.Visible = true;
            rageSpline.SetOptimize(true);
            rageSpline.SetOptimizeAngle(2);

            rageSpline.SetOutline(RageSpline.Outline.Loop);
            rageSpline.SetOutlineWidth(0.09f);
            rageSpline.SetOutlineNormalOffset(0);
            rageSpline.SetCorners(RageSpline.Corner.Beak);
            rageSpline.SetOutlineGradient(RageSpline.OutlineGradient.None);

            rageSpline.SetFill(RageSpline.Fill.Solid);
            rageSpline.SetFillColor1(Color.white);

            rageSpline.SetEmboss(RageSpline.Emboss.None);
            rageSpline.SetPhysics(RageSpline.Physics.None);

            rageSpline.style = rageSplineStyle;
        }

        /// <summary>
        /// The zone as the level places it: its vertexes (one polygon of the zone) local to its position, rotation and scale.
        /// </summary>
        public void ApplyForProhibitedZone(Vector3 position, Vector3 rotation, Vector3 scale, List<Vector3> points)
        {
            InitRageSpline();

            // A fresh array sized to the list replaces every old point, and an empty list leaves
            // an empty spline.
            rageSpline.spline.points = new RageSplinePoint[points.Count];
            for (int i = 0; i < points.Count; i++)
            {
                rageSpline.spline.points[i] = new RageSplinePoint(points[i], Vector3.zero, Vector3.zero, 1f, false);
            }

            transform.localPosition = position;
            transform.localRotation = Quaternion.Euler(rotation);
            transform.localScale = scale;

            // Runs last so the mesh is built from the new points and transform.
            rageSpline.RefreshMesh();
        }
    }
}
