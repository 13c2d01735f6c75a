/*
 * Unity component that declares no fields, methods or behaviour of its own.
 */
using UnityEngine;

namespace RenleDor.AEX
{
    public class MovieEffect : MonoBehaviour
    {
    }
}
