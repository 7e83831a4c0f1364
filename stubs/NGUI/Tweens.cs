// Replacement for the NGUI widget kit: tweens (UITweener, TweenPosition/Alpha/Scale/Color/Rotation/Height/Transform) and UISpriteAnimation.
using System.Collections.Generic;
using UnityEngine;
using AnimationOrTween;

/// <summary>Moves a value from "from" to "to" over duration seconds, advanced each frame in Update,
/// then runs onFinished. Once stops at the end; Loop starts over; PingPong goes back and forth.</summary>
public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
    public enum Style { Once, Loop, PingPong }

    public static UITweener current;

    public Method method = Method.Linear;
    public Style style = Style.Once;
    /// <summary>Reshapes the eased factor when set.</summary>
    public AnimationCurve animationCurve;
    public bool ignoreTimeScale = true;
    public float delay;
    public float duration = 1f;
    public int tweenGroup;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    public GameObject eventReceiver;
    public string callWhenFinished;

    private bool mStarted;
    private float mWait;
    private float mFactor;
    private float mDirection = 1f;

    /// <summary>How far along the tween is, 0 to 1.</summary>
    public float tweenFactor
    {
        get { return mFactor; }
        set { mFactor = Mathf.Clamp01(value); }
    }

    public Direction direction { get { return mDirection < 0f ? Direction.Reverse : Direction.Forward; } }

    /// <summary>Factor change per second, signed by the direction.</summary>
    public float amountPerDelta { get { return duration > 0f ? mDirection / duration : mDirection * 1000f; } }

    protected virtual void Update()
    {
        float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!mStarted)
        {
            mStarted = true;
            mWait = delay;
        }
        if (mWait > 0f)
        {
            mWait -= delta;
            if (mWait > 0f) return;
            delta = -mWait;
            mWait = 0f;
        }

        mFactor += duration > 0f ? amountPerDelta * delta : mDirection;

        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
            else if (mFactor < 0f) mFactor -= Mathf.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
                mDirection = -mDirection;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mFactor -= Mathf.Floor(mFactor);
                mDirection = -mDirection;
            }
        }

        if (style == Style.Once && (mDirection > 0f ? mFactor >= 1f : mFactor <= 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            Finish();
        }
        else Sample(mFactor, false);
    }

    private void Finish()
    {
        UITweener before = current;
        current = this;
        try
        {
            EventDelegate.Execute(onFinished);
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
                eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
        }
        finally { current = before; }
    }

    public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }
    public void SetOnFinished(EventDelegate del) { onFinished.Clear(); EventDelegate.Add(onFinished, del); }
    public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }
    public void AddOnFinished(EventDelegate del) { EventDelegate.Add(onFinished, del); }
    public void RemoveOnFinished(EventDelegate.Callback del) { EventDelegate.Remove(onFinished, del); }

    /// <summary>Applies the value at factor (eased by method, then by animationCurve).</summary>
    public void Sample(float factor, bool isFinished)
    {
        float val = Mathf.Clamp01(factor);
        // EaseIn, EaseOut and EaseInOut are polynomial curves in this stub, unlike NGUI, which
        // builds them from sine curves, so eased tweens take different intermediate values.
        switch (method)
        {
            case Method.EaseIn: val = val * val; break;
            case Method.EaseOut: val = 1f - (1f - val) * (1f - val); break;
            case Method.EaseInOut: val = val * val * (3f - 2f * val); break;
            case Method.BounceIn: val = 1f - Bounce(1f - val); break;
            case Method.BounceOut: val = Bounce(val); break;
        }
        // A null curve leaves val unchanged, and this stub's field starts null. In NGUI the field
        // starts as a 0-to-1 curve that is always evaluated.
        if (animationCurve != null) val = animationCurve.Evaluate(val);
        OnUpdate(val, isFinished);
    }

    /// <summary>A fall from 0 to 1 that bounces three times on the way.</summary>
    private static float Bounce(float t)
    {
        if (t < 1f / 2.75f) return 7.5625f * t * t;
        if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
        if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
        t -= 2.625f / 2.75f;
        return 7.5625f * t * t + 0.984375f;
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>Plays forward (or backward) from where the tween stands.</summary>
    public void Play(bool forward)
    {
        // This stub only sets the direction and enables the component, so the value first changes
        // on the next Update. NGUI's Play also restarts the delay when the tween was disabled and
        // runs one update at once.
        mDirection = forward ? 1f : -1f;
        enabled = true;
    }

    public void Play() { Play(true); }
    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }

    public void Toggle()
    {
        // This stub simply reverses the current direction. NGUI's Toggle instead chooses from the
        // factor: reverse when it is above 0, forward when it is at 0.
        mDirection = -mDirection;
        enabled = true;
    }

    /// <summary>Back to the start of the current direction, the delay to be waited again.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    /// <summary>The tween of type T on the object (added when missing), reset to run once forward over duration.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = NGUITools.Peek<T>(go);
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.mFactor = 0f;
        comp.mDirection = 1f;
        comp.duration = duration;
        comp.delay = 0f;
        comp.style = Style.Once;
        comp.method = Method.Linear;
        // Begin clears the curve to null here, whereas NGUI's Begin sets it back to its default
        // 0-to-1 curve.
        comp.animationCurve = null;
        comp.eventReceiver = null;
        comp.callWhenFinished = null;
        comp.onFinished.Clear();
        comp.enabled = true;
        return comp;
    }

    /// <summary>After Begin has set from and to: a zero duration jumps to the end at once.</summary>
    protected void BeginDone()
    {
        if (duration > 0f) return;
        Sample(1f, true);
        enabled = false;
    }
}

/// <summary>Tweens the local (or world) position.</summary>
public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    public bool worldSpace;

    public Vector3 value
    {
        get { return worldSpace ? transform.position : transform.localPosition; }
        set
        {
            if (worldSpace) transform.position = value;
            else transform.localPosition = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = NGUIMath.Mix(from, to, factor); }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        return Begin(go, duration, pos, false);
    }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool worldSpace)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.worldSpace = worldSpace;
        comp.from = comp.value;
        comp.to = pos;
        comp.BeginDone();
        return comp;
    }
}

/// <summary>Tweens the local scale.</summary>
public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Vector3 value
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = NGUIMath.Mix(from, to, factor); }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.from = comp.value;
        comp.to = scale;
        comp.BeginDone();
        return comp;
    }
}

/// <summary>Tweens the local rotation through Euler angles.</summary>
public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Quaternion value
    {
        get { return transform.localRotation; }
        set { transform.localRotation = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = Quaternion.Euler(NGUIMath.Mix(from, to, factor)); }

    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation comp = Begin<TweenRotation>(go, duration);
        comp.from = comp.value.eulerAngles;
        comp.to = rot.eulerAngles;
        comp.BeginDone();
        return comp;
    }
}

/// <summary>Tweens the alpha of the widget or panel on the object (or the first one under it).</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    private float mAlpha = 1f;
    private UIRect mRect;
    private bool mCached;

    private UIRect rect
    {
        get
        {
            if (!mCached)
            {
                mCached = true;
                mRect = NGUITools.Peek<UIRect>(gameObject);
                if (mRect == null)
                {
                    UIRect[] under = GetComponentsInChildren<UIRect>(true);
                    if (under != null && under.Length > 0) mRect = under[0];
                }
                if (mRect != null) mAlpha = mRect.alpha;
            }
            return mRect;
        }
    }

    public float value
    {
        get { return rect != null ? mRect.alpha : mAlpha; }
        set
        {
            mAlpha = value;
            if (rect != null) mRect.alpha = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = NGUIMath.Mix(from, to, factor); }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        comp.BeginDone();
        return comp;
    }
}

/// <summary>Tweens the colour of the widget on the object (or the first one under it).</summary>
public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    private Color mColor = Color.white;
    private UIWidget mWidget;
    private bool mCached;

    private UIWidget widget
    {
        get
        {
            if (!mCached)
            {
                mCached = true;
                mWidget = NGUITools.Peek<UIWidget>(gameObject);
                if (mWidget == null)
                {
                    UIWidget[] under = GetComponentsInChildren<UIWidget>(true);
                    if (under != null && under.Length > 0) mWidget = under[0];
                }
                if (mWidget != null) mColor = mWidget.color;
            }
            return mWidget;
        }
    }

    public Color value
    {
        get { return widget != null ? mWidget.color : mColor; }
        set
        {
            mColor = value;
            if (widget != null) mWidget.color = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = NGUIMath.Mix(from, to, factor); }

    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor comp = Begin<TweenColor>(go, duration);
        comp.from = comp.value;
        comp.to = color;
        comp.BeginDone();
        return comp;
    }
}

/// <summary>Tweens a widget's height.</summary>
public class TweenHeight : UITweener
{
    public int from = 100;
    public int to = 100;

    private UIWidget mWidget;

    public UIWidget cachedWidget
    {
        get
        {
            if (mWidget == null) mWidget = NGUITools.Peek<UIWidget>(gameObject);
            return mWidget;
        }
    }

    public int value
    {
        get { return cachedWidget != null ? mWidget.height : to; }
        set { if (cachedWidget != null) mWidget.height = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.RoundToInt(NGUIMath.Mix((float)from, (float)to, factor));
    }

    public static TweenHeight Begin(UIWidget widget, float duration, int height)
    {
        TweenHeight comp = Begin<TweenHeight>(widget.gameObject, duration);
        comp.mWidget = widget;
        comp.from = widget.height;
        comp.to = height;
        comp.BeginDone();
        return comp;
    }
}

/// <summary>Tweens position, rotation (and scale) from one transform's to another's.</summary>
public class TweenTransform : UITweener
{
    public Transform from;
    public Transform to;
    public bool includeScale;

    private Vector3 mStartPos, mStartScale;
    private Quaternion mStartRot;
    private bool mHaveStart;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (to == null) return;
        if (from == null && !mHaveStart)
        {
            mHaveStart = true;
            mStartPos = transform.position;
            mStartRot = transform.rotation;
            mStartScale = transform.localScale;
        }
        Vector3 p = from != null ? from.position : mStartPos;
        Quaternion r = from != null ? from.rotation : mStartRot;
        transform.position = NGUIMath.Mix(p, to.position, factor);
        transform.rotation = Quaternion.Slerp(r, to.rotation, factor);
        if (includeScale)
        {
            Vector3 s = from != null ? from.localScale : mStartScale;
            transform.localScale = NGUIMath.Mix(s, to.localScale, factor);
        }
    }
}

/// <summary>Steps a sprite through the atlas sprites whose names start with namePrefix, framesPerSecond a second.</summary>
public class UISpriteAnimation : MonoBehaviour
{
    protected int mFPS = 30;
    protected string mPrefix = "";
    protected bool mLoop = true;
    protected UISprite mSprite;
    protected float mDelta;
    protected int mIndex;
    protected bool mActive = true;
    protected List<string> mSpriteNames = new List<string>();

    public int frames { get { return mSpriteNames.Count; } }
    public bool isPlaying { get { return mActive; } }

    public int framesPerSecond
    {
        get { return mFPS; }
        set { mFPS = value; }
    }

    public string namePrefix
    {
        get { return mPrefix; }
        set
        {
            if (mPrefix == value) return;
            mPrefix = value ?? "";
            RebuildSpriteList();
        }
    }

    public bool loop
    {
        get { return mLoop; }
        set { mLoop = value; }
    }

    protected virtual void Start() { RebuildSpriteList(); }

    protected virtual void Update()
    {
        if (!mActive || mSpriteNames.Count < 2 || mFPS <= 0 || mSprite == null) return;
        // Frames advance on scaled Time.deltaTime in this stub, so a time scale of 0 freezes the
        // animation. NGUI uses unscaled real time, capped at one second per frame.
        mDelta += Time.deltaTime;
        float rate = 1f / mFPS;
        while (mActive && mDelta >= rate)
        {
            mDelta -= rate;
            if (++mIndex >= mSpriteNames.Count)
            {
                mIndex = 0;
                mActive = mLoop;
            }
            if (mActive) mSprite.spriteName = mSpriteNames[mIndex];
        }
    }

    /// <summary>Collects the frames: the atlas's sprite names with the prefix, in name order. When the
    /// atlas names none, the sprite's own name is the one frame.</summary>
    public void RebuildSpriteList()
    {
        if (mSprite == null) mSprite = GetComponent<UISprite>();
        mSpriteNames.Clear();
        if (mSprite == null) return;
        if (mSprite.atlas != null)
        {
            foreach (string name in mSprite.atlas.GetListOfSprites())
                if (string.IsNullOrEmpty(mPrefix) || name.StartsWith(mPrefix)) mSpriteNames.Add(name);
            mSpriteNames.Sort(string.CompareOrdinal);
        }
        // This stub falls back to the sprite's current name as the single frame. NGUI leaves the
        // list empty when no atlas sprite matches the prefix. Since Update needs at least two
        // frames, a one-frame list never animates.
        if (mSpriteNames.Count == 0) mSpriteNames.Add(mSprite.spriteName);
        if (mIndex >= mSpriteNames.Count) mIndex = 0;
    }

    public void Play() { mActive = true; }

    public void Pause() { mActive = false; }

    /// <summary>Back to the first frame, stopped there.</summary>
    public void ResetToStop()
    {
        ResetToBeginning();
        mActive = false;
    }

    /// <summary>Back to the first frame, playing.</summary>
    public void ResetToBeginning()
    {
        mActive = true;
        mIndex = 0;
        mDelta = 0f;
        if (mSprite != null && mSpriteNames.Count > 0) mSprite.spriteName = mSpriteNames[mIndex];
    }
}
