/*
 * Component with no members; attaching it adds no data or behavior.
 */
using UnityEngine;

namespace RenleDor.AEX
{
    public class CreatedStartPoint : MonoBehaviour
    {
    }
}
