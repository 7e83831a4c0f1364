// Replacement for the NGUI widget kit: layout and scrolling (UITable, UIWrapContent, UIScrollView, SpringPanel, UICenterOnChild, drag helpers, UICursor).
using System.Collections.Generic;
using UnityEngine;

/// <summary>Lays its active children out in rows and columns, in name order, by their widgets' size.</summary>
public class UITable : MonoBehaviour
{
    public enum Direction { Down, Up }
    public enum Sorting { None, Alphabetic }

    public int columns = 1;
    public Direction direction = Direction.Down;
    public Sorting sorting = Sorting.Alphabetic;
    public Vector2 padding = Vector2.zero;
    public bool hideInactive = true;
    public bool repositionNow;

    protected virtual void Start() { Reposition(); }

    protected virtual void LateUpdate()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        }
        if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        return list;
    }

    /// <summary>Sets each child's localPosition: columns left to right, rows down (or up), each row
    /// and column as large as its largest child plus padding on both sides.</summary>
    public virtual void Reposition()
    {
        List<Transform> children = GetChildList();
        int cols = columns > 0 ? columns : Mathf.Max(1, children.Count);
        int rows = (children.Count + cols - 1) / cols;
        Bounds[] bounds = new Bounds[children.Count];
        float[] colW = new float[cols];
        float[] rowH = new float[rows];
        for (int i = 0; i < children.Count; i++)
        {
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(children[i]);
            Vector3 s = children[i].localScale;
            b = new Bounds(Vector3.Scale(b.center, s), Vector3.Scale(b.size, s));
            bounds[i] = b;
            colW[i % cols] = Mathf.Max(colW[i % cols], b.size.x);
            rowH[i / cols] = Mathf.Max(rowH[i / cols], b.size.y);
        }
        for (int i = 0; i < children.Count; i++)
        {
            int c = i % cols, r = i / cols;
            float x = padding.x, y = padding.y;
            for (int k = 0; k < c; k++) x += colW[k] + padding.x * 2f;
            for (int k = 0; k < r; k++) y += rowH[k] + padding.y * 2f;
            Bounds b = bounds[i];
            Vector3 pos = children[i].localPosition;
            pos.x = x - b.min.x;
            pos.y = direction == Direction.Down ? -y - b.max.y : y - b.min.y;
            children[i].localPosition = pos;
        }
    }
}

/// <summary>Keeps a few rows in a scrolling list and moves each row that leaves the view to the other
/// end, asking onInitializeItem to fill it for its new place (realIndex). Rows are itemSize apart,
/// across for a horizontal scroll view, downward otherwise. Rows move only within minIndex..maxIndex,
/// except that equal bounds mean no limit.</summary>
public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public int itemSize = 100;
    public int minIndex;
    public int maxIndex;
    public OnInitializeItem onInitializeItem;

    protected UIPanel mPanel;
    protected bool mHorizontal;
    protected List<Transform> mChildren = new List<Transform>();
    private Vector2 mLastOffset;

    protected virtual void Start()
    {
        SortAlphabetically();
    }

    /// <summary>Lays out again whenever the panel has scrolled.</summary>
    protected virtual void LateUpdate()
    {
        if (mPanel == null || mPanel.clipOffset == mLastOffset) return;
        WrapContent();
    }

    protected bool CacheScrollView()
    {
        mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (mPanel == null) return false;
        UIScrollView sv = NGUITools.Peek<UIScrollView>(mPanel.gameObject);
        mHorizontal = sv != null && sv.movement == UIScrollView.Movement.Horizontal;
        return true;
    }

    /// <summary>Puts the rows in name order at their start places and fills each.</summary>
    public void SortAlphabetically()
    {
        if (!CacheScrollView()) return;
        mChildren.Clear();
        for (int i = 0; i < transform.childCount; i++) mChildren.Add(transform.GetChild(i));
        mChildren.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        for (int i = 0; i < mChildren.Count; i++)
        {
            Transform t = mChildren[i];
            t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
            UpdateItem(t, i);
        }
        WrapContent();
    }

    private int RealIndex(Vector3 pos)
    {
        if (itemSize == 0) return 0;
        return mHorizontal ? Mathf.RoundToInt(pos.x / itemSize) : Mathf.RoundToInt(-pos.y / itemSize);
    }

    protected virtual void UpdateItem(Transform item, int index)
    {
        if (onInitializeItem != null) onInitializeItem(item.gameObject, index, RealIndex(item.localPosition));
    }

    /// <summary>Moves rows that are more than half the rows' span from the view's centre to the other end.</summary>
    public virtual void WrapContent()
    {
        if (mPanel == null && !CacheScrollView()) return;
        mLastOffset = mPanel.clipOffset;
        if (mChildren.Count == 0 || itemSize == 0) return;
        float span = itemSize * mChildren.Count;
        Vector4 clip = mPanel.finalClipRegion;
        Vector3 center = transform.InverseTransformPoint(mPanel.transform.TransformPoint(new Vector3(clip.x, clip.y, 0f)));
        bool bounded = minIndex != maxIndex;
        for (int i = 0; i < mChildren.Count; i++)
        {
            Transform t = mChildren[i];
            if (t == null) continue;
            Vector3 pos = t.localPosition;
            bool moved = false;
            while (true)
            {
                float distance = mHorizontal ? pos.x - center.x : pos.y - center.y;
                float step = distance < -span * 0.5f ? span : distance > span * 0.5f ? -span : 0f;
                if (step == 0f) break;
                Vector3 next = pos;
                if (mHorizontal) next.x += step;
                else next.y += step;
                int real = RealIndex(next);
                if (bounded && (real < minIndex || real > maxIndex)) break;
                pos = next;
                moved = true;
            }
            if (!moved) continue;
            t.localPosition = pos;
            UpdateItem(t, i);
        }
    }
}

/// <summary>Moves its panel's content with drags, keeping the panel's clip window in place.</summary>
public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
    public enum DragEffect { None, Momentum, MomentumAndSpring }
    public enum ShowCondition { Always, OnlyIfNeeded, WhenDragging }

    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public ShowCondition showScrollBars = ShowCondition.OnlyIfNeeded;
    public Vector2 customMovement = new Vector2(1f, 0f);
    public bool restrictWithinPanel = true;
    public UIProgressBar horizontalScrollBar;
    public UIProgressBar verticalScrollBar;

    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;
    public OnDragNotification onMomentumMove;
    public OnDragNotification onStoppedMoving;

    private UIPanel mPanel;
    private bool mPressed;
    private bool mDragStarted;

    public UIPanel panel
    {
        get
        {
            if (mPanel == null) mPanel = NGUITools.Peek<UIPanel>(gameObject);
            return mPanel;
        }
    }

    public bool isDragging { get { return mPressed && mDragStarted; } }

    public bool canMoveHorizontally
    {
        get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); }
    }

    public bool canMoveVertically
    {
        get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); }
    }

    /// <summary>The content's box in the panel's space.</summary>
    public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform); } }

    private Rect ViewRect()
    {
        UIPanel p = panel;
        if (p == null) return new Rect(0f, 0f, 0f, 0f);
        Vector4 r = p.finalClipRegion;
        return new Rect(r.x - r.z * 0.5f, r.y - r.w * 0.5f, r.z, r.w);
    }

    /// <summary>Moves the content by rel and the clip window back by the same, so the view stays put.</summary>
    public void MoveRelative(Vector3 rel)
    {
        transform.localPosition += rel;
        UIPanel p = panel;
        if (p != null) p.clipOffset = p.clipOffset - new Vector2(rel.x, rel.y);
        UpdateScrollbars();
    }

    /// <summary>Brings the content back to its start: its top-left corner on the view's top-left.</summary>
    public void ResetPosition()
    {
        if (panel == null) return;
        Bounds b = bounds;
        if (b.size == Vector3.zero) return;
        Rect view = ViewRect();
        Vector3 offset = Vector3.zero;
        if (canMoveHorizontally) offset.x = view.xMin - b.min.x;
        if (canMoveVertically) offset.y = view.yMax - b.max.y;
        if (offset != Vector3.zero) MoveRelative(offset);
        else UpdateScrollbars();
    }

    /// <summary>How far the content must move to sit inside the view (or to its start when it is smaller).</summary>
    private Vector3 ConstrainOffset()
    {
        Bounds b = bounds;
        Rect view = ViewRect();
        Vector3 offset = Vector3.zero;
        if (canMoveHorizontally)
        {
            if (b.size.x <= view.width || b.min.x > view.xMin) offset.x = view.xMin - b.min.x;
            else if (b.max.x < view.xMax) offset.x = view.xMax - b.max.x;
        }
        if (canMoveVertically)
        {
            if (b.size.y <= view.height || b.max.y < view.yMax) offset.y = view.yMax - b.max.y;
            else if (b.min.y > view.yMin) offset.y = view.yMin - b.min.y;
        }
        return offset;
    }

    public bool RestrictWithinBounds(bool instant)
    {
        if (panel == null || bounds.size == Vector3.zero) return false;
        Vector3 offset = ConstrainOffset();
        if (offset.sqrMagnitude < 0.01f) return false;
        if (instant || dragEffect != DragEffect.MomentumAndSpring) MoveRelative(offset);
        else SpringPanel.Begin(gameObject, transform.localPosition + offset, 13f).onFinished = StoppedMoving;
        return true;
    }

    /// <summary>A press on the content (through UIDragScrollView) starts or ends a drag.</summary>
    public void Press(bool pressed)
    {
        if (!enabled || !gameObject.activeInHierarchy) return;
        if (pressed)
        {
            SpringPanel sp = NGUITools.Peek<SpringPanel>(gameObject);
            if (sp != null) sp.enabled = false;
            mPressed = true;
            mDragStarted = false;
            return;
        }
        mPressed = false;
        if (!mDragStarted) return;
        mDragStarted = false;
        bool springing = restrictWithinPanel && RestrictWithinBounds(false);
        if (onDragFinished != null) onDragFinished();
        if (!springing) StoppedMoving();
    }

    /// <summary>A drag on the content moves it along the allowed axes.</summary>
    public void Drag(Vector2 delta)
    {
        if (!enabled || !gameObject.activeInHierarchy || !mPressed) return;
        if (!mDragStarted)
        {
            mDragStarted = true;
            if (onDragStarted != null) onDragStarted();
        }
        Vector3 move = Vector3.zero;
        if (movement == Movement.Custom)
        {
            move.x = delta.x * customMovement.x;
            move.y = delta.y * customMovement.y;
        }
        else
        {
            if (canMoveHorizontally) move.x = delta.x;
            if (canMoveVertically) move.y = delta.y;
        }
        MoveRelative(move);
    }

    private void StoppedMoving()
    {
        if (onStoppedMoving != null) onStoppedMoving();
    }

    /// <summary>Scroll bars show how far the content has moved from its start (0) to its end (1).</summary>
    public void UpdateScrollbars()
    {
        if (panel == null || (horizontalScrollBar == null && verticalScrollBar == null)) return;
        Bounds b = bounds;
        Rect view = ViewRect();
        if (horizontalScrollBar != null)
        {
            float hidden = b.size.x - view.width;
            UIScrollBar sb = horizontalScrollBar as UIScrollBar;
            if (sb != null) sb.barSize = b.size.x > 0f ? Mathf.Clamp01(view.width / b.size.x) : 1f;
            horizontalScrollBar.value = hidden > 0f ? Mathf.Clamp01((view.xMin - b.min.x) / hidden) : 0f;
        }
        if (verticalScrollBar != null)
        {
            float hidden = b.size.y - view.height;
            UIScrollBar sb = verticalScrollBar as UIScrollBar;
            if (sb != null) sb.barSize = b.size.y > 0f ? Mathf.Clamp01(view.height / b.size.y) : 1f;
            verticalScrollBar.value = hidden > 0f ? Mathf.Clamp01((b.max.y - view.yMax) / hidden) : 0f;
        }
    }
}

/// <summary>Passes presses and drags on an object to the scroll view it belongs to.</summary>
public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    private UIScrollView Find()
    {
        if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        return scrollView;
    }

    private void OnPress(bool pressed)
    {
        if (enabled && gameObject.activeInHierarchy && Find() != null) scrollView.Press(pressed);
    }

    private void OnDrag(Vector2 delta)
    {
        if (enabled && gameObject.activeInHierarchy && Find() != null) scrollView.Drag(delta);
    }
}

/// <summary>Moves a target (itself by default) with drags.</summary>
public class UIDragObject : MonoBehaviour
{
    public Transform target;
    public Vector3 dragMovement = Vector3.one;

    private void OnDrag(Vector2 delta)
    {
        if (!enabled || !gameObject.activeInHierarchy) return;
        Transform t = target != null ? target : transform;
        t.localPosition += Vector3.Scale(new Vector3(delta.x, delta.y, 0f), dragMovement);
    }
}

/// <summary>Springs a panel's content toward a target position, keeping the clip window in place.</summary>
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public static SpringPanel current;

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    protected virtual void Update()
    {
        float delta = Time.deltaTime;
        Vector3 before = transform.localPosition;
        Vector3 after = NGUIMath.Mix(before, target, 1f - Mathf.Exp(-strength * delta));
        bool done = (after - target).sqrMagnitude < 0.01f;
        if (done) after = target;
        transform.localPosition = after;
        Vector3 moved = after - before;
        UIPanel panel = NGUITools.Peek<UIPanel>(gameObject);
        if (panel != null) panel.clipOffset = panel.clipOffset - new Vector2(moved.x, moved.y);
        UIScrollView sv = NGUITools.Peek<UIScrollView>(gameObject);
        if (sv != null) sv.UpdateScrollbars();
        if (!done) return;
        enabled = false;
        if (onFinished != null)
        {
            current = this;
            try { onFinished(); }
            finally { current = null; }
        }
    }

    /// <summary>Starts (or retargets) the spring on the object.</summary>
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = NGUITools.Peek<SpringPanel>(go);
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}

/// <summary>Centres the panel it sits in on one of its children.</summary>
public class UICenterOnChild : MonoBehaviour
{
    public float springStrength = 8f;
    public SpringPanel.OnFinished onFinished;

    private GameObject mCenteredObject;

    public GameObject centeredObject { get { return mCenteredObject; } }

    /// <summary>Centres now, and again whenever a drag of the scroll view ends.</summary>
    private void Start()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        UIScrollView sv = panel != null ? NGUITools.Peek<UIScrollView>(panel.gameObject) : null;
        if (sv != null) sv.onDragFinished += Recenter;
        Recenter();
    }

    /// <summary>Centres on the active child nearest the view's centre.</summary>
    public void Recenter()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel == null) return;
        Vector3 center = ViewCenter(panel);
        Transform best = null;
        float bestDist = float.MaxValue;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (!t.gameObject.activeInHierarchy) continue;
            float d = (panel.transform.InverseTransformPoint(t.position) - center).sqrMagnitude;
            if (d < bestDist) { bestDist = d; best = t; }
        }
        if (best != null) CenterOn(best);
    }

    public void CenterOn(Transform target)
    {
        if (target == null) return;
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel == null) return;
        mCenteredObject = target.gameObject;
        Transform pt = panel.transform;
        Vector3 offset = pt.InverseTransformPoint(target.position) - ViewCenter(panel);
        UIScrollView sv = NGUITools.Peek<UIScrollView>(panel.gameObject);
        if (sv != null)
        {
            if (!sv.canMoveHorizontally) offset.x = 0f;
            if (!sv.canMoveVertically) offset.y = 0f;
        }
        offset.z = 0f;
        SpringPanel.Begin(panel.gameObject, pt.localPosition - offset, springStrength).onFinished = onFinished;
    }

    private static Vector3 ViewCenter(UIPanel panel)
    {
        Vector4 r = panel.finalClipRegion;
        return new Vector3(r.x, r.y, 0f);
    }
}

/// <summary>Keeps its object under the pointer, placed in the UI's virtual pixels around the screen centre.</summary>
public class UICursor : MonoBehaviour
{
    public static UICursor instance;

    private void Awake() { instance = this; }

    private void OnDestroy() { if (instance == this) instance = null; }

    private void Update()
    {
        UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
        float adj = root != null ? root.pixelSizeAdjustment : 1f;
        Vector3 p = Input.mousePosition;
        Vector3 local = new Vector3((p.x - Screen.width * 0.5f) * adj, (p.y - Screen.height * 0.5f) * adj, 0f);
        Transform parent = transform.parent;
        if (parent != null && root != null)
            local = parent.InverseTransformPoint(root.transform.TransformPoint(local));
        transform.localPosition = new Vector3(local.x, local.y, transform.localPosition.z);
    }
}
