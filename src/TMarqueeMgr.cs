/*
 * Queues marquee messages first in, first out, up to 200 of them. The constructor registers the
 * instance as the global GameInfo.MarqueeMgr, and Free clears that registration. Callers add items
 * with AddMsg and take the oldest text with GetMsg, which also removes it. Clear empties both the
 * queue and the attached OUIMarquee view.
 */
using UnityEngine;
using System.Collections.Generic;

public class TMarqueeMgr
{
	private MonoBehaviour mMono;
	private OUIMarquee mOUIMarquee;

    private const int MaxMarqueeCnt = 200;
    private List<rMarqueeItem> mMarqueeList;

    public OUIMarquee OUIMarquee
    {
        get
        {
            return mOUIMarquee;
        }
        set
        {
            SetMarquee(value);
        }
    }

    public int ListCount {
        get { return mMarqueeList.Count; }
    }

    public TMarqueeMgr(MonoBehaviour vMono)
	{
		GameInfo.MarqueeMgr = this;
		mMono = vMono;

        if ( mMarqueeList == null )
        {
            mMarqueeList = new List<rMarqueeItem>();
        }
	}

	public void Free()
    {
		GameInfo.MarqueeMgr = null;
		mMono = null;
	}
    private void SetMarquee(OUIMarquee vMarquee) {
        mOUIMarquee = vMarquee;
    }

    /// <summary>
    /// Once 200 items are queued, any further item is dropped without notice.
    /// </summary>
    public void AddMsg(rMarqueeItem vItem) {
        if (ListCount >= MaxMarqueeCnt)
            return;

        mMarqueeList.Add(vItem);
    }

    public void Clear() {
        if (mMarqueeList != null)
        {
            mMarqueeList.Clear();
        }

        if (mOUIMarquee != null)
        {
            mOUIMarquee.Clear();
        } 
    }

    /// <summary>
    /// Returns an empty string when the queue is empty; otherwise it returns the text of item 0 and
    /// removes that item.
    /// </summary>
    public string GetMsg() {
        if (ListCount == 0)
            return "";

        string iResult = mMarqueeList[0].Text;

        Remove();

        return iResult;
    }

    /// <summary>
    /// Throws on an empty list, so callers check ListCount first, as GetMsg does.
    /// </summary>
    public void Remove() {
        mMarqueeList.RemoveAt(0);
    }
}
