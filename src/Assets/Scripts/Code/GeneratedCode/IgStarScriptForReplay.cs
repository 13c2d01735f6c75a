/*
 * Component with no members; attaching it adds no behavior of its own.
 */
using UnityEngine;

namespace RenleDor.AEX
{
    public class IgStarScriptForReplay : MonoBehaviour
    {
    }
}
