// Stand-in for the Unity engine: the frame loop the host calls (PlayerLoop.Frame) and Time, which it advances.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace UnityEngine
{
    // The host calls Frame(deltaTime) once per frame. Order, as in Unity: Start (for scripts not started yet),
    // Update, Invoke timers, coroutines, LateUpdate, OnGUI, queued Destroy, WaitForEndOfFrame coroutines.
    public static class PlayerLoop
    {
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> s_Destroys = new List<(Object, float)>();
        static readonly ConcurrentQueue<Action> s_Posted = new ConcurrentQueue<Action>();
        internal static bool s_InEndOfFrame;

        internal sealed class Invocation
        {
            internal readonly string Method;
            internal float At;
            internal readonly float Repeat;
            internal Invocation(string method, float at, float repeat) { Method = method; At = at; Repeat = repeat; }
        }

        // Set by Application.Quit; the host ends the run when it sees it.
        public static bool QuitRequested { get; internal set; }

        internal static void Register(MonoBehaviour mb) => s_Behaviours.Add(mb);
        internal static void Unregister(MonoBehaviour mb) => s_Behaviours.Remove(mb);
        internal static void QueueDestroy(Object obj, float delay) => s_Destroys.Add((obj, Time.time + Math.Max(0f, delay)));
        // Runs an action on the frame loop (from any thread), at the start of the next frame.
        internal static void Post(Action action) => s_Posted.Enqueue(action);

        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            Input.BeginFrame();
            while (s_Posted.TryDequeue(out var action))
            {
                try { action(); } catch (Exception e) { Debug.LogException(e); }
            }

            RunStarts();
            // No FixedUpdate step runs in this stub: Update follows the Start pass directly,
            // unlike Unity's loop, which calls FixedUpdate before Update.
            foreach (var mb in Live()) if (mb.m_Started && mb.m_Live) mb.Call("Update");
            RunInvokes();
            RunCoroutines(false);
            foreach (var mb in Live()) if (mb.m_Started && mb.m_Live) mb.Call("LateUpdate");

            GUI.BeginPass();
            // OnGUI is called once per frame in this stub, whereas Unity calls it several times
            // per frame, for layout and repaint events among others.
            foreach (var mb in Live()) if (mb.m_Live && mb.Has("OnGUI")) mb.Call("OnGUI");
            GUI.EndPass();

            RunDestroys();
            s_InEndOfFrame = true;
            try { RunCoroutines(true); } finally { s_InEndOfFrame = false; }
            Input.EndFrame();
        }

        static List<MonoBehaviour> Live()
        {
            var list = new List<MonoBehaviour>(s_Behaviours.Count);
            foreach (var mb in s_Behaviours) if (mb.m_Live) list.Add(mb);
            return list;
        }

        static void RunStarts()
        {
            for (int round = 0; round < 100; round++)
            {
                bool any = false;
                foreach (var mb in s_Behaviours.ToArray())
                {
                    if (!mb.m_StartPending || !mb.m_Live || mb.m_Started) continue;
                    mb.m_Started = true;
                    mb.m_StartPending = false;
                    any = true;
                    mb.Call("Start");
                }
                if (!any) break;
            }
        }

        static void RunInvokes()
        {
            foreach (var mb in Live())
                foreach (var inv in mb.m_Invokes.ToArray())
                {
                    if (Time.time < inv.At || !mb.m_Live) continue;
                    if (inv.Repeat > 0) inv.At += inv.Repeat; else mb.m_Invokes.Remove(inv);
                    mb.Call(inv.Method);
                }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in s_Coroutines.ToArray())
                if (co.Ready(endOfFrame)) co.Step();
        }

        static void RunDestroys()
        {
            var due = s_Destroys.FindAll(d => d.at <= Time.time);
            s_Destroys.RemoveAll(d => d.at <= Time.time);
            foreach (var d in due) d.obj.DestroyNow();
        }

        // Raises OnApplicationPause(bool) / OnApplicationFocus(bool) / OnApplicationQuit on every live script.
        public static void SendApplicationPause(bool paused) => Broadcast("OnApplicationPause", paused);
        public static void SendApplicationFocus(bool focused) => Broadcast("OnApplicationFocus", focused);
        public static void SendApplicationQuit() => Broadcast("OnApplicationQuit", null);

        static void Broadcast(string method, object value)
        {
            foreach (var mb in s_Behaviours.ToArray())
            {
                if (!mb.m_Awoken || mb.m_Gone) continue;
                var m = Messages.Find(mb.GetType(), method, value);
                if (m == null) continue;
                Messages.Invoke(mb, m, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }

        // Tears the whole scene down (for a fresh run in the same process).
        public static void Reset()
        {
            foreach (var root in GameObject.Roots.ToArray()) root.DestroyNow();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Destroys.Clear();
            while (s_Posted.TryDequeue(out _)) { }
            QuitRequested = false;
            Time.Reset();
            Input.Clear();
            GUI.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Returns the plain deltaTime in this stub, unlike Unity, which smooths it over recent
        /// frames.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// Always equals time in this stub, while Unity restarts this count when a scene loads.
        /// </summary>
        public static float timeSinceLevelLoad => time;
        // The loop's own clock: the sum of the frames' real durations as the host reports them.
        public static float realtimeSinceStartup { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// Follows time exactly here, whereas in Unity fixedTime advances in steps of
        /// fixedDeltaTime.
        /// </summary>
        public static float fixedTime => time;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = Math.Min(dt, maximumDeltaTime) * timeScale;
            time += deltaTime;
            unscaledTime += dt;
            realtimeSinceStartup += dt;
        }
        internal static void Reset()
        {
            deltaTime = unscaledDeltaTime = time = unscaledTime = realtimeSinceStartup = 0;
            timeScale = 1; frameCount = 0;
        }
    }
}
