// Stand-in for UnityEngine.Input: the host presses and releases keys, each change seen from the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The host queues presses and releases, and each NextFrame turns them into held keys plus
    /// one-frame down and up sets; mouse button n reads as the KeyCode n places after Mouse0.
    /// </summary>
    public enum KeyCode
    {
        A, D, E, R, S, W, Space, Mouse0, Mouse1
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly List<(KeyCode key, bool pressed)> changes = new List<(KeyCode, bool)>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);

        public static void Press(KeyCode key) => changes.Add((key, true));

        public static void Release(KeyCode key) => changes.Add((key, false));

        /// <summary>
        /// Down and up hold for one frame only.
        /// </summary>
        internal static void NextFrame()
        {
            down.Clear();
            up.Clear();
            foreach ((KeyCode key, bool pressed) in changes)
            {
                if (pressed && held.Add(key))
                {
                    down.Add(key);
                }
                else if (!pressed && held.Remove(key))
                {
                    up.Add(key);
                }
            }
            changes.Clear();
        }

        internal static void Reset()
        {
            changes.Clear();
            NextFrame();
            held.Clear();
        }
    }
}
