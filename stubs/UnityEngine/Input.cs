// Stand-in for the Unity engine: Input, answering from what the host feeds it (keys, mouse, touches), one frame at a time.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    // Host hooks: SetKeyDown, SetMouseButtonDown/Up, SetMousePosition, SetTouches. What is set between frames
    // counts during the next PlayerLoop.Frame: a key is down (and held) for that one frame; a mouse button is
    // held from SetMouseButtonDown until the frame of SetMouseButtonUp; touches last one frame.
    public static class Input
    {
        static readonly object s_Lock = new object();
        static readonly HashSet<KeyCode> s_PendingKeys = new HashSet<KeyCode>();
        static readonly HashSet<int> s_PendingDown = new HashSet<int>(), s_PendingUp = new HashSet<int>();
        static List<Touch> s_PendingTouches = new List<Touch>();
        static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
        static readonly HashSet<int> s_ButtonsDown = new HashSet<int>(), s_ButtonsUp = new HashSet<int>(), s_ButtonsHeld = new HashSet<int>();
        static Touch[] s_Touches = new Touch[0];
        static Vector3 s_MousePosition;

        public static void SetKeyDown(KeyCode key) { lock (s_Lock) s_PendingKeys.Add(key); }
        public static void SetMouseButtonDown(int button) { lock (s_Lock) s_PendingDown.Add(button); }
        public static void SetMouseButtonUp(int button) { lock (s_Lock) s_PendingUp.Add(button); }
        public static void SetMousePosition(Vector3 position) { lock (s_Lock) s_MousePosition = position; }
        public static void SetTouches(params Touch[] touches) { lock (s_Lock) s_PendingTouches = new List<Touch>(touches); }

        internal static void BeginFrame()
        {
            lock (s_Lock)
            {
                s_KeysDown.Clear(); s_KeysDown.UnionWith(s_PendingKeys); s_PendingKeys.Clear();
                s_ButtonsDown.Clear(); s_ButtonsDown.UnionWith(s_PendingDown); s_PendingDown.Clear();
                s_ButtonsUp.Clear(); s_ButtonsUp.UnionWith(s_PendingUp); s_PendingUp.Clear();
                s_ButtonsHeld.UnionWith(s_ButtonsDown);
                s_Touches = s_PendingTouches.ToArray(); s_PendingTouches.Clear();
            }
        }
        internal static void EndFrame()
        {
            lock (s_Lock) s_ButtonsHeld.ExceptWith(s_ButtonsUp);
        }
        internal static void Clear()
        {
            lock (s_Lock)
            {
                s_PendingKeys.Clear(); s_PendingDown.Clear(); s_PendingUp.Clear(); s_PendingTouches.Clear();
                s_KeysDown.Clear(); s_ButtonsDown.Clear(); s_ButtonsUp.Clear(); s_ButtonsHeld.Clear();
                s_Touches = new Touch[0]; s_MousePosition = default;
            }
        }

        public static bool GetKeyDown(KeyCode key) { lock (s_Lock) return s_KeysDown.Contains(key); }
        /// <summary>
        /// Unity's GetKey stays true on every frame the key is held. Here a key fed by SetKeyDown
        /// counts only for its one frame, so GetKey gives the same answer as GetKeyDown.
        /// </summary>
        public static bool GetKey(KeyCode key) => GetKeyDown(key);
        /// <summary>
        /// Unity reports true on the frame a key is released. This stub has no key release and
        /// always returns false.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) => false;
        public static bool anyKeyDown { get { lock (s_Lock) return s_KeysDown.Count > 0 || s_ButtonsDown.Count > 0; } }
        /// <summary>
        /// Unity's anyKey stays true while a key or mouse button is held. Here it is true only on
        /// the frame one went down.
        /// </summary>
        public static bool anyKey => anyKeyDown;

        public static bool GetMouseButtonDown(int button) { lock (s_Lock) return s_ButtonsDown.Contains(button); }
        public static bool GetMouseButtonUp(int button) { lock (s_Lock) return s_ButtonsUp.Contains(button); }
        public static bool GetMouseButton(int button) { lock (s_Lock) return s_ButtonsHeld.Contains(button) || s_ButtonsDown.Contains(button); }
        public static Vector3 mousePosition { get { lock (s_Lock) return s_MousePosition; } }

        public static int touchCount { get { lock (s_Lock) return s_Touches.Length; } }
        public static Touch GetTouch(int index) { lock (s_Lock) return s_Touches[index]; }
        public static Touch[] touches { get { lock (s_Lock) return (Touch[])s_Touches.Clone(); } }
        public static bool multiTouchEnabled { get; set; } = true;
    }
}
