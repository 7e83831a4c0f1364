/*
 * Keeps the logged-in player's client-side state and keeps it in step with server messages and
 * whichever UI screens are open. Server pushes reach Update_Role. It decompresses the buffer,
 * reads a ushort field code, and writes into the base record (mBase) or the other-data record
 * (mOD). Achievement counters are routed to Update_EffortValue, and items go through Update_Obj
 * and Update_LimitedTimeObj. Many property setters also refresh open screens, so setting a
 * property and writing mBase directly are not equivalent. The constructor must run first, because
 * it registers the instance in GameInfo.RoleMgr, which several methods here read back.
 */
using LanmeLor.Memory;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TRoleMgr
{
    private MonoBehaviour mMono;
    /// <summary>
    /// Server address, which defaults to the loopback address until something assigns IP.
    /// </summary>
    private string mIP = "127.0.0.1";
    private string mAccount = string.Empty;
    private string mPassword = string.Empty;
    private string mWebIP = string.Empty;
    private bool mIsLogin = false;
    private eLoginType mLoginType;
    private int mGameKind = 0;
    /// <summary>
    /// Backing value for GiftCount. Its setter also pushes the value to the top bar of the Common
    /// UI.
    /// </summary>
    private int mGiftCount = 0;
    private bool mIsFirstLogin = false;
    private bool mIsLoginInGame = true;
    private string mRegistrationId = string.Empty;
    private ushort mGetGiftItemID = 0;
    /// <summary>
    /// Selects which money the Common UI shows: 3 shows SMoney, and any other value shows GMoney. A
    /// value of 1 also turns on the top bar's back-to-table control.
    /// </summary>
    private byte mShowGameKind = 0;
    /// <summary>
    /// Last activity cycle received. SetActCycle forwards it to the FlowerSlot and JokerSlot
    /// screens whenever they are open.
    /// </summary>
    private int mActLimitedCycle = 0;
    private string mLanguageString = string.Empty;
    private bool mIsAskPhoneAuth;
    /// <summary>
    /// Set only through SetMasterName, together with mOD.MasterID.
    /// </summary>
    private string mMasterName = string.Empty;
    private bool mResetData = false;
    /// <summary>
    /// Stays null until SportSaveData is assigned. ClearSportSaveData checks for null before
    /// clearing it.
    /// </summary>
    private rSportSaveData mSportSaveData = null;
    /// <summary>
    /// Created lazily by SetPhoneData, which copies fields into this instance instead of keeping
    /// the caller's object.
    /// </summary>
    private rPhoneAuthData mPhoneAuthData = null;
    /// <summary>
    /// Allocated with 13 entries the first time field code 18 arrives, then refilled in place on
    /// each later message.
    /// </summary>
    private rSaveTable[] mSaveTable;
    /// <summary>
    /// Names only, in insertion order. AddKeeperName does not check for duplicates, so the same
    /// name can appear twice.
    /// </summary>
    private List<string> mKeeperName_List = new List<string>();
    private bool mIsInputBoxPassword = false;
    private string mBoxPassword = string.Empty;
    private int mBoxMoney = 0;
    /// <summary>
    /// Base player record. Field code 1 can replace it wholesale from JSON, and most of the public
    /// properties read through it.
    /// </summary>
    private TManBaseType mBase;
    /// <summary>
    /// Secondary player record (effort counters, properties, marks). It is replaced with a fresh
    /// empty instance whenever a full base record arrives.
    /// </summary>
    private TManOtherType mOD;
    private DateTime mPlayerLoginTime;

    public bool mShowStringNum;

    #region Property
    public TManBaseType Base { get { return mBase; } }
    public TManOtherType OD { get { return mOD; } }
    public bool IsLogin { get { return mIsLogin; } set { mIsLogin = value; } }
    public string IP { get { return mIP; } set { mIP = value; } }
    public string Account { get { return mAccount; } set { mAccount = value; } }
    public string Password { get { return mPassword; } set { mPassword = value; } }
    public string WebIP { get { return mWebIP; } set { mWebIP = value; } }
    public eLoginType LoginType { get { return mLoginType; } set { mLoginType = value; } }
    public int GameKind { get { return mGameKind; } set { mGameKind = value; } }
    /// <summary>
    /// The setter goes through SetGiftCount, so assigning the property also refreshes the top bar.
    /// </summary>
    public int GiftCount { get { return mGiftCount; } set { SetGiftCount(value); } }
    public int PlayerID { get { return mBase.PlayerID; } }
    public int ManID { get { return mBase.ManID; } }
    /// <summary>
    /// The setter goes through SetNickName, which also refreshes the UserInfo and Common screens
    /// and locks the name from further change.
    /// </summary>
    public string NickName { get { return (string)mBase.NickName; } set { SetNickName(value); } }
    public ushort HeadID { get { return mBase.HeadID; } }
    public string FBID { get { return (string)mBase.FBID; } set { SetFBID(value); } }
    /// <summary>
    /// The setter updates the Common UI money display, choosing SMoney or GMoney by ShowGameKind.
    /// </summary>
    public int GMoney { get { return mBase.GMoney; } set { SetGMoney(value); } }
    public int SMoney { get { return mBase.SMoney; } }

    /// <summary>
    /// 真+假
    /// </summary>
    public int Diamond
    {
        get
        {
            // Both parts are uint and are added as uint before the cast to int.
            return (int)(mBase.MoneyPoint.Real + mBase.MoneyPoint.Fake);
        }
    }

    public uint EXP { get { return mBase.EXP; } set { mBase.EXP = value; } }
    /// <summary>
    /// Looked up from the level table at LV + 1 on every read, so it follows LV changes
    /// immediately.
    /// </summary>
    public int NextLevelExp { get { return GetNextLevelExp(); } }
    /// <summary>
    /// The setter goes through SetBaseLV, which can trigger the phone-authentication prompt when
    /// the level crosses 6.
    /// </summary>
    public ushort LV { get { return mBase.LV; } set { SetBaseLV(value); } }
    public byte VIPLevel { get { return mBase.VIPLevel; } }
    /// <summary>
    /// Assigning this runs SetShowMoneyTime, which also starts the coin effect when the Game screen
    /// is open.
    /// </summary>
    public double ShowMoneyTime { get { return mBase.ShowMoneyTime; } set { SetShowMoneyTime(value); } }
    public long Week_MaxGmoney { get { return mOD.PlayerProperty.Week_MaxGmoney; } }
    public long Week_GmoneyIncome { get { return mOD.PlayerProperty.Week_GmoneyIncome; } }
    /// <summary>
    /// Changing the kind through this setter closes the LoginPrize screen. Assigning the same value
    /// leaves it open.
    /// </summary>
    public byte KeepLogInKind { get { return mBase.KeepLogInKind; } set { SetKeepLogInKind(value); } }
    public byte KeepLogInCount { get { return mBase.KeepLogInCount; } set { mBase.KeepLogInCount = value; } }
    public byte KeepLogInDay { get { return mBase.KeepLogInDay; } set { mBase.KeepLogInDay = value; } }
    public double ViewProduct { get { return mBase.ViewProduct; } set { SetViewPoint(value); } }
    /// <summary>
    /// Both this setter and BankruptCount's setter re-run the achievement check after storing the
    /// count.
    /// </summary>
    public ushort ShowMeMoneyCount { get { return mOD.EffortProperty1.ShowMeMoneyCount; } set { SetShowMeMoneyCount(value); } }
    public ushort BankruptCount { get { return mOD.EffortProperty1.BankruptCount; } set { SetBankruptCount(value); } }
    /// <summary>
    /// The setter pushes the value into the slot screen selected by mGameKind.
    /// </summary>
    public ushort LuckHP { get { return mBase.LuckHP; } set { SetLuckHP(value); } }
    public double LuckHPTime { get { return mBase.LuckHPTime; } set { SetLuckHPTime(value); } }
    public byte[] ForeverMark { get { return mBase.ForeverMark; } }
    public ushort ExtreLuckHp { get { return mBase.ExtraLuckHP; } set { SetExtraLuckHp(value); } }
    public bool IsFirstLogin { get { return mIsFirstLogin; } set { mIsFirstLogin = value; } }
    public bool IsLoginInGame { get { return mIsLoginInGame; } set { mIsLoginInGame = value; } }
    public string RegistrationId { get { return mRegistrationId; } set { mRegistrationId = value; } }
    public ushort GetGiftItemID { get { return mGetGiftItemID; } set { SetGetItemID(value); } }
    /// <summary>
    /// Counts empty item slots (ID 0), not the items held. See Get_ObjNum.
    /// </summary>
    public int ObjSpaceNum { get { return Get_ObjNum(); } }
    public bool IsAskPhoneAuth { get { return mIsAskPhoneAuth; } set { mIsAskPhoneAuth = value; } }
    public rSportSaveData SportSaveData { get { return mSportSaveData; } set { mSportSaveData = value; } }
    public string LanguageString { get { return mLanguageString; } set { mLanguageString = value; } }
    public byte ShowGameKind { get { return mShowGameKind; } set { SetGameKind(value); } }
    public int ActLimitedCycle { get { return mActLimitedCycle; } set { SetActCycle(value); } }
    public bool ResetData { get { return mResetData; } set { SetResetData(value); } }
    public DateTime PlayerLoginTime { get { return mPlayerLoginTime; } set { SetLoginTime(value); } }
    public rSaveTable[] SaveTable { get { return mSaveTable; } }
    public rPhoneAuthData PhoneAuth { get { return mPhoneAuthData; } set { SetPhoneData(value); } }
    public rJumboWinRecord[] JumboWinRecord { get { return mBase.JumboWinRecord; } }
    /// <summary>
    /// Converted through Const_Common.PicNumber on every read, so this is not the raw mBase.PicID.
    /// </summary>
    public byte mPicID { get { return Const_Common.PicNumber(mBase.PicID); } }

    public bool IsInputBoxPassword { get { return mIsInputBoxPassword; } set { mIsInputBoxPassword = value; } }
    public string BoxPassword { get { return mBoxPassword; } set { mBoxPassword = value; } }

    public int BoxMoney { get { return mBoxMoney; } set { mBoxMoney = value; } }
    #endregion

    /// <summary>
    /// Registers this instance globally before anything else, so code reading GameInfo.RoleMgr
    /// (including Update_Role and SetUserIcon) reaches it. Both data records start empty so getters
    /// do not dereference null before the first server update.
    /// </summary>
    public TRoleMgr(MonoBehaviour vMono)
    {
        GameInfo.RoleMgr = this;
        mMono = vMono;
        mBase = new TManBaseType();
        mOD = new TManOtherType();
        
    }

    /// <summary>
    /// Unregisters the instance and drops the MonoBehaviour. Player data in mBase and mOD is left
    /// as it is.
    /// </summary>
    public void Free()
    {
        GameInfo.RoleMgr = null;
        mMono = null;
    }

    /// <summary>
    /// Applies one server update. The buffer is decompressed, then a ushort field code picks what
    /// to read next; the remaining reads must match that code's layout exactly, or later fields are
    /// misread. Codes with no case read nothing further. Some cases assign through properties to
    /// get their UI side effects, while others write mBase directly and skip them. For example,
    /// code 6 sets LV without SetBaseLV, so no phone-authentication prompt appears. The money
    /// display is refreshed after the switch whatever the code was.
    /// </summary>
    public void Update_Role(ByteArrayBuffer vMsg)
    {
        vMsg.Decompress();
        UInt16 iInfo = vMsg.ReadUShort();
        switch (iInfo)
        {
            // Full base record as JSON. Only on success is mOD reset, which discards all
            // previously received secondary data until it is resent.
            case 1:
                if (vMsg.ReadBufToJSON(ref mBase))
                {
                    mOD = new TManOtherType();
                }

                break;
            case 4:
                // Writes mBase directly rather than through GMoney, then updates the top bar. The
                // Common UI money is refreshed after the switch.
                mBase.GMoney = vMsg.ReadInt();
                Const_Common.SetTopBarData(eTopBarDataKind.Money, mBase.GMoney);
                break;
            case 5:
                NickName = vMsg.ReadStringByUShort();
                break;
            case 6:
                mBase.LV = vMsg.ReadUShort();
                // After a level change, the top bar receives the player ID under the ID kind, not
                // the new level.
                Const_Common.SetTopBarData(eTopBarDataKind.ID, mBase.PlayerID);
                break;
            case 7:
                mBase.EXP = vMsg.ReadUInt();
                break;
            case 8:
                mBase.VIPLevel = vMsg.ReadByte();
                break;
            case 9:
                mBase.MoneyPoint.Real = vMsg.ReadUInt();
                mBase.MoneyPoint.Fake = vMsg.ReadUInt();
                break;
            case 11:
                ShowMoneyTime = vMsg.ReadDouble();
                break;
            case 13:
                // Reads exactly 7 bytes. The array is allocated once and reused, so later messages
                // overwrite it in place.
                if (mBase.Slot_ObjMark == null)
                {
                    mBase.Slot_ObjMark = new byte[7];
                }
                for (int iIndex = 0; iIndex < 7; iIndex++)
                {
                    mBase.Slot_ObjMark[iIndex] = vMsg.ReadByte();
                }
                break;
            case 14:
                mBase.Slot_ObjTimeMode = vMsg.ReadDouble();
                break;
            case 15:
                mBase.Slot_ObjTimeExp = vMsg.ReadDouble();
                break;
            case 16:
                mOD.PlayerProperty.Week_MaxGmoney = vMsg.ReadLong();
                break;
            case 17:
                mOD.PlayerProperty.Week_GmoneyIncome = vMsg.ReadLong();
                break;
            case 18:
                if (mSaveTable == null)
                {
                    // The loop below reads mSaveTable.Length entries, so the 13 allocated here
                    // fixes how many records each message must carry. ReadObject receives the
                    // current element, which is null on the first fill.
                    mSaveTable = new rSaveTable[13];
                }
                for (int iIndex = 0; iIndex < mSaveTable.Length; iIndex++)
                {
                    mSaveTable[iIndex] = vMsg.ReadObject(mSaveTable[iIndex]);
                }
                break;
            case 19:
                FBID = vMsg.ReadStringByUShort();
                break;
            // All of these codes are achievement counters. Update_EffortValue reads a width
            // specific to each code, so the code must also be listed there.
            case 20:
            case 21:
            case 22:
            case 42:
            case 47:
            case 51:
            case 341:
            case 351:
            case 361:
            case 371:
            case 381:
            case 391:
            case 400:
            case 401:
            case 443:
            case 444:
            case 445:
            case 446:
            case 452:
            case 488:
            case 491:
            case 501:
            case 531:
            case 541:
            case 551:
            case 561:
            case 571:
                    Update_EffortValue(iInfo, vMsg);
                break;
            case 23:
                // Whole effort-property block as JSON. Per-counter codes later overwrite
                // individual fields inside it.
                if (vMsg.ReadBufToJSON(ref mOD.EffortProperty1))
                {
                    GameInfo.DebugMsg("Update EffortProperty1 OK!");
                }
                break;
            case 58:
                if (vMsg.ReadBufToJSON(ref mOD.Effort))
                {
                    GameInfo.DebugMsg("Update Effort OK!");
                }
                // After the effort block is loaded, the achievement check runs unless the shop's
                // raffle is in progress (see CheckEffortMark).
                if (CheckEffortMark())
                {
                    GameInfo.AchievementMgr.CheckReachAchievement(0);
                }
                break;
            case 24:
                mBase.MonthTime = vMsg.ReadDouble();
                break;
            case 25:
                // Assigned through KeepLogInKind so that a changed kind closes the LoginPrize
                // screen. Codes 26 and 27 use plain setters with no side effect.
                KeepLogInKind = vMsg.ReadByte();
                break;
            case 26:
                KeepLogInCount = vMsg.ReadByte();
                break;
            case 27:
                KeepLogInDay = vMsg.ReadByte();
                break;
            case 28:
                mBase.HeadID = vMsg.ReadByte();
                break;
            case 83:
                mBase.StrongBoxMoney = vMsg.ReadInt();
                break;
            case 80:
                // New picture ID. If the Photo screen is open, its avatar is told to reload so it
                // shows the change.
                mBase.PicID = vMsg.ReadByte();
                TUI_Base iPhohoUI = GameInfo.UIMgr.GetUI(eUI.Photo);
                if (iPhohoUI != null)
                {
                    ((TUI_Photo)iPhohoUI).Avatar.ResetPic();
                }
                break;
            case 29:
                if (vMsg.ReadBufToJSON(ref mOD.PlayerProperty))
                {
                    GameInfo.DebugMsg("Update MU_PlayerProperty OK!");
                }
                break;
            case 30:
                // These three codes assign through properties. ShowMeMoneyCount and BankruptCount
                // re-run the achievement check, and LuckHP updates the active slot screen.
                ViewProduct = vMsg.ReadDouble();
                break;
            case 31:
                ShowMeMoneyCount = vMsg.ReadUShort();
                break;
            case 59:
                BankruptCount = vMsg.ReadUShort();
                break;
            case 60:
                LuckHP = vMsg.ReadUShort();
                break;
            case 61:
                // Writes the field directly. This has the same effect as the LuckHPTime setter,
                // which only stores the value.
                mBase.LuckHPTime = vMsg.ReadDouble();
                break;
            case 32:
                // Reads one byte per array element. The array is allocated with 4 only when
                // missing, so an existing array's length decides how many bytes are consumed.
                if (mBase.ForeverMark == null)
                {
                    mBase.ForeverMark = new byte[4];
                }
                for (int iIndex = 0; iIndex < mBase.ForeverMark.Length; iIndex++)
                {
                    mBase.ForeverMark[iIndex] = vMsg.ReadByte();
                }
                break;
            case 33:
                mBase.TransferMoney = vMsg.ReadInt();
                break;
            case 34:
                // Same pattern as above: allocate when missing, then read one byte per element (2
                // on first allocation).
                if (mOD.TodayMark == null)
                {
                    mOD.TodayMark = new byte[2];
                }
                for (int iIndex = 0; iIndex < mOD.TodayMark.Length; iIndex++)
                {
                    mOD.TodayMark[iIndex] = vMsg.ReadByte();
                }
                break;
            case 35:
                // The existing or freshly created object is passed to ReadObject, and its return
                // value replaces the field.
                if (mOD.VIPStoredValue == null)
                {
                    mOD.VIPStoredValue = new rStoredValue();
                }
                mOD.VIPStoredValue = vMsg.ReadObject(mOD.VIPStoredValue);
                break;
            case 36:
                mBase.MonthTime_B = vMsg.ReadDouble();
                break;
            case 37:
                mOD.OnLineTime = vMsg.ReadUInt();
                break;
            case 38:
                mOD.PlayerProperty.ApplePay = vMsg.ReadInt();
                break;
            case 39:
                mOD.PlayerProperty.GooglePay = vMsg.ReadInt();
                break;
            case 41:
                // Allocates 8 bytes when missing, then reads one byte per element.
                if (mBase.FirstStoredMark == null)
                {
                    mBase.FirstStoredMark = new byte[8];
                }
                for (int iIndex = 0; iIndex < mBase.FirstStoredMark.Length; iIndex++)
                {
                    mBase.FirstStoredMark[iIndex] = vMsg.ReadByte();
                }
                break;
            case 43:
                mOD.MuteTime = vMsg.ReadDateTime();
                break;
            case 44:
                mOD.BigStoredTime = vMsg.ReadDateTime();
                break;
            case 45:
                mBase.TransferLimitMoney = vMsg.ReadInt();
                break;
            case 46:
                mBase.StoredLevel = vMsg.ReadUShort();
                break;
            case 48:
                // Fixed 2-byte reads for this mark and the next. The loop bound is the literal 2,
                // not the array length.
                if (mBase.Nangoku_ObjMark == null)
                {
                    mBase.Nangoku_ObjMark = new byte[2];
                }
                for (int iIdx = 0; iIdx < 2; ++iIdx)
                {
                    mBase.Nangoku_ObjMark[iIdx] = vMsg.ReadByte();
                }
                break;
            case 52:
                if (mBase.JokerSlot_ObjMark == null)
                {
                    mBase.JokerSlot_ObjMark = new byte[2];
                }
                for (int iIdx = 0; iIdx < 2; ++iIdx)
                {
                    mBase.JokerSlot_ObjMark[iIdx] = vMsg.ReadByte();
                }
                break;
            case 70:
                if (mBase.CowKing_ObjMark == null)
                {
                    mBase.CowKing_ObjMark = new byte[2];
                }
                for (int iIndex = 0; iIndex < mBase.CowKing_ObjMark.Length; iIndex++)
                {
                    mBase.CowKing_ObjMark[iIndex] = vMsg.ReadByte();
                }
                break;
            case 54://師徒數據
                // Reads five ints (one per element on first allocation), then opens a one-button
                // message built from strings 45040 and 40001.
                if (mOD.SlaveData == null)
                {
                    mOD.SlaveData = new int[5];
                }
                for (int iIdx = 0; iIdx < mOD.SlaveData.Length; ++iIdx)
                {
                    mOD.SlaveData[iIdx] = vMsg.ReadInt();
                }
                GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", Const_Common.GetDataString(45040), Const_Common.GetDataString(40001), null, false, 0));
                break;
            case 55:
                mOD.MasterID = vMsg.ReadInt();
                // Any open one-button message is closed first, so the new one built from string
                // 45041 replaces it.
                GameInfo.UIMgr.CloseUI(eUI.OneBtnMsg);
                GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", Const_Common.GetDataString(45041), Const_Common.GetDataString(40001), null, false, 0));
                break;
            case 57:
                mOD.Createtime = vMsg.ReadDateTime();
                break;
            case 67:
                mOD.LoginTrunSlotTime = vMsg.ReadDateTime();
                break;
            case 68:
                // Reads one int per element (5 on first allocation). The open Shop screen's daily
                // coin list is then flagged as having its data.
                if(mBase.ViewProductTokenSource == null)
                {
                    mBase.ViewProductTokenSource = new int[5];
                }
                for(int iIdx = 0; iIdx < mBase.ViewProductTokenSource.Length; ++iIdx)
                {
                    mBase.ViewProductTokenSource[iIdx] = vMsg.ReadInt();
                }
                TUI_Shop iShop = (TUI_Shop)GameInfo.UIMgr.GetUI(eUI.Shop);
                if(iShop != null)
                {
                    iShop.CoinDailyList.IsGetData = true;
                }
                break;
            case 69:
                // Goes through SetActCycle, so open FlowerSlot and JokerSlot screens get the new
                // cycle too.
                int iLimitedCycle = vMsg.ReadInt();
                SetActCycle(iLimitedCycle);
                break;
            case 75:
                int iSMoney = vMsg.ReadInt();
                // Stored directly and pushed to the top bar. The Common UI money display is
                // refreshed after the switch when ShowGameKind is 3.
                mBase.SMoney = iSMoney;
                Const_Common.SetTopBarData(eTopBarDataKind.SMoney, iSMoney);
                break;
            case 76:
                // Allocates 15 records when missing. Each is read through ReadObject, which
                // receives the current element.
                if(mBase.JumboWinRecord == null)
                {
                    mBase.JumboWinRecord = new rJumboWinRecord[15];
                }
                for(int iIndex = 0 ; iIndex < mBase.JumboWinRecord.Length ; ++iIndex)
                {
                    mBase.JumboWinRecord[iIndex] = vMsg.ReadObject(mBase.JumboWinRecord[iIndex]);
                }
                break;
            case 621:
                // Assigns through the property, which only stores into mBase.ExtraLuckHP.
                ExtreLuckHp = vMsg.ReadUShort();
                break;
            case 631:
            case 641:
            case 651:
            case 661:
            case 671:
            case 681:
            case 691:
            case 701:
            case 711:
                Update_EffortValue(iInfo, vMsg);
                break;
            case 811:
            case 821:
            case 831:
            case 841:
            case 851:
                Update_EffortValue(iInfo, vMsg);
                break;
            case 721:
            case 731:
            case 741:
            case 751:
            case 761:
            case 771:
            case 781:
            case 791:
            case 801:
                Update_EffortValue(iInfo, vMsg);
                break;
        }

        // After every update, the Common UI money is refreshed, but only when GameKind is 1:
        // SMoney when ShowGameKind is 3, otherwise GMoney. GameInfo.RoleMgr is this instance once
        // the constructor has run.
        if(GameInfo.RoleMgr.GameKind == 1)
        {
            TUI_Common iCommonUI = (TUI_Common)GameInfo.UIMgr.GetUI(eUI.Common);
            if(iCommonUI != null)
            {
                if(ShowGameKind == 3)
                {
                    iCommonUI.Money = SMoney;
                }
                else
                {
                    iCommonUI.Money = GMoney;
                }
            }
        }
    }

    /// <summary>
    /// Writes one achievement counter into mOD.EffortProperty1. The field code picks both the
    /// target field and how many bytes are read (byte, ushort, uint or int). A code not listed here
    /// reads nothing, which leaves its payload unread in the buffer.
    /// </summary>
    private void Update_EffortValue(ushort vKind, ByteArrayBuffer vMsg)
    {
        switch (vKind)
        {
            case 20:
                mOD.EffortProperty1.GoodFriendNum = vMsg.ReadByte();
                break;
            case 21:
                mOD.EffortProperty1.InviteFriendNum = vMsg.ReadUShort();
                break;
            case 22:
                mOD.EffortProperty1.MaxGMoney = vMsg.ReadUInt();
                break;
            #region 變身系列
            case 341:
                mOD.EffortProperty1.Hero_Play = vMsg.ReadUInt();
                break;
            case 351:
                mOD.EffortProperty1.Hero_Win = vMsg.ReadUInt();
                break;
            case 361:
                mOD.EffortProperty1.Hero_Bonus = vMsg.ReadByte();
                break;
            case 371:
                mOD.EffortProperty1.Hero_WinWuDe = vMsg.ReadUShort();
                break;
            case 381:
                mOD.EffortProperty1.Hero_WinCrazyWuDe = vMsg.ReadUShort();
                break;
            case 391:
                mOD.EffortProperty1.Hero_LoseWuDe = vMsg.ReadUShort();
                break;
            case 400:
                mOD.EffortProperty1.Hero_LoseCrazyWuDe = vMsg.ReadUShort();
                break;
            case 401:
                mOD.EffortProperty1.Fruit1_Play = vMsg.ReadUInt();
                break;
            case 42:
                mOD.EffortProperty1.Fruit1_Win = vMsg.ReadUInt();
                break;
            case 443:
                mOD.EffortProperty1.Fruit1_Fruit = vMsg.ReadUShort();
                break;
            case 444:
                mOD.EffortProperty1.Fruit1_BAR = vMsg.ReadUShort();
                break;
            case 445:
                mOD.EffortProperty1.Fruit1_Seven = vMsg.ReadUShort();
                break;
            case 446:
                mOD.EffortProperty1.Fruit1_Diamond = vMsg.ReadByte();
                break;
            case 47:
                mOD.EffortProperty1.Fruit1_RT = vMsg.ReadByte();
                break;
            case 488:
                mOD.EffortProperty1.Fruit1_Rush = vMsg.ReadByte();
                break;
            case 491:
                mOD.EffortProperty1.Fruit2_Play = vMsg.ReadUInt();
                break;
            case 501:
                mOD.EffortProperty1.Fruit2_Win = vMsg.ReadUInt();
                break;
            case 51:
                mOD.EffortProperty1.Fruit2_Fruit = vMsg.ReadUShort();
                break;
            case 452:
                mOD.EffortProperty1.Fruit2_BAR = vMsg.ReadUShort();
                break;
            case 531:
                mOD.EffortProperty1.Fruit2_Seven = vMsg.ReadUShort();
                break;
            case 541:
                mOD.EffortProperty1.Fruit2_Diamond = vMsg.ReadByte();
                break;
            case 551:
                mOD.EffortProperty1.Fruit2_Specail = vMsg.ReadByte();
                break;
            case 561:
                mOD.EffortProperty1.Fruit2_SuperSpecail = vMsg.ReadByte();
                break;
            case 571:
                mOD.EffortProperty1.Fruit2_Rush = vMsg.ReadByte();
                break;

            case 631:
                mOD.EffortProperty1.BJ_Play = vMsg.ReadInt();
                break;
            case 641:
                mOD.EffortProperty1.BJ_WinCount = vMsg.ReadInt();
                break;
            case 651:
                mOD.EffortProperty1.BJ_AddWinMoney = vMsg.ReadInt();
                break;
            case 661:
                mOD.EffortProperty1.BJ_Bomb = vMsg.ReadByte();
                break;
            case 671:
                mOD.EffortProperty1.BJ_BlackJack = vMsg.ReadByte();
                break;
            case 681:
                mOD.EffortProperty1.BJ_FiveCards = vMsg.ReadByte();
                break;
            case 691:
                mOD.EffortProperty1.BJ_Three7 = vMsg.ReadByte();
                break;
            case 701:
                mOD.EffortProperty1.BJ_AccWin = vMsg.ReadByte();
                break;
            case 711:
                mOD.EffortProperty1.HeadCount = vMsg.ReadByte();
                break;
            #endregion
            #region 百家樂
            case 721:
                mOD.EffortProperty1.Baccarat_Count = vMsg.ReadUShort();
                break;
            case 731:
                mOD.EffortProperty1.Baccarat_BetBanker = vMsg.ReadByte();
                break;
            case 741:
                mOD.EffortProperty1.Baccarat_BetPlayer = vMsg.ReadByte();
                break;
            case 751:
                mOD.EffortProperty1.Baccarat_BetPair = vMsg.ReadByte();
                break;
            case 761:
                mOD.EffortProperty1.Baccarat_BetSame = vMsg.ReadByte();
                break;
            case 771:
                mOD.EffortProperty1.Baccarat_WinMoneyCount = vMsg.ReadUShort();
                break;
            case 781:
                mOD.EffortProperty1.Baccarat_WinMoney = vMsg.ReadInt();
                break;
            case 791:
                mOD.EffortProperty1.Baccarat_AccCount = vMsg.ReadByte();
                break;
            case 801:
                mOD.EffortProperty1.Baccarat_LoseCount = vMsg.ReadByte();
                break;
            #endregion
            #region 骰寶
            case 811:
                mOD.EffortProperty1.SicBo_Count = vMsg.ReadUShort();
                break;
            case 821:
                mOD.EffortProperty1.SicBo_WinMoney = vMsg.ReadInt();
                break;
            case 831:
                mOD.EffortProperty1.SicBo_Special = vMsg.ReadByte();
                break;
            case 841:
                mOD.EffortProperty1.SicBo_Leopard = vMsg.ReadByte();
                break;
            case 851:
                mOD.EffortProperty1.SicBo_WinCount = vMsg.ReadUShort();
                break;
                #endregion
        }
    }

    /// <summary>
    /// Reads a flag byte and an achievement ID, then looks up the achievement's mark position. Flag
    /// 0 sets the mark to 1: kind 1 targets the effort marks and opens the achievement popup with
    /// the achievement's sequence and name, and kind 2 targets the reward marks. Any other flag
    /// resets the same mark to 0 with no UI. Other kinds change nothing, though both reads still
    /// happen.
    /// </summary>
    public void Update_EffortMark(ByteArrayBuffer vMsg, byte vKind)
    {
        byte iFlag = vMsg.ReadByte();
        ushort iID = vMsg.ReadUShort();
        rAchievementData_Load iData = GameInfo.DataMgr.Data_Achievement.GetDataByKey((int)iID);
        if (iFlag == 0)
        {
            switch (vKind)
            {
                case 1:
                    Tools.Set_ArrayMark(ref mOD.Effort.EffortMarK, iData.Effort_Mark, 1);
                    GameInfo.UIMgr.OpenUI<rUI_AchiveMsg>(eUI.AchiveMsg, new rUI_AchiveMsg(iData.Effort_Sequence, iData.NAME));
                    break;
                case 2:
                    Tools.Set_ArrayMark(ref mOD.Effort.RewardMarK, iData.Effort_Mark, 1);
                    TUI_UserInfo iUI = (TUI_UserInfo)GameInfo.UIMgr.GetUI(eUI.UserInfo);
                    break;
            }
        }
        else
        {
            if (vKind == 1)
            {
                Tools.Set_ArrayMark(ref mOD.Effort.EffortMarK, iData.Effort_Mark, 0);
            }
            if (vKind == 2)
            {
                Tools.Set_ArrayMark(ref mOD.Effort.RewardMarK, iData.Effort_Mark, 0);
            }
        }
    }

    /// <summary>
    /// Updates for another character's ManID are ignored. Kind 1 adds vNum of the item, kind 2
    /// removes it, and any other kind only logs an error. Every accepted call is logged.
    /// </summary>
    public void Update_Obj(byte vKind, int vManID, int vObjID, int vNum)
    {
        if (mBase.ManID != vManID)
        {
            return;
        }
        switch (vKind)
        {
            case 1:
                Add_Obj(vObjID, vNum);
                break;
            case 2:
                Del_Obj(vObjID, vNum);
                break;
            default:
                GameInfo.DebugMsg("Update_Obj Err " + vKind);
                break;
        }
        GameInfo.DebugMsg(string.Format("Kind:{0} ManID:{1} ObjID:{2} Num:{3}", vKind, vManID, vObjID, vNum));
    }

    /// <summary>
    /// Updates for another ManID are ignored. Kind 1 stores the item at vIndex as given. Kind 2
    /// treats vIndex as one-based: index 3 clears slot 2, but only when that slot still holds
    /// vObjID. An index of 0 only logs an error. The Item screen's limited-time list is rebuilt
    /// afterwards in every case.
    /// </summary>
    public void Update_LimitedTimeObj(byte vKind, int vManID, ushort vObjID, byte vIndex, double vTime)
    {
        if (mBase.ManID != vManID)
        {
            return;
        }
        TUI_Base iUI = null;
        rLimitedTimeItemAy iObj = new rLimitedTimeItemAy(vObjID, vTime);

        switch (vKind)
        {
            case 1:
                mBase.LimitedTimeItem[vIndex] = iObj;
                break;
            case 2:
                if (vIndex != 0)
                {
                    if (mBase.LimitedTimeItem[vIndex - 1].ID == vObjID)
                    {
                        mBase.LimitedTimeItem[vIndex - 1] = new rLimitedTimeItemAy();
                    }
                }
                else
                {
                    GameInfo.DebugMsg("RCV 2_21:Index Error");
                }
                break;
        }

        iUI = GameInfo.UIMgr.GetUI(eUI.Item);
        if (iUI != null)
        {
            ((TUI_Item)iUI).LimiteItemList.Reset();
        }

        GameInfo.DebugMsg(string.Format("Kind:{0} ManID:{1} ObjID:{2} Index:{3} Time:{4}", vKind, vManID, vObjID, vIndex, vTime.ToDateTime()));
    }

    /// <summary>
    /// Assigns through the LV and EXP properties so SetBaseLV's level-6 check runs. The log shows
    /// the old and new level and the experience gained, computed as the new value minus the
    /// previous one.
    /// </summary>
    public void Update_Level(int vLv, int vExp)
    {
        ushort iLV = LV;
        uint iEXP = EXP;
        LV = (ushort)vLv;
        EXP = (uint)vExp;
        GameInfo.DebugMsg(string.Format("Lv {0} -> {1} Exp {2}", iLV, vLv, vExp - iEXP));
    }

    /// <summary>
    /// Returns false only while the Shop screen is open with its raffle running. Field code 58 uses
    /// this to skip the achievement check during a raffle.
    /// </summary>
    bool CheckEffortMark()
    {
        TUI_Shop iShopUI = (TUI_Shop)GameInfo.UIMgr.GetUI(eUI.Shop);
        if (iShopUI != null && iShopUI.IsRaffle)
        {
            return false;
        }
        return true;
    }

    public bool CheckCanShowMeMoney()
    {
        return true;
    }

    /// <summary>
    /// Formats the remaining time until MonthTime against the server clock. An empty result is
    /// replaced by string 45035. GetMONTH_BDayStr does the same for MonthTime_B.
    /// </summary>
    public string GetMONTHDayStr()
    {
        string iStr = Tools.Time_StringDay(mBase.MonthTime.ToDateTime(), GameInfo.GameMgr.ServerTime);
        if (iStr == "")
        {
            return Const_Common.GetDataString(45035);
        }
        return iStr;
    }

    public string GetMONTH_BDayStr()
    {
        string iStr = Tools.Time_StringDay(mBase.MonthTime_B.ToDateTime(), GameInfo.GameMgr.ServerTime);
        if (iStr == "")
        {
            return Const_Common.GetDataString(45035);
        }
        return iStr;
    }

    /// <summary>
    /// Splits a count into days, hours and remainder, with 60 and 60 × 24 as divisors, so the input
    /// is treated as minutes. For example, 1500 gives 1 day (1500 − 1440 = 60 left), then 1 hour,
    /// then 0. Days and hours are added only when non-zero, but the last unit is always added, so 0
    /// yields just "0" plus string 45038.
    /// </summary>
    public string GetOnlineTimeStr(uint iOnlineTime)
    {
        uint iData = iOnlineTime;
        string iStr = "";
        uint iDay = iData / 60 / 24;
        if (iDay > 0)
        {
            iData -= iDay * (60 * 24);
            iStr += iDay + Const_Common.GetDataString(45036);
        }
        uint iTime = iData / 60;
        if (iTime > 0)
        {
            iData -= iTime * 60;
            iStr += iTime + Const_Common.GetDataString(45037);
        }
        iStr += iData + Const_Common.GetDataString(45038);
        return iStr;
    }

    #region 資料實作
    /// <summary>
    /// Stores the count and pushes it to the Common UI top bar if that screen exists.
    /// </summary>
    void SetGiftCount(int vGiftCount)
    {
        mGiftCount = vGiftCount;
        TUI_Common iUI = (TUI_Common)GameInfo.UIMgr.GetUI(eUI.Common);
        if (iUI != null)
        {
            iUI.TopBar.GiftCount = mGiftCount;
        }
    }

    /// <summary>
    /// After storing the name, the open UserInfo screen shows it and disables renaming, and the
    /// Common UI shows it too.
    /// </summary>
    void SetNickName(string vNickName)
    {
        mBase.NickName = vNickName;

        TUI_UserInfo infoUI = (TUI_UserInfo)GameInfo.UIMgr.GetUI(eUI.UserInfo);
        if (infoUI != null)
        {
            infoUI.Person.Name = (string)mBase.NickName;
            infoUI.Person.IsCanChange = false;
        }
        TUI_Common iUI = (TUI_Common)GameInfo.UIMgr.GetUI(eUI.Common);
        if (iUI != null)
        {
            iUI.Name = (string)mBase.NickName;
        }
    }

    void SetFBID(string vFBID)
    {
        mBase.FBID = vFBID;
    }

    /// <summary>
    /// Unlike the refresh at the end of Update_Role, this updates the Common UI money display
    /// without checking GameKind.
    /// </summary>
    void SetGMoney(int vGMoney)
    {
        mBase.GMoney = vGMoney;
        TUI_Common iUI = (TUI_Common)GameInfo.UIMgr.GetUI(eUI.Common);
        if (iUI != null)
        {
            if(ShowGameKind == 3)
            {
                iUI.Money = mBase.SMoney;
            }
            else
            {
                iUI.Money = mBase.GMoney;
            }
        }
    }

    /// <summary>
    /// Storing the time also starts the coin effect, which runs only while the Game screen exists.
    /// </summary>
    void SetShowMoneyTime(double vShowMoneyTime)
    {
        mBase.ShowMoneyTime = vShowMoneyTime;
        DoExplosionCoin();
    }

    void SetKeepLogInKind(byte vKeepLogInKind)
    {
        // The old kind is captured before assignment. The comparison reads the new value back
        // through the property, so the LoginPrize screen closes only on a real change.
        byte iKind = mBase.KeepLogInKind;
        mBase.KeepLogInKind = vKeepLogInKind;
        if (iKind != KeepLogInKind)
        {
            GameInfo.UIMgr.CloseUI(eUI.LoginPrize);
        }
    }

    void SetViewPoint(double vPoint)
    {
        mBase.ViewProduct = vPoint;
    }

    void SetShowMeMoneyCount(ushort vCount)
    {
        mOD.EffortProperty1.ShowMeMoneyCount = vCount;
        GameInfo.AchievementMgr.CheckReachAchievement(0);
    }

    void SetBankruptCount(ushort vCount)
    {
        mOD.EffortProperty1.BankruptCount = vCount;
        GameInfo.AchievementMgr.CheckReachAchievement(0);
    }

    /// <summary>
    /// Besides storing the value, this pushes it into the slot screen matching mGameKind (110 to
    /// 114). The matching screen is cast and used without a null check. Other game kinds update
    /// nothing else.
    /// </summary>
    void SetLuckHP(ushort vHp)
    {
        mBase.LuckHP = vHp;

        switch (mGameKind)
        {
            case 110:
                TUI_NewHeroSlot iHeroUI = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
                iHeroUI.HeroSlot.LuckHp = vHp;
                break;
            case 111:
                TUI_GibowSlot iGibUI = (TUI_GibowSlot)GameInfo.UIMgr.GetUI(eUI.GibowSlot);
                iGibUI.Slot.LuckHp = vHp;
                break;
            case 112:
                TUI_FruitSlot iFruiUI = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
                iFruiUI.Slot.LuckHp = vHp;
                break;
            case 113:
                TUI_OceanSlot iOceUI = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
                iOceUI.Slot.LuckHp = vHp;
                break;
            case 114:
                TUI_TSGirlsSlot iTsGirlUI = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
                iTsGirlUI.Slot.LuckHp = vHp;
                break;
            default:
                break;
        }
    }

    void SetLuckHPTime(double vTime)
    {
        mBase.LuckHPTime = vTime;
    }

    void SetExtraLuckHp(ushort vExtraHp)
    {
        mBase.ExtraLuckHP = vExtraHp;
    }

    void SetGetItemID(ushort vID)
    {
        mGetGiftItemID = vID;
    }

    /// <summary>
    /// A kind of 1 turns on the top bar's back-to-table control and any other value turns it off.
    /// The value is then passed to the Game screen's list. Returns early when the Game screen is
    /// absent, after the top bar has already been updated.
    /// </summary>
    void SetGameKind(byte vKind)
    {
        mShowGameKind = vKind;
        TUI_Common iCommonUI = (TUI_Common)GameInfo.UIMgr.GetUI(eUI.Common);
        if (iCommonUI != null)
        {
            if (vKind == 1)
            {
                iCommonUI.TopBar.SetBackToTable(true);
            }
            else
            {
                iCommonUI.TopBar.SetBackToTable(false);
            }
        }
        TUI_Game iUI = (TUI_Game)GameInfo.UIMgr.GetUI(eUI.Game);
        if (iUI == null)
        {
            return;
        }
        iUI.GameList.SetShowGameList(vKind);
    }

    /// <summary>
    /// The check must come before the assignment because it compares the old level. For example, 5
    /// → 6 asks for phone authentication unless it is already done, while 6 → 7 does not.
    /// </summary>
    void SetBaseLV(ushort vLV)
    {
        if (mBase.LV < 6 && vLV >= 6)
        {
            if (!Const_Common.CheckIsPhoneAuth())
            {
                Const_Common.AskPhoneAuth();      
            }
        }
        mBase.LV = vLV;
    }

    /// <summary>
    /// Public entry point for setting a single effort mark to an arbitrary value. Update_EffortMark
    /// only ever writes 1 or 0.
    /// </summary>
    public void Set_OD_EffortMark(ushort vMark, byte vValue)
    {
        Tools.Set_ArrayMark(ref mOD.Effort.EffortMarK, vMark, vValue);
    }

    /// <summary>
    /// Coroutine that loads the player's head icon into vTex. HeadID 0 uses picture key 0, HeadID 1
    /// loads nothing and leaves the texture unchanged, and any other ID n uses key n − 1 (HeadID 5
    /// → key 4). The loader object is disposed in every case once loading has finished.
    /// </summary>
    public IEnumerator SetUserIcon(UITexture vTex)
    {
        TResObject iTexObj = new TResObject();

        string Path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + @"Lobby/Mats/";
        switch (GameInfo.RoleMgr.HeadID)
        {
            case 0:
                rEffortPic iPicData0 = GameInfo.DataMgr.Data_EffortPic.GetDataByKey(GameInfo.RoleMgr.HeadID);
                yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(Path, "Mat_Achievement", iPicData0.Effort_Pic, iTexObj));
                break;
            case 1:
                break;
            default:
                rEffortPic iPicData1 = GameInfo.DataMgr.Data_EffortPic.GetDataByKey(GameInfo.RoleMgr.HeadID - 1);
                yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(Path, "Mat_Achievement", iPicData1.Effort_Pic, iTexObj));
                break;
        }
        if (GameInfo.RoleMgr.HeadID != 1)
        {
            vTex.mainTexture = (iTexObj.Obj as Texture);
        }
        iTexObj.Dispose();
    }

    /// <summary>
    /// Stores the cycle, then forwards it to the FlowerSlot and JokerSlot screens, each only if
    /// currently open.
    /// </summary>
    void SetActCycle(int vLimitedCycle)
    {
        mActLimitedCycle = vLimitedCycle;
        TUI_Base iUI = null;
        iUI = GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
        if (iUI != null)
        {
            ((TUI_FlowerSlot)iUI).SetActLimited(mActLimitedCycle);
        }
        iUI = GameInfo.UIMgr.GetUI(eUI.JokerSlot);
        if (iUI != null)
        {
            ((TUI_JokerSlot)iUI).SetActLimited(mActLimitedCycle);
        }
    }

    /// <summary>
    /// Experience required for the next level, read from the level table entry keyed LV + 1.
    /// </summary>
    int GetNextLevelExp()
    {
        return GameInfo.DataMgr.Data_Level.GetDataByKey(mBase.LV + 1).EXP;
    }
    #endregion

    #region Obj
    /// <summary>
    /// Returns an index whose slot is free, with ID 0 meaning empty. A null list becomes a one-slot
    /// array and returns 0. Otherwise the first empty slot is reused. When all are taken the array
    /// grows by one, so 3 full slots become 4 and index 3 is returned.
    /// </summary>
    int Find_ObjNullSpace()
    {
        if (mBase.Item == null)
        {
            mBase.Item = new TManItem[1];
            return 0;
        }
        for (int i = 0; i < mBase.Item.Length; i++)
        {
            if (mBase.Item[i].ID == 0)
            {
                return i;
            }
        }
        Array.Resize(ref mBase.Item, mBase.Item.Length + 1);
        return mBase.Item.Length - 1;
    }

    /// <summary>
    /// Linear search by item ID. Returns -1 when the list is null or the ID is absent.
    /// </summary>
    public int Find_Obj(int vObjID)
    {
        if (mBase.Item == null)
        {
            return -1;
        }
        for (int i = 0; i < mBase.Item.Length; i++)
        {
            if (mBase.Item[i].ID == vObjID)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// ID 41002 is ignored here and in Del_Obj. An item already present has vNum added to its
    /// ushort count. Otherwise a free slot is claimed, which may grow the array. The Item screen's
    /// list is rebuilt afterwards.
    /// </summary>
    void Add_Obj(int vObjID, int vNum)
    {
        TUI_Base iUI = null;
        if (vObjID == 41002)
        {
            return;
        }
        int iIndex = Find_Obj(vObjID);
        if (iIndex == -1)
        {
            int iNullIndex = Find_ObjNullSpace();
            mBase.Item[iNullIndex].ID = (ushort)vObjID;
            mBase.Item[iNullIndex].Num = (ushort)vNum;
        }
        else
        {
            mBase.Item[iIndex].Num += (ushort)vNum;
        }

        iUI = GameInfo.UIMgr.GetUI(eUI.Item);
        if (iUI != null)
        {
            ((TUI_Item)iUI).ItemList.Reset();
        }
    }

    void Del_Obj(int vObjID, int vNum)
    {
        TUI_Base iUI = null;
        if (vObjID == 41002)
        {
            return;
        }
        int iIndex = Find_Obj(vObjID);
        if (iIndex != -1)
        {
            // The count is a ushort, and the slot is emptied (ID and count set to 0) when the
            // check below finds it not positive. Nothing happens to the inventory when the item is
            // not found, but the UI is still reset.
            mBase.Item[iIndex].Num -= (ushort)vNum;
            if (mBase.Item[iIndex].Num <= 0)
            {
                mBase.Item[iIndex].ID = 0;
                mBase.Item[iIndex].Num = 0;
            }
        }

        iUI = GameInfo.UIMgr.GetUI(eUI.Item);
        if (iUI != null)
        {
            ((TUI_Item)iUI).ItemList.Reset();
        }
    }

    /// <summary>
    /// Counts empty slots (ID 0), which is what ObjSpaceNum reports. A null item list gives 0.
    /// </summary>
    int Get_ObjNum()
    {
        if (mBase.Item == null)
        {
            return 0;
        }
        int iNum = 0;
        for (int i = 0; i < mBase.Item.Length; i++)
        {
            if (mBase.Item[i].ID == 0)
            {
                iNum += 1;
            }
        }
        return iNum;
    }
    #endregion

    #region 要求
    /// <summary>
    /// These requests carry an empty body. The server tells them apart only by the two message
    /// codes passed to SendMessage.
    /// </summary>
    public void Send_ShowMeTheMoney()
    {
        ByteArrayBuffer iBuf = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(252, 13, iBuf);
    }

    public void Send_GetMoney()
    {
        ByteArrayBuffer iBuf = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(249, 1, iBuf);
    }

    public void Send_GetPoint()
    {
        ByteArrayBuffer iBuf = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(249, 2, iBuf);
    }
    #endregion

    #region 回應
    /// <summary>
    /// A non-zero error leaves everything unchanged. On success, each open screen that shows the
    /// lucky symbol reloads its model with vID, and the UserInfo screen also plays a lucky effect
    /// for 6 seconds. Screens that are not open are skipped.
    /// </summary>
    public void Rcv_ChangeItem(byte vErr, byte vID)
    {
        TUI_Base iUI = null;
        if (vErr == 0)
        {
            iUI = GameInfo.UIMgr.GetUI(eUI.Lobby);
            iUI = GameInfo.UIMgr.GetUI(eUI.UserInfo);
            if (iUI != null)
            {
                ((TUI_UserInfo)iUI).Person.Symbol.LoadModel(vID);

                ((TUI_UserInfo)iUI).Person.Symbol.SetLuckyEffect("Effect_ChangeLucky", 6.0f);
            }
            iUI = GameInfo.UIMgr.GetUI(eUI.HeroSlot);
            if (iUI != null)
            {
                ((TUI_NewHeroSlot)iUI).SymBol.LoadModel(vID);
            }
            iUI = GameInfo.UIMgr.GetUI(eUI.GibowSlot);
            if (iUI != null)
            {
                ((TUI_GibowSlot)iUI).Symbol.LoadModel(vID);
            }
            iUI = GameInfo.UIMgr.GetUI(eUI.FruitSlot);
            if (iUI != null)
            {
                ((TUI_FruitSlot)iUI).Symbol.LoadModel(vID);
            }
        }
    }
    #endregion

    /// <summary>
    /// Starts the coin effect only when the Game screen exists. The coroutine itself loads the
    /// effect bundle and disposes the loader afterwards.
    /// </summary>
    void DoExplosionCoin()
    {
        TUI_Base vUI = GameInfo.UIMgr.GetUI(eUI.Game);
        if (vUI == null)
            return;
        GameInfo.CoroutineMgr.StartCoroutine(DoExplosionCoin(6.0f, vUI));
    }

    IEnumerator DoExplosionCoin(float vTime, TUI_Base vUI)
    {
        TResObject iObj = new TResObject();

        string Path = Application.persistentDataPath + @"/Resources/" + GameInfo.LangPath + @"Lobby/UIs/Effects/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(Path, "Effect_Coin", iObj, false, true));

        iObj.Dispose();
    }


    #region 師徒
    public string GetMasterName()
    {
        return mMasterName;
    }
    /// <summary>
    /// Stores the ID in mOD, so a later full base record (field code 1) resets it, while
    /// mMasterName keeps its value.
    /// </summary>
    public void SetMasterName(int iPlayerID, string iName)
    {
        mOD.MasterID = iPlayerID;
        mMasterName = iName;
    }
    public void ClearKeeper()
    {
        mKeeperName_List.Clear();
    }
    /// <summary>
    /// Only the name is kept. CheckIsKeeper and GetKeeperName work purely on names in insertion
    /// order.
    /// </summary>
    public void AddKeeperName(int iPlayerID, string iName)
    {
        mKeeperName_List.Add(iName);
    }
    /// <summary>
    /// Exact, case-sensitive comparison against each stored name, using string equality.
    /// </summary>
    public bool CheckIsKeeper(string iName)
    {
        for (int iIdx = 0; iIdx < mKeeperName_List.Count; ++iIdx)
        {
            if (iName == mKeeperName_List[iIdx])
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Indexes at or past the end return an empty string instead of throwing.
    /// </summary>
    public string GetKeeperName(int iIndex)
    {
        if (iIndex >= mKeeperName_List.Count)
        {
            return "";
        }
        return mKeeperName_List[iIndex];
    }
    public void ShowKeeperErrorMsgBox()
    {
        GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", Const_Common.GetDataString(45039), Const_Common.GetDataString(40001), null, false, 0));
    }
    #endregion

    public void ClearSportSaveData()
    {
        if (mSportSaveData != null)
            mSportSaveData.Clear();
    }

    void SetResetData(bool vSet)
    {
        mResetData = vSet;
    }


    void SetLoginTime(DateTime vTime)
    {
        mPlayerLoginTime = vTime;
    }

    /// <summary>
    /// Copies the two fields into the manager's own instance, creating it on first use, so the
    /// caller's object is not kept.
    /// </summary>
    void SetPhoneData(rPhoneAuthData vData)
    {
        if (mPhoneAuthData == null)
        {
            mPhoneAuthData = new rPhoneAuthData();
        }
        mPhoneAuthData.PhoneAuth = vData.PhoneAuth;
        mPhoneAuthData.PhoneNumber = vData.PhoneNumber;
    }

    /// <summary>
    /// Coroutine that asks the web server for the player's phone number. The Hash parameter is
    /// computed by Extension.ToMD5 from the player ID, the action name and a fixed string. With no
    /// transport error and Result 0, a non-empty number marks the phone as authenticated and a
    /// blank one as not. Any other Result is only logged. The open UserInfo screen refreshes its
    /// phone status in both cases, and the request is always disposed.
    /// </summary>
    public IEnumerator GetPhoneAuth()
    {
        TResObject iRequest = new TResObject();

        string iSrc = string.Format("{0}{1}{2}", GameInfo.RoleMgr.Base.PlayerID, "PhoneNum", "YOUR_HASH_SALT");
        string iWebURL = string.Format("http://{0}/DC_Slot/GetPlayerData.aspx?PlayerID={1}&Action={2}&Hash={3}", GameInfo.GameMgr.GetWebServerIP(), GameInfo.RoleMgr.Base.PlayerID,
            "PhoneNum", Extension.ToMD5(iSrc));

        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(iWebURL, iRequest));

        if (!iRequest.IsErr)
        {
            rPlayerPhoneAuth iData = Tools.DeserializeObject<rPlayerPhoneAuth>(iRequest.Text);
            if (iData.Result == 0)  //無異常
            {
                rPhoneAuthData iPhoneData = new rPhoneAuthData();
                iPhoneData.PhoneNumber = GetPhoneFormat(iData.ResultString);
                if (iData.ResultString != "")
                {
                    iPhoneData.PhoneAuth = true;
                }
                else
                {
                    iPhoneData.PhoneAuth = false;
                }
                // Assigned through PhoneAuth, so SetPhoneData copies the values into the manager's
                // own record.
                GameInfo.RoleMgr.PhoneAuth = iPhoneData;
                Debug.Log(iData.ResultString);
            }
            else
            {
                Debug.Log(iData.Result);
            }

            //更新個人信息
            TUI_UserInfo iUI = (TUI_UserInfo)GameInfo.UIMgr.GetUI(eUI.UserInfo);
            if (iUI != null)
            {
                iUI.Person.CheckPhoneAuth();
            }
        }
        iRequest.Dispose();
    }

    /// <summary>
    /// Inserts a dash before the characters at index 4 and 7. "ABCDEFGHIJ" becomes "ABCD-EFG-HIJ",
    /// and an empty input returns an empty string.
    /// </summary>
    string GetPhoneFormat(string vPhone)
    {
        //0000-000-000
        string iTemp = string.Empty;
        if (vPhone != "")
        {
            char[] chars = vPhone.ToCharArray();
            for (int iIndex = 0; iIndex < chars.Length; iIndex++)
            {
                if (iIndex == 4 || iIndex == 7)
                {
                    iTemp += "-";
                }
                iTemp += chars[iIndex];
            }
        }
        return iTemp;
    }
}
