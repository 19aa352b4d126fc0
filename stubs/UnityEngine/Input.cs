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
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        N = 110,
        S = 115,
        KeypadEnter = 271,
        F1 = 282,
        F2 = 283,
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

        public static bool GetKeyDown(KeyCode key) => s_keysDown.Contains(key);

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

        // Host API: the key goes down and is held for this frame, and is released in the next one.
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
