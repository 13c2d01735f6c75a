namespace RenleDor.AEX
{
    using Invert.uFrame;
    using UnityEngine;

    public class N_RegisterAndroidNativeBase
    {
    }

    public class N_RegisterAndroidNative : N_RegisterAndroidNativeBase
    {
    }
}
