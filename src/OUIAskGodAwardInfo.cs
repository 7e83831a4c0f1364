/*
 * Drives one row of the AskGod award table. On wake it finds a name label, a money label and a
 * highlight object among its children, blanks both labels and hides the highlight. It then shows
 * whatever the owning list pushes in through AwardName, AwardMoney and Shine, while ID holds the
 * number the list compares against the current streak.
 */
using UnityEngine;
public class OUIAskGodAwardInfo : OUIBaseInfo
{
    //設定物件參數
    private int mID;
    public int ID
    {
        get { return mID; }
        set { mID = value; }
    }

    /// <summary>
    /// Mirrors the last value passed to SetShine; the Shine getter returns this flag rather than
    /// asking the highlight object.
    /// </summary>
    private bool mBeShie;

    private UILabel mAwardName;
    public string AwardName
    {
        get { return mAwardName.text; }
        set { SetName(value); }
    }

    private UILabel mAwardMoney;
    public string AwardMoney
    {
        get { return mAwardMoney.text; }
        set { SetMoney(value); }
    }

    private GameObject mShine;
    public bool Shine
    {
        get { return mBeShie; }
        set { SetShine(value); }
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
        mAwardName = transform.Find("AwardName").GetComponent<UILabel>();
        mAwardMoney = transform.Find("AwardMoney").GetComponent<UILabel>();
        mShine = transform.Find("UI_07").gameObject;
        if (mAwardName != null)
        { mAwardName.text = ""; }
        if (mAwardMoney != null)
        {
            mAwardMoney.text = "";
        }

        if (mShine != null)
        {
            mShine.SetActive(false);
        }
    }
    private void SetName(string vName)
    {
        mAwardName.text = vName;
    }
    private void SetMoney(string vMoney)
    {
        // A money text of exactly "0" marks a row with no payout (the list passes "0" for entries
        // without data), so it is shown as a blank label.
        if (vMoney == "0")
        {
            vMoney = "";
        }
        mAwardMoney.text = vMoney;
    }
    private void SetShine(bool vShine)
    {
        mBeShie = vShine;
        mShine.SetActive(vShine);
        if (vShine)
        {
            
        }
    }
}
