using LanmeLor.Memory;
using UnityEngine;

/// <summary>
/// One table of the horse race room list: shows its number, bet range, level and players, and a
/// click joins it (group 40, sub 1 with the table id, answered by Rcv_040_001).
/// </summary>
public class OUIHorseRaceSelectInfo : MonoBehaviour
{
    private int mIndex;
    private byte mTableID;
    private int mMinBet;
    private int mMaxBet;
    private int mLimitMaxBet;
    private ushort mLV;
    private byte mPeopleCount;

    private UILabel mLbl_TableID;
    private UILabel mLbl_MinBet;
    private UILabel mLbl_MaxBet;
    private UILabel mLbl_LV;
    private UILabel mLbl_PeopleCount;

    public int Index { get { return mIndex; } }
    public byte TableID { get { return mTableID; } set { mTableID = value; mLbl_TableID.text = value.ToString("000"); } }
    public int MinBet { get { return mMinBet; } set { mMinBet = value; mLbl_MinBet.text = value.ToString(); } }
    public int MaxBet { get { return mMaxBet; } set { mMaxBet = value; mLbl_MaxBet.text = value.ToString(); } }
    public int LimitMaxBet { get { return mLimitMaxBet; } set { mLimitMaxBet = value; } }
    public ushort LV { get { return mLV; } set { mLV = value; mLbl_LV.text = value.ToString(); } }
    public byte PeopleCount { get { return mPeopleCount; } set { mPeopleCount = value; mLbl_PeopleCount.text = value.ToString(); } }

    /// <summary>
    /// Finds the slot's labels and makes the slot join its table when clicked.
    /// </summary>
    public void Init(int vIndex)
    {
        mIndex = vIndex;
        mLbl_TableID = transform.Find("TableID").GetComponent<UILabel>();
        mLbl_MinBet = transform.Find("MinBet").GetComponent<UILabel>();
        mLbl_MaxBet = transform.Find("MaxBet").GetComponent<UILabel>();
        mLbl_LV = transform.Find("LV").GetComponent<UILabel>();
        mLbl_PeopleCount = transform.Find("PeopleCount").GetComponent<UILabel>();

        TUI_Base vUI = GameInfo.UIMgr.GetUI(eUI.HorseRaceSelect);
        if (vUI != null)
        {
            vUI.OnUIClick(gameObject, Button_IntoTable, null);
        }
    }

    private void Button_IntoTable(object vObject)
    {
        if (!GameInfo.RoleMgr.IsLogin || mTableID == 0)
        {
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(mTableID);
        GameInfo.NetMgr.SendMessage((byte)eCGSocketMessage.eCGSocketMessage_Table_Horse, (byte)eHORSE_GAME_SEND.eHorse_TableIn, vMsg);
    }
}
