/*
 * Shows a mahjong table-selection panel and turns a server table list into clickable entries.
 * BuildUI loads the panel prefab and attaches the list component that Rcv_TableInfo later fills.
 * Rcv_TableInfo reads the table count and has that component create items, then SetData parses
 * each table record and binds the entries in ascending ID order. Clicking an entry caches that
 * table's bet range, type name and play type in this UI, then sends a TableInfo request carrying
 * the table ID.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using LanmeLor.Memory;

/// <summary>
/// One table's limits and status as parsed from a TableInfo reply; SetData builds one per table and
/// stores it in the matching list entry's Info.
/// </summary>
public struct rTableCheckLimit
{
	public byte		ID;					//桌號
	public byte		TableKind;			//桌種類
	public ushort   LimitLevel;         //桌限制
	public int  	LimitMinCoin;    	//桌限制最低要求
	public int  	LimitMaxCoin;    	//桌限制最高要求
	public int  	MinBetCoin;			//最低下注
	public int 		MaxBetCoin;			//最高下注
	public int		PlayerCount;		//當前人數
    public byte     PlayType;


    /// <summary>
    /// Parameter order differs from the wire order read in SetData, where player count and play
    /// type come second and third but are passed last here.
    /// </summary>
    public rTableCheckLimit(byte vID, byte vTableKind, ushort  vLimitLevel, int  vLimitMinCoin, int  vLimitMaxCoin, 
             int  vMinBetCoin, int  vMaxBetCoin, int  vPlayerCount, byte vPlayType)
	{
		ID = vID;
		TableKind = vTableKind;
		LimitLevel = vLimitLevel;
		LimitMinCoin = vLimitMinCoin;
		LimitMaxCoin = vLimitMaxCoin;
		MinBetCoin = vMinBetCoin;
		MaxBetCoin = vMaxBetCoin;
		PlayerCount = vPlayerCount;
        PlayType = vPlayType;
    }
}

/// <summary>
/// 麻將選單
/// </summary>
public class TUI_MahjongSelect : TUI_Base
{
    /// <summary>
    /// Read-only views for other components; MinBetCoin, MaxBetCoin, GameType and PlayType hold the
    /// values cached by the last entry click and stay at their defaults until one happens.
    /// </summary>
    public GameObject Panel_List { get { return mPanel_List; } }
    public GameObject ItemList { get { return mItemList; } }
    public bool InitFinish { get { return mInitFinish; } }
    public byte PlayType { get { return mPlayType; } }
    public int TableCount { get { return mTableCount; } }
    public int MaxBetCoin { get { return mMaxBetCoin; } }
    public int MinBetCoin { get { return mMinBetCoin; } }
    public string GameType { get { return mGameType; } }
    public List<OUIMahjongSelectInfo> SelectInfo { get { return mSelectInfo; } }

    bool mInitFinish;
    string mGameType = string.Empty;
    List<OUIMahjongSelectInfo> mSelectInfo = new List<OUIMahjongSelectInfo>();

    byte mPlayType;
    int mTableCount;
    int mMaxBetCoin;
    int mMinBetCoin;
    GameObject mPanel_MahjongSelect;
    GameObject mPanel_List;
    GameObject mBtn_Quit;
    GameObject mItemList;    
    OUIMahjongSelect mSelect;
    #region View 外觀

    public TUI_MahjongSelect(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		mPanel_MahjongSelect = null;
		mBtn_Quit = null;
        mItemList = null;
        mPanel_List = null;
        mSelect = null;
	}

    /// <summary>
    /// USER 關閉介面 - 關閉參照
    /// </summary>
    public override void CloseUI()
    {
        mPanel_MahjongSelect = null;
        mBtn_Quit = null;
        mItemList = null;
        mPanel_List = null;
        mSelect = null;
        mSelectInfo = null;
        base.CloseUI();
    }	
	
	/// <summary>
	/// USER 建置介面 - 建置模組并與參照建立關聯
	/// </summary>
	/// <param name="vShell"></param>
	/// <param name="vValue"></param>
	/// <returns></returns>
	public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
	{
		//初始化
		mShell = vShell;

        //如果有傳入參數則為object
        object zValue = vValue;

        // The loading indicator stays up across the asset loads below and is hidden only after
        // depth is set.
        mUIMgr.ShowLoading(mShell, true);

        //資料
        TResObject vObject = new TResObject();

        //建立遮罩
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask(), null);

        //麻雀遊戲選單
        string vBundle = Const_Common.GetLobbyBundle(eBundleKind.None);
        // Waits for the lobby bundle to yield the panel prefab into vObject; a null result skips
        // all child lookups and click wiring, so mSelect stays null.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundle, "Panel_MahjongSelect", vObject, false, true), null);
        mPanel_MahjongSelect = vObject.Obj as GameObject;
        if (mPanel_MahjongSelect != null)
        {
            AddToBone(mPanel_MahjongSelect, "", eBone.Orginal);

            //麻雀遊戲選單-離開按鈕
            mBtn_Quit = FindChild("Panel_MahjongSelect/Panel_Main/Button_Back");

            mItemList = FindChild("Panel_MahjongSelect/Panel_Main/ItemList");

            mPanel_List = FindChild("Panel_MahjongSelect/Panel_Main/Panel_List");
            // Rcv_TableInfo calls CreateItem on this component, so a table list must arrive after
            // BuildUI has reached this point.
            mSelect = mPanel_List.AddComponent<OUIMahjongSelect>();

            OnUIClick(mBtn_Quit, new OnUIClickEvent(Button_Back));

        }

        SetEventMask(mPanel_MahjongSelect);

        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);

        //釋放資料
        vObject.Dispose();
        // Set once loading finishes, whether or not the prefab was found.
        mInitFinish = true;
    }
    #endregion
    #region Logic 邏輯	
    // <summary>
    // 返回
    // </summary>
    // <param name="vObject"></param>
    void Button_Back(object vObject)
	{
        //關閉麻雀選單
        mUIMgr.CloseUI(mUI);
    }

    /// <summary>
    /// vObject is the boxed byte table ID registered in SetData, so the unboxing casts below need
    /// exactly a byte.
    /// </summary>
    void Button_IntoTable(object vObject)
    {
        ByteArrayBuffer zMsg = new ByteArrayBuffer();
        zMsg.WriteByte((byte)vObject);
        byte objCode = (byte)vObject;
        
        // Finds the clicked entry by ID and caches its bets, type name and play type; with no
        // match the earlier cached values remain, and the request is still sent.
        for (int i = 0; i < mSelectInfo.Count; i++)
        {
            if(mSelectInfo[i].ID == (byte)vObject)
            {
                mMinBetCoin = mSelectInfo[i].Info.MinBetCoin;
                mMaxBetCoin = mSelectInfo[i].Info.MaxBetCoin;
                mGameType = mSelectInfo[i].RetureTypeName();
                mPlayType = mSelectInfo[i].GameType;
                break;
            }
        }
        
        GameInfo.NetMgr.SendMessage((byte)EKEngineGame.GameKind, (byte)eCS_Mahjong.TableInfo, zMsg);
    }

    public void Rcv_TableInfo(ByteArrayBuffer vMsg)
    {
        // Reply layout: one leading byte, a table-count byte, then mTableCount records that
        // SetData reads.
        byte objCode = vMsg.ReadByte();
        byte tableCount = vMsg.ReadByte();
        mTableCount = tableCount;
        // Items are created before SetData, which writes into mSelectInfo by index up to
        // mTableCount - 1.
        mSelect.CreateItem();
        SetData(vMsg);
        
    }

    void SetData(ByteArrayBuffer vMsg)
    {
        // Fields are read in the order the sender writes them; any change on one side shifts every
        // later field and record.
        rTableCheckLimit[] zTableCheckLimit = new rTableCheckLimit[mTableCount];
        for(int i = 0; i < mTableCount; i++)
        {
            byte ID = vMsg.ReadByte();
            int PlayerCount = vMsg.ReadInt();
            byte play = vMsg.ReadByte();
            byte TableKind = vMsg.ReadByte();
            ushort LimitKind = vMsg.ReadUShort();
            int LimitMinCoin = vMsg.ReadInt();
            int LimitMaxCoin = vMsg.ReadInt();
            int MinBetCoin = vMsg.ReadInt();
            int MaxBetCoin = vMsg.ReadInt();
            zTableCheckLimit[i]= new rTableCheckLimit(ID, TableKind, LimitKind, LimitMinCoin, LimitMaxCoin, MinBetCoin, MaxBetCoin, PlayerCount, play);
            
        }

        // Binds records to slots in ascending ID starting at 1, so slot j takes the record whose
        // ID is j + 1. For IDs received as 3, 1, 2, slot 0 gets ID 1, slot 1 gets ID 2 and slot 2
        // gets ID 3. If the next expected ID is absent, WitchKind stops advancing and the
        // remaining slots keep their previous contents.
        byte WitchKind = 1;
        for (int j = 0; j < mTableCount; j++)
        {
            for (int i = 0;i< mTableCount; i++)
            {
                if (zTableCheckLimit[i].ID == WitchKind)
                {
                    mSelectInfo[j].ID = zTableCheckLimit[i].ID;
                    mSelectInfo[j].PeopleCount = zTableCheckLimit[i].PlayerCount;
                    mSelectInfo[j].PlayType = zTableCheckLimit[i].PlayType;
                    mSelectInfo[j].Info = zTableCheckLimit[i];

                    // Registers the click with the entry's byte ID as payload, which
                    // Button_IntoTable unboxes.
                    OnUIClick(mSelectInfo[j].gameObject, new OnUIClickEvent(Button_IntoTable), mSelectInfo[j].ID);
                    WitchKind++;
                    break;
                }

            }
           
        }
           
    }




    #endregion
}
