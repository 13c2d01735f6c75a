namespace RenleDor.AEX
{
    using Invert.uFrame;
    using UnityEngine;

    public class N_RegisterIOSNativeBase
    {
    }

    public class N_RegisterIOSNative : N_RegisterIOSNativeBase
    {
    }
}
