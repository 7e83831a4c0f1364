/*
 * Displays one prize record row with a date label Time and a count label Count. Awake blanks both
 * labels, and each setter skips its label when it is missing. The list sets DateTime and Count
 * when rows are created or recycled.
 */
using UnityEngine;

public class OUIbasketbalPrizeInfo : OUIBaseInfo
{
    #region member
    
    UILabel mDateTime;
    UILabel mCount;

    public string DateTime
    {
        get { return mDateTime.text; }
        set { SetDateTime(value); }
    }

    public string Count
    {
        get { return mCount.text; }
        set { SetCount(value); }
    }

    #endregion

    #region system

    void Awake()
    {
        base.Awake();

        // Also fetches the basketball UI into the inherited mUI.
        mUI = (TUI_Basketball)GameInfo.UIMgr.GetUI(eUI.Basketball);

        mDateTime = transform.Find("Time").GetComponent<UILabel>();
        mCount = transform.Find("Count").GetComponent<UILabel>();

        if (mDateTime != null)
        {
            mDateTime.text = "";
        }
        if (mCount != null)
        {
            mCount.text = "";
        }
    }
    #endregion

    #region set

    void SetDateTime(string vDateTime)
    {
        if (mDateTime != null)
        {
            mDateTime.text = vDateTime;
        }
    }

    void SetCount(string vCount)
    {
        if (mCount != null)
        {
            mCount.text = vCount;
        }
    }
    #endregion
}
