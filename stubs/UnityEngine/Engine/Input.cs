// Stands in for UnityEngine.Input: no mouse, touch or key is ever pressed, but for a test's own press.
namespace UnityEngine
{
    public static class Input
    {
        static int mouseFrame = -1, keyFrame = -1;
        static KeyCode pressedKey;

        // Stand-in only, for tests: the player's part, a mouse button or a key going down in the next frame (a key tap: down and up).
        public static void PressMouseButton() { mouseFrame = Time.frameCount + 1; }
        public static void PressKey(KeyCode key) { pressedKey = key; keyFrame = Time.frameCount + 1; }

        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseFrame == Time.frameCount; }
        public static bool GetKeyDown(KeyCode key) { return key == pressedKey && keyFrame == Time.frameCount; }
        public static bool GetKeyUp(KeyCode key) { return GetKeyDown(key); }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }
}
