// Stand-in for the Unity engine: GameObject (components, active flags, Find, SendMessage by reflection, placeholders).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

    public sealed class GameObject : Object
    {
        static readonly List<GameObject> s_Roots = new List<GameObject>();

        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        // For a root: whether it is in the scene (false for a prefab asset or a copy being built).
        internal bool m_InScene;
        // Stands in for a prefab whose content is not written: Find and GetComponent make what they ask for.
        internal bool m_Placeholder;
        // On a placeholder prefab's root: how many materials the renderers at these paths ("." the root) have, from its bundle.
        internal Dictionary<string, int> m_RendererMaterials;
        // On a placeholder prefab's root: how many parts (children "0".."N-1") the objects at these paths hold, from its bundle.
        internal Dictionary<string, int> m_Parts;
        // On a placeholder prefab's root: how long (seconds) the animation clips at these paths (PATH/CLIP) run, from its bundle.
        internal Dictionary<string, int> m_Clips;

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false)
        {
            m_InScene = true;
            AddRoot(this);
        }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (var type in components) AddComponent(type);
        }
        // A detached object, not in the scene (prefab assets, copies under construction).
        internal GameObject(string name, bool detached)
        {
            this.name = name;
            var t = new Transform();
            t.m_GameObject = this;
            m_Components.Add(t);
        }
        internal static GameObject NewAsset(string name, bool placeholder)
        {
            var go = new GameObject(name, true);
            go.m_Placeholder = placeholder;
            return go;
        }

        public Transform transform => (Transform)m_Components[0];
        public GameObject gameObject => this;

        // ---- scene roots ----
        internal static void AddRoot(GameObject go) { if (!s_Roots.Contains(go)) s_Roots.Add(go); }
        internal static void RemoveRoot(GameObject go) => s_Roots.Remove(go);
        internal static List<GameObject> Roots => s_Roots;
        internal static IEnumerable<GameObject> SceneObjects()
        {
            foreach (var root in s_Roots.ToArray())
                foreach (var go in root.SelfAndDescendants())
                    yield return go;
        }
        internal IEnumerable<GameObject> SelfAndDescendants()
        {
            yield return this;
            foreach (var child in transform.m_Children.ToArray())
                foreach (var go in child.gameObject.SelfAndDescendants())
                    yield return go;
        }
        internal bool InScene
        {
            get
            {
                var t = transform;
                while (t.m_Parent != null) t = t.m_Parent;
                return t.gameObject.m_InScene;
            }
        }

        // ---- active ----
        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed || !m_ActiveSelf) return false;
                var parent = transform.m_Parent;
                return parent == null ? m_InScene : parent.gameObject.activeInHierarchy;
            }
        }
        [Obsolete] public bool active { get => activeInHierarchy; set => SetActive(value); }
        public void SetActive(bool value)
        {
            if (m_Destroyed || m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            RefreshLive();
        }
        [Obsolete] public void SetActiveRecursively(bool state)
        {
            foreach (var go in SelfAndDescendants()) go.m_ActiveSelf = state;
            RefreshLive();
        }

        // Fires Awake / OnEnable / OnDisable for this object and its children after the active state changed.
        internal void RefreshLive()
        {
            foreach (var c in m_Components.ToArray())
                if (c is MonoBehaviour mb) mb.RefreshLive();
            foreach (var child in transform.m_Children.ToArray())
                child.gameObject.RefreshLive();
        }

        // ---- components ----
        internal void AttachComponent(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is MonoBehaviour mb) PlayerLoop.Register(mb);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            if (m_Destroyed) return null;
            if (componentType == null || componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType) || componentType == typeof(Transform))
            {
                Debug.LogError("AddComponent: " + componentType + " can not be added to " + name);
                return null;
            }
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (req.m_Type0 != null && GetComponent(req.m_Type0) == null && !req.m_Type0.IsAbstract) AddComponent(req.m_Type0);
            var c = Cloner.NewComponent(componentType);
            AttachComponent(c);
            if (c is MonoBehaviour mb) mb.RefreshLive();
            return c;
        }

        Component Find(Type type)
        {
            foreach (var c in m_Components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        // A placeholder makes the component that is asked for (only a concrete component type can be made).
        Component FindOrMake(Type type)
        {
            var c = Find(type);
            if (c == null && m_Placeholder && !m_Destroyed && !type.IsAbstract && typeof(Component).IsAssignableFrom(type))
                c = AddComponent(type);
            return c;
        }

        /// <summary>
        /// Unity's GetComponent only returns a component already attached, and null when there is
        /// none. Here a placeholder adds the missing concrete component and returns it.
        /// TryGetComponent below does not do this.
        /// </summary>
        public T GetComponent<T>() => (T)(object)FindOrMake(typeof(T));
        public Component GetComponent(Type type) => FindOrMake(type);
        public Component GetComponent(string type)
        {
            foreach (var c in m_Components)
                if (c.GetType().Name == type || c.GetType().FullName == type) return c;
            return null;
        }
        public bool TryGetComponent<T>(out T component) { component = (T)(object)Find(typeof(T)); return component != null; }

        public T[] GetComponents<T>() => Cast<T>(Collect(typeof(T), false, false));
        public Component[] GetComponents(Type type) => Collect(type, false, false).ToArray();
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component GetComponentInChildren(Type type) => GetComponentInChildren(type, false);
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            var found = Collect(type, true, includeInactive);
            // Unity returns null when nothing matches on the object or its children. Here the
            // search falls back to FindOrMake, so a placeholder gains the component on itself.
            return found.Count > 0 ? found[0] : FindOrMake(type);
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => Cast<T>(CollectInChildren(typeof(T), includeInactive));
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { result.Clear(); result.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public void GetComponentsInChildren<T>(List<T> result) => GetComponentsInChildren(false, result);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => CollectInChildren(type, includeInactive).ToArray();
        // A placeholder that holds none makes one on itself, as GetComponentInChildren does.
        List<Component> CollectInChildren(Type type, bool includeInactive)
        {
            var found = Collect(type, true, includeInactive);
            // One whose bundle lists its parts (e.g. a counter's digits) makes one on each part.
            for (int i = 0, n = found.Count == 0 && m_Placeholder ? PrefabCount(g => g.m_Parts, 0) : 0; i < n; i++)
                if (transform.FindPath(i.ToString(), true).gameObject.FindOrMake(type) is Component p) found.Add(p);
            // Unity's GetComponentsInChildren returns an empty array when nothing matches. Here a
            // placeholder makes the component instead, on each listed part or else on itself.
            if (found.Count == 0 && FindOrMake(type) is Component c) found.Add(c);
            return found;
        }
        // The count that the nearest placeholder prefab root's bundle gives for this object's path under it, in the
        // map that PICK takes from that root (m_RendererMaterials or m_Parts); else OTHERWISE.
        internal int PrefabCount(Func<GameObject, Dictionary<string, int>> pick, int otherwise)
        {
            string path = ".";
            for (Transform t = transform; t != null; path = path == "." ? t.name : t.name + "/" + path, t = t.parent)
                if (pick(t.gameObject) is Dictionary<string, int> counts) return counts.TryGetValue(path, out int n) ? n : otherwise;
            return otherwise;
        }
        // What the nearest placeholder prefab root lists below this object, in the map that PICK takes from that root
        // (m_Parts or m_Clips), its paths taken from here.
        internal Dictionary<string, int> ListedBelow(Func<GameObject, Dictionary<string, int>> pick)
        {
            string path = "";
            for (Transform t = transform; t != null; path = t.name + "/" + path, t = t.parent)
                if (pick(t.gameObject) is Dictionary<string, int> parts)
                {
                    var below = new Dictionary<string, int>();
                    foreach (var part in parts)
                        if (part.Key.StartsWith(path, StringComparison.Ordinal)) below[part.Key.Substring(path.Length)] = part.Value;
                    return below;
                }
            return null;
        }

        public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));
        public Component GetComponentInParent(Type type)
        {
            for (var t = transform; t != null; t = t.m_Parent)
            {
                if (!t.gameObject.activeInHierarchy && t.gameObject.InScene) continue;
                var c = t.gameObject.Find(type);
                if (c != null) return c;
            }
            // Unity returns null once the walk passes the root without a match. This falls back to
            // FindOrMake, which on a placeholder adds the component to this object.
            return FindOrMake(type);
        }
        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var result = new List<T>();
            for (var t = transform; t != null; t = t.m_Parent)
                if (includeInactive || t.gameObject.activeInHierarchy || !t.gameObject.InScene)
                    result.AddRange(t.gameObject.GetComponents<T>());
            return result.ToArray();
        }

        List<Component> Collect(Type type, bool children, bool includeInactive)
        {
            var result = new List<Component>();
            Collect(type, children, includeInactive, result, true);
            return result;
        }
        void Collect(Type type, bool children, bool includeInactive, List<Component> result, bool top)
        {
            // Inactive objects are skipped in the scene unless asked for; a prefab asset's content always counts.
            if (children && !includeInactive && !activeInHierarchy && InScene) return;
            foreach (var c in m_Components)
                if (type.IsInstanceOfType(c)) result.Add(c);
            if (!children) return;
            foreach (var child in transform.m_Children)
                child.gameObject.Collect(type, true, includeInactive, result, false);
        }
        static T[] Cast<T>(List<Component> list)
        {
            var result = new T[list.Count];
            for (int i = 0; i < list.Count; i++) result[i] = (T)(object)list[i];
            return result;
        }

        // ---- messages ----
        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void SendMessageUpwards(string methodName) => SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessageUpwards(string methodName, object value) => SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessageUpwards(string methodName, SendMessageOptions options) => SendMessageUpwards(methodName, null, options);
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool any = false;
            for (var t = transform; t != null; t = t.m_Parent) any |= t.gameObject.Deliver(methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName) => BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, object parameter) => BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool any = false;
            foreach (var go in SelfAndDescendants()) any |= go.Deliver(methodName, parameter);
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        // Calls the named method (any visibility) on every script of this object; messages skip inactive objects.
        bool Deliver(string methodName, object value)
        {
            if (!activeInHierarchy) return false;
            bool any = false;
            foreach (var c in m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || c.m_Destroyed) continue;
                var m = Messages.Find(c.GetType(), methodName, value);
                if (m == null) continue;
                any = true;
                var ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null : new[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
                var result = Messages.Invoke(mb, m, args);
                if (result is System.Collections.IEnumerator routine) mb.StartCoroutine(routine);
            }
            return any;
        }

        // ---- find ----
        // A path into a placeholder finds its missing children, as Transform.Find does (the prefab holds them).
        public static GameObject Find(string name) => Find(name, true);
        // Host hook: the player's lookup, which never makes a missing child.
        public static GameObject FindExisting(string name) => Find(name, false);
        static GameObject Find(string name, bool makeMissing)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool fromRoot = name.StartsWith("/");
            var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (var go in fromRoot ? s_Roots.ToArray() : SceneObjects())
            {
                if (!go.activeInHierarchy || go.name != parts[0]) continue;
                if (parts.Length == 1) return go;
                var t = go.transform.FindPath(parts[1], makeMissing);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        /// <summary>
        /// Unity throws for a tag that is not defined in the project. This stub has no tag list and
        /// simply returns null when no active object carries the tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var go in SceneObjects()) if (go.activeInHierarchy && go.tag == tag) return go;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var result = new List<GameObject>();
            foreach (var go in SceneObjects()) if (go.activeInHierarchy && go.tag == tag) result.Add(go);
            return result.ToArray();
        }
        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>
        /// Unity's CreatePrimitive also gives the object its built-in mesh, a default material and
        /// a collider matching its shape. Here the object gets only a MeshFilter and a
        /// MeshRenderer, with no mesh set and no collider.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>();
            go.AddComponent<MeshRenderer>();
            return go;
        }

        // ---- destroy ----
        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            var all = new List<GameObject>(SelfAndDescendants());
            foreach (var go in all)
                foreach (var c in go.m_Components.ToArray())
                    if (c is MonoBehaviour mb) mb.GoingAway(disableOnly: true);
            foreach (var go in all)
                foreach (var c in go.m_Components.ToArray())
                    if (c is MonoBehaviour mb) mb.GoingAway(disableOnly: false);
            var t = transform;
            if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
            else RemoveRoot(this);
            foreach (var go in all)
            {
                go.m_Destroyed = true;
                foreach (var c in go.m_Components) c.m_Destroyed = true;
            }
        }
    }

    // Looks up message and event methods by name on a script type, private ones and those of base classes too.
    static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo[]> s_Cache = new Dictionary<(Type, string), MethodInfo[]>();

        internal static MethodInfo[] All(Type type, string name)
        {
            lock (s_Cache)
            {
                if (s_Cache.TryGetValue((type, name), out var found)) return found;
                var list = new List<MethodInfo>();
                for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                    foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
                            list.Add(m);
                return s_Cache[(type, name)] = list.ToArray();
            }
        }

        // The method that a message with this value calls: one whose parameter takes the value, else one without parameters.
        internal static MethodInfo Find(Type type, string name, object value)
        {
            MethodInfo none = null, one = null;
            foreach (var m in All(type, name))
            {
                var ps = m.GetParameters();
                if (ps.Length == 0) { none ??= m; continue; }
                var pt = ps[0].ParameterType;
                if (value == null ? !pt.IsValueType || value == null : pt.IsInstanceOfType(value)) one ??= m;
            }
            return value != null ? one ?? none : none ?? one;
        }

        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
        }
    }
}
