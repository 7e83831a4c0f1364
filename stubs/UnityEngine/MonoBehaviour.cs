// Stand-in for the Unity engine: MonoBehaviour (the script's event methods, coroutines, Invoke).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_Live, m_Started, m_StartPending, m_Gone;
        internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();
        internal readonly List<PlayerLoop.Invocation> m_Invokes = new List<PlayerLoop.Invocation>();

        public bool useGUILayout { get; set; } = true;
        public static void print(object message) => Debug.Log(message);

        internal void Call(string method)
        {
            foreach (var m in Messages.All(GetType(), method))
                if (m.GetParameters().Length == 0)
                {
                    var result = Messages.Invoke(this, m, null);
                    if (result is IEnumerator routine && !m_Destroyed && m_GameObject.activeInHierarchy) StartCoroutine(routine);
                    return;
                }
        }
        internal bool Has(string method) => Messages.All(GetType(), method).Length > 0;

        // Brings the script in line with its object's active state: Awake once, then OnEnable / OnDisable.
        internal void RefreshLive()
        {
            if (m_Gone || m_GameObject == null) return;
            bool active = m_GameObject.activeInHierarchy;
            if (active && !m_Awoken)
            {
                m_Awoken = true;
                Call("Awake");
                if (m_Gone) return;
                active = m_GameObject.activeInHierarchy;
            }
            bool live = active && m_Enabled;
            if (live && !m_Live)
            {
                m_Live = true;
                if (!m_Started) m_StartPending = true;
                Call("OnEnable");
            }
            else if (!live && m_Live)
            {
                m_Live = false;
                Call("OnDisable");
            }
            if (!active) StopAllCoroutines();
        }

        // Destroy in two steps: OnDisable for the whole tree first, then OnDestroy.
        internal void GoingAway(bool disableOnly)
        {
            if (m_Gone) return;
            if (disableOnly)
            {
                if (m_Live) { m_Live = false; Call("OnDisable"); }
                return;
            }
            m_Gone = true;
            StopAllCoroutines();
            m_Invokes.Clear();
            if (m_Awoken) Call("OnDestroy");
            PlayerLoop.Unregister(this);
        }

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (m_Gone || m_GameObject == null || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine, null);
            m_Coroutines.Add(co);
            co.Step();
            return co;
        }
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Messages.Find(GetType(), methodName, value);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            var co = StartCoroutine(routine);
            if (co != null) co.m_MethodName = methodName;
            return co;
        }
        [Obsolete] public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);

        public void StopCoroutine(Coroutine routine) { routine?.Stop(); }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var co in m_Coroutines.ToArray()) if (co.m_Routine == routine) co.Stop();
        }
        public void StopCoroutine(string methodName)
        {
            foreach (var co in m_Coroutines.ToArray()) if (co.m_MethodName == methodName) co.Stop();
        }
        public void StopAllCoroutines()
        {
            foreach (var co in m_Coroutines.ToArray()) co.Stop();
        }

        // ---- Invoke ----
        public void Invoke(string methodName, float time) => m_Invokes.Add(new PlayerLoop.Invocation(methodName, Time.time + time, -1));
        public void InvokeRepeating(string methodName, float time, float repeatRate) => m_Invokes.Add(new PlayerLoop.Invocation(methodName, Time.time + time, repeatRate));
        public void CancelInvoke() => m_Invokes.Clear();
        public void CancelInvoke(string methodName) => m_Invokes.RemoveAll(i => i.Method == methodName);
        public bool IsInvoking() => m_Invokes.Count > 0;
        public bool IsInvoking(string methodName) => m_Invokes.Exists(i => i.Method == methodName);
    }
}
