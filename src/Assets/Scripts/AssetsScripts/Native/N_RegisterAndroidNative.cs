/*
 * Declares an empty base class and an empty derived one, neither of which has members.
 */
namespace RenleDor.AEX
{
    using UnityEngine;

    public class N_RegisterAndroidNativeBase
    {
    }

    public class N_RegisterAndroidNative : N_RegisterAndroidNativeBase
    {
    }
}
