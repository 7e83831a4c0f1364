/*
 * One row of the AskGod prize history. Awake finds the Time and Count child labels and blanks
 * them. The DateTime and Count properties then write into those labels, and a setter does nothing
 * when its label was not found.
 */
using UnityEngine;
public class OUIAskGodPrizeInfo : OUIBaseInfo 
{
    //設定物件參數
    private TUI_AskGod mUI;

    private UILabel mDateTime;
    public string DateTime
    {
        get { return mDateTime.text; }    
        set { SetDateTime(value); }
    }

    private UILabel mCount;
    public string Count
    {
        get { return mCount.text; }    
        set { SetCount(value); }
    }

    //----------------------------------------
    // 指令
    //----------------------------------------
    /// <summary>
    /// 設定
    /// </summary>
    private void Awake()
    {
        base.Awake();

        //-----------------------
        // data
        //-----------------------
        mUI = (TUI_AskGod)GameInfo.UIMgr.GetUI(eUI.AskGod);

        mDateTime = transform.Find("Time").GetComponent<UILabel>();
        mCount = transform.Find("Count").GetComponent<UILabel>();

        if (mDateTime != null)
        { mDateTime.text = ""; }
        if (mCount != null)
        { mCount.text = ""; }
    }
    private void SetDateTime(string vDateTime)
    {
        if (mDateTime != null)
        { mDateTime.text = vDateTime; }
    }
    /// <summary>
    /// Receives the record's PrizeItem text from the prize list and shows it unchanged.
    /// </summary>
    private void SetCount(string vCount)
    {
        if (mCount != null)
        { mCount.text = vCount; }
    }
}
