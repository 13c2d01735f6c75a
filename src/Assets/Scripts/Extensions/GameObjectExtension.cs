using UnityEngine;

namespace RenleDor.AEX
{
    public static class GameObjectExtension
    {
        // The GameObject's component of type T, added when it has none.
        public static T EnsureComponent<T>(this GameObject go) where T : Component
        {
            var component = go.GetComponent<T>();
            return component != null ? component : go.AddComponent<T>();
        }
    }
}
