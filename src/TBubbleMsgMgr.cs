/*
 * Queues bubble texts first-in first-out, capped at MaxBubbleCnt entries. AddMsg prefixes each
 * text with a colour tag and appends it. GetMsg and GetItem take the head entry and drop it
 * through Remove. The OUIBubble property only stores the display object, and Free clears the
 * GameInfo.BubbleMsgMgr registration made by the constructor.
 */
using UnityEngine;
using System.Collections.Generic;

public class TBubbleMsgMgr
{
    private const int MaxBubbleCnt = 50;
    private MonoBehaviour mMono;                 //TMain对象
	private OUIBubble mOUIBubble;						//上下移动冒泡显示类
    private List<rUI_BubbleUpMsg> mBubbleList;   //泡泡消息队列

    /// <summary>
    /// 對象指針
    /// </summary>
    public OUIBubble OUIBubble { set { SetBubbleMsg(value); } get { return mOUIBubble; } }
    public int ListCount
    {
        get { return mBubbleList.Count; }
    }

    public TBubbleMsgMgr(MonoBehaviour vMono)
    {
        GameInfo.BubbleMsgMgr = this;
        mMono = vMono;
        if (mBubbleList == null)
        {
            mBubbleList = new List<rUI_BubbleUpMsg>();
        }
    }

    public void Free()
    {
        GameInfo.BubbleMsgMgr = null;
        mMono = null;
    }

    private void SetBubbleMsg(OUIBubble vBubble)
    {
        mOUIBubble = vBubble;
    }

    public void AddMsg(string vStr, string vColorStr = "[FFFF00]", float vScale = 1)
    {
        rUI_BubbleUpMsg xTemp;
        // The colour tag is prepended, so "Hi" with the default tag becomes "[FFFF00]Hi".
        xTemp.Text = vColorStr + vStr;
        xTemp.Scale = vScale;
        // Once 50 messages are waiting, new ones are dropped rather than evicting old ones.
        if( ListCount >= MaxBubbleCnt )
            return;
        mBubbleList.Add(xTemp);
    }
    public void Clear()
    {
        if (mBubbleList != null)
        {
            mBubbleList.Clear();
        }
    }
    public string GetMsg()
    {
        if (ListCount == 0)
        {
            return "";
        }
        string xStr = mBubbleList[0].Text;
        Remove();
        return xStr;
    }

    public rUI_BubbleUpMsg GetItem()
    {
        rUI_BubbleUpMsg xTemp;
        // An empty queue yields empty text with scale 1 instead of throwing.
        if (ListCount == 0)
        {
            xTemp.Text = "";
            xTemp.Scale = 1;
            return xTemp;
        }
        xTemp = mBubbleList[0];
        Remove();
        return xTemp;
    }
    public void Remove()
    {
        // Expects a non-empty queue: RemoveAt(0) on an empty list throws, which is why GetMsg and
        // GetItem check ListCount first.
        mBubbleList.RemoveAt(0);
    }
}
