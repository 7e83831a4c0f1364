/*
 * Groups a Unity GameObject with its Animation and one AnimationState, and rewinds the animation
 * on Reset.
 */
using UnityEngine;

public class rAnimationBase//每層必要使用的Animation磷元素
{
    public GameObject Base;
    public AnimationState BaseAniStage;
    public Animation BaseAni;

    public rAnimationBase()
    {
        Base = null;
        BaseAniStage = null;
        BaseAni = null;
    }

    /// <summary>
    /// Needs BaseAni and BaseAniStage assigned first, because the constructor leaves both null.
    /// Stop runs before time is set to 0.
    /// </summary>
    public void Reset()
    {
        BaseAni.Stop();
        BaseAniStage.time = 0.0f;
    }
}
