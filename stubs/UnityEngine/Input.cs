// Stand-in for Unity's Input, written for this project's host; not Unity's code. There is no
// device: the host or a test feeds keys, mouse and touches through the Set* methods before a
// frame, and the "down" and "up" edges last for that one frame, as a device's would.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> ms_KeysHeld = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> ms_KeysDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> ms_KeysUp = new HashSet<KeyCode>();
        private static readonly bool[] ms_ButtonsHeld = new bool[3];
        private static readonly bool[] ms_ButtonsDown = new bool[3];
        private static readonly bool[] ms_ButtonsUp = new bool[3];
        private static readonly List<Touch> ms_Touches = new List<Touch>();
        private static Vector3 ms_MousePosition = Vector3.zero;

        public static bool GetKey(KeyCode key) { return ms_KeysHeld.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return ms_KeysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return ms_KeysUp.Contains(key); }
        public static bool GetMouseButton(int button) { return ms_ButtonsHeld[button]; }
        public static bool GetMouseButtonDown(int button) { return ms_ButtonsDown[button]; }
        public static bool GetMouseButtonUp(int button) { return ms_ButtonsUp[button]; }
        public static Vector3 mousePosition { get { return ms_MousePosition; } }
        public static int touchCount { get { return ms_Touches.Count; } }
        public static Touch GetTouch(int index) { return ms_Touches[index]; }

        /// <summary>
        /// The engine's default axes from the held keys, unsmoothed: "Horizontal" is D or right
        /// arrow minus A or left arrow, "Vertical" W or up arrow minus S or down arrow.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            if (axisName == "Horizontal")
                return Axis(KeyCode.D, KeyCode.RightArrow, KeyCode.A, KeyCode.LeftArrow);
            if (axisName == "Vertical")
                return Axis(KeyCode.W, KeyCode.UpArrow, KeyCode.S, KeyCode.DownArrow);
            throw new System.ArgumentException("Input Axis " + axisName + " is not setup.");
        }

        private static float Axis(KeyCode plus, KeyCode plusAlt, KeyCode minus, KeyCode minusAlt)
        {
            float value = 0.0f;
            if (GetKey(plus) || GetKey(plusAlt))
                value += 1.0f;
            if (GetKey(minus) || GetKey(minusAlt))
                value -= 1.0f;
            return value;
        }

        /// <summary>Presses or releases a key, as of the next frame.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (down && ms_KeysHeld.Add(key))
                ms_KeysDown.Add(key);
            else if (!down && ms_KeysHeld.Remove(key))
                ms_KeysUp.Add(key);
        }

        /// <summary>Presses or releases a mouse button (0 to 2), as of the next frame.</summary>
        public static void SetMouseButton(int button, bool down)
        {
            if (down && !ms_ButtonsHeld[button])
                ms_ButtonsDown[button] = true;
            else if (!down && ms_ButtonsHeld[button])
                ms_ButtonsUp[button] = true;
            ms_ButtonsHeld[button] = down;
        }

        public static void SetMousePosition(Vector3 position)
        {
            ms_MousePosition = position;
        }

        /// <summary>The touches the device reports for the next frame.</summary>
        public static void SetTouches(params Touch[] touches)
        {
            ms_Touches.Clear();
            ms_Touches.AddRange(touches);
        }

        internal static void EndFrame()
        {
            ms_KeysDown.Clear();
            ms_KeysUp.Clear();
            for (int i = 0; i < ms_ButtonsDown.Length; ++i)
                ms_ButtonsDown[i] = ms_ButtonsUp[i] = false;
            ms_Touches.Clear();
        }
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        A = 97,
        D = 100,
        F = 102,
        R = 114,
        S = 115,
        W = 119,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        F12 = 293,
    }
}
