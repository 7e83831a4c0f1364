// Replacement for the NGUI widget kit: UICamera, which hands the player's touches to objects as NGUI events.
using UnityEngine;

/// <summary>Sends touch events to objects by SendMessage, as NGUI's event camera does: OnPress(true),
/// OnSelect, OnDragStart, OnDrag, OnDragOver, OnDragEnd, OnDrop, OnPress(false), OnClick, OnDoubleClick.
/// Nothing is drawn here, so the player names the object it touches: Click, Press, Drag, Type, SelectItem.</summary>
public class UICamera : MonoBehaviour
{
    /// <summary>One touch: where it is and what it pressed, hovers and drags.</summary>
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 lastPos;
        public Vector2 delta;
        public Vector2 totalDelta;
        public GameObject last;
        public GameObject current;
        public GameObject pressed;
        public GameObject dragged;
        public float clickTime;
        public bool dragStarted;
    }

    /// <summary>Two clicks on one object within this many seconds make a double click.</summary>
    public const float DoubleClickTime = 0.25f;

    public static MouseOrTouch currentTouch;
    public static int currentTouchID = -100;
    public static RaycastHit lastHit;
    public static Vector2 lastTouchPosition;
    public static bool isDragging;

    private static readonly MouseOrTouch mTouch = new MouseOrTouch();
    private static GameObject mHover;
    private static GameObject mSelected;
    private static GameObject mLastClicked;
    private static float mLastClickTime = -1f;

    /// <summary>The object under the pointer: the one the player last pointed at, while it is active.</summary>
    public static GameObject hoveredObject
    {
        get { return mHover != null && mHover.activeInHierarchy ? mHover : null; }
        set { mHover = value; }
    }

    /// <summary>The object that has the focus; changing it sends OnSelect(false) to the old one and OnSelect(true) to the new.</summary>
    public static GameObject selectedObject
    {
        get { return mSelected; }
        set
        {
            if (mSelected == value) return;
            GameObject old = mSelected;
            mSelected = null;
            if (old != null) Notify(old, "OnSelect", false);
            mSelected = value;
            if (value != null) Notify(value, "OnSelect", true);
        }
    }

    /// <summary>Sends the event to the object's components (when it is active).</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy) return;
        if (obj == null) go.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
        else go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>Whether a touch can hit the object: active, and not switched off (a disabled
    /// collider or a disabled button).</summary>
    public static bool CanReceive(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        foreach (Collider col in go.GetComponents<Collider>()) if (!col.enabled) return false;
        foreach (UIButton b in go.GetComponents<UIButton>()) if (!b.isEnabled) return false;
        foreach (UIImageButton b in go.GetComponents<UIImageButton>()) if (!b.isEnabled) return false;
        return true;
    }

    /// <summary>Whether the pointer is on an object: the hovered one, hit at its position.</summary>
    public static bool Raycast(Vector3 inPos)
    {
        lastTouchPosition = new Vector2(inPos.x, inPos.y);
        GameObject go = hoveredObject;
        if (go == null || !CanReceive(go)) return false;
        lastHit.point = go.transform.position;
        return true;
    }

    private static void Begin(GameObject target)
    {
        currentTouch = mTouch;
        currentTouchID = -1;
        mTouch.last = mTouch.current;
        mTouch.current = target;
        mHover = target;
    }

    private static void End()
    {
        currentTouch = null;
        currentTouchID = -100;
    }

    /// <summary>A finger goes down on the object (pressed) or comes up (not pressed). Going down sends
    /// OnPress(true) and selects it; coming up sends OnPress(false) to the pressed object and, when the
    /// touch did not drag, OnClick (and OnDoubleClick for a quick second click). False when the
    /// object cannot be touched.</summary>
    public static bool Press(GameObject target, bool pressed)
    {
        if (pressed)
        {
            if (!CanReceive(target)) return false;
            Begin(target);
            mTouch.pressed = target;
            mTouch.dragged = target;
            mTouch.dragStarted = false;
            mTouch.delta = Vector2.zero;
            mTouch.totalDelta = Vector2.zero;
            try
            {
                Notify(target, "OnPress", true);
                selectedObject = target;
            }
            finally { End(); }
            return true;
        }

        GameObject down = mTouch.pressed;
        if (down == null || (target != null && target != down)) return false;
        Begin(down);
        try
        {
            bool dragged = mTouch.dragStarted;
            if (dragged) Notify(down, "OnDragEnd", null);
            Notify(down, "OnPress", false);
            mTouch.pressed = null;
            mTouch.dragged = null;
            mTouch.dragStarted = false;
            isDragging = false;
            if (!dragged && CanReceive(down))
            {
                float now = Time.realtimeSinceStartup;
                bool twice = mLastClicked == down && mLastClickTime >= 0f && now - mLastClickTime < DoubleClickTime;
                mTouch.clickTime = now;
                Notify(down, "OnClick", null);
                if (twice)
                {
                    Notify(down, "OnDoubleClick", null);
                    mLastClicked = null;
                    mLastClickTime = -1f;
                }
                else
                {
                    mLastClicked = down;
                    mLastClickTime = now;
                }
            }
        }
        finally { End(); }
        return true;
    }

    /// <summary>A tap: Press(target, true) then Press(target, false).</summary>
    public static bool Click(GameObject target)
    {
        if (!Press(target, true)) return false;
        return Press(target, false);
    }

    /// <summary>A drag gesture on the object: press, OnDragStart, OnDrag(delta), and when over is given
    /// OnDragOver(target) and OnDrop(target) to it, OnDragEnd, release (no click).</summary>
    public static bool Drag(GameObject target, Vector2 delta, GameObject over = null)
    {
        if (!Press(target, true)) return false;
        Begin(target);
        try
        {
            mTouch.dragStarted = true;
            isDragging = true;
            mTouch.lastPos = mTouch.pos;
            mTouch.pos += delta;
            mTouch.delta = delta;
            mTouch.totalDelta += delta;
            Notify(target, "OnDragStart", null);
            Notify(target, "OnDrag", delta);
            if (over != null && over != target)
            {
                mTouch.current = over;
                mHover = over;
                Notify(over, "OnDragOver", target);
                Notify(over, "OnDrop", target);
            }
        }
        finally { End(); }
        return Press(target, false);
    }

    /// <summary>Types into the text field on the object: taps it (which selects it), replaces its value
    /// with the text as the field accepts it, submits it (onSubmit) and leaves the field. False when the
    /// object has no UIInput or cannot be touched.</summary>
    public static bool Type(GameObject target, string text)
    {
        // A placeholder field (a prefab's input the code has not asked for yet) gets its UIInput as GetComponent gives it.
        UIInput input = NGUITools.Peek<UIInput>(target) ?? target.GetComponent<UIInput>();
        if (input == null || !Click(target)) return false;
        input.isSelected = true;
        input.value = input.Validate(text);
        input.Submit();
        input.isSelected = false;
        return true;
    }

    /// <summary>Picks an item of the popup list on the object: taps it (which opens the list) and
    /// selects the item (onChange). False when there is no UIPopupList or it has no such item.</summary>
    public static bool SelectItem(GameObject target, string item)
    {
        UIPopupList popup = NGUITools.Peek<UIPopupList>(target);
        if (popup == null || !Click(target)) return false;
        if (popup.Select(item)) return true;
        popup.Close();
        return false;
    }
}
