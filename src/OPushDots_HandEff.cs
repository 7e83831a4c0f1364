using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The banker's hand of the push dots table: after the other seats have opened it reaches in with
/// the banker's tile, plays the draw sound and then hands over to the caller, which opens the
/// banker's tiles. Hidden by moving it off screen, as the other push dots effects do.
/// </summary>
public class OPushDots_HandEff : MonoBehaviour
{
    #region member
    public TAudio mAud_Draw;

    UISprite mCard;
    Action mOnEnd;
    #endregion

    #region MonoBehaviour
    void Awake()
    {
        mCard = transform.Find("Card").GetComponent<UISprite>();
        DisAppear();
    }
    #endregion

    /// <summary>
    /// Shows the hand with the tile of vPoint after vDelayTime seconds (less the one second the
    /// hand stays), then calls vOnEnd.
    /// </summary>
    public void PlayEffect(int vPoint, float vDelayTime, Action vOnEnd)
    {
        mOnEnd = vOnEnd;
        StopAllCoroutines();
        StartCoroutine(DoPlayEffect(vPoint, vDelayTime));
    }

    IEnumerator DoPlayEffect(int vPoint, float vDelayTime)
    {
        if (vDelayTime > 1f)
        {
            yield return new WaitForSeconds(vDelayTime - 1f);
        }
        if (vPoint >= 0 && vPoint < Const_PushDots.mCardName.Length)
        {
            mCard.spriteName = Const_PushDots.mCardName[vPoint];
        }
        transform.localPosition = Vector3.zero;
        if (mAud_Draw != null)
        {
            mAud_Draw.Play();
        }
        yield return new WaitForSeconds(1f);

        Action vOnEnd = mOnEnd;
        mOnEnd = null;
        if (vOnEnd != null)
        {
            vOnEnd();
        }
    }

    public void DisAppear()
    {
        transform.localPosition = new Vector3(2000f, 0f, 0f);
    }

    public void Free()
    {
        StopAllCoroutines();
        mOnEnd = null;
        mAud_Draw = null;
        mCard = null;
    }
}
