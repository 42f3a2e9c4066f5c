// Stands in for Unity's Input: the host sets the held keys, buttons, pointer and wheel; down/up come from comparing frames.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        /// <summary>
        /// Members number 0, 1, 2 and so on in this stub, unlike Unity, where KeyCode values follow
        /// character codes, so int casts give other numbers.
        /// </summary>
        None, Backspace, Tab, Return, Escape, Space, PageUp, PageDown, KeypadEnter,
        UpArrow, DownArrow, LeftArrow, RightArrow,
        LeftShift, RightShift, LeftControl, RightControl,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
    }

    public static partial class Input
    {
        public static HashSet<KeyCode> held_keys = new HashSet<KeyCode>();
        public static HashSet<int> held_buttons = new HashSet<int>();
        /// <summary>
        /// Both pointer properties have setters in this stub for the host to drive; Unity's are
        /// read-only.
        /// </summary>
        public static Vector3 mousePosition { get; set; }
        public static Vector2 mouseScrollDelta { get; set; }

        // The state sampled at the start of this frame and of the one before.
        static HashSet<KeyCode> keys = new HashSet<KeyCode>(), last_keys = new HashSet<KeyCode>();
        static HashSet<int> buttons = new HashSet<int>(), last_buttons = new HashSet<int>();

        public static bool GetKey(KeyCode k) { return keys.Contains(k); }
        public static bool GetKeyDown(KeyCode k) { return keys.Contains(k) && !last_keys.Contains(k); }
        public static bool GetKeyUp(KeyCode k) { return !keys.Contains(k) && last_keys.Contains(k); }
        public static bool GetMouseButton(int b) { return buttons.Contains(b); }
        public static bool GetMouseButtonDown(int b) { return buttons.Contains(b) && !last_buttons.Contains(b); }
        public static bool GetMouseButtonUp(int b) { return !buttons.Contains(b) && last_buttons.Contains(b); }

        internal static void sample()
        {
            last_keys = keys;
            keys = new HashSet<KeyCode>(held_keys);
            last_buttons = buttons;
            buttons = new HashSet<int>(held_buttons);
        }

        internal static void reset()
        {
            held_keys.Clear();
            held_buttons.Clear();
            keys.Clear();
            last_keys.Clear();
            buttons.Clear();
            last_buttons.Clear();
            mousePosition = new Vector3(0f, 0f, 0f);
            mouseScrollDelta = new Vector2(0f, 0f);
        }
    }
}
