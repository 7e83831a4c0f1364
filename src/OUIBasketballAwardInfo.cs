/*
 * Displays one award row of the basketball award list: a name label, a money label and a shine
 * highlight child UI_07. The list sets the properties when rows are created or recycled, and the
 * setters write straight to those child widgets.
 */
using UnityEngine;

public class OUIBasketballAwardInfo : OUIBaseInfo
{
    int mID;
    /// <summary>
    /// Last value passed to Shine.
    /// </summary>
    bool mBeShie;

    UILabel mAwardName;
    UILabel mAwardMoney;
    GameObject mShine;

    public int ID
    {
        get { return mID; }
        set { mID = value; }
    }

    public string AwardName
    {
        get { return mAwardName.text; }
        set { SetName(value); }
    }
    
    public string AwardMoney
    {
        get { return mAwardMoney.text; }
        set { SetMoney(value); }
    }

    public bool Shine
    {
        get{ return mBeShie; }
        set{ SetShine(value); }
    }
    #region override

    void Awake()
    {
        base.Awake();

        mAwardName = transform.Find("AwardName").GetComponent<UILabel>();
        mAwardMoney = transform.Find("AwardMoney").GetComponent<UILabel>();
        // AwardName, AwardMoney and UI_07 are looked up without checks; Find returning null would
        // throw before the null checks below run.
        mShine = transform.Find("UI_07").gameObject;

        if (mAwardName != null)
        {
            mAwardName.text = "";
        }
        if (mAwardMoney != null)
        {
            mAwardMoney.text = "";
        }
        if (mShine != null)
            mShine.SetActive(false);
    }

    #endregion
    #region set

    void SetName(string vName)
    {
        mAwardName.text = vName;
    }

    void SetMoney(string vMoney)
    {
        // A money of "0" marks a row without a prize amount, and it is shown blank.
        if (vMoney == "0")
        {
            vMoney = "";
        }
        mAwardMoney.text = vMoney;
    }

    void SetShine(bool vShine)
    {
        mBeShie = vShine;
        mShine.SetActive(vShine);
    }

    #endregion
}
