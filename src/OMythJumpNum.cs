/*
 * Animates a floating number label. InitSet writes the text, shifts the first child label by a
 * random offset and starts a tween 95 units upward. Update then grows that label's font toward the
 * end size and destroys the whole object once the display time has passed. Until InitSet runs,
 * only the 10 second lifetime cap counts down, so an instance that is never set up still removes
 * itself.
 */
using UnityEngine;

public class OMythJumpNum : MonoBehaviour
{
    #region Member

    UILabel[] mJumpNum;

    private float mMaxSec = 10f;

    private bool mbIsSetting = false;

    private float mShowSec;
    private float mKegSec;

    private float mFontSize_Begin = 32f;
    private int mFontSize_End = 60;

    private int mFontSize_Sub = 0;

    #endregion

    #region Function

    void Awake()
    {
        mJumpNum = this.GetComponentsInChildren<UILabel>();

        // 最大存活時間
        mMaxSec = 10f;
    }

    void Start()
    {

    }

    void Update()
    {
        // 防呆
        if (mJumpNum == null || mJumpNum.Length == 0)
        {
            DestroyImmediate(this.gameObject);
            return;
        }

        // 最大刪除時間
        mMaxSec -= Time.deltaTime;
        if (mMaxSec < 0f)
        {
            DestroyImmediate(this.gameObject);
            return;
        }

        // 如果還沒設定好
        if (!mbIsSetting) return;

        // 如過時間到，刪除
        if (mKegSec > mShowSec)
        {
            DestroyImmediate(this.gameObject);
            return;
        }

        mKegSec += Time.deltaTime;

        // The font grows linearly so that it reaches the end size at mShowSec. For example, 32 to
        // 60 over 2 s adds 14 per second, giving 46 after 1 s.
        float tFlaot = (float)this.mFontSize_Sub;

        mFontSize_Begin += (tFlaot / mShowSec) * Time.deltaTime;
        int tShowFont = (int)mFontSize_Begin;
        // Capped at the end size so the last frames cannot overshoot it.
        if (tShowFont >= mFontSize_End)
        {
            tShowFont = mFontSize_End;
        }
        mJumpNum[0].fontSize = tShowFont;
    }

    /// <summary>
    /// 初始初
    /// </summary>
    /// <param name="vText">顯示字元</param>
    /// <param name="vSec">秒數</param>
    /// <param name="vEFontSize"></param>
    /// <param name="vBFontSize"></param>
    public void InitSet(string vText, float vSec, int vEFontSize = 0, int vBFontSize = 0)
    {
        // 時間
        mShowSec = vSec;
        mKegSec = 0f;

        // 防呆
        if (mJumpNum == null || mJumpNum.Length == 0)
        {
            mbIsSetting = true;
            return;
        }

        // 初始位子
        float tXRand = UnityEngine.Random.Range(-30f, 30f);
        // Random start offset: x from -30 to 30, and y from 50 to 40 below the placed position.
        float tYRand = UnityEngine.Random.Range(-50f, -40f);

        Vector3 tResultPosition = mJumpNum[0].transform.localPosition;
        mJumpNum[0].transform.localPosition = new Vector3(tResultPosition.x + tXRand,
            tResultPosition.y + tYRand, tResultPosition.z);

        // 文字設定
        mJumpNum[0].text = vText;

        // 顯示字元設定
        if (vBFontSize > 0)
        {
            mJumpNum[0].fontSize = vBFontSize;
        }
        if (vEFontSize > 0)
        {
            this.mFontSize_End = vEFontSize;
        }
        mFontSize_Begin = (float)mJumpNum[0].fontSize;
        // The begin size is the label's size after the optional vBFontSize. A zero argument keeps
        // the label's current size, or for the end size the default of 60.
        mFontSize_Sub = mFontSize_End - mJumpNum[0].fontSize;

        // 多久時間
        Vector3 tResult = mJumpNum[0].transform.localPosition;
        // The rise finishes at 90% of vSec, before Update destroys the object.
        TweenPosition.Begin(mJumpNum[0].gameObject, vSec * 0.9f, new Vector3(tResult.x, tResult.y + 95, tResult.z));

        // 設定完成
        mbIsSetting = true;
    }

    #endregion
}
