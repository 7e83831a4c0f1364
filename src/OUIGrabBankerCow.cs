/*
 * Runs the client side of a four-seat card table where players bid rates to become banker, bet a
 * rate, arrange five cards into a group of three and a pair, and are settled against the banker.
 * Init looks up the UI widgets once. After that, the public Rcv_ methods read ByteArrayBuffer
 * packets and usually end by assigning Status. The Status setter runs SetTableStatus, which
 * restarts the clock and shows or hides that stage's panels. Button_ handlers check local input
 * and send packets through GameInfo.NetMgr. Update polls the per-frame timers for the clock, the
 * cycling waiting text, the banker-selection frame and the compare message. Seat 0 of mPlayerInfo
 * is the local player; seats 1 to 3 are filled from the new-game packet.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;

/// <summary>
/// Most of the OBaseTableGame overrides near the end are empty; the round is driven by the public
/// Rcv_ methods and the click handlers registered in Init.
/// </summary>
public class OUIGrabBankerCow : OBaseTableGame
{
    //-------------------------------------public-------------------------------------
    //--------------------------------property---------------------------------------
    public eGradBankerCowStatus Status
    {
        get
        {
            return mStatus;
        }
        set
        {
            // Assigning Status does more than store the value: SetTableStatus also reloads the
            // clock for that stage and toggles panels, so assigning the same stage twice repeats
            // those effects.
            SetTableStatus(value);
        }
    }
    public TUI_GrabBankerCow UI
    {
        get
        {
            // The base UI object is stored as mGameUI in Awake and is cast here to the
            // game-specific type, so callers get members such as StartMatchingTable.
            return (TUI_GrabBankerCow)GetUI();
        }
    }

    public bool ReadyExit
    {
        get
        {
            // Becomes true when the exit button is pressed; nothing in this class sets it back to
            // false, DoReset included.
            return mReadyExit;
        }
    }

    public byte BankerID
    {
        get
        {
            // Set from the first byte of the bet-button packet and set to 0 by DoReset; seats are
            // compared against it by ServerID, not by seat index.
            return mBankerID;
        }
    }

    public GameObject Item_Coin
    {
        get
        {
            return mItem_Coin;
        }
    }

    public int BaseBet
    {
        set
        {
            // Write-only; the value is animated into the base-bet label and the label is shifted
            // by its digit count, see SetBaseValue.
            SetBaseValue(value);
        }
    }

    //-------------------------------private------------------------------------
    //----------------------------parameter---------------------------------
    private bool mReadyExit;
    /// <summary>
    /// Turns on the cycling waiting text in UpdateReadyGame; SetSystemStr sets it and DoReset
    /// clears it.
    /// </summary>
    private bool mReadyGame;
    /// <summary>
    /// Set only after StartSelectCard has turned the cards face up, so clicks during the deal
    /// animation are ignored by Button_SelectCard.
    /// </summary>
    private bool mCanSelectCard;
    /// <summary>
    /// Server ID of the banker for the current round, backing BankerID.
    /// </summary>
    private byte mBankerID;
    //obj
    private GameObject mWinner;
    /// <summary>
    /// Played when the local player wins and no all-win, all-lose or special-hand banner took its
    /// place.
    /// </summary>
    private UISpriteAnimation mWinnerAnimation;
    /// <summary>
    /// Shown at round end and after a cancelled match; pressing it requests a new table.
    /// </summary>
    private GameObject mButton_Again;
    private GameObject mButton_HaveCow;
    private GameObject mButton_NoCow;
    private GameObject mBankerAllWin;
    private GameObject mBankerAllLose;
    /// <summary>
    /// Exposed through Item_Coin for code outside this class.
    /// </summary>
    private GameObject mItem_Coin;
    //自己的牌
    private UISprite mSpecial;
    private UISpriteAnimation mSpecialAnimation;
    /// <summary>
    /// The local player's five cards, their raw values, the sum boxes and the kind the server
    /// reported for the hand.
    /// </summary>
    private rGrabBankerSelfCardInfo mSelfCardInfo;
    private rGrabBankerCowBetRate mBetRate;
    private rGrabBankerCowClock mClock;
    private rGrabBankerButton mGrabBankerButton;
    /// <summary>
    /// Flags and timers shared by JumpPlayerFrame and UpdateBankerAction while the banker is being
    /// picked.
    /// </summary>
    private rJumpPlayerFrame mJumpPlayerFrame;
    /// <summary>
    /// Widgets of the waiting panel whose message UpdateCompareMessage cycles.
    /// </summary>
    private rGBPaenl_Compare mCompareTable;
    /// <summary>
    /// Four seats created in Init; index 0 is the local player and indexes 1 to 3 are handed out by
    /// GetNoUsePlayerIndex.
    /// </summary>
    private OUIGrabBankerPlayerInfo[] mPlayerInfo;
    private OUINum mBaseBet;
    /// <summary>
    /// Written only by SetTableStatus through the Status setter.
    /// </summary>
    private eGradBankerCowStatus mStatus;
    private UILabel mReady;
    /// <summary>
    /// Seconds left before UpdateReadyGame moves to the next waiting string; every advance sets it
    /// back to 0.5.
    /// </summary>
    private float mReadyTimer=0.5f;
    /// <summary>
    /// Server IDs whose frames take turns lighting up while the banker is picked; filled in
    /// Rcv_PlayerGB.
    /// </summary>
    private List<byte> mGBPlayerID;
    /// <summary>
    /// The waiting strings currently being cycled, rebuilt by SetSystemStr for each wait kind.
    /// </summary>
    private List<string> mSystemStr;
    /// <summary>
    /// One entry per bid: the local bid from Rcv_GrabBankerRateResult and others from
    /// Rcv_OtherPlayerGrabBankerRate.
    /// </summary>
    private List<rGBPlayerData> mGbPlayerData;
    /// <summary>
    /// Bet rates offered to the local player in arrival order with duplicates dropped, then passed
    /// to mBetRate.SetButton.
    /// </summary>
    private List<byte> mButtonRateList;
    //----------------------------function----------------------------------
    private void Awake()
    {
        // The base Awake runs first, and mGameUI has to be assigned before Init starts because
        // every lookup in Init goes through it.
        base.Awake();
        this.mGameUI = GameInfo.UIMgr.GetUI(eUI.GrabBankerCow);
        // Init yields only at its end, so Unity runs the whole body inside this StartCoroutine
        // call, before Awake returns.
        StartCoroutine(Init());
    }
    protected override IEnumerator Init()
    {
        // The helper objects are created before the lookups below because the lookups store
        // widgets straight into their arrays.
        mSelfCardInfo = new rGrabBankerSelfCardInfo();
        mBetRate = new rGrabBankerCowBetRate();
        mClock = new rGrabBankerCowClock();
        mGrabBankerButton = new rGrabBankerButton();
        mPlayerInfo = new OUIGrabBankerPlayerInfo[4];
        mGbPlayerData = new List<rGBPlayerData>();
        mJumpPlayerFrame = new rJumpPlayerFrame();
        mCompareTable = new rGBPaenl_Compare();
        mButtonRateList = new List<byte>();
        mGBPlayerID = new List<byte>();
        mSystemStr = new List<string>();
        mWinner = mGameUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/Winner").gameObject;
        mWinnerAnimation = mGameUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/Winner").GetComponent<UISpriteAnimation>();
        mButton_Again = mGameUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/Button_Again").gameObject;
        mButton_HaveCow = mGameUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/CardContainer/SelectCard/Button_HaveCow").gameObject;
        mButton_NoCow = mGameUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/CardContainer/SelectCard/Button_NoCow").gameObject;
        mSelfCardInfo.CardObj = mGameUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/CardContainer/SelectCard/Card").gameObject;
        // The loop runs over the Card array length; each card registers Button_SelectCard with its
        // own index i as the click argument, and the handler casts that argument back to int.
        for (int i = 0; i < mSelfCardInfo.Card.Length; i++)
        {
            //卡牌本身
            mSelfCardInfo.Card[i] = mGameUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/CardContainer/SelectCard/Card/" + i).GetComponent<UISprite>();

            //卡牌選擇事件
            mGameUI.OnUIClick(mSelfCardInfo.Card[i].gameObject, Button_SelectCard, i);
        }
        mSelfCardInfo.SelectObj = mGameUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/CardContainer/SelectCard/SelectBack").gameObject;
        for (int i = 0; i < mSelfCardInfo.CalFrame.Length; i++)
        {
            //卡牌計算框
            mSelfCardInfo.CalFrame[i] = mGameUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/CardContainer/SelectCard/SelectBack/" + i).GetComponent<UILabel>();
        }
        //Grab框與事件初始
        mGrabBankerButton.ButtonObj = mGameUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/GrabBankerContainer").gameObject;
        // The loop is fixed at four banker-rate buttons, so ButtonPic has to hold at least four
        // entries; each click passes its index to Button_GrabBankerRate.
        for (int i = 0; i < 4; i++)
        {
            mGrabBankerButton.ButtonPic[i] = mGameUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/GrabBankerContainer/" + i).GetComponent<UISprite>();
            mGameUI.OnUIClick(mGrabBankerButton.ButtonPic[i].gameObject, Button_GrabBankerRate, i);
        }
        //下注框與事件初始
        mBetRate.ButtonObj = mGameUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/BetRateContainer").gameObject;
        // Each bet button has two digit sprites, Number0 and Number1, that
        // rGrabBankerCowBetRate.SetButton fills with the tens and ones of its rate.
        for (int i = 0; i < mBetRate.Button_Rate.Length; i++)
        {
            mBetRate.Button_Rate[i] = mGameUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/BetRateContainer/" + i).gameObject;
            mBetRate.Number0[i] = mGameUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/BetRateContainer/" + i + "/Number0").GetComponent<UISprite>();
            mBetRate.Number1[i] = mGameUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/BetRateContainer/" + i + "/Number1").GetComponent<UISprite>();
            mGameUI.OnUIClick(mBetRate.Button_Rate[i], Button_SelectBetRate, i);
        }
        //闆導玩家們設定
        for (int i = 0; i < mPlayerInfo.Length; i++)
        {
            // A player-info component is added to each seat object at runtime. Only seat 0 stays
            // visible; Rcv_DoNewGame turns on the others as it fills them.
            mPlayerInfo[i] = mGameUI.FindChild("Panel_GrabBankerCow/InfoContainer/PlayerContainer/Player" + i).AddComponent<OUIGrabBankerPlayerInfo>();
            mPlayerInfo[i].ID = i;
            if (i!=0)
            {
                mPlayerInfo[i].gameObject.SetActive(false);
            }
        }
        mCompareTable.Panel_Compare= mGameUI.FindChild("Panel_GrabBankerCow/InfoContainer/Panel_Compare").gameObject;
        mCompareTable.Message = mGameUI.FindChild("Panel_GrabBankerCow/InfoContainer/Panel_Compare/Message").GetComponent<UILabel>();
        mReady = mGameUI.FindChild("Panel_GrabBankerCow/InfoContainer/Panel_Waiting").GetComponent<UILabel>();
        mItem_Coin = mGameUI.FindChild("Panel_GrabBankerCow/InfoContainer/Item_Coin").gameObject;
        //初始設定
        mBaseBet = mGameUI.FindChild("Panel_GrabBankerCow/InfoContainer/BaseBet/Value").AddComponent<OUINum>();
        mBaseBet.Init("Base", eNumKind.HIDE, 0, 0);
        // Seat 0 is shown with the local role's name, money and picture before any server data
        // arrives; Rcv_DoNewGame later overwrites these with table values.
        mPlayerInfo[0].PlayerName = GameInfo.RoleMgr.NickName;
        mPlayerInfo[0].MoneyValue = GameInfo.RoleMgr.GMoney;
        mPlayerInfo[0].SetPicID(GameInfo.RoleMgr.PlayerID);
        mClock.Clock = mGameUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/Clock").gameObject;
        mClock.Number0 = mGameUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/Clock/Number0").GetComponent<UISprite>();
        mClock.Number1 = mGameUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/Clock/Number1").GetComponent<UISprite>();
        mSpecial = mGameUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/BonusKind").GetComponent<UISprite>();
        mSpecialAnimation = mGameUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/BonusKind/Background").GetComponent<UISpriteAnimation>();
        mBankerAllWin = mGameUI.FindChild("Panel_GrabBankerCow/InfoContainer/BankerWinLose/Win").gameObject;
        mBankerAllLose = mGameUI.FindChild("Panel_GrabBankerCow/InfoContainer/BankerWinLose/Lose").gameObject;
        //關閉物件
        mWinner.SetActive(false);
        mGrabBankerButton.ButtonObj.SetActive(false);
        mBetRate.ButtonObj.SetActive(false);
        mClock.Clock.SetActive(false);
        mSelfCardInfo.SelectObj.SetActive(false);
        mSelfCardInfo.CardObj.SetActive(false);
        mButton_Again.SetActive(false);
        mButton_NoCow.SetActive(false);
        mButton_HaveCow.SetActive(false);
        mReady.gameObject.SetActive(false);
        mSpecial.gameObject.SetActive(false);
        mCompareTable.Panel_Compare.SetActive(false);
        // Both banners are parked 2000 units to the left; SetBankerWinLose slides them from there
        // to the centre and out to the right.
        mBankerAllWin.transform.localPosition = new Vector3(-2000, 0, 0);
        mBankerAllLose.transform.localPosition = new Vector3(-2000, 0, 0);
        //監聽事件
        mGameUI.OnUIClick(mButton_Again, Button_Again);
        mGameUI.OnUIClick(mButton_HaveCow, Button_HaveCow);
        mGameUI.OnUIClick(mButton_NoCow, Button_NoCow);
        mGameUI.OnUIClick("Panel_GrabBankerCow/InfoContainer/Button_Features", Button_Exit);
        mGameUI.OnUIClick("Panel_GrabBankerCow/InfoContainer/Panel_Compare/Cancel", Button_CancelCompare);
        //設定数據結束
        IsInitFinish = true;
        yield break;
    }
    #region Send
    /// <summary>
    /// 按下Button_Again
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Again(object vObject)
    {
        // If the UI was never found, the click does nothing.
        if (mGameUI == null)
        {
            return;
        }

        //送出要求配桌訊號
        //發出網路訊號，進行request
        UI.StartMatchingTable();
    }
    #endregion
    #region UI Function
    /// <summary>
    /// 設定選系統字串
    /// </summary>
    /// <param name="vKind"></param>
    private void SetSystemStr(eGBWaitKind vKind)
    {
        // The list is rebuilt from the constant array for the given kind, so strings from an
        // earlier wait never stay mixed in.
        mSystemStr.Clear();
        switch (vKind)
        {
            case eGBWaitKind.WaitGB:
                for (int i = 0; i < Const_GrabBankerCow.ReadyPlayerGB.Length; i++)
                {
                    mSystemStr.Add(Const_GrabBankerCow.ReadyPlayerGB[i]);
                }
                break;
            case eGBWaitKind.WaitBet:
                for (int i = 0; i < Const_GrabBankerCow.ReadyPlayerBetValue.Length; i++)
                {
                    mSystemStr.Add(Const_GrabBankerCow.ReadyPlayerBetValue[i]);
                }
                break;
            case eGBWaitKind.WaitCompareCard:
                for (int i = 0; i < Const_GrabBankerCow.ReadyPlayerCard.Length; i++)
                {
                    mSystemStr.Add(Const_GrabBankerCow.ReadyPlayerCard[i]);
                }
                break;
            case eGBWaitKind.WaitCompareTable:
                break;
            default:
                break;
        }
        mReadyTimer = 0.5f;
        // The last entry is shown first, so UpdateReadyGame's first advance wraps around to entry
        // 0. For example, with three strings the text starts at entry 2, and the next step moves
        // to entry 0.
        mReady.text = mSystemStr[mSystemStr.Count - 1];       
        mReady.gameObject.SetActive(true);
        // The 0.5 s timer above is set before the cycle is turned on, so the first string stays up
        // for a full interval.
        mReadyGame = true;
    }
    /// <summary>
    /// 取得搶佔UI
    /// </summary>
    /// <returns></returns>
    TUI_GrabBankerCow GetUI()
    {
        return (TUI_GrabBankerCow)mGameUI;
    }
    private void Update()
    {
        // Runs every frame in a fixed order: clock countdown, waiting-text cycling, banker frame
        // cycling, banker confirmation, then compare-panel message. Each step returns early when
        // it is inactive.
        mClock.UpdateTime();
        UpdateReadyGame();
        JumpPlayerFrame();
        UpdateBankerAction();
        UpdateCompareMessage();     
    }
    /// <summary>
    /// 更新拼牌時的message
    /// </summary>
    private void UpdateCompareMessage()
    {
        // Cycles only while the compare panel exists, is active in the hierarchy and has a message
        // label.
        if (mCompareTable.Panel_Compare==null)
        {
            return;
        }
        if (!mCompareTable.Panel_Compare.activeInHierarchy)
        {
            return;
        }
        if (mCompareTable.Message == null)
        {
            return;
        }

        if (mCompareTable.Timer>0)
        {
            // Counts the 0.5 s interval down first and advances on the first frame after it
            // reaches zero.
            mCompareTable.Timer -= Time.deltaTime;
            return;
        }
        // Finds the shown string in ReadyGameString and moves to the next one, wrapping at the
        // end. If the text matches none, count stays 0 and the first string is shown.
        var count = 0;
        for (int i = 0; i < Const_GrabBankerCow.ReadyGameString.Length; i++)
        {
            if (mCompareTable.Message.text == Const_GrabBankerCow.ReadyGameString[i])
            {
                count = i;
                count++;

                if (count > Const_GrabBankerCow.ReadyGameString.Length - 1)
                {
                    count = 0;
                }
            }
        }
        mCompareTable.Message.text = Const_GrabBankerCow.ReadyGameString[count];
        mCompareTable.Timer = 0.5f;
    }

    /// <summary>
    /// 更新待戴机制
    /// </summary>
    private void UpdateReadyGame()
    {
        // Does nothing until SetSystemStr has started a wait.
        if (mReadyGame==false)
        {
            return;
        }
        if (mReadyTimer>0)
        {
            mReadyTimer -= Time.deltaTime;
            return;
        }
        // Works like UpdateCompareMessage but over mSystemStr. If the text appears twice, the last
        // match decides. For example, with four strings and the text at entry 3, count becomes 4,
        // which is past the end, so it wraps to 0.
        var count = 0;
        for (int i = 0; i < mSystemStr.Count; i++)
        {
            if (mReady.text==mSystemStr[i])
            {
                count = i;
                count++;
                if (count>mSystemStr.Count-1)
                {
                    count = 0;
                }
            }
        }
        mReady.text = mSystemStr[count];
        mReadyTimer = 0.5f;      
    }
    /// <summary>
    /// 離開按鈕 
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Exit(object vObject)
    {
        // ReadyExit is set before the feature call so that other code reading it sees the exit
        // request.
        mReadyExit = true;
        Const_Common.InGameSelectFeature(22);
    }
    /// <summary>
    /// 按下離開平選單
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_CancelCompare(object vObject)
    {       
        // Sends an empty body; the server's reply arrives in Rcv_CancelMatchingTable.
        ByteArrayBuffer buffer = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(ModuleID.GrabBankerCow, (byte)eGBCMessage.CancleMatchingTable, buffer);
    }
    /// <summary>
    /// 按下搶莊倍率
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_GrabBankerRate(object vObject)
    {
        var index = (int)vObject;
        // A button showing the "GrabRate_G" sprite ignores clicks unless it is index 0, which is
        // let through whatever its sprite.
        if (mGrabBankerButton.ButtonPic[index].spriteName == "GrabRate_G")
        {
            if (index != 0)
            {
                return;
            }
        }
        //送出抢庄注倍率的封包
        ByteArrayBuffer buffer = new ByteArrayBuffer();
        // The packet carries the button index, not a rate value; the accepted rate comes back in
        // Rcv_GrabBankerRateResult.
        buffer.WriteByte((byte)index);
        GameInfo.NetMgr.SendMessage(ModuleID.GrabBankerCow, (byte)eGBCMessage.GBRate, buffer);
        // The buttons are hidden as soon as the bid is sent, so a second bid cannot be clicked
        // while the reply is pending.
        mGrabBankerButton.ButtonObj.SetActive(false);
    }

    /// <summary>
    /// 按下選擇倍率
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_SelectBetRate(object vObject)
    {
        int index = (int)vObject;
        ByteArrayBuffer buffer = new ByteArrayBuffer();
        // Unlike the banker-rate buttons, this sends the rate stored for the button,
        // RateValue[index], which SetButton may have moved into a lower slot.
        buffer.WriteByte(mBetRate.RateValue[index]);
        GameInfo.NetMgr.SendMessage(ModuleID.GrabBankerCow, (byte)eGBCMessage.DoBetRate, buffer);
    }
    /// <summary>
    /// 按下選擇卡牌
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_SelectCard(object vObject)
    {
        var index = (int)vObject;
        // Card clicks count only during SelectCard and after StartSelectCard has set
        // mCanSelectCard.
        if (mStatus!=eGradBankerCowStatus.SelectCard)
        {
            return;
        }
        if (mCanSelectCard==false)
        {
            return;
        }
        // Once three cards are raised, only a raised card, one at local y 50, can be clicked,
        // which lowers it; a fourth card cannot go up.
        if (CheckCanPushCard()==false)
        {
            if (mSelfCardInfo.Card[index].transform.localPosition.y != 50f)
            {
                return;
            }
        }
        // The raised or lowered state comes from the card's current local y. A card at exactly 0
        // is raised and its point goes into the first empty sum box. Any other y, including a card
        // caught mid-tween, takes the lowering branch.
        if (mSelfCardInfo.Card[index].transform.localPosition.y==0)
        {
            mSelfCardInfo.Card[index].transform.localPosition = Const_GrabBankerCow.SelfCardBombPos[index];
            mSelfCardInfo.SetCalValue(GetCardPoint(mSelfCardInfo.CardPoint[index]));         
        }
        else
        {
            mSelfCardInfo.Card[index].transform.localPosition = Const_GrabBankerCow.SelfCardInitPos[index];
            // Lowering clears the first sum box holding the same point value; cards with equal
            // points are interchangeable there.
            mSelfCardInfo.ReMoveValue(GetCardPoint(mSelfCardInfo.CardPoint[index]));
        }       
    }
    /// <summary>
    /// 是否可選擇推出拼牌
    /// </summary>
    /// <returns></returns>
    private bool CheckCanPushCard()
    {
        // A card counts as raised only when its local y is exactly 50, the same test CheckCardPos
        // and GetCompareCard use.
        int count = 0;
        for (int i = 0; i < mSelfCardInfo.Card.Length; i++)
        {
            if (mSelfCardInfo.Card[i].transform.localPosition.y == 50f)
            {
                count++;
            }
        }
        if (count<3)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 設定贏光還是全輸資訊
    /// </summary>
    /// <param name="vIsWin"></param>
    IEnumerator SetBankerWinLose(bool vIsWin)
    {
        // Each banner jumps back to x = -2000, tweens to the centre in 0.2 s, stays for 1 s, then
        // tweens out to x = 2000; a repeat call restarts from the left.
        if (vIsWin==true)
        {
            mBankerAllWin.transform.localPosition = new Vector3(-2000, 0, 0);
            TweenPosition.Begin(mBankerAllWin, 0.2f, Vector2.zero);
            yield return new WaitForSeconds(1f);
            TweenPosition.Begin(mBankerAllWin, 0.2f, new Vector2(2000, 0));
        }
        else
        {
            mBankerAllLose.transform.localPosition = new Vector3(-2000, 0, 0);
            TweenPosition.Begin(mBankerAllLose, 0.2f, Vector2.zero);
            yield return new WaitForSeconds(1f);
            TweenPosition.Begin(mBankerAllLose, 0.2f, new Vector2(2000, 0));
        }
               
    }
    /// <summary>
    /// 按下有牛
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_HaveCow(object vObject)
    {      
        // The raised three must sum to a multiple of ten, and the kind computed here must equal
        // the kind the server sent in Rcv_CardKind. Otherwise only a bubble message is shown and
        // nothing is sent.
        if (CheckCompareCard()==false)
        {
            GameInfo.BubbleMsgMgr.AddMsg("拼牌错误", "[FFFF00]");
            return;
        }
        byte[] mCompareCard = GetCompareCard();
        ByteArrayBuffer buffer = new ByteArrayBuffer();
        // Sends the five raw card values in GetCompareCard order: the three raised cards first,
        // then the two others.
        for (int i = 0; i < mSelfCardInfo.CardPoint.Length; i++)
        {
            buffer.WriteByte(mCompareCard[i]);
        }
        GameInfo.NetMgr.SendMessage(ModuleID.GrabBankerCow, (byte)eGBCMessage.CardCompare, buffer);
    }
    /// <summary>
    /// 按下無牛
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_NoCow(object vObject)
    {
        // The no-group claim is accepted locally only when the server's kind for this hand is
        // NoCow.
        if (mSelfCardInfo.CardKind!=eGrabBankerCowKind.NoCow)
        {
            Debug.Log("Server給的Kind是:" + mSelfCardInfo.CardKind);
            GameInfo.BubbleMsgMgr.AddMsg("拼牌错误", "[FFFF00]");
            return;
        }
        ByteArrayBuffer buffer = new ByteArrayBuffer();
        // Sends the cards in the order they were dealt, with no regrouping.
        for (int i = 0; i < mSelfCardInfo.CardPoint.Length; i++)
        {
            buffer.WriteByte(mSelfCardInfo.CardPoint[i]);
        }
        GameInfo.NetMgr.SendMessage(ModuleID.GrabBankerCow, (byte)eGBCMessage.CardCompare, buffer);
    }
    /// <summary>
    /// 檢查牌的位置
    /// </summary>
    /// <returns></returns>
    private bool CheckCardPos()
    {
        // True only when exactly three cards are raised; CheckCompareCard requires this before it
        // splits the hand.
        int count = 0;
        for (int i = 0; i < mSelfCardInfo.Card.Length; i++)
        {
            if (mSelfCardInfo.Card[i].transform.localPosition.y == 50f)
            {
                count++;
            }
        }
        if (count == 3)
        {
            return true;
        }
        return false;
    }
    #endregion

    #region Other Function
    /// <summary>
    /// 檢查閒家能否離開
    /// </summary>
    public bool CheckCanExit()
    {
        // Leaving is allowed only while waiting for a match or idle, not during a round.
        if (Status!=eGradBankerCowStatus.Wait && Status!=eGradBankerCowStatus.None)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 離開按鈕 
    /// </summary>
    public void DoExit()
    {
        // Leaving is refused while a round is running; the player gets a bubble message and no
        // packet is sent.
        if (CheckCanExit()==false)
        {
            GameInfo.BubbleMsgMgr.AddMsg("已下注,不能离桌", "[FFFF00]");
            return;
        }

        // The leave request carries an empty body.
        ByteArrayBuffer buffer = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(ModuleID.GrabBankerCow, (byte)eGBCMessage.DoLeave, buffer);
    }
    /// <summary>
    /// 取得卡牌的點數
    /// </summary>
    /// <param name="vPoint"></param>
    /// <returns></returns>
    private byte GetCardPoint(byte vPoint)
    {
        int Point = 0;
        // Turns a raw card value into its counting point: rank 1 to 10 counts as itself, and 11,
        // 12 and 0 count as 10. For example, 14 gives 1, 25 gives 12 and so 10, and 26 gives 0 and
        // so 10.
        Point = vPoint % 13;
        if (Point > 10 || Point == 0)
        {
            Point = 10;
        }
        return (byte)Point;
    }
    /// <summary>
    /// 取得拼牌
    /// </summary>
    /// <returns></returns>
    private byte[] GetCompareCard()
    {
        // Builds the five bytes for the CardCompare packet: raised cards go into slots 0 to 2 and
        // the others into slots 3 and 4, each group in card order.
        byte[] Ccard = new byte[5];
        byte[] CcardPosIn = new byte[3];
        byte[] CcardPosOut = new byte[2];

        for (int i = 0; i < mSelfCardInfo.Card.Length; i++)
        {
            if (mSelfCardInfo.Card[i].transform.localPosition.y == 50f)
            {
                // A slot counts as free while it holds 0, so each raised card takes the first slot
                // still at 0.
                for (int j = 0; j < CcardPosIn.Length; j++)
                {
                    if (CcardPosIn[j] == 0)
                    {
                        CcardPosIn[j] = mSelfCardInfo.CardPoint[i];
                        break;
                    }
                }
            }
            else
            {
                for (int j = 0; j < CcardPosOut.Length; j++)
                {
                    if (CcardPosOut[j] == 0)
                    {
                        CcardPosOut[j] = mSelfCardInfo.CardPoint[i];
                        break;
                    }
                }
            }
        }
        // CheckCardPos has already confirmed exactly three raised cards, so both temporary arrays
        // are full when they are copied out.
        Ccard[0] = CcardPosIn[0];
        Ccard[1] = CcardPosIn[1];
        Ccard[2] = CcardPosIn[2];
        Ccard[3] = CcardPosOut[0];
        Ccard[4] = CcardPosOut[1];



        return Ccard;
    }
    /// <summary>
    /// 檢查設的牌是否正確
    /// </summary>
    private bool CheckCompareCard()
    {
        // Splitting needs exactly three raised cards; any other count fails at once.
        if (CheckCardPos() == false)
        {
            return false;
        }
        // Both arrays hold counting points from GetCardPoint, not raw values, because the rules
        // below work on points.
        byte[] mCompareCardWithKind = new byte[3];//會有牛的牌
        byte[] mCompareCardNotInKind = new byte[2];//非牛的牌
        for (int i = 0; i < mSelfCardInfo.Card.Length; i++)
        {
            if (mSelfCardInfo.Card[i].transform.localPosition.y == 50f)
            {
                for (int j = 0; j < mCompareCardWithKind.Length; j++)
                {
                    if (mCompareCardWithKind[j] == 0)
                    {
                        mCompareCardWithKind[j] = GetCardPoint(mSelfCardInfo.CardPoint[i]);
                        break;
                    }
                }
            }
            else
            {
                for (int j = 0; j < mCompareCardNotInKind.Length; j++)
                {
                    if (mCompareCardNotInKind[j] == 0)
                    {
                        mCompareCardNotInKind[j] = GetCardPoint(mSelfCardInfo.CardPoint[i]);
                        break;
                    }
                }
            }

        }
        //檢查牌型
        byte mPointCount = 0;
        // The three points add up to at most 30, so the byte sum cannot overflow. For example, 3 +
        // 7 + 10 = 20, which passes, and 3 + 7 + 9 = 19, which fails.
        for (int i = 0; i < 3; i++)
        {
            mPointCount += mCompareCardWithKind[i];
        }//結束算點數
        if (mPointCount % 10 != 0)
        {
            return false;
        }
        // The kind depends on the remaining pair and on the whole hand; it must match the server's
        // kind exactly, so a valid group that yields a different kind is still rejected.
        byte mCardKind = GetCardKind(mCompareCardNotInKind);
        Debug.Log("自己拼出來的牌型是:" + (eGrabBankerCowKind)mCardKind);
        Debug.Log("Server送下來的牌型是:" + mSelfCardInfo.CardKind);
        if (mCardKind == (byte)mSelfCardInfo.CardKind)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 取得牌型
    /// </summary>
    /// <param name="vOtherPoint"></param>
    /// <returns></returns>
    private byte GetCardKind(byte[] vOtherPoint)
    {
        byte result = 0;
        // The checks are tried in priority order: five small, four of a kind, five flowers, four
        // flowers, pair summing to ten, and only then the single-point kinds; the first match
        // wins.
        if (CheckIsFiveCow(vOtherPoint))
        {
            result = (byte)eGrabBankerCowKind.FiveSmallCow;
        }
        else if (CheckIsFourOfKind())
        {
            result = (byte)eGrabBankerCowKind.FourOfKind;
        }
        else if (CheckIsFiveFlower())
        {
            result = (byte)eGrabBankerCowKind.FiveFlower;
        }
        else if (CheckIsFourFlower())
        {
            result = (byte)eGrabBankerCowKind.FourFlower;
        }
        else if (CheckIsCowCow(vOtherPoint))
        {
            result = (byte)eGrabBankerCowKind.CowCow;
        }
        else
        {
            result = GetCowKind(vOtherPoint);
        }
        return result;
    }
    /// <summary>
    /// 檢查五小牛
    /// </summary>
    /// <returns></returns>
    private bool CheckIsFiveCow(byte[] vOtherPoint)
    {
        // Reads the whole hand rather than the argument. It needs every card's point below 5 and
        // the total at most 10; for example, 1, 2, 2, 3, 1 totals 9 and passes.
        int count = 0;
        for (int i = 0; i < mSelfCardInfo.CardPoint.Length; i++)
        {
            if (GetCardPoint(mSelfCardInfo.CardPoint[i]) >= 5)
            {
                return false;
            }
            count += GetCardPoint(mSelfCardInfo.CardPoint[i]);
        }
        if (count > 10)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 檢查炸彈
    /// </summary>
    /// <returns></returns>
    private bool CheckIsFourOfKind()
    {
        // For each card it counts the other cards with the same rank (value mod 13); three matches
        // mean four cards share a rank, so it returns as soon as one card has them.
        for (int i = 0; i < mSelfCardInfo.CardPoint.Length; i++)
        {
            int count = 0;
            for (int k = 0; k < mSelfCardInfo.CardPoint.Length; k++)
            {
                if (i != k)
                {
                    if (mSelfCardInfo.CardPoint[i] % 13 != mSelfCardInfo.CardPoint[k] % 13)
                    {
                        continue;
                    }
                    count++;
                }
            }
            if (count >= 3)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 檢查五花牛
    /// </summary>
    /// <returns></returns>
    private bool CheckIsFiveFlower()
    {
        int count = 0;
        for (int i = 0; i < mSelfCardInfo.CardPoint.Length; i++)
        {
            // Five flowers: all five are face cards (mod 13 of 11, 12 or 0); the loop stops at the
            // first card that fails.
            if (mSelfCardInfo.CardPoint[i] % 13 <= 10 && mSelfCardInfo.CardPoint[i] % 13 != 0)
            {
                break;
            }
            count++;
        }
        // The count reaches 5 only when the loop never broke, meaning every card passed the
        // face-card test.
        if (count == 5)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 檢查四花牛
    /// </summary>
    /// <returns></returns>
    private bool CheckIsFourFlower()
    {
        // Ranks are taken as value mod 13, so a rank-0 card counts as a face card here, as it does
        // in GetCardPoint.
        int count = 0;
        int SameNumCount = 0;
        for (int i = 0; i < mSelfCardInfo.CardPoint.Length; i++)
        {
            if (mSelfCardInfo.CardPoint[i] % 13 > 10 || mSelfCardInfo.CardPoint[i] % 13 == 0)
            {
                count++;
            }
            if (mSelfCardInfo.CardPoint[i] % 13 == 10)
            {
                SameNumCount++;
            }
        }
        // Four flowers: four face cards and exactly one card of rank 10.
        if (count == 4 && SameNumCount == 1)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 檢查牛牛
    /// </summary>
    /// <param name="vOtherPoint"></param>
    /// <returns></returns>
    private bool CheckIsCowCow(byte[] vOtherPoint)
    {
        // The remaining pair counts as the top kind when its points add to a multiple of ten; for
        // example, 10 + 10 = 20 or 4 + 6 = 10.
        if ((vOtherPoint[0] + vOtherPoint[1]) % 10 == 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 取得牛幾
    /// </summary>
    /// <param name="vOtherPoint"></param>
    /// <returns></returns>
    private byte GetCowKind(byte[] vOtherPoint)
    {
        // Only the last digit of the pair's sum matters. For example, 7 + 8 = 15 gives 5 and so
        // OXFIVE.
        byte vPoint = (byte)((vOtherPoint[0] + vOtherPoint[1]) % 10);
        Debug.Log("vOtherPoint0 = " + vOtherPoint[0]);
        Debug.Log("vOtherPoint1 = " + vOtherPoint[1]);
        Debug.Log("vPoint = " + vPoint);
        byte result = 0;
        // A digit of 0 leaves the result at 0, but that case has already been caught by
        // CheckIsCowCow in GetCardKind.
        switch (vPoint)
        {
            case 1:
                result = (byte)eGrabBankerCowKind.OXRA;
                break;
            case 2:
                result = (byte)eGrabBankerCowKind.OXTFO;
                break;
            case 3:
                result = (byte)eGrabBankerCowKind.OXTHREE;
                break;
            case 4:
                result = (byte)eGrabBankerCowKind.OXFOUR;
                break;
            case 5:
                result = (byte)eGrabBankerCowKind.OXFIVE;
                break;
            case 6:
                result = (byte)eGrabBankerCowKind.OXSIX;
                break;
            case 7:
                result = (byte)eGrabBankerCowKind.OXSEVEN;
                break;
            case 8:
                result = (byte)eGrabBankerCowKind.OXEIGHT;
                break;
            case 9:
                result = (byte)eGrabBankerCowKind.OXNINE;
                break;
            default:
                break;
        }
        return result;
    }
    /// <summary>
    /// 顯示已經拼完的牌
    /// </summary>
    private void ShowSelfSmallCard()
    {
        // Hides the large hand, the sum boxes and both claim buttons, then lets seat 0 show its
        // compact card view; settlement calls this too.
        mSelfCardInfo.CardObj.SetActive(false);
        mSelfCardInfo.SelectObj.SetActive(false);
        mButton_HaveCow.SetActive(false);
        mButton_NoCow.SetActive(false);
        mPlayerInfo[0].ShowSelfCard();
    }
    /// <summary>
    /// 将资讯清掉
    /// </summary>
    private void DoReset()
    {
        // Returns every helper, list and flag to its start-of-round state, so a new round or match
        // does not inherit bids, candidates, rates or cards.
        mBetRate.Reset();
        mGrabBankerButton.Reset();
        mButtonRateList.Clear();
        mSelfCardInfo.Clear();
        mGBPlayerID.Clear();
        mGbPlayerData.Clear();
        mJumpPlayerFrame.DoReset();
        mSpecial.gameObject.SetActive(false);
        // mSpecial is faded to alpha 0 in Rcv_Banlance, so its alpha is restored here before it
        // can be shown again.
        TweenAlpha.Begin(mSpecial.gameObject, 0.1f, 1);
        mReady.gameObject.SetActive(false);
        mReadyGame = false;
        mCanSelectCard = false;
        mWinner.SetActive(false);
        mGrabBankerButton.ButtonObj.SetActive(false);
        mBetRate.ButtonObj.SetActive(false);
        mClock.Clock.SetActive(false);
        mSelfCardInfo.SelectObj.SetActive(false);
        mSelfCardInfo.CardObj.SetActive(false);
        mButton_Again.SetActive(false);
        mButton_NoCow.SetActive(false);
        mButton_HaveCow.SetActive(false);
        // Closes the waiting UI that the Wait stage opens; Rcv_StartMatchingTable calls this just
        // before entering Wait again.
        GameInfo.UIMgr.CloseUI(eUI.WaitMatchingTable);
        mBankerID = 0;
        // Seat 0 keeps its object active and clears only its own round data, while seats 1 to 3
        // are cleared and hidden so GetNoUsePlayerIndex can reuse them.
        for (int i = 0; i < 4; i++)
        {
            if (i==0)
            {
                mPlayerInfo[i].SelfClear();
            }
            else
            {
                mPlayerInfo[i].Clear();
                mPlayerInfo[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 取得莊家的index
    /// </summary>
    /// <returns></returns>
    public int GetBankerIndex()
    {
        // Returns the first seat whose ServerID equals the banker ID, or 0 when none matches.
        int result = 0;
        for (int i = 0; i < mPlayerInfo.Length; i++)
        {
            if (mPlayerInfo[i].ServerID==mBankerID)
            {
                result = i;
                break;
            }
        }
        return result;
    }
    /// <summary>
    /// 取得贏家id
    /// </summary>
    /// <returns></returns>
    public int[] GetWinPlayerIndex()
    {
        // Collects seats other than the banker whose WinMoneyValue is above zero; a seat at
        // exactly 0 is not counted.
        List<int> mIndex = new List<int>();
        for (int i = 0; i < mPlayerInfo.Length; i++)
        {
            if (mPlayerInfo[i].ServerID!=mBankerID)
            {
                if (mPlayerInfo[i].WinMoneyValue > 0)
                {
                    mIndex.Add(i);
                }
            }
        }
        return mIndex.ToArray();
    }
    /// <summary>
    /// 取得空位的index
    /// </summary>
    /// <returns></returns>
    private int GetNoUsePlayerIndex()
    {
        // Returns the first hidden seat among 1 to 3, or 0 when all three are active.
        int result = 0;
        for (int i = 1; i < 4; i++)
        {
            if (mPlayerInfo[i].gameObject.activeInHierarchy==false)
            {
                result = i;
                break;
            }
        }
        return result;
    }
    #endregion

    #region select card Function
    /// <summary>
    /// 執行送牌演出
    /// </summary>
    /// <returns></returns>
    IEnumerator SendCard()
    {
        // The card holder is shown before the tweens start, so the cards are visible while they
        // fly in.
        mSelfCardInfo.CardObj.SetActive(true);
        for (int i = 0; i < mSelfCardInfo.Card.Length; i++)
        {
            // Each card starts at the shared deal point CardInitPos[0] and tweens to its own slot,
            // with a WaitSpeed pause before the next card, so the cards arrive one after another.
            mSelfCardInfo.Card[i].transform.localPosition = Const_GrabBankerCow.CardInitPos[0];
            mSelfCardInfo.Card[i].enabled = true;
           
            TweenPosition.Begin(mSelfCardInfo.Card[i].gameObject, Const_GrabBankerCow.SendCardSpeed, Const_GrabBankerCow.SelfCardInitPos[i]);
            yield return new WaitForSeconds(Const_GrabBankerCow.WaitSpeed);
        }
        // Entering SelectCard after the last card starts StartSelectCard, the flip that enables
        // selection.
        Status = eGradBankerCowStatus.SelectCard;
    }
    /// <summary>
    /// 演出送牌
    /// </summary>
    private void StartSendCard()
    {
        // The three other seats start their own deal coroutines, which run at the same time as the
        // local one.
        for (int i = 1; i < 4; i++)
        {
            StartCoroutine(mPlayerInfo[i].StartSendCard());
        }
        StartCoroutine(SendCard());
    }
    /// <summary>
    /// 開始選牌
    /// </summary>
    /// <returns></returns>
    IEnumerator StartSelectCard()
    {
        // The cards gather at slot 0 and then spread out again; the sprites are swapped in the gap
        // between, so the face values appear while the cards are stacked.
        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < mSelfCardInfo.Card.Length; i++)
        {
            //卡牌背面
            TweenPosition.Begin(mSelfCardInfo.Card[i].gameObject, 0.2f, Const_GrabBankerCow.SelfCardInitPos[0]);
        }
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < mSelfCardInfo.Card.Length; i++)
        {
            //卡牌正面
            mSelfCardInfo.Card[i].spriteName = Const_GrabBankerCow.GetColorName(mSelfCardInfo.CardPoint[i]);
            // Each sprite name comes from the card's raw value through
            // Const_GrabBankerCow.GetColorName, and each card then returns to its own slot.
            TweenPosition.Begin(mSelfCardInfo.Card[i].gameObject, 0.2f, Const_GrabBankerCow.SelfCardInitPos[i]);
        }
        mSelfCardInfo.SelectObj.SetActive(true);
        mButton_HaveCow.SetActive(true);
        mButton_NoCow.SetActive(true);
        // Selection is turned on only here, after the flip, so clicks before this point are
        // ignored.
        mCanSelectCard = true;
    }
    #endregion

    #region Change Table Status Function
    /// <summary>
    /// 設定關軻狀態
    /// </summary>
    /// <param name="vStatus"></param>
    private void SetTableStatus(eGradBankerCowStatus vStatus)
    {
        mStatus = vStatus;
        // SetTime runs before the switch and activates the clock for every stage. In NewGame,
        // DoReset then hides it again.
        mClock.SetTime(mStatus);
        switch (mStatus)
        {
            case eGradBankerCowStatus.NewGame:
                DoReset();
                break;
            case eGradBankerCowStatus.GrabBanker:
                mReady.gameObject.SetActive(false);
                mGrabBankerButton.ButtonObj.SetActive(true);
                break;
            case eGradBankerCowStatus.BetRate:
                // When the local player is the banker the waiting text stays, because
                // Rcv_SetPlayerBetButton started a WaitBet cycle just before it set this stage.
                if (mPlayerInfo[0].ServerID!=mBankerID)
                {
                    mReady.gameObject.SetActive(false);
                }
                mGrabBankerButton.ButtonObj.SetActive(false);
                break;
            case eGradBankerCowStatus.SendCard:
                mReady.gameObject.SetActive(false);
                mBetRate.ButtonObj.SetActive(false);
                StartSendCard();
                break;
            case eGradBankerCowStatus.SelectCard:
                StartCoroutine(StartSelectCard());
                break;
            case eGradBankerCowStatus.Wait:
                // Opens the table-matching wait UI; DoReset closes it again when a new game or new
                // match begins.
                GameInfo.UIMgr.OpenUI<rUI_WaitMatchingTableMsg>(eUI.WaitMatchingTable,
                            new rUI_WaitMatchingTableMsg(3, "等待配桌", ".", null, false, null));     
                break;
            case eGradBankerCowStatus.None:
                break;
            case eGradBankerCowStatus.PlayerGB:
                break;
            case eGradBankerCowStatus.Banlance:
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 取得需要的跳動人
    /// </summary>
    /// <param name="vBankerRate"></param>
    private void AddJumpFramePlayer(byte vBankerRate)
    {
        // Adds every bidder whose rate equals the given rate; Rcv_PlayerGB passes the highest
        // rate, so ties all become candidates.
        for (int i = 0; i < mGbPlayerData.Count; i++)
        {
            if (mGbPlayerData[i].PlayerRate == vBankerRate)
            {
                mGBPlayerID.Add(mGbPlayerData[i].PlayerServerID);
            }
        }
    }
    private void JumpPlayerFrame()
    {
        if (mJumpPlayerFrame.StartJump==false)
        {
            return;
        }      
        // With a single candidate there is nothing to cycle: that seat's banker action shows at
        // once and jumping stops. This branch does not return, so the cycling block below can
        // still run once in the same frame.
        if (mGBPlayerID.Count==1)
        {
            //只有一个莊家就不用倒数
            int mID = mGBPlayerID[0];
            for (int i = 0; i < mPlayerInfo.Length; i++)
            {
                if (mPlayerInfo[i].ServerID==mID)
                {
                    mPlayerInfo[i].HideFrame();
                    mPlayerInfo[i].BankerAction.SetActive(true);
                    mJumpPlayerFrame.BankerActionTimer = 10f;
                    mJumpPlayerFrame.StartJump = false;
                    break;
                }
            }            
        }

        // Cycling goes on until StartAction is set by Rcv_SetPlayerBetButton or FinishTimer runs
        // out; both timers are loaded by rJumpPlayerFrame.DoReset.
        if (mJumpPlayerFrame.StartAction==false && mJumpPlayerFrame.FinishTimer>0)
        {
            mJumpPlayerFrame.FinishTimer -= Time.deltaTime;
            mJumpPlayerFrame.ChangeTimer -= Time.deltaTime;
            if (mJumpPlayerFrame.ChangeTimer<=0)
            {
                // The candidates take turns round robin. For example, with three IDs the highlight
                // goes 0, 1, 2, 0 and so on, one step every 0.2 s after the first interval.
                byte mPlayerID = mGBPlayerID[mJumpPlayerFrame.Index];
                mJumpPlayerFrame.Index++;
                if (mJumpPlayerFrame.Index>=mGBPlayerID.Count)
                {
                    mJumpPlayerFrame.Index = 0;
                }
                for (int i = 0; i < mPlayerInfo.Length; i++)
                {
                    mPlayerInfo[i].HideFrame();
                }
                for (int i = 0; i < mPlayerInfo.Length; i++)
                {
                    if (mPlayerInfo[i].ServerID==mPlayerID)
                    {
                        mPlayerInfo[i].ShowFrame();
                        break;
                    }
                }
                mJumpPlayerFrame.ChangeTimer = 0.2f;
            }
        }
    }

    /// <summary>
    /// 更新闆導框
    /// </summary>
    private void UpdateBankerAction()
    {
        // Starts once the banker packet sets StartAction and waits out BankerActionTimer, which
        // that packet sets to 1.5 s.
        if (mJumpPlayerFrame.StartAction==false)
        {
            return;
        }
        if (mJumpPlayerFrame.BankerActionTimer>0)
        {
            mJumpPlayerFrame.BankerActionTimer -= Time.deltaTime;
            return;
        }
        
        // Only the seat matching mBankerID is marked as banker and keeps its frame; the action
        // marker is hidden and all jump flags are cleared so both update steps go idle.
        for (int i = 0; i < mPlayerInfo.Length; i++)
        {
            if (mPlayerInfo[i].ServerID == mBankerID)
            {
                mPlayerInfo[i].ShowFrame();
                mPlayerInfo[i].IsBanker = true;
                mPlayerInfo[i].BankerAction.SetActive(false);
                break;
            }
        }
        mJumpPlayerFrame.IsFinish = true;
        mJumpPlayerFrame.StartJump = false;
        mJumpPlayerFrame.StartAction = false;
    }
    /// <summary>
    /// 設定跳動的初始值
    /// </summary>
    /// <param name="vBaseValue"></param>
    private void SetBaseValue(int vBaseValue)
    {
        mBaseBet.NumJumper(0, vBaseValue, 0);
        // The label moves 10 units right per digit of the absolute value, starting from -95. For
        // example, 12345 has 5 digits and gives x = -45.
        int count = Mathf.Abs(vBaseValue).ToString().Length;
        mBaseBet.transform.localPosition = new Vector3(-95 + 10 * count, 0, 0);
    }
    /// <summary>
    /// 檢查是否有特牌型
    /// </summary>
    public void CheckHaveSpecialKind()
    {
        // Called with no parameters; uses seat 0's BonusKind, which Rcv_Banlance fills.
        // CheckBonusKind also sets the banner sprite, and the animation sprite is reset to "1"
        // before the animation plays.
        if (CheckBonusKind())
        {
            mSpecialAnimation.GetComponent<UISprite>().spriteName = "1";
            mSpecial.gameObject.SetActive(true);
            mSpecialAnimation.Play();

        }
    }
    /// <summary>
    /// 牌型替換
    /// </summary>
    /// <returns></returns>
    private bool CheckBonusKind()
    {
        // The five special kinds each pick their banner sprite as a side effect; any other kind
        // returns false and leaves the sprite as it was.
        bool mIsSpecial = true;
        switch (mPlayerInfo[0].BonusKind)
        {
            case eGrabBankerCowKind.CowCow:
                mSpecial.spriteName = "CowCow";
                break;
            case eGrabBankerCowKind.FiveFlower:
                mSpecial.spriteName = "FiveFlower";
                break;
            case eGrabBankerCowKind.FiveSmallCow:
                mSpecial.spriteName = "FiveSmallCow";
                break;
            case eGrabBankerCowKind.FourFlower:
                mSpecial.spriteName = "FourFlower";
                break;
            case eGrabBankerCowKind.FourOfKind:
                mSpecial.spriteName = "FourOfKind";
                break;
            default:
                mIsSpecial = false;
                break;
        }
        return mIsSpecial;
    }
    
    /// <summary>
    /// 執行結算
    /// </summary>
    /// <returns></returns>
    IEnumerator DoBanlance()
    {       
        yield break;
    }
    #endregion

    #region Rcv Action Function
    /// <summary>
    /// 接收搶莊結果
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_GrabBankerRateResult(ByteArrayBuffer vMsg)
    {
        // The packet holds a result byte and then the accepted rate; only result 0 is applied, and
        // other results go to the debug log when DebugMgr exists.
        byte vResult = vMsg.ReadByte();
        byte vRate = vMsg.ReadByte();
        if (vResult == 0)
        {
            // The local bid is stored with the other bids so that GetHigherRate and
            // AddJumpFramePlayer consider it in Rcv_PlayerGB.
            rGBPlayerData mGbPlayerDataInstance = new rGBPlayerData();
            mGbPlayerDataInstance.PlayerServerID = (byte)mPlayerInfo[0].ServerID;
            mGbPlayerDataInstance.PlayerRate = vRate;
            mGbPlayerData.Add(mGbPlayerDataInstance);
            mPlayerInfo[0].GrabBankerInfo.SetGrabRate(vRate);
            Debug.Log("收到的搶莊倍率:" + vRate);
            SetSystemStr(eGBWaitKind.WaitGB);
        }
        else
        {
            if (GameInfo.DebugMgr != null)
            {
                GameInfo.DebugMgr.AddMsg("協定搶莊倍率錯誤 Error:" + vResult);
            }
        }
    }
    /// <summary>
    /// 接收下注倍率
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_BetRate(ByteArrayBuffer vMsg)
    {
        // Same layout as the banker-rate result: a result byte then the rate, which is applied
        // only when the result is 0.
        byte vResult = vMsg.ReadByte();
        byte vBetRate = vMsg.ReadByte();
        if (vResult == 0)
        {
            mBetRate.ButtonObj.SetActive(false);
            mPlayerInfo[0].BetRateInfo.SetRate(vBetRate);
            // Once a bet is placed, the seat's banker-bid display is hidden and the bet rate takes
            // its place.
            mPlayerInfo[0].GrabBankerInfo.GrabBankerOjb.SetActive(false);
            Debug.Log("收到的下注倍率:" + vBetRate);
            SetSystemStr(eGBWaitKind.WaitBet);                     
        }
        else
        {
            Debug.Log("協定下注倍率錯誤 Error:" + vResult);
        }
    }
    /// <summary>
    /// 接收選牌結果
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_SelectCard(ByteArrayBuffer vMsg)
    {
        byte vResult = vMsg.ReadByte();
        // On success the large hand is replaced by the compact view and a waiting-for-cards cycle
        // starts; on failure the hand stays open so the player can try again.
        if (vResult == 0)
        {
            mSelfCardInfo.CardObj.SetActive(false);
            ShowSelfSmallCard();
            SetSystemStr(eGBWaitKind.WaitCompareCard);
        }
        else
        {
            Debug.Log("選擇牌型error:" + vResult);
            GameInfo.BubbleMsgMgr.AddMsg("牌型错误", "[FFFF00]");
        }
    }
    /// <summary>
    /// 接收開始遊戲
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_DoNewGame(ByteArrayBuffer vMsg)
    {
        // NewGame runs DoReset before the records are read, so seats 1 to 3 are free for this
        // packet to fill.
        Status = eGradBankerCowStatus.NewGame;    
        for (int i = 0; i < 4; i++)
        {
            // Four records follow, each holding server ID, picture ID, a name-length byte, the
            // name and an int of money.
            byte mServerID = vMsg.ReadByte();
            byte mPicID = vMsg.ReadByte();
            byte mNameLenth = vMsg.ReadByte();
            string mName = vMsg.ReadString(mNameLenth);
            int mMoney = vMsg.ReadInt();
            // The local seat is found by comparing the name with the role's nickname; other names
            // take the next hidden seat.
            if (mName==GameInfo.RoleMgr.NickName)
            {
                mPlayerInfo[0].ServerID = mServerID;
                mPlayerInfo[0].MoneyValue = mMoney;
                mPlayerInfo[0].PlayerName = mName;
                mPlayerInfo[0].PicID = mPicID;
            }
            else
            {
                // Each record here turns on the seat it fills, so the next call returns a
                // different seat.
                int Index = GetNoUsePlayerIndex();
                mPlayerInfo[Index].ServerID = mServerID;
                mPlayerInfo[Index].PlayerName = mName;
                mPlayerInfo[Index].MoneyValue = mMoney;
                mPlayerInfo[Index].PicID = mPicID;
                mPlayerInfo[Index].gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// 接收可搶莊倍率
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_GrabBankerRate(ByteArrayBuffer vMsg)
    {
        // The stage is set first so the clock and panel are showing; SetButton then reads four
        // bytes and sets the button sprites.
        Status = eGradBankerCowStatus.GrabBanker;
        byte[] vArrayData = new byte[4];
        for (int i = 0; i < vArrayData.Length; i++)
        {
            vArrayData[i] = vMsg.ReadByte();
        }
        mGrabBankerButton.SetButton(vArrayData);
    }
    /// <summary>
    /// 檢查是否有人取得搶莊倍率
    /// </summary>
    private void CheckGbPlayerData()
    {
        // If no bid matched the highest rate, every seat's server ID becomes a candidate, so
        // JumpPlayerFrame always has IDs to index.
        if (mGBPlayerID.Count==0)
        {
            for (int i = 0; i < mPlayerInfo.Length; i++)
            {
                mGBPlayerID.Add((byte)mPlayerInfo[i].ServerID);
            }
        }
    }
    /// <summary>
    /// 接收下注按鈕
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_SetPlayerBetButton(ByteArrayBuffer vMsg)
    {
        // The packet holds the banker ID and the banker rate, followed by five bet-rate bytes that
        // are sent only to non-bankers.
        byte vBankerID = vMsg.ReadByte();
        mBankerID = vBankerID;
        Debug.Log("收到莊家ID為:" + vBankerID + " 自己的serverID:" + mPlayerInfo[0].ServerID);
        mReady.gameObject.SetActive(false);
        byte vBankerRate = vMsg.ReadByte();
        Debug.Log("收到的莊家Rate為" + vBankerRate);

        for (int i = 0; i < mPlayerInfo.Length; i++)
        {
            if (mPlayerInfo[i].ServerID==vBankerID)
            {
                mPlayerInfo[i].BankerAction.SetActive(true);
            }
            else
            {
                mPlayerInfo[i].HideFrame();
            }
        }
        // Must run before Status is set below, because the BetRate branch of SetTableStatus keeps
        // the waiting text only for the banker.
        if (mPlayerInfo[0].ServerID==vBankerID)
        {
            //是莊　要有點東西來取代待機字串
            SetSystemStr(eGBWaitKind.WaitBet);
        }

        // Starts UpdateBankerAction's 1.5 s confirmation and stops JumpPlayerFrame's cycling at
        // the same time.
        mJumpPlayerFrame.StartAction = true;

        mJumpPlayerFrame.BankerActionTimer = 1.5f;

        Status = eGradBankerCowStatus.BetRate;
        // A local banker returns before the rate bytes are read and never gets bet buttons.
        if (vBankerID == mPlayerInfo[0].ServerID)
        {
            //是莊就不需要設定按鈕
            return;
        }
        //抓系統配置的倍率數值
        for (int i = 0; i < 5; i++)
        {
            // Rates are kept in arrival order and repeats are dropped; for example, 1, 2, 2, 3, 0
            // is stored as 1, 2, 3, 0.
            byte mButtonRate = vMsg.ReadByte();
            Debug.Log("收到可以下注的倍率為" + mButtonRate);
            if (!CheckButtonRate(mButtonRate))
            {
                mButtonRateList.Add(mButtonRate);
            }
        }
        // SetButton stops at the first zero in this array and then shows the bet area.
        mBetRate.SetButton(mButtonRateList.ToArray());
    }
    /// <summary>
    /// 檢查倍率存在
    /// </summary>
    /// <param name="vRate"></param>
    /// <returns></returns>
    private bool CheckButtonRate(byte vRate)
    {
        // A linear search of the offered rates; an empty list returns false.
        if (mButtonRateList.Count == 0)
        {
            return false;
        }
        for (int i = 0; i < mButtonRateList.Count; i++)
        {
            if (mButtonRateList[i] == vRate)
            {
                return true;
            }
        }
        return false;
    }
    public void Rcv_SendCard()
    {

    }
    /// <summary>
    /// 是否全制勝
    /// </summary>
    /// <returns></returns>
    public bool CheckIsBankerAllWin()
    {
        // True when the banker seat won money and no other seat won. Seats at 0 do not count
        // against it. For example, banker +300 with others -100, -200 and 0 gives true.
        bool vBankerAllWin = true;
        for (int i = 0; i < mPlayerInfo.Length; i++)
        {
            if (mPlayerInfo[i].ServerID==mBankerID)
            {
                if (mPlayerInfo[i].WinMoneyValue>0)
                {
                    continue;
                }
                else
                {
                    vBankerAllWin = false;
                    break;
                }
            }
            else
            {
                if (mPlayerInfo[i].WinMoneyValue>0)
                {
                    vBankerAllWin = false;
                    break;
                }
            }
        }
        return vBankerAllWin;
    }
    /// <summary>
    /// 是否全制敗
    /// </summary>
    /// <returns></returns>
    public bool CheckIsBankerAllLose()
    {
        // True when the banker did not win and no other seat lost. For example, banker -300 with
        // others +100, +200 and 0 gives true, and a round where every seat is at 0 also gives
        // true.
        bool mAllLose = true;
        for (int i = 0; i < mPlayerInfo.Length; i++)
        {
            if (mPlayerInfo[i].ServerID==mBankerID)
            {
                
                if (mPlayerInfo[i].WinMoneyValue>0)
                {
                    mAllLose = false;
                    break;
                }
                else
                {
                    continue;
                }
            }
            else
            {
                if (mPlayerInfo[i].WinMoneyValue<0)
                {
                    mAllLose = false;
                    break;
                }
            }
        }
        return mAllLose;
    }
    /// <summary>
    /// 接收牌型與點數
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_CardKind(ByteArrayBuffer vMsg)
    {
        // Reads a kind byte and then five card bytes; the new array replaces the hand's CardPoint
        // array.
        byte vKind = vMsg.ReadByte();
        byte[] vCardPoint = new byte[5];
        for (int i = 0; i < vCardPoint.Length; i++)
        {
           vCardPoint[i] = vMsg.ReadByte();
        }
        mSelfCardInfo.CardKind = (eGrabBankerCowKind)vKind;

        mSelfCardInfo.CardPoint = vCardPoint;
        // SendCard starts the deal animation, and the deal ends by switching to SelectCard.
        Status = eGradBankerCowStatus.SendCard;
    }
    /// <summary>
    /// 遊戲結算
    /// </summary>
    /// <param name="vMsg"></param>
    public IEnumerator Rcv_Banlance(ByteArrayBuffer vMsg)
    {
        // Settlement runs as a coroutine, so each step below waits for the one before it.
        rGrabBankerCowBanlance[] sBanlance = new rGrabBankerCowBanlance[4];
        ShowSelfSmallCard();
        mReady.gameObject.SetActive(false);
        mClock.Clock.SetActive(false);
        #region setSelfPlayerInfo
        // Every seat is marked finished before the reveal, including seats that never reported a
        // split.
        for (int i = 0; i < 4; i++)
        {
            if (mPlayerInfo[i].IsFinish==false)
            {
                mPlayerInfo[i].IsFinish = true;
            }
        }
        #endregion
        #region Banlance Data Get
        // Four records, each holding win money as an int, the kind, the largest card and five card
        // bytes.
        for (int i = 0; i < 4; i++)
        {
            sBanlance[i] = new rGrabBankerCowBanlance();
            sBanlance[i].WinMoney = vMsg.ReadInt();
            sBanlance[i].CardKind = vMsg.ReadByte();
            sBanlance[i].MaxCard = vMsg.ReadByte();
            for (int j = 0; j < 5; j++)
            {
                sBanlance[i].CardPoint[j] = vMsg.ReadByte();     
            }
        }
        #endregion
        #region setOtherPlayerInfo
        for (int i = 0; i < mPlayerInfo.Length; i++)
        {
            for (int j = 0; j < sBanlance.Length; j++)
            {
                // Record j is matched to the seat whose ServerID is j + 1, so a seat with any
                // other ID keeps the values it had.
                if (mPlayerInfo[i].ServerID == j + 1)
                {
                    mPlayerInfo[i].CardKind = sBanlance[j].CardPoint;
                    mPlayerInfo[i].BonusKind = (eGrabBankerCowKind)sBanlance[j].CardKind;
                    mPlayerInfo[i].WinMoneyValue = sBanlance[j].WinMoney;
                    Debug.Log("現在" + i + "玩家收到的勝負金額是" + sBanlance[j].WinMoney);
                    break;
                }
            }
        }
        #endregion
        #region Show Card
        // Hands are shown in server ID order 1 to 4, not seat order, with 0.5 s before each; each
        // ShowCard runs on its own.
        for (int i = 0; i < mPlayerInfo.Length; i++)
        {
            for (int j = 0; j < mPlayerInfo.Length; j++)
            {
                if (mPlayerInfo[j].ServerID == i + 1)
                {
                    yield return new WaitForSeconds(0.5f);
                    StartCoroutine(mPlayerInfo[j].ShowCard());
                    break;
                }
            }
        }
        #endregion
        #region Check AllWin or AllLose
        // Cleared when an all-win, all-lose or special-hand banner is shown, so the winner
        // animation does not cover it.
        bool vShowWinner = true;
        // All-lose is tested first, and only one of the two banners is shown.
        if (CheckIsBankerAllLose()==true)
        {
            yield return new WaitForSeconds(1.5f);
            StartCoroutine(SetBankerWinLose(false));
            vShowWinner = false;
        }
        else if (CheckIsBankerAllWin() == true)
        {
            yield return new WaitForSeconds(1.5f);
            StartCoroutine(SetBankerWinLose(true));
            vShowWinner = false;
        }
        // CheckBonusKind reads seat 0's kind; its banner fades out over 1 s and DoReset later
        // restores its alpha.
        if(CheckBonusKind())
        {
            yield return new WaitForSeconds(1f);
            TweenAlpha.Begin(mSpecial.gameObject, 1f, 0);
            vShowWinner = false;
        }
        #endregion
        #region Jump Money
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < mPlayerInfo.Length; i++)
        {
            Debug.Log("Player" + i + "現在有:" + mPlayerInfo[i].MoneyValue + "元,這場勝負為:" + mPlayerInfo[i].WinMoneyValue);
            // Every seat's money animates by its WinMoneyValue at the same time.
            mPlayerInfo[i].JumpWinMoney();
        }
        #endregion
        #region 飛金幣演出
        // Coins fly only from non-banker seats that lost, and not at all when the banker lost to
        // everyone.
        if (CheckIsBankerAllLose()==false)
        {
            for (int i = 0; i < mPlayerInfo.Length; i++)
            {
                if (mPlayerInfo[i].ServerID!=mBankerID && mPlayerInfo[i].WinMoneyValue<0)
                {
                    mPlayerInfo[i].DoBanlance();
                }
            }
        }
        #endregion
        // Waits for the coin flight plus a small margin before the banker's payout is shown.
        yield return new WaitForSeconds(Const_GrabBankerCow.FlyCoinTime + 0.2f);
        #region 演出贏家
        var mBankerIndex = GetBankerIndex();
        mPlayerInfo[mBankerIndex].BankerBanlance();
        //顯示贏家
        if (mPlayerInfo[0].WinMoneyValue > 0)
        {
            // The winner animation plays only if the local player won and no banner was shown.
            if (vShowWinner)
            {
                mWinner.SetActive(true);
                mWinner.GetComponent<UISprite>().spriteName = "a1";
                mWinnerAnimation.Play();
            }
        }
        #endregion
    }
    /// <summary>
    /// 接收結束遊戲
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_EndGame(ByteArrayBuffer vMsg)
    {
        // Going back to None re-allows leaving through CheckCanExit and leaves the Again button as
        // the next action.
        mWinner.SetActive(false);
        mButton_Again.SetActive(true);
        Status = eGradBankerCowStatus.None;
    }
    /// <summary>
    /// 接收其他玩家搶莊倍率
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_OtherPlayerGrabBankerRate(ByteArrayBuffer vMsg)
    {
        // The first rate received from a server ID is stored for choosing the banker; later
        // packets for that ID change only its display.
        byte vServerID = vMsg.ReadByte();
        byte vRate = vMsg.ReadByte();

        //抓數據
        bool mGbExist = false;
        for (int i = 0; i < mGbPlayerData.Count; i++)
        {
            if (mGbPlayerData[i].PlayerServerID == vServerID)
            {
                mGbExist = true;
                break;
            }
        }
        if (!mGbExist)
        {
            //不存在
            rGBPlayerData sGbPlayerDataInstance = new rGBPlayerData();
            sGbPlayerDataInstance.PlayerServerID = vServerID;
            sGbPlayerDataInstance.PlayerRate = vRate;
            mGbPlayerData.Add(sGbPlayerDataInstance);
        }
        for (int i = 0; i < mPlayerInfo.Length; i++)
        {
            if (mPlayerInfo[i].ServerID==vServerID)
            {
                mPlayerInfo[i].GrabBankerInfo.SetGrabRate(vRate);
                break;
            }
        }
    }
    /// <summary>
    /// 接收讀取其他玩家的下注倍率
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_OtherPlayerBetRate(ByteArrayBuffer vMsg)
    {
        byte vServerID = vMsg.ReadByte();
        byte vRate = vMsg.ReadByte();
        Debug.Log("收到serID:" + vServerID + "的下注倍率:" + vRate);
        // The seat is found by server ID; an ID that matches no seat is ignored.
        for (int i = 0; i < mPlayerInfo.Length; i++)
        {
            if (mPlayerInfo[i].ServerID==vServerID)
            {
                mPlayerInfo[i].BetRateInfo.SetRate(vRate);
                mPlayerInfo[i].GrabBankerInfo.GrabBankerOjb.SetActive(false);
                break;
            }
        }
    }
    /// <summary>
    /// 收到開始配桌訊號
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_StartMatchingTable(ByteArrayBuffer vMsg)
    {
        var success = vMsg.ReadByte();
        // On success the table is cleared and Wait opens the matching UI; any other result changes
        // nothing.
        if (success == 0)
        {
            //成功就移除
            DoReset();
            Status = eGradBankerCowStatus.Wait;
        }
    }
    /// <summary>
    /// 收到結束配桌訊號
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_CancelMatchingTable(ByteArrayBuffer vMsg)
    {
        var success = vMsg.ReadByte();
        // On success the compare panel closes and the Again button comes back.
        if (success == 0)
        {
            //成功就移除
            mCompareTable.Panel_Compare.SetActive(false);
            mButton_Again.SetActive(true);
            Status = eGradBankerCowStatus.None;
        }
    }
    /// <summary>
    /// 收到拼牌完成
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_CardCompareOK(ByteArrayBuffer vMsg)
    {
        byte vServerID = vMsg.ReadByte();
        // The seat is found by server ID; settlement also marks every seat finished.
        for (int i = 0; i < mPlayerInfo.Length; i++)
        {
            if (mPlayerInfo[i].ServerID == vServerID)
            {
                mPlayerInfo[i].IsFinish = true;
                break;
            }
        }
    }
    /// <summary>
    /// 接收搶莊階段
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_PlayerGB(ByteArrayBuffer vMsg)
    {
        // Candidates are added before the fallback check, so the full-table fallback applies only
        // when nobody bid the highest rate.
        Status = eGradBankerCowStatus.PlayerGB;
        byte vRate = GetHigherRate();
        //取得需要的跳動人
        AddJumpFramePlayer(vRate);
        mGrabBankerButton.ButtonObj.SetActive(false);
        CheckGbPlayerData();
        mJumpPlayerFrame.StartJump = true;
        mReady.gameObject.SetActive(false);
    }
    /// <summary>
    /// 取得最高倍
    /// </summary>
    /// <returns></returns>
    private byte GetHigherRate()
    {
        // Starts from 0, so with no bids the result is 0 and no bidder can match it.
        byte vRate = 0;
        for (int i = 0; i < mGbPlayerData.Count; i++)
        {
            if (mGbPlayerData[i].PlayerRate>vRate)
            {
                vRate = mGbPlayerData[i].PlayerRate;
            }
        }
        return vRate;
    }
    #endregion
    #region override function
    /// <summary>
    /// 檢查閒家能否離開
    /// </summary>
    /// <returns></returns>
    protected override bool CheckIsInGame()
    {
        // Reports the player as in a game in every state.
        return true;
    }
    /// <summary>
    /// 檢查是否能做動作
    /// </summary>
    /// <returns></returns>
    protected override bool CheckCanAction()
    {
        // Reports actions as allowed in every state.
        return true;
    }
    /// <summary>
    /// 檢查是否能過幣別
    /// </summary>
    /// <returns></returns>
    protected override bool CheckCanChangeCoin()
    {
        // Reports coin changes as allowed in every state.
        return true;
    }
    /// <summary>
    /// 開始遊戲
    /// </summary>
    protected override void DoNewGame()
    {
        
    }
    /// <summary>
    /// 倒數更新
    /// </summary>
    protected override void DoBetTimeReciprocal()
    {
        
    }
    /// <summary>
    /// 發送下注封包
    /// </summary>
    protected override void DoSendBetDelay()
    {

    }
    /// <summary>
    /// 開始開牌的延遲後
    /// </summary>
    protected override void DoDealDisplay()
    {
        
    }
    /// <summary>
    /// 更新下注訊息
    /// </summary>
    protected override void DoChipUpdate()
    {
        
    }
    /// <summary>
    /// 舞台演出，play出牌動畫，結算flow
    /// </summary>
    protected override void DoStageAction()
    {
        
    }
    /// <summary>
    /// 初始化下注訊息
    /// </summary>
    protected override void DoClearBetData(object vValue = null)
    {
        
    }
    /// <summary>
    /// 投入前重置變數
    /// </summary>
    protected override void DoSetBeforeBetData()
    {
        
    }
    /// <summary>
    /// 按下繼續下注
    /// </summary>
    protected override void DoContinueBet(object vValue = null)
    {
        
    }
    /// <summary>
    /// 按下下注按鈕動作
    /// </summary>
    /// <param name="vValue"></param>
    protected override void DoChipBet(object vValue = null)
    {
        
    }
    /// <summary>
    /// 進場後執行的函式
    /// </summary>
    /// <param name="vValue"></param>
    public override void DoInto(object vValue = null)
    {
    }
    /// <summary>
    /// 換幣別
    /// </summary>
    /// <param name="vValue"></param>
    public override void DoChangeCoin(object vValue = null)
    {
        
    }
    /// <summary>
    /// 設定幣別資料
    /// </summary>
    /// <param name="vValue"></param>
    public override void DoSetCoinData(object vValue = null)
    {
       
    }
    /// <summary>
    /// 送出下注協定
    /// </summary>
    /// <param name="iObject"></param>
    protected override void Send_Bet(object iObject = null)
    {
       
    }
    /// <summary>
    /// 送出清除下注
    /// </summary>
    protected override void Send_ClearBet()
    {
    }
    /// <summary>
    /// 送出繼續下注
    /// </summary>
    protected override void Send_ContinueBet()
    {
    }
    /// <summary>
    /// 送出離開
    /// </summary>
    protected override void Send_Quit()
    {
        // Sends the same empty DoLeave packet as DoExit, but without the CheckCanExit test.
        ByteArrayBuffer buffer = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(ModuleID.GrabBankerCow, (byte)eGBCMessage.DoLeave, buffer);
    }
    /// <summary>
    /// 送出換幣別
    /// </summary>
    public override void Send_ChangeCoin()
    {
        
    }
    /// <summary>
    /// 接收其他人下注位置
    /// </summary>
    /// <param name="vMsg"></param>
    public override void Rcv_OtherPlayer(ByteArrayBuffer vMsg)
    {
        
    }
    /// <summary>
    /// 接收自身下注結果
    /// </summary>
    /// <param name="vMsg"></param>
    public override void Rcv_BetResult(ByteArrayBuffer vMsg)
    {
    }
    /// <summary>
    /// 接收玩家離開
    /// </summary>
    /// <param name="vMsg"></param>
    public override void Rcv_PlayerLeave(ByteArrayBuffer vMsg)
    {
        
    }
    /// <summary>
    /// 接收結算資訊
    /// </summary>
    /// <param name="vMsg"></param>
    public override void Rcv_Clearing(ByteArrayBuffer vMsg)
    {
        
    }
    /// <summary>
    /// 釋放記憶體
    /// </summary>
    protected override void Free()
    {
       
    }
    #endregion
}
