// Stands in for UnityEngine.Input: no mouse, touch or key is ever pressed, but for a test's own press.
namespace UnityEngine
{
    public static class Input
    {
        static int mouseFrame = -1, keyFrame = -1;
        static KeyCode pressedKey;
        static Vector3 mouse;

        // Stand-in only, for tests: the player's part, a mouse button or a key going down in the next frame (a key up in the one after).
        public static void PressMouseButton() { mouseFrame = Time.frameCount + 1; }
        public static void PressKey(KeyCode key) { pressedKey = key; keyFrame = Time.frameCount + 1; }

        internal static void Reset() { mouseFrame = keyFrame = -1; mouse = Vector3.zero; }

        // Stand-in only, for tests: the player's finger (or mouse) moved to a screen point.
        public static void MoveMouse(Vector3 position) { mouse = position; }

        public static Vector3 mousePosition { get { return mouse; } }
        public static int touchCount { get { return 0; } }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseFrame == Time.frameCount; }
        public static bool GetKeyDown(KeyCode key) { return key == pressedKey && keyFrame == Time.frameCount; }
        // A pressed key goes up the frame after it went down.
        public static bool GetKeyUp(KeyCode key) { return key == pressedKey && keyFrame + 1 == Time.frameCount; }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }
}
