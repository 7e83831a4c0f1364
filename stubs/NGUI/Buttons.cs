// Replacement for the NGUI widget kit: buttons and event listeners (UIButton, UIImageButton, UIEventListener).
using System.Collections.Generic;
using UnityEngine;

/// <summary>A button: swaps its sprite with its state and runs onClick when clicked while enabled.</summary>
public class UIButton : MonoBehaviour
{
    public enum State { Normal, Hover, Pressed, Disabled }

    public static UIButton current;

    public GameObject tweenTarget;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    private string mNormalSprite;
    private string mHoverSprite;
    private string mPressedSprite;
    private string mDisabledSprite;
    private bool mIsEnabled = true;
    private State mState = State.Normal;
    private UISprite mSprite;
    private bool mInit;

    public State state { get { return mState; } }

    /// <summary>Whether clicks reach the button (NGUI turns its collider off when disabled).</summary>
    public bool isEnabled
    {
        get
        {
            // In this stub a button with no collider counts as enabled. NGUI's UIButton treats a
            // button without an enabled collider as disabled.
            if (!enabled || !mIsEnabled) return false;
            Collider col = NGUITools.Peek<Collider>(gameObject);
            return col == null || col.enabled;
        }
        set
        {
            mIsEnabled = value;
            foreach (Collider col in gameObject.GetComponents<Collider>()) col.enabled = value;
            SetState(value ? State.Normal : State.Disabled);
        }
    }

    public string normalSprite
    {
        get { Init(); return mNormalSprite; }
        set { Init(); mNormalSprite = value; if (mState == State.Normal) SetSprite(value); }
    }

    public string hoverSprite
    {
        get { Init(); return mHoverSprite; }
        set { Init(); mHoverSprite = value; if (mState == State.Hover) SetSprite(value); }
    }

    public string pressedSprite
    {
        get { Init(); return mPressedSprite; }
        set { Init(); mPressedSprite = value; if (mState == State.Pressed) SetSprite(value); }
    }

    public string disabledSprite
    {
        get { Init(); return mDisabledSprite; }
        set { Init(); mDisabledSprite = value; if (mState == State.Disabled) SetSprite(value); }
    }

    private void Init()
    {
        if (mInit) return;
        mInit = true;
        if (tweenTarget == null) tweenTarget = gameObject;
        mSprite = tweenTarget.GetComponent<UISprite>();
        if (mSprite != null && mNormalSprite == null) mNormalSprite = mSprite.spriteName;
    }

    public void SetState(State state)
    {
        Init();
        mState = state;
        string name = state == State.Hover ? mHoverSprite : state == State.Pressed ? mPressedSprite
            : state == State.Disabled ? mDisabledSprite : mNormalSprite;
        SetSprite(string.IsNullOrEmpty(name) ? mNormalSprite : name);
    }

    private void SetSprite(string name)
    {
        if (mSprite != null && !string.IsNullOrEmpty(name)) mSprite.spriteName = name;
    }

    /// <summary>
    /// Hover and press only swap the sprite here. NGUI's UIButton also tweens the target's colour
    /// to its hover, pressed and disabled colours.
    /// </summary>
    private void OnHover(bool isOver)
    {
        if (isEnabled) SetState(isOver ? State.Hover : State.Normal);
    }

    private void OnPress(bool isPressed)
    {
        if (isEnabled) SetState(isPressed ? State.Pressed : State.Normal);
    }

    private void OnClick()
    {
        if (current != null || !isEnabled) return;
        current = this;
        try { EventDelegate.Execute(onClick); }
        finally { current = null; }
    }
}

/// <summary>A button that shows one sprite name per state on its target sprite.</summary>
public class UIImageButton : MonoBehaviour
{
    public UISprite target;
    private string mNormalSprite;
    private string mHoverSprite;
    private string mPressedSprite;
    private string mDisabledSprite;
    private bool mIsEnabled = true;
    private bool mPressed;

    public string normalSprite { get { return mNormalSprite; } set { mNormalSprite = value; UpdateImage(); } }
    public string hoverSprite { get { return mHoverSprite; } set { mHoverSprite = value; } }
    public string pressedSprite { get { return mPressedSprite; } set { mPressedSprite = value; UpdateImage(); } }
    public string disabledSprite { get { return mDisabledSprite; } set { mDisabledSprite = value; UpdateImage(); } }

    public bool isEnabled
    {
        get
        {
            // In this stub an image button with no collider counts as enabled. NGUI's
            // UIImageButton treats it as disabled when it has no enabled collider.
            if (!enabled || !mIsEnabled) return false;
            Collider col = NGUITools.Peek<Collider>(gameObject);
            return col == null || col.enabled;
        }
        set
        {
            mIsEnabled = value;
            foreach (Collider col in gameObject.GetComponents<Collider>()) col.enabled = value;
            UpdateImage();
        }
    }

    private void UpdateImage()
    {
        if (target == null) target = GetComponentInChildren<UISprite>();
        if (target == null) return;
        string name = !mIsEnabled ? mDisabledSprite : mPressed ? mPressedSprite : mNormalSprite;
        if (!string.IsNullOrEmpty(name)) target.spriteName = name;
    }

    private void OnEnable() { UpdateImage(); }

    private void OnHover(bool isOver)
    {
        if (!isEnabled || target == null) return;
        string name = isOver ? mHoverSprite : mNormalSprite;
        if (!string.IsNullOrEmpty(name)) target.spriteName = name;
    }

    private void OnPress(bool pressed)
    {
        if (!isEnabled) return;
        mPressed = pressed;
        UpdateImage();
    }
}

/// <summary>Turns the events UICamera sends to an object into delegate calls.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public object parameter;

    public VoidDelegate onClick;
    public VoidDelegate onDoubleClick;
    public BoolDelegate onHover;
    public BoolDelegate onPress;
    public BoolDelegate onSelect;
    public VoidDelegate onDragStart;
    public VectorDelegate onDrag;
    public VoidDelegate onDragOver;
    public VoidDelegate onDragOut;
    public VoidDelegate onDragEnd;

    private void OnClick() { if (onClick != null) onClick(gameObject); }
    private void OnDoubleClick() { if (onDoubleClick != null) onDoubleClick(gameObject); }
    private void OnHover(bool isOver) { if (onHover != null) onHover(gameObject, isOver); }
    private void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    private void OnSelect(bool selected) { if (onSelect != null) onSelect(gameObject, selected); }
    private void OnDragStart() { if (onDragStart != null) onDragStart(gameObject); }
    private void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
    private void OnDragOver(GameObject dragged) { if (onDragOver != null) onDragOver(gameObject); }
    private void OnDragOut(GameObject dragged) { if (onDragOut != null) onDragOut(gameObject); }
    private void OnDragEnd() { if (onDragEnd != null) onDragEnd(gameObject); }

    /// <summary>The listener on the object, added when it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = NGUITools.Peek<UIEventListener>(go);
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}
