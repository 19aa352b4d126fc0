// Stand-in for UnityEngine.Input, UnityEngine.Touch, UnityEngine.TouchPhase and UnityEngine.KeyCode (Unity engine).
// The host sets the input state (SetTouches, SetMouse, PressKey, SetKey) before EngineLoop.Step; Down/Up flags last
// one frame. At the end of a frame Began/Moved touches become Stationary and Ended/Canceled touches are removed.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Clear = 12,
        Return = 13,
        Pause = 19,
        Escape = 27,
        Space = 32,
        Exclaim = 33,
        DoubleQuote = 34,
        Hash = 35,
        Dollar = 36,
        Ampersand = 38,
        Quote = 39,
        LeftParen = 40,
        RightParen = 41,
        Asterisk = 42,
        Plus = 43,
        Comma = 44,
        Minus = 45,
        Period = 46,
        Slash = 47,
        Alpha0 = 48,
        Alpha1 = 49,
        Alpha2 = 50,
        Alpha3 = 51,
        Alpha4 = 52,
        Alpha5 = 53,
        Alpha6 = 54,
        Alpha7 = 55,
        Alpha8 = 56,
        Alpha9 = 57,
        Colon = 58,
        Semicolon = 59,
        Less = 60,
        Equals = 61,
        Greater = 62,
        Question = 63,
        At = 64,
        LeftBracket = 91,
        Backslash = 92,
        RightBracket = 93,
        Caret = 94,
        Underscore = 95,
        BackQuote = 96,
        A = 97,
        B = 98,
        C = 99,
        D = 100,
        E = 101,
        F = 102,
        G = 103,
        H = 104,
        I = 105,
        J = 106,
        K = 107,
        L = 108,
        M = 109,
        N = 110,
        O = 111,
        P = 112,
        Q = 113,
        R = 114,
        S = 115,
        T = 116,
        U = 117,
        V = 118,
        W = 119,
        X = 120,
        Y = 121,
        Z = 122,
        Delete = 127,
        Keypad0 = 256,
        Keypad1 = 257,
        Keypad2 = 258,
        Keypad3 = 259,
        Keypad4 = 260,
        Keypad5 = 261,
        Keypad6 = 262,
        Keypad7 = 263,
        Keypad8 = 264,
        Keypad9 = 265,
        KeypadPeriod = 266,
        KeypadDivide = 267,
        KeypadMultiply = 268,
        KeypadMinus = 269,
        KeypadPlus = 270,
        KeypadEnter = 271,
        KeypadEquals = 272,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Insert = 277,
        Home = 278,
        End = 279,
        PageUp = 280,
        PageDown = 281,
        F1 = 282,
        F2 = 283,
        F3 = 284,
        F4 = 285,
        F5 = 286,
        F6 = 287,
        F7 = 288,
        F8 = 289,
        F9 = 290,
        F10 = 291,
        F11 = 292,
        F12 = 293,
        F13 = 294,
        F14 = 295,
        F15 = 296,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        RightAlt = 307,
        LeftAlt = 308,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325,
        Mouse3 = 326,
        Mouse4 = 327,
        Mouse5 = 328,
        Mouse6 = 329
    }

    public static class Input
    {
        private static readonly List<Touch> s_touches = new List<Touch>();
        private static readonly HashSet<KeyCode> s_keysHeld = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_keysUp = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_keysPressed = new HashSet<KeyCode>();
        private static Vector3 s_mousePosition;
        private static bool s_mouseHeld;
        private static bool s_mouseDown;
        private static bool s_mouseUp;

        public static int touchCount => s_touches.Count;
        public static Touch[] touches => s_touches.ToArray();
        public static Vector3 mousePosition => s_mousePosition;

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= s_touches.Count)
            {
                throw new System.ArgumentException("Index out of bounds.");
            }
            return s_touches[index];
        }

        // Only the left button (0) is simulated.
        public static bool GetMouseButton(int button) => button == 0 && s_mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && s_mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && s_mouseUp;

        public static bool GetKey(KeyCode key) => s_keysHeld.Contains(key);
        public static bool GetKeyDown(KeyCode key) => s_keysDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => s_keysUp.Contains(key);

        // Host API (stand-in only): the touches of the coming frame.
        public static void SetTouches(params Touch[] touches)
        {
            s_touches.Clear();
            if (touches != null)
            {
                s_touches.AddRange(touches);
            }
        }

        // Host API: the pointer position and left button; a change of the button raises Down or Up for this frame.
        public static void SetMouse(Vector3 position, bool down)
        {
            s_mousePosition = position;
            if (down && !s_mouseHeld)
            {
                s_mouseDown = true;
            }
            else if (!down && s_mouseHeld)
            {
                s_mouseUp = true;
            }
            s_mouseHeld = down;
        }

        // Host API: the key goes down and is held for this frame, and is released (GetKeyUp) in the next one.
        public static void PressKey(KeyCode key)
        {
            SetKey(key, true);
            s_keysPressed.Add(key);
        }

        // Host API: holds or releases a key until changed.
        public static void SetKey(KeyCode key, bool held)
        {
            if (held && s_keysHeld.Add(key))
            {
                s_keysDown.Add(key);
            }
            else if (!held && s_keysHeld.Remove(key))
            {
                s_keysUp.Add(key);
            }
        }

        internal static void EndFrame()
        {
            s_mouseDown = false;
            s_mouseUp = false;
            s_keysDown.Clear();
            s_keysUp.Clear();
            foreach (KeyCode key in s_keysPressed)
            {
                SetKey(key, false);
            }
            s_keysPressed.Clear();
            for (int i = s_touches.Count - 1; i >= 0; i--)
            {
                Touch touch = s_touches[i];
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    s_touches.RemoveAt(i);
                }
                else
                {
                    touch.phase = TouchPhase.Stationary;
                    touch.deltaPosition = Vector2.zero;
                    s_touches[i] = touch;
                }
            }
        }

        internal static void ResetState()
        {
            s_touches.Clear();
            s_keysHeld.Clear();
            s_keysDown.Clear();
            s_keysUp.Clear();
            s_keysPressed.Clear();
            s_mousePosition = Vector3.zero;
            s_mouseHeld = false;
            s_mouseDown = false;
            s_mouseUp = false;
        }
    }
}
