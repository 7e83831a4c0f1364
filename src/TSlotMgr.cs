/*
 * Keeps the current player's slot-game prize history. ToSaveRecord filters each record and appends
 * it to a list capped at 50, which SavePrizeRecord writes out whole to a file per language, game
 * and player. It then restarts a countdown that Update runs each frame, and when the countdown
 * ends SetRecordData turns the pending records into display rows. LoadHistoryRecord must run
 * first, because until it sets mNowGameType, Update returns at once. If the role's game kind
 * changes, Update resets everything to that unloaded state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class TSlotMgr
{
    /// <summary>
    /// Each accepted record resets the countdown to this many seconds, so a burst of wins is turned
    /// into rows together once 8 seconds pass without another.
    /// </summary>
    private const float mWaitRenewSec = 8.0f;
    private MonoBehaviour       mMono;          // MonoBehaviour指標
    private int                 mNowGameType;   // 目前遊戲種類
    private byte                mWaitFlag;      // 停止計算WAIT
    private float               mWaitTime;      // 延長時間
    /// <summary>
    /// The number of newest entries in mSlotRecordList that have no display row yet; SetRecordData
    /// converts that many from the tail of the list, then zeroes it.
    /// </summary>
    private int                 mSubCount;      // 此次Record數量
    private OUIQuickBar         mQuickBar;
    /// <summary>
    /// Read only when SetRecordData runs after a live save, to start its SetGuideLottery coroutine.
    /// </summary>
    public  OUISettingInfo      mSettingInfo;

    /// <summary>
    /// While false, Update stops lowering the countdown, so pending records wait until it is true
    /// again; ClearRecord sets it back to true.
    /// </summary>
    public bool StartCount
    {
        get { return mStartCount; }
        set { mStartCount = value; }
    }

    public int NowGameType
    {
        get { return mNowGameType; }
    }

    /// <summary>
    /// Raw records, oldest first; both this list and mPrizeList drop their oldest entry once they
    /// pass 50.
    /// </summary>
    public List<rSlotPrizeData> mSlotRecordList = new List<rSlotPrizeData>();      //紀錄
    public List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();       //顯示Record
    private bool mStartCount = true;

    public TSlotMgr(MonoBehaviour vMono)
    {
        this.mMono = vMono;

        GameInfo.SlotMgr = this;
      
        this.ClearRecord();
    }

    /// <summary>
    /// Unregisters from GameInfo and sets both lists to null, so no record method can run on this
    /// instance afterwards.
    /// </summary>
    public void Free()
    {
        this.mMono = null;
        GameInfo.SlotMgr = null;

        this.ClearRecord();
        this.mSlotRecordList.TrimExcess();
        this.mSlotRecordList = null;
        this.mPrizeList.TrimExcess();
        this.mPrizeList = null;
    }

    public void InitObj()
    {
       
    }

    /// <summary>
    /// The countdown runs only after LoadHistoryRecord has set a game type that still matches the
    /// role; a changed game kind clears all state, and LoadHistoryRecord must be called again.
    /// SetRecordData resets mWaitFlag, so it fires only once per burst of saves.
    /// </summary>
    public void Update(float deltaTime)
    {
        //程式更換遊戲
        if (mNowGameType == 0)
            return;
        else if (mNowGameType != GameInfo.RoleMgr.GameKind)
        {
            ClearRecord();
            return;
        }

        //不需要記錄
        if (mWaitFlag == 0)
            return;
        //不需要紀錄
        if (!mStartCount)
            return;

        //時間扣掉
        mWaitTime -= deltaTime;

        //時間到 設置紀錄
        if (mWaitTime <= 0)
            SetRecordData();
    }

    /// <summary>
    /// 清除紀錄
    /// </summary>
    public void ClearRecord()
    {
        // Zero marks the manager as unloaded, so Update does nothing until LoadHistoryRecord sets
        // it again.
        this.mNowGameType = 0;
        this.mWaitFlag = 0;
        this.mWaitTime = 0f;
        this.mSubCount = 0;

        //計數重置
        mStartCount = true;

        this.mSlotRecordList.Clear();
        this.mPrizeList.Clear();
        
    }

    /// <summary>
    /// 存取中獎紀錄
    /// </summary>
    /// <param name="vRecord"></param>
    public void ToSaveRecord(rSlotPrizeData vRecord)
    {
        //是否保存
        if (!this.SavePrizeRecord(vRecord))
            return;

        //紀錄計數+1
        mSubCount++;

        //啟動存取TIMER
        mWaitFlag = 1;
        // A rejected record leaves the count and the timer as they were; an accepted one pushes
        // the row build back by the full 8 seconds.
        mWaitTime = mWaitRenewSec;
    }
    /// <summary>
    /// 把中獎紀錄寫入List
    /// </summary>
    private void SetRecordData()
    {
        //設置
        for (int index = Math.Min(mSubCount, mSlotRecordList.Count); index > 0; index--)
        {
            // index runs from the pending count down to 1, so rows are added oldest first from the
            // tail: with Count 50 and mSubCount 3, rIndex takes 47, 48, then 49. Math.Min keeps
            // the start inside the list when more records were counted than the cap keeps.
            int rIndex = mSlotRecordList.Count - index;
            rSlotPrizeData rData = mSlotRecordList[rIndex];
            DateTime rDate = rData.RecTime.ToDateTime();

            string Time = rDate.Month.ToString("00") + "/" + rDate.Day.ToString("00") + " "
                + rDate.Hour.ToString("00") + ":" + rDate.Minute.ToString("00");

            // The "00" and "000" formats pad with leading zeros: RegID 5 and TableID 12 give
            // "05-012".
            string Name = rData.RegID.ToString("00") + "-" + rData.TableID.ToString("000");
            string Bet = rData.Coin.ToString();
            string Prize = "";


            Prize = this.GetPrizeName(rData);

            this.mPrizeList.Add(new rSlotPrizeRecord(Time, Name, Prize, Bet));

            //紀錄清除
            if (mPrizeList.Count > 50)
                mPrizeList.RemoveAt(0);
        }

        //引導領取Bonus
        if (mSubCount > 0 && mWaitFlag != 0)
            mMono.StartCoroutine(mSettingInfo.SetGuideLottery());

        //重置紀錄
        this.mSubCount = 0;
        // Clearing the flag stops Update from calling this method again before the next save.
        // LoadHistoryRecord calls it with the flag already 0 from ClearRecord, so the guide
        // coroutine starts only after live saves.
        this.mWaitFlag = 0;
    }

    /// <summary>
    /// 紀錄保存入Resource
    /// </summary>
    /// <param name="vRecord"></param>
    /// <returns></returns>
    private bool SavePrizeRecord(rSlotPrizeData vRecord)
    {
        //取遊戲名
        int rGame = GameInfo.RoleMgr.GameKind;

        //記錄遊戲檢查
        if (vRecord.GameType != GameInfo.RoleMgr.GameKind)
            return false;
        //帳號檢查
        else if (vRecord.PlayerID !=  GameInfo.RoleMgr.PlayerID)
            return false;

        //保存紀錄
        this.mSlotRecordList.Add(vRecord);

        //紀錄清除
        if (mSlotRecordList.Count > 50)
            mSlotRecordList.RemoveAt(0);

        //序列化
        string rStrData = Tools.SerializeObject(mSlotRecordList.ToArray());
        // Records whose GameType or PlayerID differ from the current role are rejected above. The
        // full capped list, and not only the new record, is serialized and UTF-8 encoded for
        // Tools.Save.
        byte[] data = Encoding.UTF8.GetBytes(rStrData);

        //檔名
        string rFile = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath +
            Const_Common.GetResFilePath((eResData)rGame) + "Save/";
        // LoadHistoryRecord builds the same folder and name and must stay in step with this rule.
        string Name = Const_Common.Langeage_Name[(int)GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords.txt";

        //檔案存取(序號化)
        Tools.Save(rFile, Name, data, 0);

        return true;
    }

    /// <summary>
    /// 把中獎紀錄讀入
    /// </summary>
    public void LoadHistoryRecord()
    {
        //清除記錄
        this.ClearRecord();

        // Set after ClearRecord zeroed it; it marks the manager as loaded and also chooses the
        // save folder and the GetPrizeName rules.
        this.mNowGameType = GameInfo.RoleMgr.GameKind;

        //檔名
        string rFile = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath +
            Const_Common.GetResFilePath((eResData)this.mNowGameType) + "Save/";
        string Name = Const_Common.Langeage_Name[(int)GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords.txt";

        //讀取檔案
        byte[] data = Tools.Load(rFile, Name, 0, false);

        //檢查紀錄是否存在
        if (data == null)
            return;

        //解序列化
        rSlotPrizeData[] rRecords = Tools.DeserializeObject<rSlotPrizeData[]>(Encoding.UTF8.GetString(data));

        //載入紀錄
        if (rRecords == null)
            return;

        for (int index = 0; index < rRecords.Length; index++)
            this.mSlotRecordList.Add(rRecords[index]);

        //設置紀錄
        mSubCount = this.mSlotRecordList.Count;
        // Marking every loaded record as pending makes SetRecordData build all of their rows at
        // once, without waiting for the countdown.
        SetRecordData();
    }

    /// <summary>
    /// The text starts as the numeric Kind, so a game or Kind not matched below shows just that
    /// number, e.g. Kind 0 in WaterMargin gives "0". The switch uses mNowGameType, which matches
    /// the record's GameType because SavePrizeRecord keeps only records of the current game.
    /// Several branches use Kind directly as an index into a per-game name table.
    /// </summary>
    private string GetPrizeName(rSlotPrizeData vRecord)
    {
        string rStr = vRecord.Kind.ToString();

        switch (this.mNowGameType)
        {
            // Cycle goes in brackets: Kind 1 with Cycle 12 gives "BB(12)".
            case (byte)GameKind.WaterMargin://水之江湖
                {
                    if (vRecord.Kind == 1)  //BB
                        rStr = string.Format("BB({0})", vRecord.Cycle);
                    else if (vRecord.Kind == 2)  //RB
                        rStr = string.Format("RB({0})", vRecord.Cycle);
                    else if (vRecord.Kind == 3)  //彩金
                        rStr = Const_Common.GetDataString(50207);
                }
                break;

            case (byte)GameKind.FruitParty://水果派對
                {
                    // Kinds below Tool1Billion show only the table name; from that value up, Count
                    // is appended in brackets.
                    if (vRecord.Kind < (byte)LoveFruit.Tool1Billion)
                        rStr = Const_Common.GetDataString(Const_Fruit.mFruitRrizeItemName[vRecord.Kind]);
                    else
                        rStr = Const_Common.GetDataString(Const_Fruit.mFruitRrizeItemName[vRecord.Kind]) + "(" + vRecord.Count + ")";
                }
                break;

            case (byte)GameKind.Gibow://金寶
                {
                    rStr = Const_Common.GetDataString(Const_Gibow.mGibowRrizeItemName[vRecord.Kind]);
                }
                break;

            case (byte)GameKind.AFU:
                {
                    if (vRecord.Kind == 1)
                        rStr = string.Format("BB({0})", vRecord.Cycle);
                    else if (vRecord.Kind == 2)
                        rStr = string.Format("SB({0})", vRecord.Cycle);
                    else if (vRecord.Kind == 3)
                        rStr = Const_Common.GetDataString(50562);
                }
                break;
            // Kinds 2 to 9 join their own table name with entry 0 of the same table, and 10 and 11
            // add that same suffix to an entry of PrizePICName2. Kinds 15 and 16 have text only
            // for traditional Chinese and English, so other languages keep the number.
            case (byte)GameKind.HulaHoop:
                {
                    //0.無獎項 1~9.中獎 10.FreeGame 11.Jackpot
                    if (vRecord.Kind == 1)
                        rStr = "Bonus * 27";
                    else if (vRecord.Kind > 1 && vRecord.Kind < 10)
                        rStr = Const_Common.GetDataString (Const_Hula.PrizePICName[vRecord.Kind]) + Const_Common.GetDataString (Const_Hula.PrizePICName [0]);
                    else if (vRecord.Kind == 10)
                        rStr = Const_Common.GetDataString(Const_Hula.PrizePICName2 [1]) + Const_Common.GetDataString (Const_Hula.PrizePICName[0]);
                    else if (vRecord.Kind == 11)
                        rStr = Const_Common.GetDataString(Const_Hula.PrizePICName2 [0]) + Const_Common.GetDataString (Const_Hula.PrizePICName[0]);
                    else if (vRecord.Kind == 12)
                        rStr = "Bonus * 1";
                    else if (vRecord.Kind == 13)
                        rStr = "Bonus * 2";
                    else if (vRecord.Kind == 14)
                        rStr = "Bonus * 3";
                    else if (vRecord.Kind == 15)
                    {
                        //大彩金
                        if (GameInfo.LangKind == eLangKind.TRADITIONAL_CHINESE)
                            rStr = "大彩金";
                        else if (GameInfo.LangKind == eLangKind.ENGLISH)
                            rStr = "Big" + Const_Common.GetDataString(50562);
                    }
                    else if (vRecord.Kind == 16)
                    {
                        //小彩金
                        if (GameInfo.LangKind == eLangKind.TRADITIONAL_CHINESE)
                            rStr = "小彩金";
                        else if (GameInfo.LangKind == eLangKind.ENGLISH)
                            rStr = "Small" + Const_Common.GetDataString(50562);
                    }
                }
                break;
            case (byte)GameKind.Taiji:
                {
                    if (vRecord.Kind == 1)
                        rStr = string.Format("BB({0})", vRecord.Cycle);
                    else if (vRecord.Kind == 2)
                        rStr = string.Format("RB({0})", vRecord.Cycle);
                }
                break;
            // Kind 10 shows the free-game count, e.g. Count 8 gives "FreeGame*8".
            case (byte)GameKind.Myth:
                {
                    if (vRecord.Kind >= 1 && vRecord.Kind <= 9)
                        rStr = Const_Common.GetDataString(Const_Myth.PrizePICName[vRecord.Kind]);
                    else if (vRecord.Kind == 10)
                        rStr = "FreeGame*" + vRecord.Count.ToString();
                }
                break;
            case (byte)GameKind.Moon:
                {
                    if (vRecord.Kind == 1)
                        rStr = string.Format("Bonus＊{0}", vRecord.Count);
                    else if (vRecord.Kind == 2)
                        rStr = string.Format("{0}", Const_Common.GetDataString(50107));
                }
                break;
            // Kinds 1 and 2 show the table entry as it is, Kind 3 adds Cycle in brackets, and only
            // Kind 4 goes through GetDataString.
            case (byte)GameKind.SanGo:
                {
                    if (vRecord.Kind < 3 && vRecord.Kind > 0)
                        rStr = string.Format("{0}", Const_SanGo.GetSanGoPrizeName[vRecord.Kind]);
                    else if (vRecord.Kind == 3)
                        rStr = string.Format("{0}({1})", Const_SanGo.GetSanGoPrizeName[vRecord.Kind], vRecord.Cycle);
                    else if (vRecord.Kind == 4)
                        rStr = Const_Common.GetDataString(Const_SanGo.GetSanGoPrizeName[vRecord.Kind]);
                }
                break;
            case (byte)GameKind.Arabian:
                {
                    if (vRecord.Kind == 1)
                        rStr = string.Format("BB({0})", vRecord.Cycle);
                    else if (vRecord.Kind == 2)
                        rStr = string.Format("RB({0})", vRecord.Cycle);
                }
                break;
            case (byte)GameKind.North:
                {
                    if (vRecord.Kind == 1)
                        rStr = string.Format("BB({0})", vRecord.Cycle);
                    else if (vRecord.Kind == 2)
                        rStr = string.Format("RB({0})", vRecord.Cycle);
                    else if (vRecord.Kind == 3)
                        rStr = Const_Common.GetDataString(50562);
                }
                break;
            // For Kind 1 the looked-up text is a format pattern that receives Count; every other
            // Kind, 0 included, uses the text as it is.
            case (byte)GameKind.SuperTreasure:
                {
                    //超級至尊Rate 回傳中獎數
                    if (vRecord.Kind == 1)//BIGWIN
                        rStr = string.Format(Const_Common.GetDataString(Const_Treasure.GetTreasurePrizeName[vRecord.Kind]), vRecord.Count);
                    else//其餘獎項從語言包撈
                        rStr = Const_Common.GetDataString(Const_Treasure.GetTreasurePrizeName[vRecord.Kind]);
                }
                break;
            // Kinds at or above TSGS_AO that are neither bonus kind keep the numeric text.
            case (byte)GameKind.TSGs:
                {
                    if (vRecord.Kind < (byte)eTSGsPrize.TSGS_AO)    //10與11為Bonus獎項
                        rStr = Const_Common.GetDataString(Const_TSGs.GetPrizeName[vRecord.Kind]);
                    else if (vRecord.Kind == (byte)eTSGsPrize.TSGS_BONUS)
                        rStr = "Bonus1";
                    else if (vRecord.Kind == (byte)eTSGsPrize.TSGS_BONUS_JACKPOT)
                        rStr = "Bonus2";
                }
                break;
            case (byte)GameKind.Hotrod:
                {
                    if (vRecord.Kind == 1)
                        rStr = string.Format("BB({0})", vRecord.Cycle);
                    else if (vRecord.Kind == 2)
                        rStr = string.Format("RB({0})", vRecord.Cycle);
                }
                break;
            case (byte)GameKind.TreasureTrove:
                {
                    if (vRecord.Kind == 1)
                        rStr = string.Format("BB({0})", vRecord.Cycle);
                    else if (vRecord.Kind == 2)
                        rStr = string.Format("RB({0})", vRecord.Cycle);
                }
                break;
        }
        return rStr;
    }
}
