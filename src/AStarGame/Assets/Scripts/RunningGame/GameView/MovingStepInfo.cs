/*
 * Serializable settings for one DOTween path move: duration, delay, path type, easing, looping,
 * and the list of route points.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace RenleDor.AEX
{
    [Serializable]
    public class MovingStepInfo
    {
        public float Duration;
        public float Delay;
        public PathType PathType;
        public Ease Ease;
        public int Loops;
        public LoopType LoopType;
        public List<Vector3> RoutePathData;
    }
}
