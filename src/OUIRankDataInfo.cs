/*
 * One row of the ranking list. It shows a rank (a number or a rank name), a player name and a
 * value, and keeps the player ID and other data for the row. Every setter stores its value, and
 * RankName, Rank, Name and Value also update their label. RankName and Rank both write to the rank
 * label, so whichever is set last is shown; OUIRankDataList sets only one of them, based on
 * UI.SpecialRank. The row's "Button" child sends a player-info request, except on the local
 * player's own row. The other handlers work with the Watch UI and close it after acting.
 */
using UnityEngine;

public class OUIRankDataInfo : OUIBaseInfo
{
    #region Variable

    private string mName = string.Empty;
    private string mFBID = string.Empty;
    private string mRankName = string.Empty;

    private int mPlayerID;
    private int mRank;
    private int mValue;

    private ushort mIconID;

    private eRank mStatus;

    private UILabel mUIRank;
    private UILabel mUIName;
    private UILabel mUIValue;

    #endregion

    #region Properties

    public TUI_Rank UI { get { return GetUI(); } }
    public string RankName { get { return mRankName; } set { SetRankName(value); } }
    public int PlayerID { get { return mPlayerID; } set { SetPlayerID(value); } }
    public int Rank { get { return mRank; } set { SetRank(value); } }
    public string Name { get { return mName; } set { SetName(value); } }
    public int Value { get { return mValue; } set { SetValue(value); } }
    public string FBID { get { return mFBID; } set { SetFBID(value); } }
    public ushort IconID { get { return mIconID; } set { SetIconID(value); } }
    public eRank Status { get { return mStatus; } set { SetStatus(value); } }

    #endregion

    #region Method

    #region Unity

    /// <summary>
    /// The three label children are looked up without a check, while the setters still check for
    /// null.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.Rank);

        mUIRank = transform.Find("Rank").GetComponent<UILabel>();
        mUIName = transform.Find("Name").GetComponent<UILabel>();
        mUIValue = transform.Find("Value").GetComponent<UILabel>();

        mUI.OnUIClick(transform.Find("Button").gameObject, Button_Look);
    }

    #endregion

    private TUI_Rank GetUI()
    {
        return (TUI_Rank)mUI;
    }

    private void SetRankName(string vRankName)
    {
        mRankName = vRankName;
        if (mUIRank != null) mUIRank.text = vRankName;
    }

    private void SetPlayerID(int vPlayerID)
    {
        mPlayerID = vPlayerID;
    }

    /// <summary>
    /// The rank number fills the {0} slot of the data-table format string.
    /// </summary>
    private void SetRank(int vRank)
    {
        mRank = vRank;
        if (mUIRank != null) mUIRank.text = string.Format(Const_Common.GetDataString(45558), vRank);
    }

    private void SetName(string vName)
    {
        mName = vName;
        if (mUIName != null) mUIName.text = vName;
    }

    private void SetValue(int vValue)
    {
        mValue = vValue;
        if (mUIValue != null) mUIValue.text = vValue.ToString();
    }

    private void SetFBID(string vFBID)
    {
        mFBID = vFBID;
    }

    private void SetIconID(ushort vIconID)
    {
        mIconID = vIconID;
    }

    private void SetStatus(eRank vStatus)
    {
        mStatus = vStatus;
    }

    #endregion

    private void Button_Look(object vObject)
    {
        // Clicking your own row does nothing.
        if (GameInfo.RoleMgr.PlayerID == mPlayerID) return;

        GameInfo.CommunityMgr.Send_GetPlayerInfo(mPlayerID);
    }
    /// <summary>
    /// vObject must be a boxed int player ID, since it is cast directly.
    /// </summary>
    private void Button_Watch(object vObject)
    {
        GameInfo.CommunityMgr.Send_GetPlayerInfo((int)vObject);
        GameInfo.UIMgr.CloseUI(eUI.Watch);
    }

    /// <summary>
    /// Uses this row's stored player ID and name.
    /// </summary>
    private void Button_Talk(object vObject)
    {
        GameInfo.ChatMgr.SetPrivateData(mPlayerID, mName);
        GameInfo.UIMgr.CloseUI(eUI.Watch);
    }

    private void Button_Invite(object vObject)
    {
        GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Add(mPlayerID, mName));
        GameInfo.UIMgr.CloseUI(eUI.Watch);
    }

    /// <summary>
    /// If CheckAskPhoneAuth returns true, nothing else happens. Otherwise the UserInfo UI opens
    /// with a record that holds the local player's ID and the nickname passed in as vObject.
    /// </summary>
    private void Button_Transfer(object vObject)
    {
        if (Const_Common.CheckAskPhoneAuth()) return;

        rAllRecordType inputRecord = default(rAllRecordType);
        inputRecord.PlayerID = GameInfo.RoleMgr.PlayerID;
        inputRecord.NickName = (string)vObject;
        GameInfo.UIMgr.OpenUI(eUI.UserInfo, inputRecord);
        GameInfo.UIMgr.CloseUI(eUI.Watch);
    }
}
