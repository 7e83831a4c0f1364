/*
 * Shows one seat's player panel: name, remaining money and total bet are held directly in label
 * text, and the avatar comes from the icon symbol. Awake finds each child by path and hides the
 * now-speaking frame, dealer mark, exit and paper-bag overlays. Other code then toggles these
 * through the Set methods. The name and money setters look up their label if Awake has not run
 * yet. Setting PlayerID loads the avatar for that ID, and Reset puts the panel back to zero
 * values.
 */
using System;
using UnityEngine;

/// <summary>
/// 麻將玩家客體資訊物件 如下
/// 玩家姓名,剩餘金額,下注總額,玩家頭像,隸屬座位ID,是否顯示當前玩家選框,是否顯示離開字樣,設定是否要顯示準備塞牌,
/// </summary>
public class OUIMahjongPlayerInfo : MonoBehaviour {

    private Byte mSeatID;
    public Byte SeatID
    {
        get { return mSeatID; }
        set { mSeatID = value; }
    }

    private int mID = 0;
    public int ID
    {
        get { return mID; }
        set { mID = value; }
    }

    private UILabel mName;
    public string Name
    {
        get { return mName.text; }
        set { SetName(value); }
    }

    /// <summary>
    /// Only stored and returned here, never written to a label.
    /// </summary>
    private string mTempName = String.Empty;
    public string TempName
    {
        get { return mTempName; }
        set { mTempName = value; }
    }

    private UILabel mMoney;
    public int Money
    {
        // The label is the only store for this value, so reading it converts the displayed text
        // back to an int.
        get { return mMoney.text.ToInt(); }
        set { SetMoney(value); }
    }

    private UILabel mTotalMoney;
    public int TotalMoney
    {
        get { return mTotalMoney.text.ToInt(); }
        set { SetTotalMoney(value); }
    }

    private int mPlayerID;
    public int PlayerID
    {
        get { return mPlayerID; }
        set { SetPlayerID(value); }
    }

    private TUI_Mahjong mUI;

    private OUISymbol mSymbol;
    public OUISymbol Symbol
    {
        get { return mSymbol; }
    }

    //是否為當前說話人物件
    GameObject mNowFrame;

    //是否為莊家
    GameObject mMark;

    //玩家是否離開
    GameObject mPlayerExit;
    //是否要切牌
    GameObject mPaperBag;

    // Use this for initialization
    void Awake()
    {
        mUI = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);

        // Each child path must exist under this object, or the lookup that follows fails during
        // Awake.
        mName = transform.Find("Name").GetComponent<UILabel>();
        mMoney = transform.Find("Money").GetComponent<UILabel>();
        mTotalMoney = transform.Find("TotalMoney").GetComponent<UILabel>();
        mSymbol = transform.Find("Icon").GetComponent<OUISymbol>();

        mNowFrame = transform.Find("Icon/NowFrame").gameObject;
        mNowFrame.SetActive(false);

        mMark = transform.Find("Icon/Mark").gameObject;

        mPlayerExit = transform.Find("Icon/Exit").gameObject;

        mMark.SetActive(false);
        mPlayerExit.SetActive(false);

        mPaperBag = transform.Find("Icon/PaperBag").gameObject;
        mPaperBag.SetActive(false);
    }

    /// <summary>
    /// 設定玩家姓名
    /// </summary>
    /// <param name="vName"></param>
    private void SetName(string vName)
    {
        // The lazy lookup lets the name be set before Awake has cached the label.
        if (mName == null)
            mName = transform.Find("Name").GetComponent<UILabel>();
        mName.text = vName;
    }
    /// <summary>
    /// 設定玩家剩餘金額
    /// </summary>
    /// <param name="vMoney"></param>
    private void SetMoney(int vMoney)
    {
        if (mMoney == null)
            mMoney = transform.Find("Money").GetComponent<UILabel>();
        mMoney.text = vMoney.ToString();
    }
    /// <summary>
    /// 設定玩家總下注總額
    /// </summary>
    /// <param name="vTotalMoney"></param>
    private void SetTotalMoney(int vTotalMoney)
    {
        if (mTotalMoney == null)
            mTotalMoney = transform.Find("TotalMoney").GetComponent<UILabel>();
        mTotalMoney.text = vTotalMoney.ToString();
    }
    /// <summary>
    /// 設定玩家帳號ID
    /// </summary>
    /// <param name="vPlayerID"></param>
    private void SetPlayerID(int vPlayerID)
    {
        mPlayerID = vPlayerID;
        // Unlike the money and name setters, this uses the cached symbol directly, so it needs
        // Awake to have run first.
        mSymbol.LoadHeadPic(mPlayerID, true);
    }

    /// <summary>
    /// 是否顯示選中框
    /// </summary>
    /// <param name="vShow"></param>
    public void SetNowFrame(bool vShow)
    {
        mNowFrame.SetActive(vShow);
    }
    /// <summary>
    /// 是否顯示莊家
    /// </summary>
    /// <param name="vShow"></param>
    public void SetMark(bool vShow)
    {
        mMark.SetActive(vShow);
    }

    /// <summary>
    /// 玩家準備離開
    /// </summary>
    public void PlayerExit()
    {
        mPlayerExit.SetActive(true);
    }
    /// <summary>
    /// 準備開始
    /// </summary>
    /// <param name="vShow"></param>
    public void SetPaperBags(bool vShow)
    {
        mPaperBag.SetActive(vShow);
    }

    /// <summary>
    /// Clears the labels and avatar, hides the dealer mark and exit text, and sets the seat to 0;
    /// the now-speaking frame, paper bag, ID and TempName keep their values.
    /// </summary>
    public void Reset()
    {
        mMoney.text = "0";
        mTotalMoney.text = "0";
        mName.text = "";
        mSymbol.Reset();
        // Goes through SetPlayerID, so the head picture is loaded for ID 0 rather than just left
        // blank.
        SetPlayerID(0);
        SetMark(false);
        mPlayerExit.SetActive(false);
        mSeatID = 0;
    }
}
