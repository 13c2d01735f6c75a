// Stands in for UnityEngine.Random: random numbers from System.Random.
using System;

namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random source = new System.Random();

        // A number from 0 to 1, both included.
        public static float value { get { return (float)(source.Next(0, 0x1000001) / (double)0x1000000); } }

        // From min to max, both included.
        public static float Range(float min, float max) { return min + (max - min) * value; }

        // From min included to max left out; min when they are equal or the wrong way round.
        public static int Range(int min, int max) { return max > min ? source.Next(min, max) : min; }

        public static Vector2 insideUnitCircle
        {
            get
            {
                double angle = source.NextDouble() * 2.0 * Math.PI, r = Math.Sqrt(source.NextDouble());
                return new Vector2((float)(r * Math.Cos(angle)), (float)(r * Math.Sin(angle)));
            }
        }
    }
}
