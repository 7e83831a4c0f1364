// Stand-in for the Unity engine: coroutines and what they can wait on (frames, seconds, end of frame, other coroutines, async operations).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float m_Until = -1;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (m_Until < 0) m_Until = Time.realtimeSinceStartup + waitTime;
                bool wait = Time.realtimeSinceStartup < m_Until;
                if (!wait) m_Until = -1;
                return wait;
            }
        }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => !m_Predicate();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => m_Predicate();
    }

    // An operation that finishes later; coroutines that yield it resume once isDone.
    public class AsyncOperation : YieldInstruction
    {
        volatile bool m_Done;
        Action<AsyncOperation> m_Completed;

        public bool isDone => m_Done;
        /// <summary>
        /// Progress is only ever 0 or 1 in this stub, while Unity reports intermediate values as
        /// the operation advances.
        /// </summary>
        public virtual float progress => m_Done ? 1f : 0f;
        public event Action<AsyncOperation> completed
        {
            // A handler added after the operation is done runs on a later frame-loop pass here,
            // whereas Unity calls it synchronously during the add.
            add { m_Completed += value; if (m_Done) PlayerLoop.Post(FireCompleted); }
            remove { m_Completed -= value; }
        }
        // May be called from any thread; "completed" is raised on the frame loop.
        internal void SetDone()
        {
            if (m_Done) return;
            m_Done = true;
            PlayerLoop.Post(FireCompleted);
        }
        void FireCompleted()
        {
            var handlers = m_Completed;
            m_Completed = null;
            if (handlers == null) return;
            try { handlers(this); } catch (Exception e) { Debug.LogException(e); }
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal string m_MethodName;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        readonly List<Coroutine> m_Waiters = new List<Coroutine>();
        object m_Wait;
        int m_WaitFrame;
        bool m_WaitInEndPhase;
        float m_WaitUntil;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            m_Owner = owner;
            m_Routine = routine;
            m_MethodName = methodName;
            m_Stack.Push(routine);
            PlayerLoop.s_Coroutines.Add(this);
        }

        // Runs the routine up to its next wait (a yielded IEnumerator runs nested, in place).
        internal void Step()
        {
            m_Wait = null;
            while (!m_Done)
            {
                var top = m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(); return; }
                if (m_Done) return;
                if (!more)
                {
                    m_Stack.Pop();
                    if (m_Stack.Count == 0) { Finish(); return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { m_Stack.Push(nested); continue; }
                m_Wait = y;
                m_WaitFrame = Time.frameCount;
                m_WaitInEndPhase = PlayerLoop.s_InEndOfFrame;
                if (y is WaitForSeconds w) m_WaitUntil = Time.time + w.m_Seconds;
                if (y is Coroutine other && !other.m_Done) other.m_Waiters.Add(this);
                return;
            }
        }

        internal bool Ready(bool endOfFrame)
        {
            if (m_Done) return false;
            switch (m_Wait)
            {
                case WaitForEndOfFrame _: return endOfFrame && (Time.frameCount > m_WaitFrame || !m_WaitInEndPhase);
                case Coroutine other: return !endOfFrame && other.m_Done;
                case AsyncOperation op: return !endOfFrame && op.isDone;
                case CustomYieldInstruction cy: return !endOfFrame && !cy.keepWaiting;
                case WaitForSeconds _: return !endOfFrame && Time.frameCount > m_WaitFrame && Time.time >= m_WaitUntil;
                // WaitForFixedUpdate falls into this default case, so it resumes on the next frame
                // like a null yield; Unity resumes it after the next fixed physics step instead.
                default: return !endOfFrame && Time.frameCount > m_WaitFrame;
            }
        }

        internal void Stop() => Finish();

        void Finish()
        {
            if (m_Done) return;
            m_Done = true;
            m_Stack.Clear();
            m_Owner?.m_Coroutines.Remove(this);
            PlayerLoop.s_Coroutines.Remove(this);
            // A coroutine that waits on this one goes on at once, as in Unity.
            foreach (var waiter in m_Waiters.ToArray())
                if (!waiter.m_Done && waiter.m_Wait == this) waiter.Step();
            m_Waiters.Clear();
        }
    }
}
