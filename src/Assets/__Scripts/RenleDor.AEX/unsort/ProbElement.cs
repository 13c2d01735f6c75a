/*
 * Holds one generic object together with a string key and a float prob_sum value.
 */
using UnityEngine;

namespace RenleDor.AEX
{
    public class ProbElement<T>
    {
        public T obj;
        public float prob_sum;
        public string key;
    }
}
