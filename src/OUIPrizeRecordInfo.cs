/*
 * Shows one prize-record row in the slot data UI with four text labels: date, machine, prize item
 * and money. Each property setter stores its string and copies it into the matching label when
 * that label was found. Awake looks up the labels by child name and blanks them, so a row shows
 * nothing until its list assigns values.
 */
using UnityEngine;

public class OUIPrizeRecordInfo : OUIBaseInfo
{
    #region Variable

    private string mDate = string.Empty;
    private string mMachine = string.Empty;
    private string mPrizeItem = string.Empty;
    private string mMoney = string.Empty;

    private UILabel mUIDate;
    private UILabel mUIMachine;
    private UILabel mUIPrizeItem;
    private UILabel mUIMoney;

    #endregion

    #region Properties

    public string Date { get { return mDate; } set { SetDate(value); } }
    public string Machine { get { return mMachine; } set { SetMachine(value); } }
    public string PrizeItem { get { return mPrizeItem; } set { SetPrizeItem(value); } }
    public string Money { get { return mMoney; } set { SetMoney(value); } }

    #endregion

    #region Method

    #region Unity

    /// <summary>
    /// The child transforms must exist, because GetComponent is called on each Find result
    /// directly. Only a missing UILabel component is guarded against.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.SlotDataInfo);
        mUIDate = transform.Find("Date").GetComponent<UILabel>();

        if (mUIDate != null) mUIDate.text = "";

        mUIMachine = transform.Find("Machine").GetComponent<UILabel>();

        if (mUIMachine != null) mUIMachine.text = "";

        mUIPrizeItem = transform.Find("PrizeItem").GetComponent<UILabel>();
        // A UnityEngine.Object used as a bool is the same test as the != null checks used on the
        // other labels.
        if (mUIPrizeItem) mUIPrizeItem.text = "";

        mUIMoney = transform.Find("Money").GetComponent<UILabel>();

        if (mUIMoney != null) mUIMoney.text = "";
    }

    #endregion

    #endregion

    #region Set & Get

    #region Private

    /// <summary>
    /// Adds nothing beyond the base index handling.
    /// </summary>
    protected override void SetIndex(int vIndex)
    {
        base.SetIndex(vIndex);
    }

    /// <summary>
    /// The value is kept even when the label is missing, so the Date getter still returns it. The
    /// other three setters follow the same pattern.
    /// </summary>
    private void SetDate(string vDate)
    {
        mDate = vDate;

        if (mUIDate != null) mUIDate.text = vDate;
    }

    private void SetMachine(string vMachine)
    {
        mMachine = vMachine;

        if (mUIMachine != null) mUIMachine.text = vMachine;
    }

    private void SetPrizeItem(string vPrizeItem)
    {
        mPrizeItem = vPrizeItem;

        if (mUIPrizeItem != null) mUIPrizeItem.text = vPrizeItem;
    }

    private void SetMoney(string vMoney)
    {
        mMoney = vMoney;

        if (mUIMoney != null) mUIMoney.text = vMoney;
    }

    #endregion

    #endregion
}
