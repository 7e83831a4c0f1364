/*
 * Turns press and drag events into a left or right swipe callback. The events are received through
 * a box collider whose center and size are set through the Center and Size properties. OnDrag
 * remembers the strongest horizontal drag step, and OnPress checks that step when the press is
 * released.
 */
using UnityEngine;

public class OUISlide : UIEventListener
{
    TUI_Base mUI;

    Vector2 mDelta = Vector2.zero;
    Vector3 mCenter = Vector3.zero;
    Vector3 mSize = Vector3.zero;

    BoxCollider mCollider = null;
    OnUISlideEvent mEVT_Slide = null;

    #region Proptery
    public TUI_Base UI
    {
        set { SetUI(value); }
        get { return mUI; }
    }
    public Vector3 Center
    {
        set { SetCenter(value); }
        get { return mCenter; }
    }
    public Vector3 Size
    {
        set { SetSize(value); }
        get { return mSize; }
    }
    public OnUISlideEvent EVT_Slide
    {
        set { SetEVT_Slide(value); }
        get { return mEVT_Slide; }
    }
    #endregion Proptery

    #region Function
    #region UnityFunction

    void OnPress(bool vIsPress)
    {
        if (vIsPress == true)
            return;

        // A release fires only if the kept step passed 20 units: positive x sends true, negative x
        // sends false, and mDelta is reset. A smaller step leaves mDelta unchanged, so it carries
        // into the next gesture.
        if (mDelta.x > 20f)
        {
            mDelta = Vector2.zero;
            if (mEVT_Slide != null)
                mEVT_Slide(true);
                
            return;
        }    
        if (mDelta.x < -20f)
        {
            mDelta = Vector2.zero;
            if (mEVT_Slide != null)
                mEVT_Slide(false);
                
            return;
        }
    }   

    void OnDrag(Vector2 vDelta)
    {
        // Keeps the single drag event with the largest horizontal move, not a running total. For
        // example, steps of 5, -30 and 12 keep -30, so the release reports false.
        float iHorizontal = Mathf.Abs(vDelta.x);
        float iDeltaHorizontal = Mathf.Abs(mDelta.x);

        if (iHorizontal > iDeltaHorizontal)
        {
            mDelta = vDelta;
        }
    }
    #endregion UnityFunction
    #region Private
    private void SetUI(TUI_Base vUI)
    {
        mUI = vUI;
    }
    private void SetCenter(Vector3 vCenter)
    {
        mCenter = vCenter;

        // The collider is fetched or added on first use, so Center and Size work in either order.
        if (mCollider == null)
        {
            mCollider = gameObject.GetComponent<BoxCollider>();
            if (mCollider == null)
                mCollider = gameObject.AddComponent<BoxCollider>();
        }   

        mCollider.center = vCenter;
    }    
    private void SetSize(Vector3 vSize)
    {
        mSize = vSize;

        if (mCollider == null)
        {
            mCollider = gameObject.GetComponent<BoxCollider>();
            if (mCollider == null)
                mCollider = gameObject.AddComponent<BoxCollider>();
        }
        
        mCollider.size = vSize;
    }

    private void SetEVT_Slide(OnUISlideEvent vEVT_Slide) { mEVT_Slide = vEVT_Slide; }
    #endregion Private
    #endregion Function
}
