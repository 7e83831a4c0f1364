// Replacement for the NGUI widget kit: shared helpers (NGUITools, NGUIMath, BetterList, EventDelegate).
using System.Collections.Generic;
using UnityEngine;

/// <summary>Lookups and small jobs the widgets share.</summary>
public static class NGUITools
{
    /// <summary>The first component of type T on the object, without making one (GetComponents never adds).</summary>
    public static T Peek<T>(GameObject go) where T : class
    {
        if (go == null) return null;
        T[] all = go.GetComponents<T>();
        return all != null && all.Length > 0 ? all[0] : null;
    }

    /// <summary>The nearest component of type T on the object or one of its parents.</summary>
    public static T FindInParents<T>(GameObject go) where T : class
    {
        for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
        {
            T comp = Peek<T>(t.gameObject);
            if (comp != null) return comp;
        }
        return null;
    }

    public static bool GetActive(GameObject go)
    {
        return go != null && go.activeInHierarchy;
    }

    public static bool GetActive(Behaviour mb)
    {
        return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
    }
}

/// <summary>Bounds and colour arithmetic.</summary>
public static class NGUIMath
{
    /// <summary>The box that holds every active widget under the transform, in the transform's local space.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform trans)
    {
        return CalculateRelativeWidgetBounds(trans, trans);
    }

    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        if (relativeTo == null || content == null) return new Bounds(Vector3.zero, Vector3.zero);
        UIWidget[] widgets = content.GetComponentsInChildren<UIWidget>();
        bool any = false;
        Vector3 min = Vector3.zero, max = Vector3.zero;
        foreach (UIWidget w in widgets)
        {
            if (!w.enabled) continue;
            foreach (Vector3 c in w.localCorners)
            {
                Vector3 p = relativeTo.InverseTransformPoint(w.transform.TransformPoint(c));
                if (!any) { min = p; max = p; any = true; }
                else { min = Vector3.Min(min, p); max = Vector3.Max(max, p); }
            }
        }
        if (!any) return new Bounds(Vector3.zero, Vector3.zero);
        return new Bounds((min + max) * 0.5f, max - min);
    }

    /// <summary>a to b by f, reaching b exactly at f = 1.</summary>
    public static Vector3 Mix(Vector3 a, Vector3 b, float f) { return a * (1f - f) + b * f; }
    public static float Mix(float a, float b, float f) { return a * (1f - f) + b * f; }
    public static Color Mix(Color a, Color b, float f) { return a * (1f - f) + b * f; }
}

/// <summary>A growable array with a public size, as NGUI's lists are.</summary>
public class BetterList<T>
{
    public T[] buffer = new T[0];
    public int size;

    public T this[int i]
    {
        get { return buffer[i]; }
        set { buffer[i] = value; }
    }

    public void Add(T item)
    {
        if (size == buffer.Length) System.Array.Resize(ref buffer, size == 0 ? 8 : size * 2);
        buffer[size++] = item;
    }

    public void RemoveAt(int index)
    {
        if (index < 0 || index >= size) return;
        --size;
        System.Array.Copy(buffer, index + 1, buffer, index, size - index);
        buffer[size] = default(T);
    }

    public void Clear()
    {
        System.Array.Clear(buffer, 0, buffer.Length);
        size = 0;
    }

    public IEnumerator<T> GetEnumerator()
    {
        for (int i = 0; i < size; i++) yield return buffer[i];
    }
}

/// <summary>A callback kept in a list that a widget runs when its event comes (onChange, onClick, onFinished ...).</summary>
public class EventDelegate
{
    public delegate void Callback();

    private Callback mCallback;
    public bool oneShot;

    public EventDelegate(Callback call) { mCallback = call; }

    public bool isValid { get { return mCallback != null; } }

    public bool Execute()
    {
        if (mCallback == null) return false;
        mCallback();
        return true;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; )
        {
            EventDelegate del = list[i];
            if (del == null) { list.RemoveAt(i); continue; }
            del.Execute();
            if (i >= list.Count) break;
            if (list[i] != del) continue;       // the callback changed the list
            if (del.oneShot) { list.RemoveAt(i); continue; }
            ++i;
        }
    }

    public static bool IsValid(List<EventDelegate> list)
    {
        if (list == null) return false;
        foreach (EventDelegate del in list) if (del != null && del.isValid) return true;
        return false;
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        list.Clear();
        EventDelegate del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        return Add(list, callback, false);
    }

    /// <summary>Adds the callback unless the list already holds it.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null) return null;
        foreach (EventDelegate del in list)
            if (del != null && del.mCallback == callback) return del;
        EventDelegate added = new EventDelegate(callback);
        added.oneShot = oneShot;
        list.Add(added);
        return added;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev)
    {
        if (list == null || ev == null) return;
        foreach (EventDelegate del in list)
            if (del == ev || (del != null && del.mCallback == ev.mCallback)) return;
        list.Add(ev);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && list[i].mCallback == callback)
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }
}
