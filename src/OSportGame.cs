using System;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;
using UnityEngine;

/// <summary>
/// Controller of the sport bet screen, added by TUI_SportGame to Panel_SportGame. It lists the
/// matches of the game data (group 39, Rcv_039_001) on the three bet sheets (0 basketball,
/// 1 baseball, 2 all matches), keeps the pick the player made (BuyInfo), refreshes the rates, and
/// sends the bet (39, 5; answered by Rcv_039_005).
/// </summary>
public class OSportGame : MonoBehaviour
{
    /// <summary>
    /// The pick of the bet panel: match, league, teams, the two rates and handicaps, the side
    /// (1 or 2), the bet kind, the start time and the stake.
    /// </summary>
    public class rBuyInfo
    {
        public bool Select;
        public int ActID;
        public byte BallKind;
        public string HTeam;
        public string VTeam;
        public double Odds0;
        public double Odds1;
        public string Rate0;
        public string Rate1;
        public byte SelectIndex;
        public byte Kind;
        public string StartTime;
        public int BetMoney;

        public void Reset()
        {
            Select = false;
            ActID = 0;
            BallKind = 0;
            HTeam = string.Empty;
            VTeam = string.Empty;
            Odds0 = 0;
            Odds1 = 0;
            Rate0 = string.Empty;
            Rate1 = string.Empty;
            SelectIndex = 0;
            Kind = 0;
            StartTime = string.Empty;
            BetMoney = 0;
        }
    }

    #region member
    private const byte MAIN_CMD = 39;
    private const byte SUB_GAMEDATA = 1;
    private const byte SUB_BUY = 5;

    private TUI_SportGame mUI;
    private bool mIsInitFinish = false;
    private int mSheet = 0;
    private int mLastSelect = -1;
    private int mLastSelectSheet = -1;
    private int mSelectIndex = -1;
    private int mPlayerCoin;
    private float mUpdateRateTimer = -1f;
    private float mUpdateBuyTimer = -1f;
    private rBuyInfo mBuyInfo = new rBuyInfo();

    private UITable[] mTable;
    private List<OSportGameItemInfo>[] mItems;
    private Dictionary<int, int> mUnit = new Dictionary<int, int>();
    private int mScoreTable = 0;
    #endregion

    #region property
    public bool IsInitFinish { get { return mIsInitFinish; } }
    public int Sheet { get { return mSheet; } set { mSheet = value; } }
    public int LastSelect { get { return mLastSelect; } set { mLastSelect = value; } }
    public int LastSelectSheet { get { return mLastSelectSheet; } set { mLastSelectSheet = value; } }
    public int SelectIndex { get { return mSelectIndex; } set { mSelectIndex = value; } }
    public rBuyInfo BuyInfo { get { return mBuyInfo; } }
    public float UpdateRateTimer { get { return mUpdateRateTimer; } set { mUpdateRateTimer = value; } }
    public float UpdateBuyTimer { get { return mUpdateBuyTimer; } set { mUpdateBuyTimer = value; } }

    /// <summary>
    /// The player's coins; shown on the coin label.
    /// </summary>
    public int PlayerCoin
    {
        get { return mPlayerCoin; }
        set
        {
            mPlayerCoin = value;
            if (mUI != null && mUI.Lbl_PlayerMoney != null)
            {
                mUI.Lbl_PlayerMoney.text = string.Format("{0:0,0}", value);
            }
        }
    }

    public int PlayerMoney { get { return mPlayerCoin; } }

    /// <summary>
    /// Bet unit of the picked match (1 until a match is picked).
    /// </summary>
    public int Unit
    {
        get
        {
            int vUnit;
            if (mUnit.TryGetValue(mBuyInfo.ActID, out vUnit) && vUnit > 0)
            {
                return vUnit;
            }
            return 1;
        }
    }
    #endregion

    #region MonoBehaviour
    void Awake()
    {
        mUI = (TUI_SportGame)GameInfo.UIMgr.GetUI(eUI.SportGame);
        mBuyInfo.Reset();
        mTable = new UITable[Const_SportGame.SheetCount];
        mItems = new List<OSportGameItemInfo>[Const_SportGame.SheetCount];
        for (int i = 0; i < Const_SportGame.SheetCount; i++)
        {
            mTable[i] = mUI.FindChild("Panel_SportGame/GameContainer/GameTable/Table" + i.ToString() + "/Grid").GetComponent<UITable>();
            mItems[i] = new List<OSportGameItemInfo>();
        }
        mIsInitFinish = true;
    }

    void Update()
    {
        if (!mIsInitFinish)
        {
            return;
        }
        // The rates of the bet sheets are asked for again when the timer runs out.
        if (mUpdateRateTimer > 0f)
        {
            mUpdateRateTimer -= Time.deltaTime;
            if (mUpdateRateTimer <= 0f && mSheet >= 0 && mSheet <= 2)
            {
                Send_UpdateTeamRate();
                mUpdateRateTimer = Const_SportGame.UpdateRateTime;
            }
        }
        // An open bet panel closes when it has not been used in time.
        if (mUpdateBuyTimer > 0f)
        {
            mUpdateBuyTimer -= Time.deltaTime;
            if (mUpdateBuyTimer <= 0f && mUI.Panel_Buy.activeSelf && !mUI.SportGameBuy.Bet)
            {
                mUI.Panel_Buy.SetActive(false);
            }
        }
    }
    #endregion

    #region data
    /// <summary>
    /// Lists the matches on the sheets they belong to and asks for the first rate refresh.
    /// </summary>
    public void Rcv_SportGameData(rSendRoundDataToGS[] vData)
    {
        ClearItems();
        for (int i = 0; i < vData.Length; i++)
        {
            mUnit[vData[i].ActID] = vData[i].BetUnit;
            for (int vSheet = 0; vSheet < Const_SportGame.SheetCount; vSheet++)
            {
                if (CheckInSheet(vSheet, vData[i].BallKind))
                {
                    AddItem(vSheet, vData[i]);
                }
            }
        }
        for (int i = 0; i < mTable.Length; i++)
        {
            mTable[i].Reposition();
        }
        mUI.ResetPanelPos();
        mUpdateRateTimer = Const_SportGame.UpdateRateTime;
    }

    /// <summary>
    /// Puts the new rates on the listed matches with the same id.
    /// </summary>
    public void Rcv_UpdateTeamRate(rSendRoundDataToGS[] vData)
    {
        for (int i = 0; i < vData.Length; i++)
        {
            mUnit[vData[i].ActID] = vData[i].BetUnit;
            for (int vSheet = 0; vSheet < mItems.Length; vSheet++)
            {
                for (int j = 0; j < mItems[vSheet].Count; j++)
                {
                    if (mItems[vSheet][j].ActID == vData[i].ActID)
                    {
                        mItems[vSheet][j].StatusKind = vData[i].StatusKind;
                        mItems[vSheet][j].UpdateData(vData[i]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sheet 0 lists basketball (NBA, SBL), sheet 1 baseball (MLB, CPBL, NPB), sheet 2 every match.
    /// </summary>
    private bool CheckInSheet(int vSheet, byte vBallKind)
    {
        switch (vSheet)
        {
            case 0: return vBallKind == (byte)eBallKind.NBA || vBallKind == (byte)eBallKind.SBL;
            case 1: return vBallKind == (byte)eBallKind.MLB || vBallKind == (byte)eBallKind.CPBL || vBallKind == (byte)eBallKind.NPB;
            default: return true;
        }
    }

    private void AddItem(int vSheet, rSendRoundDataToGS vData)
    {
        GameObject vObj = UnityEngine.Object.Instantiate<GameObject>(mUI.GameItem);
        vObj.transform.parent = mTable[vSheet].transform;
        vObj.transform.localScale = Vector3.one;
        vObj.name = mItems[vSheet].Count.ToString("000");
        vObj.SetActive(true);

        int vCount = 0;
        for (int i = 0; i < vData.BetKind.BetKind.Length; i++)
        {
            if (vData.BetKind.BetKind[i] != null && vData.BetKind.BetKind[i].PlayKind != 0)
            {
                vCount++;
            }
        }
        if (vCount > Const_SportGame.ItemCount)
        {
            vCount = Const_SportGame.ItemCount;
        }

        OSportGameItemInfo vItem = vObj.AddComponent<OSportGameItemInfo>();
        vItem.init(vCount);
        vItem.ID = mItems[vSheet].Count;
        vItem.ActID = vData.ActID;
        vItem.BallKind = vData.BallKind;
        vItem.StatusKind = vData.StatusKind;
        vItem.Team0 = GetTeamName(vData.BallKind, vData.HTeam);
        vItem.Team1 = GetTeamName(vData.BallKind, vData.VTeam);
        vItem.Table = mTable[vSheet];
        vItem.SetItem(vData);
        vItem.HideItem();
        vItem.DayTime = vData.StartTime;
        mItems[vSheet].Add(vItem);
    }

    private void ClearItems()
    {
        for (int i = 0; i < mItems.Length; i++)
        {
            for (int j = 0; j < mItems[i].Count; j++)
            {
                UnityEngine.Object.Destroy(mItems[i][j].gameObject);
            }
            mItems[i].Clear();
        }
        mLastSelect = -1;
        mLastSelectSheet = -1;
        mSelectIndex = -1;
        mBuyInfo.Reset();
    }

    /// <summary>
    /// The team's long name from the team table (by league and number), or its number.
    /// </summary>
    private string GetTeamName(byte vBallKind, byte vTeam)
    {
        rSportGameTeam[] vTeamData = mUI.TeamData;
        if (vTeamData != null)
        {
            for (int i = 0; i < vTeamData.Length; i++)
            {
                if (vTeamData[i] != null && vTeamData[i].Kind == vBallKind && vTeamData[i].Number == vTeam)
                {
                    return vTeamData[i].LongName;
                }
            }
        }
        return vTeam.ToString();
    }
    #endregion

    #region select and buy
    /// <summary>
    /// Clears the pick on every listed match and the bet panel's data.
    /// </summary>
    public void ResetSelect()
    {
        for (int i = 0; i < mItems.Length; i++)
        {
            for (int j = 0; j < mItems[i].Count; j++)
            {
                mItems[i][j].ResetSelect();
            }
        }
        mBuyInfo.Reset();
    }

    /// <summary>
    /// Text of a handicap for one side: the points given or taken for a handicap bet (kinds 1, 3),
    /// over or under the line for a total bet (kinds 2, 4).
    /// </summary>
    public string GetLet(double vLet, byte vPlayKind, int vSide)
    {
        switch (vPlayKind)
        {
            case 1:
            case 3:
                {
                    double vValue = vSide == 0 ? -vLet : vLet;
                    if (vValue > 0)
                    {
                        return "+" + vValue.ToString("0.#");
                    }
                    return vValue.ToString("0.#");
                }
            case 2:
            case 4:
                return (vSide == 0 ? "大" : "小") + vLet.ToString("0.#");
        }
        return string.Empty;
    }

    /// <summary>
    /// Fills the bet panel with the pick.
    /// </summary>
    public void SetBuyData()
    {
        OUISportGameBuy vBuy = mUI.SportGameBuy;
        vBuy.TeamA = mBuyInfo.HTeam;
        vBuy.TeamB = mBuyInfo.VTeam;
        vBuy.Odds0 = mBuyInfo.Odds0.ToString("0.000");
        vBuy.Odds1 = mBuyInfo.Odds1.ToString("0.000");
        vBuy.TypePlayA = mBuyInfo.Rate0;
        vBuy.TypePlayB = mBuyInfo.Rate1;
    }

    /// <summary>
    /// Sends the bet: match, side, bet kind and stake. The reply (Rcv_039_005) closes the panel
    /// or clears the panel's busy flag.
    /// </summary>
    public IEnumerator Rcv_BuyToServer()
    {
        if (!mBuyInfo.Select || mBuyInfo.BetMoney <= 0 || !GameInfo.RoleMgr.IsLogin)
        {
            mUI.SportGameBuy.Bet = false;
            yield break;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteInt(mBuyInfo.ActID);
        vMsg.WriteByte(mBuyInfo.SelectIndex);
        vMsg.WriteByte(mBuyInfo.Kind);
        vMsg.WriteInt(mBuyInfo.BetMoney);
        GameInfo.NetMgr.SendMessage(MAIN_CMD, SUB_BUY, vMsg);
        mUpdateBuyTimer = -1f;
        yield break;
    }

    /// <summary>
    /// Asks for the game data again; with the screen open the reply only refreshes the rates.
    /// </summary>
    public void Send_UpdateTeamRate()
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(MAIN_CMD, SUB_GAMEDATA, vMsg);
    }
    #endregion

    #region score
    /// <summary>
    /// Shows score table vIndex: its button is lit; no score rows come with the game data, so the
    /// table shows that there is no game.
    /// </summary>
    public void ChangeScoreTable(int vIndex)
    {
        mScoreTable = vIndex;
        for (int i = 0; i < mUI.Btn_Score.Length; i++)
        {
            mUI.Btn_Score[i].SetActive(true);
            mUI.Btn_Score[i].transform.Find("Background").GetComponent<UISprite>().spriteName = i == vIndex ? "tabs_00_on" : "tabs_00_off";
            mUI.OnUIClick(mUI.Btn_Score[i], Button_ScoreTable, i);
        }
        mUI.Loading.SetActive(false);
        mUI.NoGame.SetActive(true);
    }

    private void Button_ScoreTable(object vObject)
    {
        int vIndex = (int)vObject;
        if (vIndex == mScoreTable)
        {
            return;
        }
        ChangeScoreTable(vIndex);
    }
    #endregion
}
