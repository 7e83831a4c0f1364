/*
 * Builds the scratch-card selection screen from a server message and turns the player's pick into
 * a purchase request. BuildUI loads the panel bundle, GetScratchInfo reads and sorts the sale
 * entries, rows of the local Data_Scratch table that match a sale entry are copied into mData, and
 * SetCardList fills nine slots per page, binding each to EnterScratch with its mData index.
 * EnterScratch and CloseDataInfo open a buy dialog whose confirm, cancel and record callbacks lead
 * back into this class. mCardInfo, mData and mCardIndex are shared by every handler, so
 * GetScratchInfo must run before mData is filled and before any slot is clicked.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using LanmeLor.Memory;

public class TUI_ScratchSelect : TUI_Base
{
    
    /// <summary>
    /// Slots per page; SetCardList walks child items named 01 to 09 under each page.
    /// </summary>
    private const int mScratchCount = 9;
    /// <summary>
    /// Holds an index into mData, not a card ID; it is set by EnterScratch and read by
    /// Button_Confirm, ControlRecord, CloseDataInfo and LoadPrizeRecord.
    /// </summary>
    private int mCardIndex;         //控制是刮開哪一張卡
    /// <summary>
    /// Number of sale entries read by GetScratchInfo; it bounds the scan in CheckNeedAdd and sizes
    /// mData.
    /// </summary>
    private ushort mCount;
    
    private GameObject mPanel_Scratchtelect;
    private GameObject mPanel_Main;         //主要面板
    private GameObject mPanel_List;         //卡帶位置
    private GameObject mBtn_Exit;           //退出按鈕
    private GameObject mItem;               //選擇刮卡元件
    /// <summary>
    /// Sale entries from the server message, ordered by CardType ascending once GetScratchInfo has
    /// run.
    /// </summary>
    rLuckyCardSaleInfoType[] mCardInfo;
    private OUIScratchSelect mScratchSelect;      //選擇刮卡的方法互叫類別
    private ByteArrayBuffer mMsg;
    
    public ByteArrayBuffer Msg {

        set {

            this.mMsg = value;
        }
        get {
            return mMsg;
        }
    }
    /// <summary>
    /// Set by Button_Confirm to the sale entry of the card being bought, or to a default entry when
    /// no entry has that card type.
    /// </summary>
    rLuckyCardSaleInfoType mInfo;
    public rLuckyCardSaleInfoType Info {

        set {

            this.mInfo = value;
        }
        get {
            return this.mInfo;
        }

    }
    public ushort Count {

        get {
            return mCount;
        }
    }
    rScratch[] mData;       //資料檔
    
    /// <summary>
    /// Filled by LoadPrizeRecord; CloseUI clears it and sets it to null, so LoadPrizeRecord can
    /// only run before CloseUI.
    /// </summary>
    List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();
    public TUI_ScratchSelect(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) :
        base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {

        this.mPanel_Scratchtelect = null;
        this.mPanel_Main = null;
        this.mPanel_List = null;
        this.mBtn_Exit = null;
        this.mItem = null;
        this.mScratchSelect = null;

    }
    /// <summary>
    /// Drops the panel references and the prize list before the base class closes the UI.
    /// </summary>
    public override void CloseUI()
    {
        this.mPanel_Scratchtelect = null;
        this.mPanel_Main = null;
        this.mPanel_List = null;
        this.mBtn_Exit = null;
        this.mPrizeList.Clear();
        this.mPrizeList.TrimExcess();
        this.mPrizeList = null;
        this.mItem = null;
        this.mScratchSelect = null;
        base.CloseUI();
    }
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        this.mShell = vShell;
        // The generic value must be a ByteArrayBuffer; the cast through object lets the generic T
        // convert, and any other type throws InvalidCastException.
        ByteArrayBuffer vCardInfo = (ByteArrayBuffer)(object)vValue;
        mUIMgr.ShowLoading(mShell, true);
        {
            TResObject vObject = new TResObject();
            yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());
            string par001 = Const_Common.GetLobbyBundle(eBundleKind.None);
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(par001, "Panel_ScratchSelect", vObject, false, true));
            mPanel_Scratchtelect = vObject.Obj as GameObject;
            if (mPanel_Scratchtelect != null)
            {

                AddToBone(mPanel_Scratchtelect, "", eBone.Orginal);
                mPanel_Main = FindChild("Panel_ScratchSelect/Panel_Main");
                mPanel_List = FindChild("Panel_ScratchSelect/Panel_Main/Panel_List");
                mBtn_Exit = FindChild("Panel_ScratchSelect/Panel_Main/Button_Back");
                // Must run before the mData fill below, which relies on mCount and mCardInfo set
                // here.
                GetScratchInfo(vCardInfo);               //取到玩家可买卡的资讯。

                mItem = FindChild("Panel_ScratchSelect/Panel_Main/ItemList" + GameInfo.RoleMgr.LanguageString);
                // Item has to be assigned before CreatItem builds the pages; SetCardList later
                // reads PageCount from this component.
                mScratchSelect = mPanel_List.AddComponent<OUIScratchSelect>();
                mScratchSelect.Item = mItem;
                mScratchSelect.CreatItem(mPanel_List);
                mScratchSelect.DeleteObj();

            }
            OnUIClick(mBtn_Exit, Exit, null);
            SetEventMask(mPanel_Scratchtelect);
            SetDepth(mShell);
            mUIMgr.HideLoading(mShell);

            vObject.Dispose();
        }
        // mData is sized by the number of cards on sale and filled in table order, packing the
        // matching rows from slot 0; slots left unfilled stay default entries with null fields.
        mData = new rScratch[mCount];       //个数按所有可买的张数取出，再从中挑出需要的卡片。
        {
            rScratch vData;
            int vIndex = 0;
            // Example: table rows with IDs 1 to 5 and sale types {2, 4} give mCount 2 and mData
            // holding rows 2 and 4 in that order.
            for (int i = 0; i < GameInfo.DataMgr.Data_Scratch.GetCount(); i++)
            {
                vData = GameInfo.DataMgr.Data_Scratch.GetDataByIndex(i);
                if (CheckNeedAdd(vData.ID))               //检查需要的卡,判断是否符合在指定的ID。
                {

                    // Matching rows are packed in table order, so the slot does not depend on the
                    // table row.
                    mData[vIndex++] = vData;
                }
            }
        }
        SetCardList();    //入口
    }

    //检查数据内需要的ID在Info是否有对应的卡
    private bool CheckNeedAdd(int vID)
    {
        // Linear scan over the sale entries; a table ID matches if any entry has that CardType.
        for (int i = 0; i < this.mCount; i++)
        {
            if (vID == mCardInfo[i].CardType)       //获取要对应在数据文件的ID
            {
                return true;
            }
        }
        return false;
    }
    //进入到刮卡动画
    private void EnterScratch(object vObject)
    {
        // vObject is the boxed int that SetCardList registered with OnUIClick for this slot.
        this.mCardIndex = (int)vObject;                  //这里是可卖卡的index。
        // A card that is missing from the sale list or has LastCount 0 or less shows the
        // LuckyCardError[3] bubble and opens no dialog.
        if (!CheckCardCount(mData[mCardIndex].ID))
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Scratch.LuckyCardError[3]), "[FFFF00]", 1f);
            return;
        }
        GameInfo.UIMgr.OpenUI<rUI_BuyMsg>(eUI.BuyMsg, new rUI_BuyMsg(Const_Common.GetDataString(50851),
            GetCradComment(mData[mCardIndex].ID), 0,
            Button_Confirm, Button_Cancel, ControlRecord,
            Const_Common.GetDataString(50852), Const_Common.GetDataString(50853), Const_Common.GetDataString(50854),false));
    }

    private void GetScratchInfo(ByteArrayBuffer vMsg)
    {
        
        // Wire layout: a ushort count, then per entry ushort CardType, ushort CardNumber, int
        // Price, int LastCount, ushort UserLevel, ushort UserVip, int BigLotteryMoney; the reads
        // must keep this order.
        ushort vCount = vMsg.ReadUShort();
        this.mCount = vCount;
        this.mCardInfo = new rLuckyCardSaleInfoType[vCount];
        for (int i = 0; i < vCount; i++)
        {
            mCardInfo[i].CardType = vMsg.ReadUShort();
            mCardInfo[i].CardNumber = vMsg.ReadUShort();
            mCardInfo[i].Price = vMsg.ReadInt();
            mCardInfo[i].LastCount = vMsg.ReadInt();
            mCardInfo[i].UserLevel = vMsg.ReadUShort();
            mCardInfo[i].UserVip = vMsg.ReadUShort();
            mCardInfo[i].BigLotteryMoney = vMsg.ReadInt();
        }
        //将刮卡详细排序
        rLuckyCardSaleInfoType temp = new rLuckyCardSaleInfoType();
        // Each i is compared with every j and swapped when its type is smaller, which leaves the
        // array ascending; example [3,1,2]: i=1 swaps with j=0 giving [1,3,2], then i=2 swaps with
        // j=1 giving [1,2,3].
        for (int i = 0; i < vCount; i++)
        {

            for (int j = 0; j < vCount; j++)
            {

                if (j != i && mCardInfo[i].CardType < mCardInfo[j].CardType)
                {
                    temp = mCardInfo[i];
                    mCardInfo[i] = mCardInfo[j];
                    mCardInfo[j] = temp;
                }
            }
        }
    }
    //退出
    private void Exit(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.ScratchSelect);
        GameInfo.UIMgr.OpenUI(eUI.Lobby);
    }
    //确认购买回传封包
    private void Button_Confirm(object vObject)
    {
        // Uses the card chosen in EnterScratch, which stays in mCardIndex while the dialog is
        // open.
        int CardID = mData[mCardIndex].ID;
        this.mInfo = GetSaleInfo(CardID);                //取卡片价格

        // A price of 0 sends nothing; this also covers a card type absent from mCardInfo, since
        // GetSaleInfo then returns a default entry.
        if (mInfo.Price == 0)                 //这里为了测试，可能一张卡的价格设定为0；也避免会错，设定为0却能进入。
            return;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteUShort((ushort)CardID);
        vMsg.WriteUShort(GetCardNumber(CardID));
        // The payload is two ushorts: the card type, then the CardNumber of its sale entry.
        GameInfo.NetMgr.SendMessage((byte)25, (byte)2, vMsg);
    }
    //取到卡片售价。
    private rLuckyCardSaleInfoType GetSaleInfo(int vID)
    {
        rLuckyCardSaleInfoType Info = new rLuckyCardSaleInfoType();
        // No break, so when several entries share a card type the last one wins.
        for (int i = 0; i < mCardInfo.Length; i++)
        {
            if (mCardInfo[i].CardType == vID)
            {

                Info = mCardInfo[i];
            }
        }
        return Info;
    }
    //取到资料库里的编号对应的卡片类型。
    private ushort GetCardNumber(int vID)
    {
        // Stays 0 when no sale entry has the card type; otherwise the first match is returned.
        ushort vNumber = 0;
        for (int i = 0; i < mCardInfo.Length; i++)
        {
            if (vID == mCardInfo[i].CardType)
            {
                vNumber = mCardInfo[i].CardNumber;
                break;
            }
        }
        return vNumber;
    }
    //取消返回事件
    private void Button_Cancel(object vObject)
    {

        GameInfo.UIMgr.CloseUI(eUI.BuyMsg);

    }
    //封包回传可能错误
    public void ErrorMsg(byte vError)
    {

        // vError indexes LuckyCardError directly, so a code outside that array throws
        // IndexOutOfRangeException.
        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Scratch.LuckyCardError[vError]), "[FFFF00]", 1f);
    }

    public void LoadPrizeRecord()
    {
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Scratch/Save/";
        string vFileName = string.Format("PrizeRecord{0}.txt", mCardIndex);
        // Index 0 uses a file name keyed by the player ID instead of the numbered PrizeRecord
        // file.
        if (mCardIndex == 0)
        {
            vFileName = GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords.txt";
        }
        byte[] data = Tools.Load(vPath, vFileName, 0, false);
        // A missing or unreadable file leaves the prize list unchanged.
        if (data == null) return;


        rSlotPrizeRecord[] records = Tools.DeserializeObject<rSlotPrizeRecord[]>(
            System.Text.Encoding.UTF8.GetString(data));

        // Records are appended, so calling this twice adds the same records again.
        for (int i = 0; i < records.Length; i++)
        {
            mPrizeList.Add(records[i]);
        }
    }
    //點選中獎記錄
    private void ControlRecord(object vObject)
    {
        string vCardType = mData[mCardIndex].ID.ToString();
        // Card ID 1 is passed to the record view as an empty string; every other ID is passed as
        // its number.
        if (vCardType == "1")
            vCardType = "";
        GameInfo.UIMgr.CloseUI(eUI.BuyMsg);
        GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(14, this.CloseDataInfo, vCardType));
    }
    //關閉卡片中獎記錄
    private void CloseDataInfo(object vObject)
    {

        // The buy dialog is reopened with the same arguments as in EnterScratch before the record
        // view closes, returning the player to the same card.
        GameInfo.UIMgr.OpenUI<rUI_BuyMsg>(eUI.BuyMsg, new rUI_BuyMsg(Const_Common.GetDataString(50851),
            GetCradComment(mData[mCardIndex].ID), 0,
            Button_Confirm, Button_Cancel, ControlRecord,
            Const_Common.GetDataString(50852), Const_Common.GetDataString(50853), Const_Common.GetDataString(50854), false));
        GameInfo.UIMgr.CloseUI(eUI.SlotDataInfo);
    }
    //加入选择刮卡前9页
    private void SetCardList()
    {
        // vDataCount counts down as slots fill, so slots take mData from the end: with 3 entries,
        // slot 01 gets mData[2], 02 gets mData[1], 03 gets mData[0], and 04 onwards are blanked.
        int vDataCount = GetDataCount();
        string vData = string.Empty;
        string vItem = string.Empty;
        for (int j = 0; j < mScratchSelect.PageCount; j++)
        {
            for (int i = 1; i <= mScratchCount; i++)
            {
                vItem = "0" + i.ToString();
                // Index 0 is never checked for a null name here; only indexes above 0 are.
                if (vDataCount - 1 > 0)
                {
                    if (vDataCount - 1 >= mData.Length)
                        continue;

                    // An entry without a name is skipped by decrementing, while this slot is left
                    // as it was and the next slot takes the next entry.
                    if (mData[vDataCount - 1].CardName == null)
                    {
                        vDataCount--;
                        continue;
                    }

                }
                // After the entries run out, each remaining slot hides its label and lowers its
                // background to y = -20.
                if (vDataCount <= 0)
                {

                    FindChild("Panel_ScratchSelect/Panel_Main/Panel_List/" + j.ToString() + "/" + vItem + "/Label").SetActive(false);
                    FindChild("Panel_ScratchSelect/Panel_Main/Panel_List/" + j.ToString() + "/" + vItem + "/Background").transform.localPosition
                        = new Vector3(0, -20, 0);
                }
                else
                {

                    FindChild("Panel_ScratchSelect/Panel_Main/Panel_List/" + j.ToString() + "/" + vItem + "/Background").GetComponent<UISprite>().spriteName =
                        "Scratch" + mData[vDataCount - 1].ID + GameInfo.RoleMgr.LanguageString;  //决定点选卡片的编号
                    
                    // A sold-out card keeps its picture but its label shows text 50855 in red.
                    if (!CheckCardCount(mData[vDataCount - 1].ID))
                    {
                        FindChild("Panel_ScratchSelect/Panel_Main/Panel_List/" + j.ToString() + "/" + vItem + "/Label").GetComponent<UILabel>().text =
                            Const_Common.GetDataString(50855);
                        FindChild("Panel_ScratchSelect/Panel_Main/Panel_List/" + j.ToString() + "/" + vItem + "/Label").GetComponent<UILabel>().color =
                           Color.red;
                    }
                    else
                    {

                        FindChild("Panel_ScratchSelect/Panel_Main/Panel_List/" + j.ToString() + "/" + vItem + "/Label").GetComponent<UILabel>().text =
                            Const_Common.GetDataGameString(GetCardName(mData[vDataCount - 1].ID));
                    }
                    // Filled slots get a fixed 159 by 109 background size.
                    FindChild("Panel_ScratchSelect/Panel_Main/Panel_List/" + j.ToString() + "/" + vItem + "/Background").GetComponent<UISprite>().height = 109;
                    FindChild("Panel_ScratchSelect/Panel_Main/Panel_List/" + j.ToString() + "/" + vItem + "/Background").GetComponent<UISprite>().width = 159;
                    // The bound value is the mData index, which EnterScratch stores in mCardIndex.
                    OnUIClick("Panel_ScratchSelect/Panel_Main/Panel_List/" + j.ToString() + "/" + vItem, EnterScratch, vDataCount - 1);


                }
                // Counting down here moves each later slot one entry toward the start of mData.
                vDataCount--;
            }

        }
    }
    //取到卡片名称
    private String GetCardName(int vCardType)
    {
        String vName = string.Empty;
        // First entry with the ID wins; empty string if none matches.
        for (int i = 0; i < mData.Length; i++)
        {
            if (mData[i].ID == vCardType)
            {
                vName = mData[i].CardName;
                break;
            }
        }
        return vName;
    }
    //取到卡片贩售说明。
    private string GetCradComment(int vCradType)
    {
        string vComment = string.Empty;
        // Returns the LotteryCommnet text of the first matching entry, empty if none, as the body
        // of the buy dialog.
        for (int i = 0; i < mData.Length; i++)
        {
            if (mData[i].ID == vCradType)
            {
                vComment = mData[i].LotteryCommnet;
                break;
            }
        }
        return vComment;
    }
    //检查数据可用的数量
    private int GetDataCount()
    {
        int vCount = 0;
        for (int i = 0; i < this.mData.Length; i++)
        {

            // Filled entries have a non-null Comment; unfilled default slots do not, so this is
            // the number of matched table rows.
            if (this.mData[i].Comment != null)
            {
                vCount++;
            }
        }
        return vCount;
    }

    //取回的卡片检查数量
    private bool CheckCardCount(int vCardIndex)
    {
        for (int i = 0; i < mCardInfo.Length; i++)
        {
            // True only if an entry with this card type has LastCount above 0; the parameter is
            // compared with CardType, not used as an index.
            if (mCardInfo[i].CardType == vCardIndex && mCardInfo[i].LastCount > 0)
            {
                return true;
            }
        }
        return false;
    }

}
