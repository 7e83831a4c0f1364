// Stand-in for the Unity engine: Object (names, ids, Instantiate as a deep copy, Destroy at the end of the frame, "== null" for destroyed objects).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;
        internal int m_InstanceID = Interlocked.Increment(ref s_NextId);
        internal bool m_Destroyed;
        string m_Name = "";

        public string name { get => GetName(); set => SetName(value ?? ""); }
        internal virtual string GetName() => m_Name;
        internal virtual void SetName(string value) => m_Name = value;
        public HideFlags hideFlags { get; set; }

        public int GetInstanceID() => m_InstanceID;
        public override int GetHashCode() => m_InstanceID;
        public override bool Equals(object other) => other is Object o ? ReferenceEquals(this, o) : other == null && m_Destroyed;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        static bool Alive(Object o) => !o.m_Destroyed;
        static bool Same(Object x, Object y)
        {
            bool xNull = (object)x == null, yNull = (object)y == null;
            if (xNull && yNull) return true;
            if (yNull) return !Alive(x);
            if (xNull) return !Alive(y);
            return ReferenceEquals(x, y);
        }
        public static bool operator ==(Object x, Object y) => Same(x, y);
        public static bool operator !=(Object x, Object y) => !Same(x, y);
        public static implicit operator bool(Object exists) => !Same(exists, null);

        // ---- Destroy ----
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (obj is null || obj.m_Destroyed) return;
            PlayerLoop.QueueDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) => DestroyImmediate(obj, false);
        /// <summary>
        /// Unity refuses to destroy an asset unless allowDestroyingAssets is true, and logs an
        /// error. This stub ignores the flag and destroys whatever it is given.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (obj is null || obj.m_Destroyed) return;
            obj.DestroyNow();
        }
        public static void DestroyObject(Object obj) => Destroy(obj);
        public static void DestroyObject(Object obj, float t) => Destroy(obj, t);

        // Each kind knows how it goes away (a GameObject takes its children and components with it).
        internal virtual void DestroyNow() => m_Destroyed = true;

        /// <summary>
        /// Unity moves the target into a scene that survives scene loads. This stub does nothing
        /// with it.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        // ---- Find ----
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type type)
        {
            var all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var all = FindObjectsOfType(typeof(T));
            var result = new T[all.Length];
            Array.Copy(all, result, all.Length);
            return result;
        }
        public static Object[] FindObjectsOfType(Type type)
        {
            var result = new List<Object>();
            foreach (var go in GameObject.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) result.Add(go);
                foreach (var c in go.m_Components)
                    if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) result.Add(c);
            }
            return result.ToArray();
        }

        // ---- Instantiate ----
        public static Object Instantiate(Object original) => CloneObject(original, null, false, null);
        public static Object Instantiate(Object original, Transform parent) => CloneObject(original, parent, false, null);
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => CloneObject(original, parent, instantiateInWorldSpace, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => CloneObject(original, null, true, (position, rotation));
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => CloneObject(original, parent, true, (position, rotation));
        public static T Instantiate<T>(T original) where T : Object => (T)CloneObject(original, null, false, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)CloneObject(original, parent, false, null);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)CloneObject(original, parent, worldPositionStays, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)CloneObject(original, null, true, (position, rotation));
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)CloneObject(original, parent, true, (position, rotation));

        static Object CloneObject(Object original, Transform parent, bool worldSpace, (Vector3 pos, Quaternion rot)? placement)
        {
            if (original is null || original.m_Destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is Component comp)
            {
                var goCopy = (GameObject)CloneObject(comp.gameObject, parent, worldSpace, placement);
                int index = comp.gameObject.m_Components.IndexOf(comp);
                return goCopy.m_Components[index];
            }
            if (original is GameObject go)
                return Cloner.CloneGameObject(go, parent, worldSpace, placement);
            var copy = original.CloneAsset();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        // A plain copy for assets (materials, textures, clips ...); the copy gets its own id.
        internal virtual Object CloneAsset()
        {
            var copy = (Object)MemberwiseClone();
            copy.m_InstanceID = Interlocked.Increment(ref s_NextId);
            copy.m_Destroyed = false;
            return copy;
        }
    }

    // Deep copy of a GameObject tree: new objects and components, serialized fields copied as Unity does
    // (public or [SerializeField], not [NonSerialized]); references into the copied tree point at the copies.
    static class Cloner
    {
        internal static GameObject CloneGameObject(GameObject original, Transform parent, bool worldSpace, (Vector3 pos, Quaternion rot)? placement)
        {
            var map = new Dictionary<Object, Object>();
            var root = CopyTree(original, map);
            foreach (var pair in map)
                if (pair.Key is Component src && !(src is Transform))
                    CopyFields(src, (Component)pair.Value, map);
            root.name = original.name + "(Clone)";
            // A copy of a placeholder prefab's part (a list's item template) takes the parts listed below that part.
            if (original.m_Placeholder && original.m_Parts == null) root.m_Parts = original.ListedBelow(g => g.m_Parts);

            var t = root.transform;
            var ot = original.transform;
            root.m_InScene = true;
            if (parent != null) t.Link(parent); else GameObject.AddRoot(root);
            if (placement.HasValue) { t.position = placement.Value.pos; t.rotation = placement.Value.rot; }
            else if (parent == null || worldSpace) { t.position = ot.position; t.rotation = ot.rotation; }
            root.RefreshLive();
            return root;
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name, true);
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.m_ActiveSelf = src.m_ActiveSelf;
            dst.m_Placeholder = src.m_Placeholder;
            dst.m_RendererMaterials = src.m_RendererMaterials;
            dst.m_Parts = src.m_Parts;
            dst.m_Clips = src.m_Clips;
            dst.tag = src.tag;
            dst.layer = src.layer;
            dst.hideFlags = src.hideFlags;
            var st = src.transform; var dt = dst.transform;
            dt.m_LocalPosition = st.m_LocalPosition;
            dt.m_LocalRotation = st.m_LocalRotation;
            dt.m_LocalScale = st.m_LocalScale;
            foreach (var c in src.m_Components)
            {
                if (c is Transform) continue;
                var copy = NewComponent(c.GetType());
                dst.AttachComponent(copy);
                map[c] = copy;
            }
            foreach (var child in st.m_Children)
            {
                var childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.m_Parent = dt;
                dt.m_Children.Add(childCopy.transform);
            }
            return dst;
        }

        internal static Component NewComponent(Type type)
        {
            try { return (Component)Activator.CreateInstance(type, true); }
            catch (MissingMethodException) { return (Component)RuntimeHelpers.GetUninitializedObject(type); }
        }

        static readonly Assembly s_Engine = typeof(Object).Assembly;

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour sb) ((Behaviour)dst).m_Enabled = sb.m_Enabled;
            for (var type = src.GetType(); type != null && type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
            {
                bool engine = type.Assembly == s_Engine;
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (engine) { f.SetValue(dst, Remap(f.GetValue(src), map)); continue; }
                    if (!Serialized(f)) continue;
                    if (!CopyValue(f.GetValue(src), f.FieldType, map, 0, out var value)) continue;
                    f.SetValue(dst, value);
                }
            }
        }

        static bool Serialized(FieldInfo f) =>
            !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));

        static object Remap(object value, Dictionary<Object, Object> map) =>
            value is Object o && map.TryGetValue(o, out var copy) ? copy : value;

        // Whether Unity serializes a field of this type: plain values, strings, engine objects, [Serializable]
        // classes, and arrays / lists of those.
        static bool Serializable(Type t)
        {
            // Unity serializes a custom struct only when it is marked [Serializable], apart from
            // its own types such as Vector3. Here any value type passes, so Instantiate copies
            // fields of unmarked structs that Unity would leave at their defaults.
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return t != typeof(object) && !t.IsAbstract && !t.IsInterface && !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false);
        }

        // Copies what Unity would serialize; false when the field is not serialized (the copy keeps its own value).
        static bool CopyValue(object value, Type declared, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = null;
            if (!Serializable(declared) || depth > 10) return false;
            // In Unity a null field of a [Serializable] class type comes back from serialization
            // as a new instance with default values. Here the copy keeps null.
            if (value == null) return true;
            if (value is Object o) { result = Remap(o, map); return true; }
            var type = value.GetType();
            if (type.IsValueType || value is string) { result = value; return true; }
            if (value is Array array)
            {
                var elem = type.GetElementType();
                var copy = Array.CreateInstance(elem, array.Length);
                for (int i = 0; i < array.Length; i++)
                    if (CopyValue(array.GetValue(i), elem, map, depth + 1, out var v)) copy.SetValue(v, i);
                result = copy; return true;
            }
            if (value is IList list && type.IsGenericType)
            {
                var elem = type.GetGenericArguments()[0];
                var copy = (IList)Activator.CreateInstance(type);
                foreach (var item in list)
                    copy.Add(CopyValue(item, elem, map, depth + 1, out var v) ? v : null);
                result = copy; return true;
            }
            object made;
            try { made = Activator.CreateInstance(type, true); }
            catch (MissingMethodException) { made = RuntimeHelpers.GetUninitializedObject(type); }
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f) && CopyValue(f.GetValue(value), f.FieldType, map, depth + 1, out var v))
                        f.SetValue(made, v);
            result = made; return true;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        /// <summary>
        /// Unity's RequireComponent also has constructors taking two or three types. This stub
        /// takes only one, and AddComponent reads only m_Type0.
        /// </summary>
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
