// Stands in for UnityEngine.Input: no mouse, touch or key is ever pressed.
namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }
}
