/*
 * Runs the client side of a basketball little game. Start, auto or continue actions send
 * REQUESTSELECT, and Rcv_Start stores the returned prize kind and money. Update then drives
 * CheckKind, a timed state machine that plays the start, prize and result animations and polls
 * with REQUESTTIMEOUT. Rcv_DoChangePrize ends the polling by storing the new coin and run data and
 * moving to RefreshMoney, which leads to RefreshPlayerMoney and back to None. mStatusKind and
 * mChangeStatusTimer are shared by the network handlers and the per-frame loop, so a new round is
 * refused until the state is None. mLastResult records whether the last round ended the run, which
 * decides whether the buy-in is charged and whether the award list resets.
 */
using UnityEngine;
using System.Collections;
using LanmeLor.Memory;

public class OBasketball : OBaseTableGame
{
    /// <summary>
    /// True while auto play is running. Set by DoStartAuto; cleared by Button_CancelAuto, by a
    /// failed stop check, or by an error reply from Rcv_Start or Rcv_DoChangePrize.
    /// </summary>
    private bool mAutoMode;
    /// <summary>
    /// Raised in Rcv_DoChangePrize when an auto-stop option matches the result. Button_Start and
    /// Button_Continue check it to end auto play before the next request.
    /// </summary>
    private bool mReadyEdnAuto;
    /// <summary>
    /// Holds the last-prize flag from the latest Rcv_DoChangePrize. It starts true, so the first
    /// round is charged the buy-in. While it is false a run is continuing: Rcv_Start charges
    /// nothing and DoNewGame keeps the award list as it is.
    /// </summary>
    private bool mLastResult = true;

    /// <summary>
    /// Continue count from the server or from LittleGameMgr.GetCount. SetWinCount and the
    /// award-list shine index use it.
    /// </summary>
    private byte mContinueCount;

    /// <summary>
    /// Current step of the CheckKind state machine, compared against eSatusKind values. None means
    /// idle.
    /// </summary>
    private byte mStatusKind;

    /// <summary>
    /// Delays in seconds before the next state runs: Time1 after DoStart, Time2 after the prize
    /// animation starts, Time3 after the result overlay.
    /// </summary>
    public float Time1 = 1.8f;
    public float Time2 = 2.0f;
    public float Time3 = 1.5f;

    /// <summary>
    /// Time4 is the resend interval for REQUESTTIMEOUT while waiting. Time5 is how long the
    /// total-bonus counter shows before the coin refresh.
    /// </summary>
    public float Time4 = 10.0f;
    public float Time5 = 2.5f;

    /// <summary>
    /// Prize money from Rcv_Start; Rcv_DoChangePrize adds it to mTotalMoney.
    /// </summary>
    private int mRcv_PrizeMoney;
    /// <summary>
    /// Coin balance read in Rcv_DoChangePrize. The RefreshPlayerMoney state applies it, so the
    /// displayed balance lags until the animations finish.
    /// </summary>
    private int mRcv_PlayerCoin;

    public TUI_Basketball UI
    {
        get { return GetUI(); }
    }

    /// <summary>
    /// Remaining auto rounds, loaded from CycleTime. Rcv_Start decrements it only on rounds that
    /// charge the buy-in.
    /// </summary>
    private int mAutoCount;

    /// <summary>
    /// Prize money summed over a run. RefreshMoney shows it and zeroes it once a run has ended.
    /// Init seeds it from LittleGameMgr.GetPrizeMoney so an entry mid-run keeps earlier winnings.
    /// </summary>
    private int mTotalMoney;
    /// <summary>
    /// Counts down by Time.deltaTime. The current state's handler runs only after it reaches zero
    /// or below.
    /// </summary>
    private float mChangeStatusTimer;
    private eBasketballPrizeKind mRcv_Prize;

    public TBasketballAutoStop BasketballAutoStop
    {
        get { return mBasketballAutoStop; }
        set { mBasketballAutoStop = value; }
    }

    public eBasketballPrizeKind Rcv_Prize
    {
        get { return mRcv_Prize; }
        set { mRcv_Prize = value; }
    }

    private UILabel mPlayerCoin;
    private rAnimationBase mBasketballAni;
    private rWinCount mWinCount;

    private OUINum mBonusMoney;
    private OUINum mTotalBonusMoney;
    private TBasketballAutoStop mBasketballAutoStop;

    /// <summary>
    /// Result overlays W01, W02 and so on. PlayResultAni maps each prize kind to a fixed index.
    /// </summary>
    private GameObject[] mTotalResult;

    private GameObject mStartAni;
    private GameObject mBallRim;
    private GameObject mBtn_Auto;
    private GameObject mBtn_Start;
    private GameObject mBtn_CancelAuto;
    private GameObject mBtn_Continue;

    private GameObject mPanel_Bonus;
    private GameObject mPanel_AwardList;
    private GameObject mPanel_PlayContent;
    private GameObject mPanel_BonusTotalMoney;

    private UISprite mSp_PlayComment;
    private UISprite mSp_PrizeComment;

    private UILabel mLbl_JP;

    /// <summary>
    /// The balance is kept as the label's text, so reading it parses that text and writing it
    /// formats the number back.
    /// </summary>
    public int PlayerCoin
    {
        get { return mPlayerCoin.text.ToInt(); }
        set { SetPlayerCoin(value); }
    }

    public int ContinueCount
    {
        get { return mContinueCount; }
    }

    public ulong JP
    {
        set { SetJP(value); }
    }

    public byte StatusKind
    {
        get { return mStatusKind; }
    }

    /// <summary>
    /// mGameUI must be assigned before AudioInit and Init, because both look up children under it.
    /// mTotalResult must also be allocated before Init fills it.
    /// </summary>
    private void Awake()
    {
        base.Awake();
        this.mGameUI = GameInfo.UIMgr.GetUI(eUI.Basketball);

        mTotalResult = new GameObject[Const_Basketball.ReslutCount];

        AudioInit();

        StartCoroutine(this.Init());
    }

    private void Update()
    {
        CheckKind();
    }

    private TAudio mAud_Background1;
    private TAudio mAud_Start;
    private TAudio mAud_Switch;
    private TAudio mAud_Hit1;
    private TAudio mAud_Hit2;
    private TAudio mAud_Win;
    private TAudio mAud_Lose;
    private TAudio mAud_GetMoney;

    /// <summary>
    /// Registers the eight audio sources with the audio manager. Their clips are attached later,
    /// when LoadAllAudio finishes.
    /// </summary>
    private void AudioInit()
    {
        mAud_Background1 = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Basketball/AudioContainer/Aud_Background1"), eAudio.Music);
        mAud_Start = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Basketball/AudioContainer/Aud_Start"), eAudio.Sound);
        mAud_Switch = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Basketball/AudioContainer/Aud_Switch"), eAudio.Sound);
        mAud_Hit1 = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Basketball/AudioContainer/Aud_Hit1"), eAudio.Sound);
        mAud_Hit2 = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Basketball/AudioContainer/Aud_Hit2"), eAudio.Sound);
        mAud_Win = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Basketball/AudioContainer/Aud_Win"), eAudio.Sound);
        mAud_Lose = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Basketball/AudioContainer/Aud_Lose"), eAudio.Sound);
        mAud_GetMoney = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Basketball/AudioContainer/Aud_GetMoney"), eAudio.Sound);
    }

    /// <summary>
    /// Handles at most one state per expired timer. A state that leaves the timer at or below zero
    /// lets the next state run on the following frame.
    /// </summary>
    private void CheckKind()
    {
        if (mStatusKind == eSatusKind.None)
            return;

        mChangeStatusTimer -= Time.deltaTime;
        if (mChangeStatusTimer > 0)
            return;

        switch (mStatusKind)
        {
            // The start animation and rim show while the buttons are hidden, and the next state
            // waits Time1.
            case eSatusKind.DoStart:
                {
                    mBtn_Auto.SetActive(false);
                    mBtn_Start.SetActive(false);
                    mStartAni.SetActive(true);
                    mBallRim.SetActive(true);
                    mStatusKind = eSatusKind.PlayBasketballAni;
                    mChangeStatusTimer = Time1;
                }break;
            // Swaps the start animation for the prize animation chosen from mRcv_Prize.
            case eSatusKind.PlayBasketballAni:
                {
                    mStartAni.SetActive(false);
                    mBallRim.SetActive(false);
                    PlayPrizeAni();
                    mStatusKind = eSatusKind.PlayResultAni;

                    mChangeStatusTimer = Time2;
                }break;
            // Shows the result overlay for the prize kind received in Rcv_Start.
            case eSatusKind.PlayResultAni:
                {
                    byte tValue = (byte)mRcv_Prize;
                    PlayResultAni((eBasketballPrizeKind)tValue);
                    mStatusKind = eSatusKind.ContinueAvtive;

                    mChangeStatusTimer = Time3;
                }break;
            // This state does not change mStatusKind. It re-sends REQUESTTIMEOUT every Time4
            // seconds until Rcv_DoChangePrize replaces the state with RefreshMoney, or with None on
            // an error.
            case eSatusKind.ContinueAvtive:
                {
                    mChangeStatusTimer = Time4;

                    // The request carries only the table id.
                    ByteArrayBuffer tMsg = new ByteArrayBuffer();
                    tMsg.WriteByte(UI.TableID);
                    GameInfo.NetMgr.SendMessage(eProtocol.LITTLEGAME, eLittleGame.REQUESTTIMEOUT, tMsg);

                }break;
            // Rcv_DoChangePrize enters this state with a 2.3 or 3.0 second delay. The total bonus
            // shows only when money was won and the run has just ended (mLastResult is now the new
            // value). Otherwise the timer is left as it is, so RefreshPlayerMoney runs on the next
            // frame.
            case eSatusKind.RefreshMoney:
                {
                    if (mPanel_Bonus.activeSelf)
                        mPanel_Bonus.SetActive(false);

                    if (mTotalMoney > 0 && mLastResult)
                    {
                        mPanel_BonusTotalMoney.SetActive(true);
                        mTotalBonusMoney.NumJumper(0, mTotalMoney, 2.0f);
                        mTotalMoney = 0;

                        mChangeStatusTimer = Time5;

                        mStatusKind = eSatusKind.RefreshPlayerMoney;
                    }
                    else
                    {
                        mStatusKind = eSatusKind.RefreshPlayerMoney;
                    }

                }break;
            // Applies the server balance and goes idle. A Win or Replay keeps the run alive, so in
            // manual mode only Continue and Auto are offered; any other kind resets the table.
            // mStatusKind must be None before the auto branch calls Button_Continue, which returns
            // early otherwise.
            case eSatusKind.RefreshPlayerMoney:
                {
                    PlayerCoin = mRcv_PlayerCoin;
                    mStatusKind = eSatusKind.None;

                    if(mAutoMode == false)
                    {
                        if(mRcv_Prize != eBasketballPrizeKind.Win && mRcv_Prize != eBasketballPrizeKind.Replay)
                        {
                            mBtn_Auto.SetActive(true);
                            mBtn_Start.SetActive(true);

                            DoNewGame();
                            SetWinCount(0);
                        }
                        else
                        {
                            mBtn_Auto.SetActive(true);
                            mBtn_Start.SetActive(false);
                            mBtn_Continue.SetActive(true);
                        }
                    }
                    else
                    {
                        if (mRcv_Prize != eBasketballPrizeKind.Win && mRcv_Prize != eBasketballPrizeKind.Replay)
                            SetWinCount(0);

                        Button_Continue(null);
                    }

                }break;
        }


    }

    private TUI_Basketball GetUI()
    {
        return (TUI_Basketball)this.mGameUI;
    }

    void SetPlayerCoin(int vMoney)
    {
        mPlayerCoin.text = vMoney.ToString();
    }

    /// <summary>
    /// Looks up every UI part, sets starting visibility and wires the buttons. mWinCount's digit
    /// sprites must exist before SetWinCount(0), and mLbl_JP before JP is set, because SetJP does
    /// nothing while the label is null.
    /// </summary>
    protected override IEnumerator Init()
    {
        mBasketballAni = new rAnimationBase();
        mWinCount = new rWinCount();
        mBasketballAutoStop = new TBasketballAutoStop();

        this.StartCoroutine(this.LoadAllAudio());

        mBtn_CancelAuto = this.mGameUI.FindChild("Panel_Basketball/UI_01/Button06");
        mBtn_Continue = this.mGameUI.FindChild("Panel_Basketball/UI_01/Button05");

        mStartAni = this.mGameUI.FindChild("Panel_Basketball/UI_02/BB01/02_A");
        mBallRim = this.mGameUI.FindChild("Panel_Basketball/UI_02/BB01/01_A");
        mWinCount.Base = this.mGameUI.FindChild("Panel_Basketball/UI_02/BB02");

        mWinCount.Number0 = this.mGameUI.FindChild("Panel_Basketball/UI_02/BB02/B02/Number/0").GetComponent<UISprite>();
        mWinCount.Number1 = this.mGameUI.FindChild("Panel_Basketball/UI_02/BB02/B02/Number/1").GetComponent<UISprite>();

        mBasketballAni.Base = this.mGameUI.FindChild("Panel_Basketball/UI_02/BB03");
        mBasketballAni.BaseAni = this.mGameUI.FindChild("Panel_Basketball/UI_02/BB03").GetComponent<Animation>();

        mPanel_Bonus = this.mGameUI.FindChild("Panel_Basketball/BonusMoney");
        mBonusMoney = mGameUI.FindChild("Panel_Basketball/BonusMoney/Number").AddComponent<OUINum>();
        mBonusMoney.Init("", eNumKind.HIDE, 2, 0);

        mBtn_Auto = this.mGameUI.FindChild("Panel_Basketball/UI_01/Button04");
        mBtn_Start = this.mGameUI.FindChild("Panel_Basketball/UI_01/Button03");

        mPanel_AwardList = this.mGameUI.FindChild("Panel_Basketball/AwardComment/AwardList");
        mPanel_PlayContent = this.mGameUI.FindChild("Panel_Basketball/PlayContent/Text");
        mPlayerCoin = this.mGameUI.FindChild("Panel_Basketball/PlayerMoney/MoneyValue").GetComponent<UILabel>();

        mSp_PlayComment = this.mGameUI.FindChild("Panel_Basketball/UI_01/Button02/Background").GetComponent<UISprite>();
        mSp_PrizeComment = this.mGameUI.FindChild("Panel_Basketball/UI_01/Button01/Background").GetComponent<UISprite>();
        mPanel_BonusTotalMoney = this.mGameUI.FindChild("Panel_Basketball/UI_03/W05");

        mTotalBonusMoney = this.mGameUI.FindChild("Panel_Basketball/UI_03/W05/Number").AddComponent<OUINum>();
        mTotalBonusMoney.Init("", eNumKind.HIDE, 2, 0);

        // Child names are built from the index: i = 0 finds "W01" and i = 2 finds "W03".
        for (int i = 0; i < mTotalResult.Length; i++)
        {
            mTotalResult[i] = this.mGameUI.FindChild("Panel_Basketball/UI_03/W0" + (i + 1).ToString());
            mTotalResult[i].SetActive(false);
        }

        SetShader();

        mPanel_BonusTotalMoney.SetActive(false);
        mPanel_PlayContent.SetActive(false);
        mPanel_Bonus.SetActive(false);
        mBasketballAni.Base.SetActive(false);
        mWinCount.Base.SetActive(false);
        mStartAni.SetActive(false);
        mBtn_CancelAuto.SetActive(false);
        mBtn_Continue.SetActive(false);

        // The two comment buttons alternate by sprite name. PlayComment acts only when its sprite
        // is _09 and sets the prize sprite to _11. PrizeComment acts only on _11 and sets the play
        // sprite back to _09.
        mSp_PrizeComment.spriteName = "basketball_UIB_10";
        mSp_PrizeComment.MakePixelPerfect();

        SetWinCount(0);

        mLbl_JP = this.mGameUI.FindChild("Panel_Basketball/UIBACK/JP").GetComponent<UILabel>();
        this.JP = GameInfo.JPMgr.LittleGamePrize;

        this.mGameUI.OnUIClick("Panel_Basketball/UI_01/Button03", new OnUIClickEvent(Button_Start),null);
        this.mGameUI.OnUIClick("Panel_Basketball/UI_01/Button04", new OnUIClickEvent(Button_Auto), null);
        this.mGameUI.OnUIClick(mBtn_CancelAuto, new OnUIClickEvent(Button_CancelAuto), null);

        this.mGameUI.OnUIClick("Panel_Basketball/UI_01/Button01", new OnUIClickEvent(Button_PrizeComment), null);
        this.mGameUI.OnUIClick("Panel_Basketball/UI_01/Button02", new OnUIClickEvent(Button_PlayComment), null);

        this.mGameUI.OnUIClick(mBtn_Continue, new OnUIClickEvent(Button_Continue), null);

        mTotalMoney = GameInfo.LittleGameMgr.GetPrizeMoney;

        IsInitFinish = true;
        yield break;
    }

    /// <summary>
    /// Loads every clip under the game's audio folder and attaches each one by its name; names that
    /// match nothing are ignored. The background clip starts looping as soon as it is attached. If
    /// Objs is null, no clip is set and the sources stay silent.
    /// </summary>
    private IEnumerator LoadAllAudio()
    {
        TResObject tObject = new TResObject();
        string tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games" + "/Basketball/Audios/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(tPath, "Aud_Background", tObject));

        if (tObject.Objs != null)
        {
            for (int i = 0; i < tObject.Objs.Length; i++)
            {
                if (tObject.Objs[i].name == "Background2")
                {
                    mAud_Background1.clip = tObject.Objs[i] as AudioClip;
                    mAud_Background1.playOnAwake = false;
                    mAud_Background1.loop = true;
                    mAud_Background1.Play();
                }

                if (tObject.Objs[i].name == "Start")
                {
                    mAud_Start.clip = tObject.Objs[i] as AudioClip;
                    mAud_Start.playOnAwake = false;
                    mAud_Start.loop = false;
                }

                if (tObject.Objs[i].name == "Switch")
                {
                    mAud_Switch.clip = tObject.Objs[i] as AudioClip;
                    mAud_Switch.playOnAwake = false;
                    mAud_Switch.loop = false;
                }

                if (tObject.Objs[i].name == "Basketball01")
                {
                    mAud_Hit1.clip = tObject.Objs[i] as AudioClip;
                    mAud_Hit1.playOnAwake = false;
                    mAud_Hit1.loop = false;
                }

                if (tObject.Objs[i].name == "Basketball02")
                {
                    mAud_Hit2.clip = tObject.Objs[i] as AudioClip;
                    mAud_Hit2.playOnAwake = false;
                    mAud_Hit2.loop = false;
                }

                if (tObject.Objs[i].name == "Win")
                {
                    mAud_Win.clip = tObject.Objs[i] as AudioClip;
                    mAud_Win.playOnAwake = false;
                    mAud_Win.loop = false;
                }

                if (tObject.Objs[i].name == "Lose")
                {
                    mAud_Lose.clip = tObject.Objs[i] as AudioClip;
                    mAud_Lose.playOnAwake = false;
                    mAud_Lose.loop = false;
                }

                if (tObject.Objs[i].name == "UpdateMoney")
                {
                    mAud_GetMoney.clip = tObject.Objs[i] as AudioClip;
                    mAud_GetMoney.playOnAwake = false;
                    mAud_GetMoney.loop = false;
                }
            }
        }
    }

    private IEnumerator LoadAudio(string vName, string vAudioName)
    {
        yield break;
    }

    /// <summary>
    /// Releases all eight sources registered in AudioInit.
    /// </summary>
    private void OnDestroy()
    {
        mAud_Background1.Free();
        mAud_Start.Free();
        mAud_Switch.Free();
        mAud_Hit1.Free();
        mAud_Hit2.Free();
        mAud_Win.Free();
        mAud_Lose.Free();
        mAud_GetMoney.Free();
    }

    /// <summary>
    /// Plays the source for the given kind. A kind with no case does nothing.
    /// </summary>
    private void PlayAudio(eBasketballAudioKind vKind)
    {
        switch(vKind)
        {
            case eBasketballAudioKind.Start:
                {
                    mAud_Start.Play();
                }break;
            case eBasketballAudioKind.Win:
                {
                    mAud_Win.Play();
                }break;
            case eBasketballAudioKind.Hit1:
                {
                    mAud_Hit1.Play();
                }break;
            case eBasketballAudioKind.Hit2:
                {
                    mAud_Hit2.Play();
                }break;
            case eBasketballAudioKind.GetMoney:
                {
                    mAud_GetMoney.Play();
                }break;
            case eBasketballAudioKind.Lose:
                {
                    mAud_Lose.Play();
                }break;
            case eBasketballAudioKind.Switch:
                {
                    mAud_Switch.Play();
                }break;
        }
    }

    #region ButtonEvent

    public void Button_PlayComment(object vObject)
    {
        if (mSp_PlayComment.spriteName == "basketball_UIB_09")
        {
            mSp_PlayComment.spriteName = "basketball_UIB_10";
            mSp_PrizeComment.spriteName = "basketball_UIB_11";

            mSp_PrizeComment.MakePixelPerfect();
            mSp_PlayComment.MakePixelPerfect();
            UI.AwardList.Panel_AwardContainer.SetActive(false);
            mPanel_PlayContent.SetActive(true);
        }
    }

    /// <summary>
    /// Also called from Rcv_DoChangePrize and SetContinueGame to bring the award list to the front
    /// when a prize or continued run is shown.
    /// </summary>
    public void Button_PrizeComment(object vObject)
    {
        if (mSp_PrizeComment.spriteName == "basketball_UIB_11")
        {
            mSp_PrizeComment.spriteName = "basketball_UIB_12";
            mSp_PlayComment.spriteName = "basketball_UIB_09";

            mSp_PrizeComment.MakePixelPerfect();
            mSp_PlayComment.MakePixelPerfect();

            UI.AwardList.Panel_AwardContainer.SetActive(true);
            mPanel_PlayContent.SetActive(false);
        }
    }

    /// <summary>
    /// Only clears the flag and restores the buttons. A round already in progress still finishes,
    /// and RefreshPlayerMoney then takes the manual path.
    /// </summary>
    void Button_CancelAuto(object vObject)
    {
       mAutoMode = false;
       mBtn_CancelAuto.SetActive(false);
       mBtn_Auto.SetActive(true);
       mBtn_Start.SetActive(true);
    }

    /// <summary>
    /// Serves both the Continue button and the auto loop. The stop check runs only when mLastResult
    /// is true, that is, when the next round would start a new paid run; a continuing run is never
    /// cut off here.
    /// </summary>
    void Button_Continue(object vObject)
    {

        if (mAutoMode && mLastResult)
        {
            if (!CheckAutoStop() || mReadyEdnAuto)
            {

                mBtn_CancelAuto.SetActive(false);
                mBtn_Auto.SetActive(true);
                mBtn_Start.SetActive(true);
                mAutoMode = false;
                DoNewGame();
                GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(203));
                return;
            }
            
        }

        mBtn_Continue.SetActive(false);
        mBtn_Auto.SetActive(false);
        mBtn_Start.SetActive(false);

        // DoNewGame runs before the busy check, so the table resets even if the request is then
        // skipped.
        DoNewGame();
        if (mStatusKind != eSatusKind.None)
            return;

        PlayAudio(eBasketballAudioKind.Start);
        ByteArrayBuffer tMsg = new ByteArrayBuffer();
        tMsg.WriteByte(UI.TableID);
        GameInfo.NetMgr.SendMessage(eProtocol.LITTLEGAME, eLittleGame.REQUESTSELECT, tMsg);
    }

    #endregion

    /// <summary>
    /// This game allows play, actions and coin changes in every state.
    /// </summary>
    protected override bool CheckIsInGame()
    {
        return true;
    }

    protected override bool CheckCanAction()
    {
        return true;
    }

    protected override bool CheckCanChangeCoin()
    {
        return true;
    }

    /// <summary>
    /// True while the manager reports either continue status, meaning the player re-entered a run
    /// in progress.
    /// </summary>
    private bool CheckIsContinueGame()
    {
        if (GameInfo.LittleGameMgr.Status == eTableGameStatus.TGS_CONTINUE_SELECT)
            return true;

        if (GameInfo.LittleGameMgr.Status == eTableGameStatus.TGS_CONTINUE_GET)
            return true;

        return false;
    }

    /// <summary>
    /// Clears the overlays, hides the prize animation and win counter, and resets the stored prize.
    /// The award list resets only when the previous run ended and no continue status is active, so
    /// its position and shine last across a run.
    /// </summary>
    protected override void DoNewGame()
    {
        for (int i = 0; i < mTotalResult.Length; i++)
            mTotalResult[i].SetActive(false);

        mStartAni.SetActive(false);
        mBallRim.SetActive(true);
        mWinCount.Base.SetActive(false);
        mBasketballAni.Base.SetActive(false);

        mRcv_Prize = eBasketballPrizeKind.None;
        mRcv_PrizeMoney = 0;

        if (mLastResult && UI.AwardList != null && CheckIsContinueGame() == false)
        {
            UI.AwardList.ResetPos();
            UI.AwardList.ClearShine();
        }

        if (mPanel_Bonus.activeSelf)
            mPanel_Bonus.SetActive(false);
    }

    /// <summary>
    /// This and the following empty overrides are base-class hooks with no work in this game.
    /// </summary>
    protected override void DoBetTimeReciprocal()
    {
        
    }

    protected override void DoSendBetDelay()
    {
        
    }

    protected override void DoDealDisplay()
    {
        
    }

    protected override void DoChipUpdate()
    {
        
    }

    protected override void DoStageAction()
    {
        
    }

    protected override void DoClearBetData(object vValue = null)
    {
        
    }

    protected override void DoSetBeforeBetData()
    {
        
    }

    protected override void DoContinueBet(object vValue = null)
    {
        
    }

    protected override void DoChipBet(object vValue = null)
    {
        
    }

    public override void DoInto(object vValue = null)
    {
        
    }

    /// <summary>
    /// vValue must be a boxed int, or the cast throws. The null check covers calls made before Init
    /// has found the label.
    /// </summary>
    public override void DoChangeCoin(object vValue = null)
    {
        int tValue = (int)vValue;
        if (mPlayerCoin != null)
            PlayerCoin = tValue;
    }

    /// <summary>
    /// Reads a result byte, then a coin int. A nonzero result is used as an index into
    /// TableGameErrMsg1 for the bubble text, and the start buttons are restored.
    /// </summary>
    public override void DoSetCoinData(object vValue = null)
    {
        ByteArrayBuffer tMsg = (ByteArrayBuffer)vValue;
        byte tResult = tMsg.ReadByte();
        int tCoin = tMsg.ReadInt();
        if ((int)tResult == 0)
        {
            DoChangeCoin(tCoin);
        }
        else
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.TableGameErrMsg1[tResult]), "[FFFF00]", 1.0f);
            mBtn_CancelAuto.SetActive(false);
            mBtn_Auto.SetActive(true);
            mBtn_Start.SetActive(true);
        }
    }

    protected override void Send_Bet(object iObject = null)
    {
        
    }

    protected override void Send_ClearBet()
    {
        
    }

    protected override void Send_ContinueBet()
    {
        
    }

    /// <summary>
    /// Each outgoing request carries only the table id.
    /// </summary>
    protected override void Send_Quit()
    {
        ByteArrayBuffer tMsg = new ByteArrayBuffer();
        tMsg.WriteByte(UI.TableID);
        GameInfo.NetMgr.SendMessage(eProtocol.LITTLEGAME, eLittleGame.EXITTABLE, tMsg);
    }

    public override void Send_ChangeCoin()
    {
        ByteArrayBuffer tMsg = new ByteArrayBuffer();
        tMsg.WriteByte(UI.TableID);
        GameInfo.NetMgr.SendMessage(eProtocol.LITTLEGAME, eLittleGame.REQUESTCOIN, tMsg);
    }

    public override void Rcv_OtherPlayer(ByteArrayBuffer vMsg)
    {

    }

    public override void Rcv_BetResult(ByteArrayBuffer vMsg)
    {

    }

    public override void Rcv_PlayerLeave(ByteArrayBuffer vMsg)
    {

    }

    public override void Rcv_Clearing(ByteArrayBuffer vMsg)
    {

    }

    protected override void Free()
    {
        
    }

    /// <summary>
    /// Returns true when auto play may go on. Either continue status always allows it. Otherwise it
    /// stops when the cycle limit is on and the count is used up (CycleTime 5 stops after five
    /// charged rounds), or when the balance is below BuyMoney and a new run would be charged.
    /// </summary>
    private bool CheckAutoStop()
    {
        if (GameInfo.LittleGameMgr.Status == eTableGameStatus.TGS_CONTINUE_SELECT ||
            GameInfo.LittleGameMgr.Status == eTableGameStatus.TGS_CONTINUE_GET)
        {
            return true;
        }

        if (mAutoCount <= 0 && mBasketballAutoStop.Cyclelimit == true)
            return false;

        if (this.PlayerCoin < GameInfo.LittleGameMgr.BuyMoney && mLastResult == true)
            return false;

        return true;
    }

    /// <summary>
    /// In auto mode the stop check runs first; on failure the table resets and the auto dialog
    /// opens again. Otherwise the start sound plays and REQUESTSELECT is sent.
    /// </summary>
    private void Button_Start(object vObject)
    {
        if(mAutoMode == true)
        {
            if(!CheckAutoStop() || mReadyEdnAuto)
            {
                DoNewGame();

                mBtn_CancelAuto.SetActive(false);
                mBtn_Auto.SetActive(true);
                mBtn_Start.SetActive(true);
                mAutoMode = false;
                GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(203));
                return;
            }
        }
        PlayAudio(eBasketballAudioKind.Start);
        ByteArrayBuffer tMsg = new ByteArrayBuffer();
        tMsg.WriteByte(UI.TableID);
        GameInfo.NetMgr.SendMessage(eProtocol.LITTLEGAME, eLittleGame.REQUESTSELECT, tMsg);
    }

    private void Button_Auto(object vObject)
    {
        GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(203));
    }

    /// <summary>
    /// Refuses to start when the balance is short and a new run would be charged. Otherwise it
    /// copies CycleTime into mAutoCount, swaps in the cancel button and starts the first round
    /// through Button_Start, which applies CheckAutoStop.
    /// </summary>
    public void DoStartAuto()
    {
        if (!CheckCanAuto() && mLastResult == true)
        {
            GameInfo.BubbleMsgMgr.AddMsg("金錢不足", "[FFFF00]", 1.0f);
            mBtn_CancelAuto.SetActive(false);
            mBtn_Auto.SetActive(true);
            mBtn_Start.SetActive(true);
            return;
        }

        mAutoCount = mBasketballAutoStop.CycleTime;

        mBtn_Auto.SetActive(false);
        mBtn_Start.SetActive(false);
        mBtn_Continue.SetActive(false);

        mAutoMode = true;
        mReadyEdnAuto = false;

        mBtn_CancelAuto.SetActive(true);

        Button_Start(null);
    }

    /// <summary>
    /// Same as CheckAutoStop without the cycle-limit test.
    /// </summary>
    private bool CheckCanAuto()
    {
        if (GameInfo.LittleGameMgr.Status == eTableGameStatus.TGS_CONTINUE_SELECT ||
            GameInfo.LittleGameMgr.Status == eTableGameStatus.TGS_CONTINUE_GET)
        {
            return true;
        }
        if (this.PlayerCoin < GameInfo.LittleGameMgr.BuyMoney)
            return false;

        return true;
    }

    private void SetShader()
    {
        Shader tShader = Shader.Find("Unlit/Texture");
    }

    /// <summary>
    /// The reply reads a result byte; on success it then reads a prize-kind byte and a prize-money
    /// int. A reply that arrives while a state is still running is dropped unread.
    /// </summary>
    public void Rcv_Start(ByteArrayBuffer vMsg)
    {
        if (mStatusKind != eSatusKind.None)
            return;

        byte tResult = vMsg.ReadByte();
        if (tResult == 0)
        {
            if (mAutoMode == true)
                DoNewGame();

            // The buy-in is deducted locally only when a new run starts. Example: balance 1000 and
            // BuyMoney 100 leave 900 and show "-100". Under TGS_CONTINUE_GET nothing is charged.
            if (mLastResult && GameInfo.LittleGameMgr.Status != eTableGameStatus.TGS_CONTINUE_GET)
            {
                this.PlayerCoin -= GameInfo.LittleGameMgr.BuyMoney;
                GameInfo.BubbleMsgMgr.AddMsg((-GameInfo.LittleGameMgr.BuyMoney).ToString(), "[FFFF00]", 1.0f);

                if (mAutoMode == true)
                    mAutoCount -= 1;
            }

            // GetCount is copied and then zeroed, so it applies only to the first round after
            // re-entry.
            if (GameInfo.LittleGameMgr.Status == eTableGameStatus.TGS_CONTINUE_SELECT)
            {
                mContinueCount = GameInfo.LittleGameMgr.GetCount;
                GameInfo.LittleGameMgr.GetCount = 0;
            }

            if (mPanel_BonusTotalMoney.activeSelf)
                mPanel_BonusTotalMoney.SetActive(false);

            byte tKind = vMsg.ReadByte();
            mRcv_Prize = (eBasketballPrizeKind)tKind;

            int tPrizeMoney = vMsg.ReadInt();
            mRcv_PrizeMoney = tPrizeMoney;

            mStatusKind = eSatusKind.DoStart;
                
        }
        else
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.TableGameErrMsg1[tResult]), "[FFFF00]", 1.0f);
            mAutoMode = false;
            mBtn_CancelAuto.SetActive(false);
            mBtn_Auto.SetActive(true);
            mBtn_Start.SetActive(true);
        }
    }

    /// <summary>
    /// Replays the first three states with fixed waits and ends by showing Continue. It never
    /// touches mStatusKind, so it runs apart from CheckKind.
    /// </summary>
    IEnumerator DoStart()
    {
        mBtn_Auto.SetActive(false);
        mBtn_Start.SetActive(false);
        
        mStartAni.SetActive(true);
        mBallRim.SetActive(true);

        yield return new WaitForSeconds(1.0f);
        mStartAni.SetActive(false);
        mBallRim.SetActive(false);

        PlayPrizeAni();

        yield return new WaitForSeconds(2.0f);

        byte tValue = (byte)mRcv_Prize;
        PlayResultAni((eBasketballPrizeKind)tValue);

        yield return new WaitForSeconds(1.0f);

        mBtn_Continue.SetActive(true);
    }

    /// <summary>
    /// The status is set to TGS_DOING before the result byte is checked. On success the reply reads
    /// an int coin, a byte continue count and a bool last-prize flag.
    /// </summary>
    public void Rcv_DoChangePrize(ByteArrayBuffer vMsg)
    {
        byte tResult = vMsg.ReadByte();
        GameInfo.LittleGameMgr.Status = eTableGameStatus.TGS_DOING;
        if (tResult == 0)
        {
            mRcv_PlayerCoin = vMsg.ReadInt();
            byte tContinueCount = vMsg.ReadByte();
            bool tLastPrize = vMsg.ReadBool();

            mContinueCount = tContinueCount;

            // The prize list records the continue count only when this round ended the run.
            if (tLastPrize == true)
                UI.PrizeList.DoRecord(mContinueCount);

            // The win counter updates only for a Win with at least one continue. A count of 0
            // keeps the earlier display.
            if (mRcv_Prize == eBasketballPrizeKind.Win && tContinueCount >= 1)
                SetWinCount(tContinueCount);

            if(mRcv_Prize == eBasketballPrizeKind.Bonus)
                UI.AwardList.SetBonusShine();

            mTotalMoney += mRcv_PrizeMoney;

            // A positive prize pops up the bonus counter and brings the award list forward. A
            // Bonus already used SetBonusShine above, so SetShine is left to the other kinds.
            if(mRcv_PrizeMoney > 0) 
            {
                PlayAudio(eBasketballAudioKind.GetMoney);
                mPanel_Bonus.SetActive(true);
                mBonusMoney.NumJumper(0, mRcv_PrizeMoney, 2.0f);
                Button_PrizeComment(null);

                if (mRcv_Prize != eBasketballPrizeKind.Bonus)
                    UI.AwardList.SetShine(mContinueCount);
            }

            // Ending a run adds the GameOver overlay and a longer 3.0 second wait before
            // RefreshMoney.
            mStatusKind = eSatusKind.RefreshMoney;
            if (tLastPrize == false)
            {
                mChangeStatusTimer = 2.3f;
            }
            else
            {
                mChangeStatusTimer = 3.0f;
                for (int i = 0; i < mTotalResult.Length; i++)
                    mTotalResult[i].SetActive(false);

                PlayResultAni(eBasketballPrizeKind.GameOver);
            }

            // In auto mode, a run end with the Lottory option set, or a Bonus with Bonuslimit set,
            // marks auto play to stop at the next start.
            if(mAutoMode)
            {
                if (tLastPrize && mBasketballAutoStop.Lottory)
                    mReadyEdnAuto = true;
            }

            if(mAutoMode && mRcv_Prize == eBasketballPrizeKind.Bonus)
            {
                if (mBasketballAutoStop.Bonuslimit)
                    mReadyEdnAuto = true;
            }

            // Stored last, so RefreshMoney and the next Rcv_Start and DoNewGame see this round's
            // value.
            mLastResult = tLastPrize;
        }
        else
        {
            // An error reply also leaves ContinueAvtive, which stops the REQUESTTIMEOUT resends,
            // and returns the table to manual idle.
            mStatusKind = eSatusKind.None;
            mChangeStatusTimer = 0;
            mAutoMode = false;
            mBtn_CancelAuto.SetActive(false);
            mBtn_Start.SetActive(true);
            mBtn_Auto.SetActive(true);
        }
    }

    /// <summary>
    /// Maps each prize kind to a fixed overlay: Win 0, End 1, Bonus 2, GameOver 3, Replay 5. Win
    /// and Bonus play the win sound and End plays the lose sound. A kind without a case shows
    /// nothing.
    /// </summary>
    private void PlayResultAni(eBasketballPrizeKind vKind)
    {
        switch (vKind)
        {
            case eBasketballPrizeKind.Win:
                {
                    mTotalResult[0].SetActive(true);
                    PlayAudio(eBasketballAudioKind.Win);
                    
                }break;
            case eBasketballPrizeKind.End:
                {
                    mTotalResult[1].SetActive(true);
                    PlayAudio(eBasketballAudioKind.Lose);
                }break;
            case eBasketballPrizeKind.GameOver:
                {
                    mTotalResult[3].SetActive(true);
                }break;
            case eBasketballPrizeKind.Bonus:
                {
                    mTotalResult[2].SetActive(true);
                    PlayAudio(eBasketballAudioKind.Win);
                }break;
            case eBasketballPrizeKind.Replay:
                {
                    mTotalResult[5].SetActive(true);
                }break;
        }
    }

    /// <summary>
    /// Picks a random animation name from the list for mRcv_Prize. Random.Range with ints excludes
    /// the upper bound, so a list of 3 gives index 0, 1 or 2. For any other kind the name stays
    /// empty and nothing is shown.
    /// </summary>
    private void PlayPrizeAni()
    {
        string tName = string.Empty;
        int tCount = 0;
        int tRange = 0;
        switch (mRcv_Prize)
        {
            case eBasketballPrizeKind.Win:
                {
                    tCount = Const_Basketball.WinAniName.Length;
                    tRange = Random.Range(0, tCount);
                    tName = Const_Basketball.WinAniName[tRange];
                }break;
            case eBasketballPrizeKind.End:
                {
                    tCount = Const_Basketball.EndAniName.Length;
                    tRange = Random.Range(0, tCount);
                    tName = Const_Basketball.EndAniName[tRange];
                }break;
            case eBasketballPrizeKind.Bonus:
                {
                    tCount = Const_Basketball.BonusAniName.Length;
                    tRange = Random.Range(0, tCount);
                    tName = Const_Basketball.BonusAniName[tRange];
                }break;
            case eBasketballPrizeKind.Replay:
                {
                    tCount = Const_Basketball.ReplayName.Length;
                    tRange = Random.Range(0, tCount);
                    tName = Const_Basketball.ReplayName[tRange];
                }break;
        }

        if (tName == string.Empty || tName == "")
            return;

        mWinCount.Base.SetActive(true);
        mBasketballAni.Base.SetActive(true);
        mBasketballAni.BaseAni.Play(tName);

        // Random.Range(0, 2) returns 0 or 1, so each hit sound has an even chance.
        if(Random.Range(0, 2) == 0)
            PlayAudio(eBasketballAudioKind.Hit1);
        else
            PlayAudio(eBasketballAudioKind.Hit2);
    }

    /// <summary>
    /// Shows the count with two digit sprites. For 12, Number1 shows "basketball_UIN_01" and
    /// Number0 "basketball_UIN_02". For 7, Number1 is disabled and Number0 shows
    /// "basketball_UIN_07". For 0 the tens digit hides and Number0 shows "basketball_UIN_00", but
    /// the base is not made visible.
    /// </summary>
    private void SetWinCount(byte vCount)
    {
        if (vCount <= 0)
        {
            if (mWinCount.Number1.enabled)
                mWinCount.Number1.enabled = false;

            mWinCount.Number0.spriteName = "basketball_UIN_00";
            return;
        }

        if (mWinCount.Base.activeSelf == false)
            mWinCount.Base.SetActive(true);

        if (vCount >= 10)
        {
            if (mWinCount.Number1.enabled == false)
                mWinCount.Number1.enabled = true;

            if (mWinCount.Number0.enabled == false)
                mWinCount.Number0.enabled = true;

            mWinCount.Number1.spriteName = "basketball_UIN_0" + (vCount / 10).ToString();
            mWinCount.Number0.spriteName = "basketball_UIN_0" + (vCount % 10).ToString();
        }
        else 
        {
            if (mWinCount.Number1.enabled)
                mWinCount.Number1.enabled = false;

            mWinCount.Number0.spriteName = "basketball_UIN_0" + vCount.ToString();
        } 
    }

    /// <summary>
    /// Values set before Init finds the label are dropped. Init sets the JP again once the label
    /// exists.
    /// </summary>
    private void SetJP(ulong vJP)
    {
        if (mLbl_JP == null)
            return;

        this.mLbl_JP.text = vJP.ToString();
    }

    /// <summary>
    /// Runs the animation sequence from the DoStart coroutine without any server reply.
    /// </summary>
    public void DoFakeStart()
    {
        StartCoroutine(DoStart());
    }

    public void DoFakeNewGame()
    {
        DoNewGame();
    }

    /// <summary>
    /// Restores a continuing run on the table: it shows Continue, brings the award list forward and
    /// shows the carried win count.
    /// </summary>
    public void SetContinueGame()
    {
        mBtn_Continue.SetActive(true);
        Button_PrizeComment(null);

        mContinueCount = GameInfo.LittleGameMgr.GetCount;
        SetWinCount(GameInfo.LittleGameMgr.GetCount);
    }
}
