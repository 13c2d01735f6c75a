/*
 * Energy spray settings that, in the Scene view, draw a translucent yellow cube at the first point
 * of each pair in simulatePoints and a line from it to the second point.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters.Unity;

using Unity.Linq;

using PogoTools;

namespace RenleDor.EnergySprayEditor
{
    public class EnergySpray : MonoBehaviour
    {
        public string tag = "EnergySpray";
        public string resourcePath = "AEX/Resources/EnergySprayData";


        public int stimulatePointCount = 20;

        /// <summary>
        /// Nothing is drawn while this is null; each array needs at least two points.
        /// </summary>
        public IList<Vector2[]> simulatePoints;

        void OnDrawGizmos()
        {
            if (simulatePoints != null)
            {
                Gizmos.color = new Color(1, 1, 0, 0.6f);

                foreach (Vector2[] pointPair in simulatePoints)
                {
                    Gizmos.DrawCube((Vector3)pointPair[0], Vector3.one * 0.4f);
                    Gizmos.DrawLine((Vector3)pointPair[0], (Vector3)pointPair[1]);
                }
            }
        }
    }
}
