/*
 * Shows the banker seat of the PushDots table: the banker's name, money and coin icon, plus labels
 * for player count, round number and next banker. Awake looks up each child widget once and
 * records where the coin and money label sit. Hiding here moves an object to y 10000 rather than
 * deactivating it, and showing moves it back to the recorded spot. Callers switch between a
 * computer banker and a player banker, then update money and info through the public setters.
 */
using UnityEngine;

public class OPushDots_Banker : MonoBehaviour
{
    #region member
    private int mPlayerID;

    UILabel mName;
    UILabel mMoney;
    private Vector3 mCoin_Pos = Vector3.zero;
    GameObject mCoin;
    private Vector3 mSystemBanker_Pos = new Vector3(-100f, 5f, 0f);
    private Vector3 mPlayerBanker_Pos = new Vector3(-95f, 21f, 0f);
    Vector3 mMoney_Pos = Vector3.zero;
    UILabel mPeople;
    UILabel mRound;
    UILabel mNext;
    #endregion

    #region MonoBehaviour
    void Awake()
    {
        mName = transform.Find("01/Name").GetComponent<UILabel>();
        mMoney = transform.Find("01/Money").GetComponent<UILabel>();
        mCoin = transform.Find("01/01").gameObject;
        mPeople = transform.Find("People").GetComponent<UILabel>();
        mRound = transform.Find("Round").GetComponent<UILabel>();
        mNext = transform.Find("Next").GetComponent<UILabel>();

        mCoin_Pos = mCoin.transform.localPosition;
        mMoney_Pos = mMoney.transform.localPosition;
        HideCoin();
        ClearName();
        ClearMoney();
        // Starts the info row as 0 people, round 1 and no next-banker text.
        SetInfo(0, 1, string.Empty);
    }
    void Update() { }
    #endregion

    private void HideCoin()
    {
        mCoin.transform.localPosition 
            = new Vector3(0, 10000, 0);
    }
    private void ShowCoin()
    {
        mCoin.transform.localPosition = mCoin_Pos;
    }
    private void ShowMoney()
    {
        mMoney.transform.localPosition = mMoney_Pos;
    }
    private void HideMoney()
    {
        mMoney.transform.localPosition
            = new Vector3(0, 10000, 0);
    }
    private void ClearName()
    {
        mName.text = string.Empty;
    }
    private void ClearMoney()
    {
        mMoney.text = string.Empty;
    }
    private void SetName(string vName)
    {
        mName.text = vName;
    }
    private void SetMoney(int vMoney)
    {
        mMoney.text = vMoney.ToString();
    }

    /// <summary> 設定電腦為莊 </summary>
    public void SetSystemBanker(string vName)
    {
        HideCoin();
        SetName(vName);
        ClearMoney();
        HideMoney();
        // A computer banker is recorded with player id 0, and its name moves to the system-banker
        // spot because no coin or money is shown beside it.
        mPlayerID = 0;
        mName.transform.localPosition = mSystemBanker_Pos;
    }
    /// <summary> 設定玩家為莊 </summary>
    public void SetPlayerBanker(int vPlayerID, string vName, int vMoney)
    {
        mPlayerID = vPlayerID;
        ShowCoin();
        SetName(vName);
        SetMoney(vMoney);
        ShowMoney();
        mName.transform.localPosition = mPlayerBanker_Pos;
    }
    /// <summary> 設定莊家的金額 </summary>
    public void SetBankerMoney(int vMoney)
    {
        SetMoney(vMoney);
    }
    /// <summary> 設定人數，回合數，下個莊家名稱的顯示 </summary>
    public void SetInfo(int vPeople, int vRound, string vName)
    {
        mPeople.text 
            = string.Format(Const_Common.GetDataString("50954"), vPeople);
        mRound.text
            = string.Format(Const_Common.GetDataString("50955"), vRound);

        // Only an exactly empty string clears the next-banker line; null goes to the else branch,
        // where string.Format prints the null argument as nothing.
        if (vName == string.Empty)
        {
            mNext.text = string.Empty;
        }
        else
        {
            mNext.text
                = string.Format(Const_Common.GetDataString("50956"), vName);
        }
    }

    /// <summary>
    /// Drops the widget references, so any setter called after this throws a
    /// NullReferenceException.
    /// </summary>
    public void Free()
    {
        mName = null;
        mMoney = null;
        mCoin = null;
        mPeople = null;
        mRound = null;
        mNext = null;
    }
}
