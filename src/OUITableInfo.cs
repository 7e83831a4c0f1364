using LanmeLor.Memory;
using UnityEngine;

/// <summary>
/// One item of the slot table list: a block of UnitCount tables (TBaseInfo, the game's own info
/// class), one slot each under the children "0", "1", … of the item. A slot shows the table number
/// and its state (free, used, kept); padding entries (TableID 0) are hidden. Tapping a slot selects
/// the table: the select screen shows its data, the enter button is set by its state, and pressing
/// it asks to sit at the table (14/5 with game type, reg id and table id, answered by EnterSlot;
/// Myth asks on its own group, 27/1 with reg id and table id, answered by EnterSlot_2).
/// </summary>
public class OUITableInfo : OUIBaseInfo
{
    private TBaseInfo[] mInfoAry;       // 這一塊的檯資料
    private bool mIsSelect;             // 這一塊含有被選擇的檯
    private GameObject[] mSlot;         // 檯位置
    private UILabel[] mNumber;          // 檯號
    private UISprite[] mStatus;         // 狀態
    private GameObject[] mMark;         // 選擇框
    private TBaseInfo mTable;           // 被選擇的檯

    public TBaseInfo[] InfoAry
    {
        get { return mInfoAry; }
        set { SetInfoAry(value); }
    }

    public bool IsSelect
    {
        get { return mIsSelect; }
        set { SetIsSelect(value); }
    }

    private TUI_Select UI
    {
        get { return (TUI_Select)mUI; }
    }

    private OUITableList TableList
    {
        get { return (OUITableList)List; }
    }

    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.Select);
        int vCount = UI.TableList.UnitCount;
        mSlot = new GameObject[vCount];
        mNumber = new UILabel[vCount];
        mStatus = new UISprite[vCount];
        mMark = new GameObject[vCount];
        for (int i = 0; i < vCount; i++)
        {
            mSlot[i] = transform.Find(i.ToString()).gameObject;
            mNumber[i] = mSlot[i].transform.Find("Number").GetComponent<UILabel>();
            mStatus[i] = mSlot[i].transform.Find("Status").GetComponent<UISprite>();
            mMark[i] = mSlot[i].transform.Find("Select").gameObject;
            mMark[i].SetActive(false);
            mUI.OnUIClick(mSlot[i], Button_Table, i);
        }
    }

    private void SetInfoAry(TBaseInfo[] vInfoAry)
    {
        mInfoAry = vInfoAry;
        if (mSlot == null)
            return;

        for (int i = 0; i < mSlot.Length; i++)
        {
            TBaseInfo vInfo = (vInfoAry != null && i < vInfoAry.Length) ? vInfoAry[i] : null;
            if (vInfo == null || vInfo.TableID == 0)
            {
                mSlot[i].SetActive(false);
                continue;
            }
            mSlot[i].SetActive(true);
            mNumber[i].text = vInfo.TableID.ToString();
            mStatus[i].spriteName = GetStatusSprite(vInfo.Status);
            mMark[i].SetActive(mIsSelect && vInfo.TableID == TableList.SelectTableID);
        }
    }

    private void SetIsSelect(bool vIsSelect)
    {
        mIsSelect = vIsSelect;
        SetInfoAry(mInfoAry);
    }

    /// <summary>
    /// Shows the table that the list remembers (SelectTableID) when this item holds it, else the
    /// table in slot vSlot, and selects this item.
    /// </summary>
    public void DoShowConfirm(int vSlot)
    {
        if (mInfoAry == null)
            return;

        int vFind = -1;
        for (int i = 0; i < mInfoAry.Length; i++)
        {
            if (mInfoAry[i] != null && mInfoAry[i].TableID != 0 && mInfoAry[i].TableID == TableList.SelectTableID)
            {
                vFind = i;
                break;
            }
        }
        if (vFind < 0)
            vFind = vSlot;
        if (vFind < 0 || vFind >= mInfoAry.Length || mInfoAry[vFind] == null || mInfoAry[vFind].TableID == 0)
            return;

        mTable = mInfoAry[vFind];
        TableList.SelectTableID = mTable.TableID;
        TableList.Selected = this;
        ShowTable(mTable);
    }

    private void Button_Table(object vObject)
    {
        int vSlot = (int)vObject;
        if (mInfoAry == null || vSlot >= mInfoAry.Length || mInfoAry[vSlot] == null)
            return;

        TableList.SelectTableID = mInfoAry[vSlot].TableID;
        DoShowConfirm(vSlot);
    }

    /// <summary>
    /// Fills the select screen's info panel with the table: its number, who sits there, and the
    /// figures that the game's titles name (the round and the counts its info carries).
    /// </summary>
    private void ShowTable(TBaseInfo vInfo)
    {
        UI.TableID = vInfo.TableID;
        UI.ID.text = vInfo.PlayerID > 0 ? vInfo.PlayerID.ToString() : "-";
        string vName = vInfo.NickName;
        UI.Name.text = string.IsNullOrEmpty(vName) ? "-" : vName;
        UI.Value1.text = vInfo.TableID.ToString();
        UI.Value2.text = "-";
        UI.Value3.text = "-";
        UI.Value4.text = "-";

        if (vInfo is THeroInfo)
        {
            rHeroInOut vData = ((THeroInfo)vInfo).HeroYube.HeroInOut;
            SetValues(vData.Cycle, vData.SB, vData.BB);
        }
        else if (vInfo is TGibowInfo)
        {
            SetValues(((TGibowInfo)vInfo).GibowYube.Cycle);
        }
        else if (vInfo is TFruitInfo)
        {
            SetValues(((TFruitInfo)vInfo).DiamondYube.Cycle);
        }
        else if (vInfo is TOceanInfo)
        {
            SetValues(((TOceanInfo)vInfo).OceanInOut.Cycle);
        }
        else if (vInfo is TFlowerInfo)
        {
            rFlowerInOut vData = ((TFlowerInfo)vInfo).FlowerInOut;
            SetValues(vData.Cycle, vData.BB, vData.RB);
            UI.SetSlotRecordData(vData.Cycle, vData.PrizeRecord);
        }
        else if (vInfo is TJokerInfo)
        {
            rJokerInOut vData = ((TJokerInfo)vInfo).JokerInOut;
            SetValues(vData.Cycle, vData.BB, vData.RB);
            UI.SetSlotRecordData(vData.Cycle, vData.PrizeRecord);
        }
        else if (vInfo is TMowCowInfo)
        {
            rMowCowInOut vData = ((TMowCowInfo)vInfo).MowCowInOut;
            SetValues(vData.Cycle, vData.BB, vData.RB);
            UI.SetSlotRecordData(vData.Cycle, vData.PrizeRecord);
        }
        else if (vInfo is TMythInfo)
        {
            TMythInfo vData = (TMythInfo)vInfo;
            SetValues(vData.TotalCycle, vData.FreeGame);
        }
        else if (vInfo is TJumboInfo)
        {
            rJumboInOut vData = ((TJumboInfo)vInfo).JumboInOut;
            UI.Value2.text = vData.Cycle[0].ToString();
            UI.Value3.text = vData.Cycle[1].ToString();
            UI.Value4.text = vData.Cycle[2].ToString();
            UI.Value5.text = vData.Cycle[3].ToString();
        }

        UI.SetEnterButton(vInfo.Status, vInfo.PlayerID);
        UI.OnUIClick("Panel_Select/Panel_Main/Info/Button_Enter", Button_Enter, vInfo.TableID);
    }

    private void SetValues(int vValue2, int vValue3 = -1, int vValue4 = -1)
    {
        UI.Value2.text = vValue2.ToString();
        if (vValue3 >= 0)
            UI.Value3.text = vValue3.ToString();
        if (vValue4 >= 0)
            UI.Value4.text = vValue4.ToString();
    }

    private void Button_Enter(object vObject)
    {
        if (!GameInfo.RoleMgr.IsLogin || mTable == null)
            return;

        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        if (UI.GameType == Const_Game.MYTH_SLOTGAME)
        {
            vMsg.WriteByte((byte)UI.RegID);
            vMsg.WriteByte((byte)mTable.TableID);
            GameInfo.NetMgr.SendMessage((byte)eProList.AIM, (byte)eClientEvent.REQ_ISLAND_COUNTRY_TABLE_JOIN, vMsg);
        }
        else
        {
            // The room is the table's own: the select screen keeps no room for these games.
            vMsg.WriteByte((byte)UI.GameType);
            vMsg.WriteUShort(mTable.RegID);
            vMsg.WriteUShort(mTable.TableID);
            GameInfo.NetMgr.SendMessage(14, 5, vMsg);
        }
    }

    private string GetStatusSprite(byte vStatus)
    {
        switch ((eSlotStatus)vStatus)
        {
            case eSlotStatus.USED:
                return "Table_Used";
            case eSlotStatus.SAVED:
                return "Table_Saved";
            default:
                return "Table_None";
        }
    }
}
