/*
 * Declares an empty base class and an empty derived one, neither of which has members.
 */
namespace RenleDor.AEX
{
    using UnityEngine;

    public class N_RegisterIOSNativeBase
    {
    }

    public class N_RegisterIOSNative : N_RegisterIOSNativeBase
    {
    }
}
