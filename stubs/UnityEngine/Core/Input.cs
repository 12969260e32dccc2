// Stand-in for UnityEngine.Input (engine): keys and the mouse are fed by the console (key, tap);
// there are no touches.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        LeftShift = 304,
        LeftControl = 306,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325
    }

    public struct Touch
    {
        public int fingerId { get; set; }

        public Vector2 position { get; set; }

        public Vector2 deltaPosition { get; set; }
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_PendingDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_PendingUp = new HashSet<KeyCode>();
        private static Vector3 s_MousePosition;
        private static Vector3 s_PreviousMousePosition;
        private static Vector3 s_PendingMousePosition;

        public static Vector3 mousePosition
        {
            get { return s_MousePosition; }
        }

        public static int touchCount
        {
            // This is always zero here, while Unity reports the current touches on a touch screen.
            get { return 0; }
        }

        public static Touch GetTouch(int index)
        {
            // Any index gives an empty Touch here, while Unity throws for an index outside the
            // current touches.
            return new Touch();
        }

        public static bool GetKey(KeyCode key)
        {
            return s_Held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_Down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return s_Up.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return GetKey(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return GetKeyDown(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return GetKeyUp(KeyCode.Mouse0 + button);
        }

        /// <summary>"Mouse X"/"Mouse Y" follow the pointer; the arrow keys drive Horizontal/Vertical.</summary>
        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Mouse X":
                    return (s_MousePosition.x - s_PreviousMousePosition.x) * 0.1f;
                case "Mouse Y":
                    return (s_MousePosition.y - s_PreviousMousePosition.y) * 0.1f;
                case "Horizontal":
                    // The arrow keys give -1, 0 or 1 at once, like a raw axis, with none of the
                    // smoothing Unity's GetAxis applies.
                    return (GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) ? 1f : 0f);
                case "Vertical":
                    return (GetKey(KeyCode.UpArrow) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) ? 1f : 0f);
                default:
                    // An unknown axis name gives 0 here, while Unity throws for an axis that is
                    // not set up.
                    return 0f;
            }
        }

        internal static void Press(KeyCode key)
        {
            s_PendingDown.Add(key);
        }

        internal static void Release(KeyCode key)
        {
            s_PendingUp.Add(key);
        }

        internal static void MoveMouse(Vector3 position)
        {
            s_PendingMousePosition = position;
        }

        internal static void BeginFrame()
        {
            s_Down.Clear();
            s_Up.Clear();
            foreach (KeyCode k in s_PendingDown)
            {
                s_Held.Add(k);
                s_Down.Add(k);
            }
            foreach (KeyCode k in s_PendingUp)
            {
                s_Held.Remove(k);
                s_Up.Add(k);
            }
            s_PendingDown.Clear();
            s_PendingUp.Clear();
            s_PreviousMousePosition = s_MousePosition;
            s_MousePosition = s_PendingMousePosition;
        }
    }
}
