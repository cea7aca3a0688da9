// Stand-in for Unity's UnityEngine.Input and KeyCode: the device's back key, pressed from the text screen.
namespace UnityEngine
{
    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        static int escapeFrame = -1;

        // The key counts as pressed down during the next frame.
        internal static void Press(KeyCode key) { escapeFrame = Time.frameCount + 1; }

        internal static void Reset() { escapeFrame = -1; }

        public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && Time.frameCount == escapeFrame; }
    }
}
