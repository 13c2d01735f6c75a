/*
 * Marks an energy point in the Scene view with a green sphere of radius 0.2 at the object's
 * position.
 */
using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters.Unity;

using PogoTools;

namespace RenleDor.EnergySprayEditor
{
    public class Energy : MonoBehaviour
    {
        void OnDrawGizmos()
        {
            Gizmos.color = Color.green;
            Gizmos.DrawSphere(transform.position, 0.2f);
        }
    }
}
