// Stands in for UnityEngine.Material and UnityEngine.Shader: a shader's named values kept in a dictionary; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        internal Material() { }
        public Material(Shader shader) { }

        public Color color { get; set; } = Color.white;

        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0f; }

        // The copy a renderer makes when its own material is first asked for.
        internal Material Copy()
        {
            var m = new Material { name = name, color = color };
            foreach (var kv in floats) m.floats[kv.Key] = kv.Value;
            return m;
        }
    }
}
