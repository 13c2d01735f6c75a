// Stands in for UnityEngine.Animator and its state types: parameters kept in a dictionary, states remembered by name; nothing is animated.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object { }

    public enum AnimatorUpdateMode
    {
        Normal = 0,
        AnimatePhysics = 1,
        UnscaledTime = 2
    }

    public struct AnimatorStateInfo
    {
        internal string stateName;
        internal int stateHash;

        // The state's length in seconds: 0, there are no clips.
        public float length { get { return 0f; } }

        // The name alone or with its layer's, as "Base Layer.Name".
        public bool IsName(string name)
        {
            if (string.IsNullOrEmpty(name)) return false;
            if (stateName != null) return name == stateName || name.EndsWith("." + stateName);
            return stateHash != 0 && Animator.StringToHash(name) == stateHash;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        string stateName;
        int stateHash;

        public bool isInitialized { get { return true; } }
        RuntimeAnimatorController controller;

        // A placeholder's (missing art's) animator has a blank controller.
        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return controller ?? (gameObject.placeholder ? controller = new RuntimeAnimatorController() : null); }
            set { controller = value; }
        }
        public AnimatorUpdateMode updateMode { get; set; }

        public void SetBool(string name, bool value) { parameters[StringToHash(name)] = value; }
        public void SetBool(int id, bool value) { parameters[id] = value; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { return parameters.TryGetValue(id, out object v) && v is bool b && b; }
        public void SetTrigger(string name) { parameters[StringToHash(name)] = true; }
        public void SetTrigger(int id) { parameters[id] = true; }
        public void SetFloat(string name, float value) { parameters[StringToHash(name)] = value; }

        public void Play(string stateName) { this.stateName = stateName; stateHash = StringToHash(stateName); }

        // Back to the defaults: parameters cleared, no state.
        public void Rebind() { parameters.Clear(); stateName = null; stateHash = 0; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { stateName = stateName, stateHash = stateHash };
        }

        // CRC-32 of the UTF-8 bytes, as an int.
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in Encoding.UTF8.GetBytes(name ?? ""))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            return (int)~crc;
        }
    }
}
