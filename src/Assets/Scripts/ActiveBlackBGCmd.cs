/*
 * Event for BlackBGService that registers or unregisters ScreenType, after DelayTime seconds when
 * it is positive.
 */
using System;

namespace RenleDor.AEX
{
    public class ActiveBlackBGCmd
    {
        public bool IsActive { get; set; }

        public Type ScreenType { get; set; }

        public float DelayTime { get; set; }
    }
}
