// Stand-in for Unity's Input, KeyCode and Touch: keys that the host presses and releases. Not Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        A,
        B,
        C,
        D,
        F,
        G,
        I,
        S,
        W,
        Escape,
        UpArrow,
        LeftArrow,
        RightArrow
    }

    public struct Touch
    {
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

        /// <summary>
        /// No touches ever exist here, so touchCount is always 0, unlike on a Unity touch device.
        /// </summary>
        public static int touchCount => 0;

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key) || down.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key);
        }

        public static Touch GetTouch(int index)
        {
            return new Touch();
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }
    }
}
