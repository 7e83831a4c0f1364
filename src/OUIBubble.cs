/*
 * Floats queued messages upward on up to seven single-line labels. Each frame, Recover clears
 * labels that have reached the top height. ContentMove then places the next message from
 * GameInfo.BubbleMsgMgr in the first empty label once the newest label has risen past its own font
 * size. An empty label text marks a free slot. The component registers itself with the manager in
 * Awake and SetUI, and unregisters in OnDestroy.
 */
using UnityEngine;

public class OUIBubble : MonoBehaviour
{
    GameObject mPanelList;
    UIPanel mListPanel;
    UILabel[] mContent;
    const int MaxContent = 7;
    const int DefFontSize = 24;
    int mLastIdx = -1;
    int mGameKind;
    /// <summary>
    /// Set in Awake; Show restores this position and Hide moves the bubble up to y 900.
    /// </summary>
    Vector2 mBubblePos = Vector2.zero;
    TUI_Base mUI;
    public TUI_Base UI { get { return mUI; } set { SetUI(value); } }
    public int GameKind { get { return mGameKind; } set { SetGameKind(value); } }
    /// <summary>
    /// Duration in seconds of each label's rise; mOffSet is the target y at which a label counts as
    /// arrived.
    /// </summary>
    float mSpeed = 1.5f;
    float mOffSet = 200f;
    void Awake()
    {
        mPanelList = transform.Find("Panel_List").gameObject;
        mListPanel = mPanelList.transform.GetComponent<UIPanel>();
        mContent = new UILabel[MaxContent];
        for (int i = 0; i < mContent.Length; i++)
        {
            mContent[i] = transform.Find("Panel_List/Item_Content/Content0" + i.ToString()).GetComponent<UILabel>();
            mContent[i].bitmapFont = GameInfo.GameMgr.Word_Chinese01;
            mContent[i].effectStyle = UILabel.Effect.Outline;
            mContent[i].fontSize = DefFontSize;
            mContent[i].maxLineCount = 1;
            mContent[i].text = "";
        }
        mBubblePos = new Vector2(transform.localPosition.x, transform.localPosition.y);
        if (GameInfo.BubbleMsgMgr != null)
        {
            GameInfo.BubbleMsgMgr.OUIBubble = this;
        }
    }

    void Start()
    {

    }
    void Update()
    {
        if (GameInfo.BubbleMsgMgr == null)
        {
            return;
        }
        Recover();
        ContentMove();
    }
    void ContentMove()
    {
        if (GameInfo.BubbleMsgMgr.ListCount == 0)
        {
            return;
        }
        if (!CheckSpace())
        {
            return;
        }
        int tIdx = FindEmpty();
        if (tIdx == -1)
        {
            return;
        }
        SetContentMsg(tIdx);
    }

    void OnDestroy()
    {
        if (GameInfo.BubbleMsgMgr != null)
        {
            GameInfo.BubbleMsgMgr.OUIBubble = null;
        }
    }

    private void SetUI(TUI_Base vUI)
    {
        mUI = vUI;
        GameInfo.BubbleMsgMgr.OUIBubble = this;
    }

    void Show()
    {
        transform.localPosition = mBubblePos;
    }

    void Hide()
    {
        transform.localPosition = new Vector2(mBubblePos.x,900f);
    }

    void Recover()
    {
        for (int i = 0; i < mContent.Length; i++)
        {
            if (mContent[i].text != "" && isArrive(i))
            {
                // A cleared label goes back to y 0 so its next message starts from the bottom. If
                // it was the newest label, mLastIdx is reset so the next message need not wait.
                mContent[i].text = "";
                mContent[i].transform.localPosition = new Vector3(0f, 0f, 0f);
                if (mLastIdx == i)
                {
                    mLastIdx = -1;
                }
            }
        }
    }


    bool isEmpty(int vIdx)
    {
        if (mContent[vIdx].text == "")
        {
            return true;
        }
        return false;
    }

    int FindEmpty()
    {
        for (int i = 0; i < mContent.Length; i++)
        {
            if (mContent[i].text == "")
            {
                return i;
            }
        }
        return -1;
    }

    bool isArrive(int vIdx)
    {
        if (isEmpty(vIdx))
        {
            return true;
        }

        if (mContent[vIdx].transform.localPosition.y >= mOffSet)
        {
            return true;
        }
        return false;
    }

    bool CheckSpace()
    {
        if (mLastIdx == -1)
        {
            return true;
        }
        // Spacing rule: with fontSize 24, the next message waits until the newest label is above y
        // 24, so lines do not overlap.
        if (mContent[mLastIdx].transform.localPosition.y <= mContent[mLastIdx].fontSize)
        {
            return false;
        }
        return true;
    }

    void SetContentMsg(int vIdx)
    {
        rUI_BubbleUpMsg tMsg = GameInfo.BubbleMsgMgr.GetItem();
        mLastIdx = vIdx;
        mContent[vIdx].text = tMsg.Text;
        // The font size is scaled per message: a Scale of 1.5 gives 36.
        mContent[vIdx].fontSize = System.Convert.ToInt32(DefFontSize*tMsg.Scale);
        // The label rises to y 200 over 1.5 seconds. Its alpha snaps to opaque, then fades over 1
        // second after a 0.5-second delay, so it is fully transparent as it arrives.
        TweenPosition.Begin(mContent[vIdx].gameObject, mSpeed, new Vector3(0f, mOffSet, 0f));
        TweenAlpha.Begin(mContent[vIdx].gameObject, 0f, 1f);
        TweenAlpha.Begin(mContent[vIdx].gameObject, mSpeed - 0.5f, 0f).delay = 0.5f;
    }

    private void SetGameKind(int vValue)
    {
        mGameKind = vValue;
    }
}
