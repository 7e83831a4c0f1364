/*
 * Runs the client side of a five-seat blackjack table in Unity. It binds the table's UI widgets
 * and sounds, loads card textures, clips and effects, and turns server messages into per-seat
 * card, bet and money state. Seat index 0 is the banker and 1..5 are server seats; server seats
 * map to on-screen slots through GameSeatIdx, with the local player always in slot 3. Rcv_*
 * handlers write into mCardData and mPlayerData and arm per-slot stage counters (mCardStage,
 * mChipStage, mClapAct). Update then advances those counters every frame, firing tweens, computing
 * points and showing card-type and result art. Player choices leave through the Send_* methods,
 * and stage changes arrive through Rcv_GameStage, which runs the banner coroutine and then
 * DoStageAction.
 */
using System;
using System.Collections;
using UnityEngine;
using LanmeLor;
using LanmeLor.Memory;

//*******************************************************************
// BlackJack
//*******************************************************************
public class OBlackJack : OBaseTableGame
{
    //*******************************************************************
    // Var
    //*******************************************************************

    private readonly byte           mMaxCardNum             = 5;
    /// <summary>
    /// Number of player seats. Most per-seat arrays are sized mMaxPlayerNum + 1 so that index 0 can
    /// hold the banker and indices 1..5 the players.
    /// </summary>
    private readonly byte           mMaxPlayerNum           = 5;
    /// <summary>
    /// Hands per player seat. The second hand is used only after a split, and every per-hand UI
    /// array is sized by this value.
    /// </summary>
    private readonly byte           mMaxDeckNum             = 2;
    /// <summary>
    /// Duration of each card and chip tween. The stage machines also load it as the wait before
    /// moving to their next stage, so it sets the pace of dealing, hitting and recovering.
    /// </summary>
    private readonly float          mCardMoveTime           = 0.2f;
    /// <summary>
    /// Card slots for the banker's single hand. CalcCardPoint reads this many entries for seat 0,
    /// against mMaxCardNum for players.
    /// </summary>
    private readonly byte           mBankMaxCardNum         = 11;
    /// <summary>
    /// Chip sprites available per hand stack. Init binds this many children and every clear loop
    /// hides this many.
    /// </summary>
    private readonly byte           mMaxBetChipNum          = 10;

    /// <summary>
    /// Stage last received from the server. Rcv_GameStage writes it, and the countdown handlers,
    /// DoChipBet, SetStageWord_Effect and DoStageAction all branch on it.
    /// </summary>
    private Const_BlackJack.BJStage mBJStage;

    /// <summary>
    /// Bet the server has confirmed for the local player this round. DoCorrectionBetData grows it,
    /// DoContinueBet restores it from mBeforeBetData, and ClearBetData zeroes it.
    /// </summary>
    private rBCData                mBetData;
    /// <summary>
    /// Last non-zero confirmed bet. DoNewGame copies it from mBetData before clearing, and the
    /// Continue button replays it.
    /// </summary>
    private rBCData                mBeforeBetData;
    /// <summary>
    /// Chip value clicked but not yet sent. DoChipBet adds to it while the 0.3 s send delay is
    /// running, and Send_Bet sends the whole sum and resets it to 0.
    /// </summary>
    private rBCData                mTempBetData;
    /// <summary>
    /// One texture per card code, 53 in all, filled by LoadCardTexture in the order of
    /// Const_BlackJack.POKER_BJ_Texture. SetPokeCard indexes it directly with the card byte sent by
    /// the server.
    /// </summary>
    private UITexture[]            mPokeCard_Tex;
    /// <summary>
    /// Card, point, bet and win state per server seat, with index 0 as the banker. Server messages
    /// write it and the display code reads it.
    /// </summary>
    private rCardData[]            mCardData;

    /// <summary>
    /// Player records indexed by server seat. GameSeatIdx inside each record selects the on-screen
    /// slot used to index mPlayerInfo, mPlayerCard and the labels.
    /// </summary>
    private rJoinTablePlayer_BJ[]  mPlayerData;
    /// <summary>
    /// These UI arrays are indexed by on-screen slot (GameSeatIdx), not by server seat. Mixing the
    /// two indexes targets the wrong player's widgets.
    /// </summary>
    private GameObject[]           mPlayerInfo;
    private rCardObj_BJ[]          mPlayerCard;
    private UILabel[]              mPlayerMoney_Label;
    private UILabel[]              mPlayerBet_Label;
    private UISprite               mTime_Sprite;
    private UITexture              mTime_Tex;
    private GameObject             mInsuranceMsgBox;

    /// <summary>
    /// Blocks repeated command clicks. Button_Command_Click sets it, and it is cleared only when
    /// SetCommandUIActive(true) shows the buttons again at the next turn.
    /// </summary>
    private bool                   mIsCommanding;

    //Flow Act=>1,2,3,4,5,10,11 reset
    private float mCalcBarTime = -11f;
    /// <summary>
    /// Suffix appended to UI paths and sprite names throughout the class. Every FindChild path and
    /// every sprite-name comparison must be built with the same value.
    /// </summary>
    private string mLanguage = string.Empty;

    //=> for flow time out <= 5sec
    private float[] mCardMoveAct = new float[]{-11f, -11f, -11f, -11f, -11f, -11f};
    /// <summary>
    /// Card animation stage per on-screen slot (index 0 = banker). 0 is idle; 1–4 deal two cards;
    /// 5–6 animate a hit on an unsplit hand; 7–10 show results and return cards; 11–14 split a
    /// hand; 15–16 animate a hit on a split hand. The float array above it holds each slot's
    /// countdown for the current stage, with -11 meaning no countdown.
    /// </summary>
    private byte[] mCardStage = new byte[6];

    /// <summary>
    /// Countdown for the chip settle animation, where -11 means idle. mChipStage below holds the
    /// stage: 0 idle, 1 armed by Rcv_Clearing, 2 wait, 3 move. Both arrays are indexed by server
    /// seat, not by on-screen slot.
    /// </summary>
    private float[] mChipMoveAct = new float[]{-11f, -11f, -11f, -11f, -11f, -11f};
    private byte[] mChipStage = new byte[6];

    /// <summary>
    /// Per-slot countdown for the clap and blackjack effects. CalcCardPoint sets it to 2 s when a
    /// hand of three or more cards first reaches 21, and DoShowClapDisplay hides the effects when
    /// it runs out.
    /// </summary>
    private float[] mClapAct = new float[]{-11f, -11f, -11f, -11f, -11f, -11f};

    /// <summary>
    /// Server seat of the player whose turn it is, with 0 meaning none. It is set by the open,
    /// split and double messages and compared with MineSeatIdx in CheckCanAction.
    /// </summary>
    public byte mNowActionSeatIdx;
    /// <summary>
    /// Sound handles registered in Awake, given clips by LoadAudio and LoadAllAudio during Init,
    /// and released in OnDestroy. A new sound needs an entry in all three places.
    /// </summary>
    private TAudio mAud_Deal;
    private TAudio mAud_Hit;
    private TAudio mAud_GiveUp_or_Insure;
    private TAudio mAud_Draw;
    private TAudio mAud_BlackJack;
    private TAudio mAud_Three_7;
    private TAudio mAud_Level_5;
    private TAudio mAud_Compare;
    private TAudio mAud_Bust;
    private TAudio mAud_Stage;
    private TAudio mAud_TimeUp;
    private TAudio mAud_Win;
    private TAudio mAud_Lose;
    private TAudio mAud_TimeReciprocal;
    private TAudio mAud_Clap;

    /// <summary>
    /// Click targets for placing chips. Init creates one entry, the table's BetClick area, and
    /// routes its clicks to Button_Chip_Click.
    /// </summary>
    GameObject[] mBetContainer;
    //*******************************************************************
    // Property
    //*******************************************************************
    public rBCData BetData
    {
        get { return mBetData; }
    }

    public rBCData BeforeBetData
    {
        get { return mBeforeBetData; }
    }

    public TUI_BlackJack UI
    {
        // Casts the shared mGameUI to the blackjack UI type with `as`, so it yields null if the UI
        // is a different type.
        get { return GetUI(); }
    }

    public bool CanAction
    {
        get { return CheckCanAction(); }
    }

    public Const_BlackJack.BJStage BJStage
    {
        get { return mBJStage; }
    }

    //*******************************************************************
    // Init & Uninit
    //*******************************************************************

    override protected void Awake()
    {
        // The base setup runs first, then the table root is placed at a fixed local position with
        // a uniform 0.648 scale before the UI is looked up.
        base.Awake();

        this.transform.localPosition = new Vector3(63f, -21f, 0f);
        this.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        this.transform.localScale = new Vector3(0.648f, 0.648f, 0.648f);

        //載入方式:Prefab
        mGameUI = GameInfo.UIMgr.GetUI(eUI.BlackJack);

        //取得畫面上的音效元件
        Aud_Music      = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_BlackJack/InfoContainer/Audios/Aud_Music"), eAudio.Music);
        // Each audio object in the UI prefab is registered with the audio manager as music or
        // sound. The clips themselves are loaded later by the Init coroutine.
        Aud_SingleBet  = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_BlackJack/InfoContainer/Audios/Aud_SingleBet"), eAudio.Sound);
        Aud_Command      = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_BlackJack/InfoContainer/Audios/Aud_Command"), eAudio.Sound);

        mAud_TimeUp     = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_BlackJack/InfoContainer/Audios/Aud_TimeUp"), eAudio.Sound);
        mAud_Win        = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_BlackJack/InfoContainer/Audios/Aud_Win"), eAudio.Sound);
        mAud_Lose       = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_BlackJack/InfoContainer/Audios/Aud_Lose"), eAudio.Sound);
        mAud_TimeReciprocal = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_BlackJack/InfoContainer/Audios/Aud_TimeReciprocal"), eAudio.Sound);
        mAud_Clap        = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_BlackJack/InfoContainer/Audios/Aud_Clap"), eAudio.Sound);
        mAud_Deal        = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_BlackJack/InfoContainer/Audios/Aud_Deal"), eAudio.Sound);
        mAud_Hit         = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_BlackJack/InfoContainer/Audios/Aud_Hit"), eAudio.Sound);
        mAud_GiveUp_or_Insure = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_BlackJack/InfoContainer/Audios/Aud_GiveUp_Or_Insure"), eAudio.Sound);
        mAud_Draw        = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_BlackJack/InfoContainer/Audios/Aud_Draw"), eAudio.Sound);
        mAud_BlackJack       = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_BlackJack/InfoContainer/Audios/Aud_BlackJack"), eAudio.Sound);
        mAud_Three_7       = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_BlackJack/InfoContainer/Audios/Aud_Three_7"), eAudio.Sound);
        mAud_Level_5       = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_BlackJack/InfoContainer/Audios/Aud_Level_5"), eAudio.Sound);
        mAud_Compare       = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_BlackJack/InfoContainer/Audios/Aud_Compare"), eAudio.Sound);
        mAud_Bust       = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_BlackJack/InfoContainer/Audios/Aud_Bust"), eAudio.Sound);
        mAud_Stage       = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_BlackJack/InfoContainer/Audios/Aud_Stage"), eAudio.Sound);

        // Init runs as a coroutine so that asset loads can span several frames. IsInitFinish
        // becomes true only after its last load finishes.
        StartCoroutine(Init());
    }

    /// <summary>
    /// Overrides the base Start with an empty body and does not call base.Start, so no start-up
    /// logic runs for this class at that point.
    /// </summary>
    override protected void Start()
    {

    }

    //*******************************************************************
    // Update 其他Function
    //*******************************************************************

    override protected void Update()
    {
        //Table還沒正式進入則不執行
        if (CheckIsIntoFinish() == false) return;
        //關閉檯的不執行
        if (IsReadyQuit == true) return;

        // The base update runs only after both guards pass, so nothing in the game loop runs
        // before the table is entered or after quitting begins.
        base.Update();

        // All six handlers run every frame and each returns early unless its stage or counter is
        // active. Several of them overwrite the shared RealTick with the overshoot of an expired
        // countdown, so the order here affects the tick seen by the handlers after them in the
        // same frame.
        DoInsureReciprocal();
        DoHitCardTimeReciprocal();
        DoHitDisplay();
        DoShowClapDisplay();
        DoChipMoveDisplay();
        DoCardRecoverDisplay();
    }

    void OnDestroy()
    {
        // Releases every TAudio registered in Awake. A sound added there must also be freed here.
        Aud_Music.Free();
        Aud_SingleBet.Free();
        Aud_Command.Free();
        mAud_TimeUp.Free();
        mAud_Win.Free();
        mAud_Lose.Free();
        mAud_TimeReciprocal.Free();
        mAud_Clap.Free();

        mAud_Deal.Free();
        mAud_Hit.Free();
        mAud_GiveUp_or_Insure.Free();
        mAud_Draw.Free();
        mAud_BlackJack.Free();
        mAud_Three_7.Free();
        mAud_Level_5.Free();
        mAud_Compare.Free();
        mAud_Bust.Free();
        mAud_Stage.Free();
    }

    //初始化UI 開啟時只做一次
    override protected IEnumerator Init()
    {
        // Builds the data holders and binds every per-slot widget. It then yields on each asset
        // load so the table is ready only when IsInitFinish is set at the end.
        mBetData = new rBCData();
        mBeforeBetData = new rBCData();
        mTempBetData = new rBCData();

        // 53 texture slots, one per card code in the texture table. The card byte from the server
        // is used directly as the index.
        mPokeCard_Tex = new UITexture[53];
        mCardData = new rCardData[mMaxPlayerNum + 1];

        mPlayerData = new rJoinTablePlayer_BJ[mMaxPlayerNum + 1];
        mPlayerInfo = new GameObject[mMaxPlayerNum + 1];
        mPlayerMoney_Label = new UILabel[mMaxPlayerNum + 1];
        mPlayerBet_Label = new UILabel[mMaxPlayerNum + 1];
        mPlayerCard = new rCardObj_BJ[mMaxPlayerNum + 1];

        // Creates a holder per slot so that LoadCardTexture can assign mainTexture into an
        // existing object.
        for (int i = 0; i < 53; i++)
        {
            mPokeCard_Tex[i] = new UITexture();
        }

        for (int i = 0; i < mMaxPlayerNum + 1; i++)
        {
            mPlayerCard[i] = new rCardObj_BJ();
        }

        // Slot 0 is the banker and binds only the Bank widgets in the else branch. Slots 1..5 bind
        // the PlayerInfo1..5 objects and their two Deck children.
        for (int i = 0; i < mMaxPlayerNum + 1; i++)
        {
            mPlayerData[i] = new rJoinTablePlayer_BJ();
            mCardData[i] = new rCardData();

            if (i > 0)
            {
                mPlayerInfo[i] = mGameUI.FindChild("Panel_BlackJack/InfoContainer/PlayerInfo" + i).gameObject;
                // Slot 3 is the local player's slot (see SetGameSeatIdx) and gets no OUISymbol.
                // DoInto and Rcv_OtherPlayer look the component up only for other players.
                if (i != 3) mPlayerInfo[i].transform.Find("Icon").gameObject.AddComponent<OUISymbol>();
                mPlayerInfo[i].SetActive(false);

                for (int j = 0; j < mMaxDeckNum; j++)
                {
                    for (int k = 0; k < mMaxCardNum; k++)
                    {
                        // Card_Tex[j][k] is card k of hand j. The child path Deck{j+1}/Card{k+1}
                        // uses 1-based numbering.
                        mPlayerCard[i].Card_Tex[j][k] = mPlayerInfo[i].transform.Find("Deck" + (j + 1) + "/Card" + (k + 1)).GetComponent<UITexture>();
                        // Depth (k+1)*2+2 puts card 1 at 4 and card 5 at 12, so later cards draw
                        // over earlier ones. DoHideTableInfo restores the same formula after any
                        // changes.
                        mPlayerCard[i].Card_Tex[j][k].depth = (k + 1) * 2 + 2;
                        mPlayerCard[i].Card_Tex[j][k].gameObject.SetActive(false);
                    }
                    mPlayerCard[i].Card_Point[j] = mPlayerInfo[i].transform.Find("Deck" + (j + 1) + "/Point").GetComponent<UILabel>();
                    mPlayerCard[i].Card_Point[j].text = "";
                    mPlayerCard[i].Card_Point[j].gameObject.SetActive(false);

                    mPlayerCard[i].Card_Type[j] = mPlayerInfo[i].transform.Find("Deck" + (j + 1) + "/CardTypeArt").gameObject;
                    // Particle renderers inside the art are set to sortingOrder 1 so they render
                    // above the UI layer they sit in.
                    mPlayerCard[i].Card_Type[j].transform.Find("Black/UIB_ef_02").gameObject.GetComponent<Renderer>().sortingOrder = 1;
                    mPlayerCard[i].Card_Type[j].SetActive(false);

                    mPlayerCard[i].Card_Win[j] = mPlayerInfo[i].transform.Find("Deck" + (j + 1) + "/WinArt").gameObject;
                    mPlayerCard[i].Card_Win[j].transform.Find("WIN/UIB_ef_01").gameObject.GetComponent<Renderer>().sortingOrder = 1;
                    mPlayerCard[i].Card_Win[j].SetActive(false);
                    // The win animation is started at half speed from time 0 while its object is
                    // still inactive. DoShowWinORLose later activates the object and calls Play on
                    // its Animation again.
                    Animation nWinAnim = mPlayerCard[i].Card_Win[j].GetComponent<Animation>();
                    AnimationState nWinState = nWinAnim["UIB_Win"];
                    nWinState.speed = 0.5f;
                    nWinState.time = 0.0f;
                    nWinAnim.Play("UIB_Win");

                    mPlayerCard[i].Card_Lose[j] = mPlayerInfo[i].transform.Find("Deck" + (j + 1) + "/LoseArt").gameObject;
                    mPlayerCard[i].Card_Lose[j].transform.Find("Lost/UIB_ef_04").gameObject.GetComponent<Renderer>().sortingOrder = 1;
                    mPlayerCard[i].Card_Lose[j].SetActive(false);
                    Animation nLostAnim = mPlayerCard[i].Card_Lose[j].GetComponent<Animation>();
                    AnimationState nLostState = nLostAnim["UIB_Lost"];
                    nLostState.speed = 0.5f;
                    nLostState.time = 0.0f;
                    nLostAnim.Play("UIB_Lost");

                    mPlayerCard[i].Card_Draw[j] = mPlayerInfo[i].transform.Find("Deck" + (j + 1) + "/DrawWord").gameObject;
                    mPlayerCard[i].Card_Draw[j].SetActive(false);

                    mPlayerCard[i].Card_Bet_Split[j] = mPlayerInfo[i].transform.Find("Deck" + (j + 1) + "/BetValue_Split").GetComponent<UILabel>();
                    mPlayerCard[i].Card_Bet_Split[j].gameObject.SetActive(false);

                    mPlayerCard[i].Card_MoveChip[j] = mPlayerInfo[i].transform.Find("Deck" + (j + 1) + "/MoveChip").gameObject;
                    // Each hand has mMaxBetChipNum chip sprites, with depths 3..12 so that later
                    // chips stack on top.
                    for (int k = 0; k < mMaxBetChipNum; k++)
                    {
                        mPlayerCard[i].Card_MoveChip_Sprite[j][k] = mPlayerCard[i].Card_MoveChip[j].transform.Find("Chip_" + (k + 1)).GetComponent<UISprite>();
                        mPlayerCard[i].Card_MoveChip_Sprite[j][k].depth = 3 + k;
                        mPlayerCard[i].Card_MoveChip_Sprite[j][k].gameObject.SetActive(false);
                    }

                    mPlayerCard[i].Card_BustWord[j] = mPlayerInfo[i].transform.Find("Deck" + (j + 1) + "/BustArt").gameObject;
                    mPlayerCard[i].Card_BustWord[j].transform.Find("bown/UIB_ef_03").gameObject.GetComponent<Renderer>().sortingOrder = 1;
                    mPlayerCard[i].Card_BustWord[j].SetActive(false);

                    mPlayerCard[i].Card_MoneyChange[j] = mPlayerInfo[i].transform.Find("Deck" + (j + 1) + "/MoneyChange").GetComponent<UILabel>();
                    // Fixed depth 17 keeps the floating money text above the cards, whose depths
                    // go up to 12.
                    mPlayerCard[i].Card_MoneyChange[j].depth = 17;

                    mPlayerCard[i].Catd_Clap[j] = mPlayerInfo[i].transform.Find("Deck" + (j + 1) + "/ClapEffect").gameObject;
                    mPlayerCard[i].Catd_Clap[j].SetActive(false);

                    // Loads the blackjack effect for this slot and hand and waits for it. With 5
                    // slots and 2 hands, this makes ten sequential bundle loads.
                    yield return StartCoroutine(Load_BJEffect("Effect_BJ", i, j));
                }
                // The streak badge is found once per slot, outside the hand loop, because
                // DoShowContinuousWin shows one badge per player.
                mPlayerCard[i].Card_WinCount = mPlayerInfo[i].transform.Find("ContinuousWin" + mLanguage).gameObject;
                mPlayerCard[i].Card_WinCount.SetActive(false);

                mPlayerMoney_Label[i] = mPlayerInfo[i].transform.Find("Money/Value").GetComponent<UILabel>();
                mPlayerBet_Label[i] = mPlayerInfo[i].transform.Find("BetValue").GetComponent<UILabel>();
                mPlayerBet_Label[i].text = "";
                mPlayerBet_Label[i].gameObject.SetActive(false);
            }
            else
            {
                // The banker has only hand 0, with 11 card slots, plus point, type and bust
                // widgets. The win, lose, draw, chip, clap and effect fields stay unbound for slot
                // 0.
                for (int j = 0; j < mBankMaxCardNum; j++)
                {
                    mPlayerCard[i].Card_Tex[0][j] = mGameUI.FindChild("Panel_BlackJack/InfoContainer/Bank/Card" + (j + 1)).GetComponent<UITexture>();
                    mPlayerCard[i].Card_Tex[0][j].gameObject.SetActive(false);
                }
                mPlayerCard[i].Card_Point[0] = mGameUI.FindChild("Panel_BlackJack/InfoContainer/Bank/Point").GetComponent<UILabel>();
                mPlayerCard[i].Card_Point[0].text = "";
                mPlayerCard[i].Card_Point[0].gameObject.SetActive(false);
                mPlayerCard[i].Card_Type[0] = mGameUI.FindChild("Panel_BlackJack/InfoContainer/Bank/CardTypeArt").gameObject;
                mPlayerCard[i].Card_Type[0].SetActive(false);
                mPlayerCard[i].Card_BustWord[0] = mGameUI.FindChild("Panel_BlackJack/InfoContainer/Bank/BustArt");
                mPlayerCard[i].Card_BustWord[0].transform.Find("bown/UIB_ef_03").gameObject.GetComponent<Renderer>().sortingOrder = 1;
                mPlayerCard[i].Card_BustWord[0].SetActive(false);
            }
        }

        // Countdown digit sprite and radial fill bar. They start blank and empty and are driven by
        // SetBetButton, SetCommandButton and the reciprocal handlers.
        mTime_Sprite = mGameUI.FindChild("Panel_BlackJack/InfoContainer/Table/Time").GetComponent<UISprite>();
        mTime_Sprite.spriteName = "";
        mTime_Tex = mGameUI.FindChild("Panel_BlackJack/InfoContainer/Table/Wait_Color").GetComponent<UITexture>();
        mTime_Tex.fillAmount = 0f;

        mInsuranceMsgBox = mGameUI.FindChild(Const_BlackJack.InsuranceMsgBox + mLanguage);

        // The stage banner (StageKind) slides across the table, and the StageTitle copy is
        // anchored to the main camera and stays visible after the banner leaves.
        StageKind_Sprite = mGameUI.FindChild("Panel_BlackJack/InfoContainer/Table/StageKind").GetComponent<UISprite>();
        StageKind_Sprite.spriteName = "WaitStart" + mLanguage;
        StageKindBg_Sprite = mGameUI.FindChild("Panel_BlackJack/InfoContainer/Table/StageKind/StageBackground").GetComponent<UISprite>();

        mGameUI.FindChild("Panel_BlackJack/InfoContainer/Table/StageTitle").GetComponent<UIWidget>().SetAnchor(GameInfo.GameMgr.MainCamera.gameObject);
        StageTitle_Sprite = mGameUI.FindChild("Panel_BlackJack/InfoContainer/Table/StageTitle/StageKind").GetComponent<UISprite>();
        StageTitle_Sprite.spriteName = "WaitStart" + mLanguage;
        StageTitle_Sprite.gameObject.SetActive(false);
        StageTitleBg_Sprite = mGameUI.FindChild("Panel_BlackJack/InfoContainer/Table/StageTitle/StageKind/StageBackground").GetComponent<UISprite>();

        // Three waiting dots. They are hidden here and again in DoStageAction when the first early
        // stage arrives after entering.
        for (int i = 0; i < 3; i++)
        {
            StagePoint[i] = mGameUI.FindChild("Panel_BlackJack/InfoContainer/Table/StageKind/StagePoint" + (i + 1));
            StagePoint[i].SetActive(false);
        }

        mGameUI.OnUIClick(Const_BlackJack.InsuranceMsgBox + mLanguage + "/Button_Yes", Button_DoBuyInsure);
        mGameUI.OnUIClick(Const_BlackJack.InsuranceMsgBox + mLanguage + "/Button_No", Button_DoNoInsure);
        mGameUI.OnUIClick(Const_BlackJack.BetContainer + mLanguage + "/Button_01", Button_ContinueBet);
        mGameUI.OnUIClick(Const_BlackJack.BetContainer + mLanguage + "/Button_02", Button_ClearBet);

        for (int i = 0; i < 4; i++)
        {
            // The four command buttons pass their 1-based index as the click payload.
            // Button_Command_Click maps 1 to split, 2 to double, 3 to stand and 4 to hit.
            mGameUI.OnUIClick(Const_BlackJack.CommandContainer + mLanguage + "/Button_0" + (i + 1), Button_Command_Click, (byte)(i + 1));
        }

        // A single bet click area is bound. Both loops run once because the array has one element.
        mBetContainer = new GameObject[1];
        for (int i = 0; i < mBetContainer.Length; i++)
        {
            mBetContainer[i] = mGameUI.FindChild("Panel_BlackJack/InfoContainer/Background/BetClick").gameObject;
        }
        for (int i = 0; i < mBetContainer.Length; i++)
        {
            mGameUI.OnUIClick("Panel_BlackJack/InfoContainer/Background/BetClick", Button_Chip_Click);
        }
        mGameUI.OnUIClick("Panel_BlackJack/InfoContainer/Button_Features", Button_Exit);
        // Starts with the bet panel off-screen and CanStartBet false, so chip clicks are ignored
        // until a wager stage shows the panel.
        SetBetUIActive(false);

        // Card textures load before the sounds. IsInitFinish is set only after every load below
        // has finished.
        yield return StartCoroutine(LoadCardTexture());
        yield return StartCoroutine(LoadAudio("Aud_Background",  "BackgroundMusic"));
        yield return StartCoroutine(LoadAudio("Aud_Draw", "Draw"));
        yield return StartCoroutine(LoadAudio("Aud_Lose", "Lose"));
        yield return StartCoroutine(LoadAudio("Aud_Win", "Win"));
        yield return StartCoroutine(LoadAllAudio("Aud_CardType"));
        yield return StartCoroutine(LoadAllAudio("Aud_Game"));

        IsInitFinish = true;
    }

    //--------------------------------------------
    //載入音效
    //--------------------------------------------
    //----------------- Load -----------------
    private IEnumerator LoadAudio(string vName, string vAudioName)
    {
        // Loads one clip by name from the language-specific BlackJack audio folder. vName picks
        // which handle receives it, and the background track also starts looping right away.
        TResObject vObject = new TResObject();
        string rFilePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/BlackJack/Audios/";

        yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(rFilePath, vName, vAudioName, vObject));

        if (vName == "Aud_Background")
        {
            if (vObject.Obj != null)
            {
                Aud_Music.clip = vObject.Obj as AudioClip;
                Aud_Music.playOnAwake = false;
                Aud_Music.loop = true;
                Aud_Music.Play();
            }
            else
                Aud_Music.clip = null;
        }
        if (vName == "Aud_Draw")
        {
            if (vObject.Obj != null)
            {
                mAud_Draw.clip = vObject.Obj as AudioClip;
                mAud_Draw.playOnAwake = false;
                mAud_Draw.loop = false;
            }
        }
        if (vName == "Aud_Lose")
        {
            if (vObject.Obj != null)
            {
                mAud_Lose.clip = vObject.Obj as AudioClip;
                mAud_Lose.playOnAwake = false;
                mAud_Lose.loop = false;
            }
        }
        if (vName == "Aud_Win")
        {
            if (vObject.Obj != null)
            {
                mAud_Win.clip = vObject.Obj as AudioClip;
                mAud_Win.playOnAwake = false;
                mAud_Win.loop = false;
            }
        }
        // The resource wrapper is disposed after its clip has been handed to the audio handle.
        vObject.Dispose();
    }

    private IEnumerator LoadAllAudio(string vName)
    {
        // Loads every clip in a named group and assigns each to a handle by its asset name. Names
        // that match no handle are ignored.
        TResObject vObject = new TResObject();
        string rFilePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/BlackJack/Audios/";

        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(rFilePath, vName, vObject));

        if (vName == "Aud_CardType")
        {
            if (vObject.Objs != null)
            {
                for (int i = 0; i < vObject.Objs.Length; i++)
                {
                    if (vObject.Objs[i].name == "BlackJack")
                    {
                        mAud_BlackJack.clip = vObject.Objs[i] as AudioClip;
                        mAud_BlackJack.playOnAwake = false;
                        mAud_BlackJack.loop = false;
                    }
                    if (vObject.Objs[i].name == "Three7")
                    {
                        mAud_Three_7.clip = vObject.Objs[i] as AudioClip;
                        mAud_Three_7.playOnAwake = false;
                        mAud_Three_7.loop = false;
                    }
                    if (vObject.Objs[i].name == "Level5")
                    {
                        mAud_Level_5.clip = vObject.Objs[i] as AudioClip;
                        mAud_Level_5.playOnAwake = false;
                        mAud_Level_5.loop = false;
                    }
                }
            }
        }

        if (vName == "Aud_Game")
        {
            if (vObject.Objs != null)
            {
                for (int i = 0; i < vObject.Objs.Length; i++)
                {
                    if (vObject.Objs[i].name == "SingleBet_Chip")
                    {
                        Aud_SingleBet.clip = vObject.Objs[i] as AudioClip;
                        Aud_SingleBet.playOnAwake = false;
                        Aud_SingleBet.loop = false;
                    }
                    if (vObject.Objs[i].name == "TimeUp")
                    {
                        mAud_TimeUp.clip = vObject.Objs[i] as AudioClip;
                        mAud_TimeUp.playOnAwake = false;
                        mAud_TimeUp.loop = false;
                    }
                    if (vObject.Objs[i].name == "DealCard")
                    {
                        mAud_Deal.clip = vObject.Objs[i] as AudioClip;
                        mAud_Deal.playOnAwake = false;
                        mAud_Deal.loop = false;
                    }
                    if (vObject.Objs[i].name == "HitCard")
                    {
                        mAud_Hit.clip = vObject.Objs[i] as AudioClip;
                        mAud_Hit.playOnAwake = false;
                        mAud_Hit.loop = false;
                    }
                    // The clip named "Command_Button" is given to both mAud_GiveUp_or_Insure here
                    // and Aud_Command below, so insurance, stand and command presses share one
                    // sound.
                    if (vObject.Objs[i].name == "Command_Button")
                    {
                        mAud_GiveUp_or_Insure.clip = vObject.Objs[i] as AudioClip;
                        mAud_GiveUp_or_Insure.playOnAwake = false;
                        mAud_GiveUp_or_Insure.loop = false;
                    }
                    if (vObject.Objs[i].name == "Compare")
                    {
                        mAud_Compare.clip = vObject.Objs[i] as AudioClip;
                        mAud_Compare.playOnAwake = false;
                        mAud_Compare.loop = false;
                    }
                    if (vObject.Objs[i].name == "BustCard")
                    {
                        mAud_Bust.clip = vObject.Objs[i] as AudioClip;
                        mAud_Bust.playOnAwake = false;
                        mAud_Bust.loop = false;
                    }
                    if (vObject.Objs[i].name == "TimeReciprocal")
                    {
                        mAud_TimeReciprocal.clip = vObject.Objs[i] as AudioClip;
                        mAud_TimeReciprocal.playOnAwake = false;
                        mAud_TimeReciprocal.loop = false;
                    }
                    if (vObject.Objs[i].name == "Clap")
                    {
                        mAud_Clap.clip = vObject.Objs[i] as AudioClip;
                        mAud_Clap.playOnAwake = false;
                        mAud_Clap.loop = false;
                    }
                    if (vObject.Objs[i].name == "Stage")
                    {
                        mAud_Stage.clip = vObject.Objs[i] as AudioClip;
                        mAud_Stage.playOnAwake = false;
                        mAud_Stage.loop = false;
                    }
                    if (vObject.Objs[i].name == "Command_Button")
                    {
                        Aud_Command.clip = vObject.Objs[i] as AudioClip;
                        Aud_Command.playOnAwake = false;
                        Aud_Command.loop = false;
                    }
                }
            }
        }

        vObject.Dispose();
    }

    //--------------------------------------------
    //撲克牌貼圖
    //--------------------------------------------
    //----------------- Load -----------------
    private IEnumerator LoadCardTexture()
    {
        TResObject vObject = new TResObject();
        string rFilePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/BlackJack/Mats/";

        // Loads every card material texture from the BlackJack Mats folder into vObject.Objs.
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllTexture(rFilePath, "Mat_Card", vObject));

        // For each name in the constant table, scans the loaded objects for a matching name. The
        // texture index therefore follows the table's order, not load order, and a name with no
        // match leaves that slot without a texture.
        for (int i = 0; i < Const_BlackJack.POKER_BJ_Texture.Length; i++)
        {
            for (int j = 0; j < Const_BlackJack.POKER_BJ_Texture.Length; j++)
            {
                if (vObject.Objs[j].name == Const_BlackJack.POKER_BJ_Texture[i])
                {
                    mPokeCard_Tex[i].mainTexture = vObject.Objs[j] as Texture;
                    break;
                }
            }
        }

        vObject.Dispose();
    }

    //---------------
    // - Load Asset -
    //---------------  

    private IEnumerator Load_Effect(String vName, float vTime)
    {
        // Loads a shared lobby effect bundle, shows it over the table, and lets Unity destroy it
        // after vTime seconds. Rcv_Clearing uses it for the fireworks and coin effects.
        TResObject vObj = new TResObject();
        string rFilePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/UIs/Effects/";

        yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(rFilePath, vName, vObj, false, true));

        GameObject vGameObject = vObj.Obj as GameObject;

        if (vGameObject != null)
        {
            //先存Transform資料
            Vector3 rLocalPosition = (vGameObject).transform.localPosition;
            Vector3 rLocalEulerAngles = (vGameObject).transform.localEulerAngles;
            Vector3 rLocalScale = (vGameObject).transform.localScale;
            //換Parent
            vGameObject.transform.parent = mGameUI.Shell.Transform;
            //再把Transform資料寫回去，以免Parent換了的話Transfrom會亂掉
            vGameObject.transform.localPosition = rLocalPosition;
            vGameObject.transform.localEulerAngles = rLocalEulerAngles;
            vGameObject.transform.localScale = rLocalScale;
            //再把Sorting改成前一層
            vGameObject.GetComponent<Renderer>().sortingOrder = 1;
            //一定時間做Destroy
            GameObject.Destroy(vGameObject, vTime);
        }
        vObj.Dispose();
    }

    //*******************************************************************
    // Clear
    //*******************************************************************
    //--------------
    // - Clear
    //--------------
    private void ClearBetData()
    {
        // Zeroes only the confirmed bet. Pending clicks in mTempBetData and the previous bet in
        // mBeforeBetData are left alone.
        BetData.TotalMoney = 0;
    }

    private void ClearPlayerData(byte vSeatIdx)
    {
        // The slot is hidden before GameSeatIdx is zeroed below. Done in the other order, it would
        // hide the object at slot 0 instead of the player's own slot.
        mPlayerInfo[mPlayerData[vSeatIdx].GameSeatIdx].SetActive(false);

        mPlayerData[vSeatIdx].NickName      = "";
        mPlayerData[vSeatIdx].PlayerID      = 0;
        mPlayerData[vSeatIdx].FBID          = "";
        mPlayerData[vSeatIdx].HeadID        = 0;
        mPlayerData[vSeatIdx].SeatIdx       = 0;
        mPlayerData[vSeatIdx].Money         = 0;
        mPlayerData[vSeatIdx].GameSeatIdx   = 0;
    }

    //--------------
    // - Game Flow
    //--------------
    private void CalcCardPoint(byte vSeatIdx, byte vDeckIdx = 0)
    {
        // Card count of the hand. Only this many entries are summed, even though the fixed-size
        // slot arrays are read in full.
        byte rCardAmound = mCardData[vSeatIdx].CardNum[vDeckIdx];
        byte[] rCardPoint;
        byte rCardPoint1 = 0;
        byte rCardPoint2 = 0;
        byte rTempPoint = 0;

        if (vSeatIdx == 0)
        {
            // The banker's hand has 11 slots and a player's hand 5. Each card code is turned into
            // its point value through POKER_BJ_POINT.
            rCardPoint = new byte[mBankMaxCardNum]; 
            for (byte j = 0; j < mBankMaxCardNum; j++)
            {
                rCardPoint[j] = Const_BlackJack.POKER_BJ_POINT[mCardData[vSeatIdx].Cards[vDeckIdx][j]];
            }
        }
        else
        {
            rCardPoint = new byte[mMaxCardNum];
            for (byte j = 0; j < mMaxCardNum; j++)
            {
                rCardPoint[j] = Const_BlackJack.POKER_BJ_POINT[mCardData[vSeatIdx].Cards[vDeckIdx][j]];
            }
        }

        // rCardPoint1 is the hard total, with every ace worth its table value. rCardPoint2 then
        // adds 10 for an ace while that keeps the total at 21 or less. For A,A,9: hard 11; the
        // first ace gives 21; the second would give 31 and is skipped, so soft = 21. For A,6: hard
        // 7, soft 17.
        for (int j = 0; j < rCardAmound; j++)
        {
            rCardPoint1 = (byte)(rCardPoint1 + rCardPoint[j]);
        }
        rCardPoint2 = rCardPoint1;
        for (int j = 0; j < rCardAmound; j++)
        {
            if (rCardPoint[j] == 1 && rCardPoint2 + 10 <= 21) rCardPoint2 += 10;
        }

        // The previous point is kept so the clap effect below fires only when a hand first reaches
        // 21, not on every recalculation.
        rTempPoint = mCardData[vSeatIdx].Point[vDeckIdx];
        // The hard total is stored first. DoPointOverAction therefore sees the hard total when
        // checking for a bust, and the soft total replaces it further down if one applies.
        mCardData[vSeatIdx].Point[vDeckIdx] = rCardPoint1;
  
        //玩家
        if (vSeatIdx == MineSeatIdx)
        {
            DoPointOverAction();
        }

        if (vSeatIdx != 0)
        {
            if (rCardPoint1 > 0)
            {
                // Players' labels live at their on-screen slot, while the banker uses slot 0
                // directly. The label shows the hard total here and may be rewritten below with
                // the soft form.
                mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_Point[vDeckIdx].text = rCardPoint1.ToString();
                if (mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_Point[vDeckIdx].gameObject.activeSelf == false)
                {
                    mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_Point[vDeckIdx].gameObject.SetActive(true);
                }
            }
            // A hard total over 21 is a bust. The method returns here, so no special hand type or
            // soft label is set for a busted hand.
            if (rCardPoint1 > 21)
            {
                mCardData[vSeatIdx].CardType[vDeckIdx] = Const_BlackJack.BJCardType.BJCardType_Bust;
                return;
            }
        }
        //莊家
        else
        {
            if (rCardPoint1 > 0)
            {
                mPlayerCard[vSeatIdx].Card_Point[vDeckIdx].text = rCardPoint1.ToString();
                if (mPlayerCard[vSeatIdx].Card_Point[vDeckIdx].gameObject.activeSelf == false)
                {
                    mPlayerCard[vSeatIdx].Card_Point[vDeckIdx].gameObject.SetActive(true);
                }
            }
            if (rCardPoint1 > 21)
            {
                mCardData[vSeatIdx].CardType[vDeckIdx] = Const_BlackJack.BJCardType.BJCardType_Bust;
                return;
            }
        }

        // Blackjack needs exactly two cards and a soft total of 21, for example A + a 10-point
        // card: hard 11, soft 21.
        if (rCardAmound == 2 && rCardPoint2 == 21) //第一次必須直接拿到21點才算BJ
        {
            mCardData[vSeatIdx].Point[vDeckIdx] = rCardPoint2;
            mCardData[vSeatIdx].CardType[vDeckIdx] = Const_BlackJack.BJCardType.BJCardType_BlackJack;
            if(vSeatIdx != 0) mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_Point[vDeckIdx].text = rCardPoint2.ToString();
            else mPlayerCard[vSeatIdx].Card_Point[vDeckIdx].text = rCardPoint2.ToString();
            return;
        }
        // Five cards without busting is a Level5 hand, for players only. It is checked before
        // Three7, so Level5 wins if both could apply.
        if (vSeatIdx > 0 && rCardAmound == 5 && rCardPoint1 <= 21) { mCardData[vSeatIdx].CardType[vDeckIdx] = Const_BlackJack.BJCardType.BJCardType_Level5; return; }
        // Three7 needs a player hand of exactly three cards, each worth 7, for a total of 21.
        if (rCardPoint1 == 21 && vSeatIdx > 0 && rCardAmound == 3 && rCardPoint[0] == rCardPoint[1] && rCardPoint[1] == rCardPoint[2] && rCardPoint[2] == 7) { mCardData[vSeatIdx].CardType[vDeckIdx] = Const_BlackJack.BJCardType.BJCardType_Three7; return; }

        // A player hand of three or more cards that reaches 21, hard or soft, starts the 2-second
        // clap. The check against the previous point stops it from firing again on later
        // recalculations at 21.
        if (vSeatIdx > 0 && rCardAmound > 2 && (rCardPoint1 == 21 || rCardPoint2 ==21))
        {
            if (rTempPoint != 21)
            {
                mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_Point[vDeckIdx].transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                mClapAct[mPlayerData[vSeatIdx].GameSeatIdx] = 2f;
                mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_BJEffect[vDeckIdx].SetActive(true);
                mAud_Clap.Play();
            }
        }

        // When hard and soft differ, the hand has a usable ace. Its type is set to Point and the
        // soft total is stored as Point, so BJCardType_Point marks a soft hand and BJCardType_None
        // a hard one.
        if (rCardPoint1 != rCardPoint2)
        {
            if (vSeatIdx != 0)
            {
                //21點時不用顯示兩種點數
                if(rCardPoint2 != 21) mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_Point[vDeckIdx].text = rCardPoint1 + "/" + rCardPoint2;
                if (mCardData[vSeatIdx].CommandKind == Const_BlackJack.BJCommandKind.BJCommandKind_Double)
                {
                    mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_Point[vDeckIdx].text = rCardPoint2.ToString();
                }
                if (rCardPoint2 == 21) mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_Point[vDeckIdx].text = rCardPoint2.ToString();
                if (mCardData[vSeatIdx].CommandKind == Const_BlackJack.BJCommandKind.BJCommandKind_Split && rCardPoint[0] == 1) mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_Point[vDeckIdx].text = rCardPoint2.ToString();
            }
            else
            {
                // The banker shows "hard/soft" only while the soft total is below 17. From 17 up
                // only the soft total is shown, for example A,6 shows "17".
                if(rCardPoint2 < 17) mPlayerCard[vSeatIdx].Card_Point[vDeckIdx].text = rCardPoint1 + "/" + rCardPoint2;
                else mPlayerCard[vSeatIdx].Card_Point[vDeckIdx].text = rCardPoint2.ToString();
            }
            mCardData[vSeatIdx].Point[vDeckIdx] = rCardPoint2;
            mCardData[vSeatIdx].CardType[vDeckIdx] = Const_BlackJack.BJCardType.BJCardType_Point;

            return;
        }

        // With no usable ace the hand is hard and its type is None. The point already stored is
        // the hard total.
        mCardData[vSeatIdx].CardType[vDeckIdx] = Const_BlackJack.BJCardType.BJCardType_None;
    }

    protected override bool CheckIsInGame()
    {
        // The local player counts as in the game when their first card slot holds a non-zero code;
        // a 0 code marks an empty slot.
        if (mCardData[MineSeatIdx].Cards[0][0] > 0) return true;
        
        return false;
    }

    protected override bool CheckCanAction()
    {
        if (mNowActionSeatIdx == MineSeatIdx) return true;
        
        return false;
    }

    //檢查手牌是否到了21點
    private bool CheckIsTwentyOne()
    {
        // NowActionDeck is 1-based, so 1 is subtracted to index the point and type arrays.
        byte rDeckIdx = (byte)(mCardData[MineSeatIdx].NowActionDeck - 1);

        // True for a 21 that is not blackjack and not a soft hand (type Point), that is a hard 21
        // or a Level5/Three7 hand at 21. SetCommandButton uses it to stand automatically.
        if (mCardData[MineSeatIdx].Point[rDeckIdx] == 21 && mCardData[MineSeatIdx].CardType[rDeckIdx] != Const_BlackJack.BJCardType.BJCardType_BlackJack && mCardData[MineSeatIdx].CardType[rDeckIdx] != Const_BlackJack.BJCardType.BJCardType_Point)
        {
            return true;
        }

        return false;
    }

    private bool CheckCanContinueBet()
    {
        // Continue is allowed only when there was an earlier bet and the player can cover it
        // again. For example, with a previous bet of 200 and 150 in hand, it is refused.
        if (BeforeBetData.TotalMoney > 0 && PlayerMoney >= BeforeBetData.TotalMoney)
        {
            return true;
        }

        return false;
    }

    private bool CheckCanClearBet()
    {
        if (BetData.TotalMoney > 0)
        {
            return true;
        }

        return false;
    }

    private bool CheckCanDoSplit()
    {
        // Split needs the first two cards to match by code modulo 13, no command chosen yet, and
        // enough money to match the current bet a second time.
        if (mCardData[MineSeatIdx].Cards[0][0] % 13 == mCardData[MineSeatIdx].Cards[0][1] % 13 && mCardData[MineSeatIdx].CommandKind == Const_BlackJack.BJCommandKind.BJCommandKind_None && PlayerMoney >= BetData.TotalMoney)
        {
            return true;
        }

        return false;
    }

    private bool CheckCanDoDouble()
    {
        // Double needs no command yet (a hit sets the command to Hit) and enough money to match
        // the current bet.
        if (mCardData[MineSeatIdx].CommandKind == Const_BlackJack.BJCommandKind.BJCommandKind_None && PlayerMoney >= BetData.TotalMoney)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Always allows a coin change, so the error branch in DoChangeCoin is never reached with this
    /// override.
    /// </summary>
    override protected bool CheckCanChangeCoin()
    {
        return true;
    }

    private void SetBetLabel(byte vSeatIdx, int vMoney)
    {
        // vSeatIdx here is an on-screen slot. Slot 0 is the banker and has no bet label.
        if (vSeatIdx == 0) return;
        if (vMoney > 0)
        {
            // Integer division: totals below 1,000,000 are shown in full, and larger ones in
            // thousands, for example 2,500,000 shows "2500K". A zero or negative amount hides the
            // label.
            if (vMoney / 1000 < 1000)
            {
                mPlayerBet_Label[vSeatIdx].text = vMoney.ToString();
            }
            else
            {
                mPlayerBet_Label[vSeatIdx].text = (vMoney / 1000).ToString() + "K";
            }

            if (mPlayerBet_Label[vSeatIdx].gameObject.activeSelf == false)
            {
                mPlayerBet_Label[vSeatIdx].gameObject.SetActive(true);
            }
        }
        else
        {
            mPlayerBet_Label[vSeatIdx].text = "";
            mPlayerBet_Label[vSeatIdx].gameObject.SetActive(false);
        }
    }

    private IEnumerator SetStageWord_Effect(Const_BlackJack.BJStage vBeforeStage)
    {
        // Entering any stage first stops every countdown: StageTime -11 is the idle marker that
        // the reciprocal handlers test with <= -10. The timer digits, the bar and the insurance
        // box are reset too.
        StageTime = -11f;
        mCalcBarTime = StageTime;
        mTime_Sprite.spriteName = "";
        mTime_Tex.fillAmount = 0;

        mInsuranceMsgBox.SetActive(false);
        bool nIsNeedPlayAni = false;

        // The old banner sprite is remembered so the slide-in and its sound play only when the
        // banner actually changes.
        string nBeforeSpriteName = StageKind_Sprite.spriteName;
        StageTitle_Sprite.gameObject.SetActive(false);

        switch (mBJStage)
        {
            case Const_BlackJack.BJStage.BJActKind_ReadyGame:          //0  
                // Each stage sets the same sprite on the sliding banner and on the title copy,
                // along with a background width and offset fitted to that word.
                StageKind_Sprite.spriteName = StageTitle_Sprite.spriteName = "Start" + mLanguage;
                nIsNeedPlayAni = true;
                mAud_Stage.Play();
                StageKindBg_Sprite.width = StageTitleBg_Sprite.width = 281;
                StageKindBg_Sprite.transform.localPosition = new Vector3(25f, 0f, 0f);
                break;
            case Const_BlackJack.BJStage.BJActKind_BeginWager:         //2  
                StageKind_Sprite.spriteName = StageTitle_Sprite.spriteName = "Wager" + mLanguage;
                nIsNeedPlayAni = true;
                mAud_Stage.Play();
                StageKindBg_Sprite.width = StageTitleBg_Sprite.width = 220;
                StageKindBg_Sprite.transform.localPosition = new Vector3(20f, 0f, 0f);
                break;
            case Const_BlackJack.BJStage.BJActKind_Player_Open:        //6  
            case Const_BlackJack.BJStage.BJActKind_Player_Hit:        //7
            case Const_BlackJack.BJStage.BJActKind_Player_GiveUp:       //8   
                StageKind_Sprite.spriteName = StageTitle_Sprite.spriteName = "Hit" + mLanguage;
                nIsNeedPlayAni = true;
                StageKindBg_Sprite.width = StageTitleBg_Sprite.width = 220;
                StageKindBg_Sprite.transform.localPosition = new Vector3(20f, 0f, 0f);
                break;
            case Const_BlackJack.BJStage.BJActKind_Banker_Open:        //13 
            case Const_BlackJack.BJStage.BJActKind_Banker_Hit:        //14 
                StageKind_Sprite.spriteName = StageTitle_Sprite.spriteName = "Compare" + mLanguage;
                nIsNeedPlayAni = true;
                StageKindBg_Sprite.width = StageTitleBg_Sprite.width = 181;
                StageKindBg_Sprite.transform.localPosition = new Vector3(15f, 0f, 0f);
                break;
            case Const_BlackJack.BJStage.BJActKind_EndGame:            //18 
                // At the end of the game the banner is hidden only if it still shows the compare
                // word.
                if (StageKind_Sprite.spriteName == "Compare" + mLanguage)
                    StageKind_Sprite.gameObject.SetActive(false);
                break;
            default:
                StageKind_Sprite.gameObject.SetActive(false);
                break;
        }

        if (nIsNeedPlayAni)
        {
            // When the banker opens straight after insurance, the hole card is revealed and scored
            // at once, the banners are hidden, and the coroutine ends without the slide animation.
            if (mBJStage == Const_BlackJack.BJStage.BJActKind_Banker_Open && vBeforeStage == Const_BlackJack.BJStage.BJActKind_Insure)
            {
                // Seat 0, hand 0, card slot 1 is the banker's hole card. Its code was stored
                // earlier by DoRcvBankerOpen.
                SetPokeCard(0, 0, 1, mCardData[0].Cards[0][1]);
                CalcCardPoint(0);
                if (mCardData[0].CardType[0] > Const_BlackJack.BJCardType.BJCardType_Point)
                {
                    StartCoroutine(SetCardTypeORBust(0, 0));
                }

                StageKind_Sprite.gameObject.SetActive(false);
                StageTitle_Sprite.transform.parent.gameObject.SetActive(false);

                yield break;
            }
            if (StageKind_Sprite.gameObject.activeSelf == false)
                StageKind_Sprite.gameObject.SetActive(true);
            if(nBeforeSpriteName != StageKind_Sprite.spriteName)
            {
                if (StageKind_Sprite.spriteName == "Compare" + mLanguage)
                    mAud_Compare.Play();
                if (StageKind_Sprite.spriteName == "Hit" + mLanguage)
                    mAud_Stage.Play();
                // The banner is sized to its atlas sprite, scaled to 1.4, placed at x = -800 and
                // tweened to x = 0 over 0.2 s.
                StageKind_Sprite.width = StageTitle_Sprite.width = StageKind_Sprite.GetAtlasSprite().width;
                StageKind_Sprite.height = StageTitle_Sprite.height = StageKind_Sprite.GetAtlasSprite().height;
                Transform rGameTrans = StageKind_Sprite.transform;
                Transform rTitleTrans = StageTitle_Sprite.transform;
                Vector3 rVecScale = new Vector3(1.4f, 1.4f, 1.4f);
                rTitleTrans.localScale = rVecScale;
                rGameTrans.localScale = rVecScale;
                StageKind_Sprite.transform.localPosition = new Vector3(-800f, 115f, 0f);
                TweenPosition.Begin(StageKind_Sprite.gameObject, 0.2f, new Vector3(0f, 115));

                // Outside the ready stage, the banner stays for 0.5 s, is then parked off-screen
                // and hidden, and the title copy takes over. The ready banner is left on screen.
                if (mBJStage != Const_BlackJack.BJStage.BJActKind_ReadyGame)
                {
                    yield return new WaitForSeconds(0.5f);
                    StageKind_Sprite.transform.localPosition = new Vector3(-2000f, 279f, 0f);
                    StageKind_Sprite.gameObject.SetActive(false);
                    StageTitle_Sprite.gameObject.SetActive(true);
                }

                // Bet buttons are shown when entering the wager stage and also when leaving it.
                // This runs 0.5 s into the banner and sets StageTime to 8, overriding the -11 set
                // at the top.
                if (mBJStage == Const_BlackJack.BJStage.BJActKind_BeginWager || vBeforeStage == Const_BlackJack.BJStage.BJActKind_BeginWager)
                {
                    SetBetButton();
                }

                yield return new WaitForSeconds(0.5f);

                // In the compare stage the banker's hole card is revealed 1 s after the banner
                // starts, and any special type or bust is shown 0.4 s after that.
                if (StageKind_Sprite.spriteName == "Compare" + mLanguage)
                {
                    SetPokeCard(0, 0, 1, mCardData[0].Cards[0][1]);
                    CalcCardPoint(0);
                    if (mCardData[0].CardType[0] > Const_BlackJack.BJCardType.BJCardType_Point)
                    {
                        StartCoroutine(SetCardTypeORBust(0, 0));
                    }
                }
            }
        }
    }

    private IEnumerator SetMoneyChangeEffect(byte vSeatIdx, byte vDeckIdx, string vMoneyMsg)
    {
        // vSeatIdx is an on-screen slot. The start is staggered by hand: hand 0 begins after 0.4 s
        // and hand 1 after 0.9 s, so split results do not overlap.
        float rStartTime = 0.4f;

        rStartTime = (float)(vDeckIdx * 0.5f) + 0.4f;
        yield return new WaitForSeconds(rStartTime);
        mPlayerCard[vSeatIdx].Card_MoneyChange[vDeckIdx].text = vMoneyMsg;
        Vector3 rPosition = mPlayerCard[vSeatIdx].Card_MoneyChange[vDeckIdx].transform.localPosition;
        // z is zeroed, then the text rises 30 units over 1.5 s while it pops to 3× scale and back
        // over 0.3 s each. It is cleared 1.5 s after appearing.
        mPlayerCard[vSeatIdx].Card_MoneyChange[vDeckIdx].transform.localPosition = new Vector3(rPosition.x, rPosition.y, 0);
        TweenPosition.Begin(mPlayerCard[vSeatIdx].Card_MoneyChange[vDeckIdx].gameObject, 1.5f, new Vector3(rPosition.x, rPosition.y + 30f, 0));
        TweenScale.Begin(mPlayerCard[vSeatIdx].Card_MoneyChange[vDeckIdx].gameObject, 0.3f, new Vector3(3f, 3f, 3f));
        yield return new WaitForSeconds(0.3f);
        TweenScale.Begin(mPlayerCard[vSeatIdx].Card_MoneyChange[vDeckIdx].gameObject, 0.3f, new Vector3(1f, 1f, 1f));
        yield return new WaitForSeconds(1.2f);
        mPlayerCard[vSeatIdx].Card_MoneyChange[vDeckIdx].text = "";
    }

    private void SetPokeCard(byte vPlayerIdx, byte vDeck, byte vCardIdx, byte vCard)
    {
        // vPlayerIdx is a server seat and is mapped to its on-screen slot. The banker (seat 0) is
        // forced to slot 0.
        byte nSeatIdx = mPlayerData[vPlayerIdx].GameSeatIdx;

        if (vPlayerIdx == 0) nSeatIdx = 0;

        mPlayerCard[nSeatIdx].Card_Tex[vDeck][vCardIdx].mainTexture = mPokeCard_Tex[vCard].mainTexture;

        // The card size depends on the seat's command at the moment of the call. Split hands use
        // 51×64; otherwise the banker and the local player get 68×85 and other players 63×75.
        // DoCardMove_Split calls this again after a split so existing cards take the split size.
        if (mCardData[vPlayerIdx].CommandKind != Const_BlackJack.BJCommandKind.BJCommandKind_Split)
        {
            Vector2 rSize = new Vector2(63f, 75f);
            if (nSeatIdx == 0 || vPlayerIdx == MineSeatIdx)
            {
                rSize = new Vector2(68f, 85f);
            }

            mPlayerCard[nSeatIdx].Card_Tex[vDeck][vCardIdx].width = (int)rSize.x;
            mPlayerCard[nSeatIdx].Card_Tex[vDeck][vCardIdx].height = (int)rSize.y;
        }
        else
            {
                mPlayerCard[nSeatIdx].Card_Tex[vDeck][vCardIdx].width = 51;
                mPlayerCard[nSeatIdx].Card_Tex[vDeck][vCardIdx].height = 64;
            }
    }

    private IEnumerator SetCardTypeORBust(byte vSeatIdx, byte vDeckIdx)
    {
        // The 0.4 s delay lets the card tween finish before the hand-type art and the bust word
        // appear.
        yield return new WaitForSeconds(0.4f);
        DoSetCardType(mCardData[vSeatIdx].CardType[vDeckIdx], vSeatIdx, vDeckIdx);
        // The bust word is shown whenever the stored point is over 21. DoChangeBustScale does
        // nothing if it is already visible.
        if (mCardData[vSeatIdx].Point[vDeckIdx] > 21)
        {
            StartCoroutine(DoChangeBustScale(vSeatIdx, vDeckIdx));
        }
    }

    private void SetGameSeatIdx(byte vSeatIdx)
    {
        // The local player always sits in slot 3.
        if (vSeatIdx == MineSeatIdx)
        {
            mPlayerData[vSeatIdx].GameSeatIdx = 3;
        }
        else
        {
            // The other seats are rotated by an offset chosen by the local seat, with a result of
            // 0 mod 5 mapped to 5. With MineSeatIdx 1 (offset 2), seats 2,3,4,5 go to slots
            // 4,5,1,2. With MineSeatIdx 4 (offset -1), seats 1,2,3,5 go to 5,1,2,4. Slot 3 is
            // never produced.
            int[] sOffset = { 0, 2, 1, 0, -1, 3 };
            int rOffset = sOffset[MineSeatIdx];

            if ((vSeatIdx + rOffset) % 5 == 0) mPlayerData[vSeatIdx].GameSeatIdx = 5;
            else mPlayerData[vSeatIdx].GameSeatIdx = (byte)((vSeatIdx + rOffset) % 5);
        }
    }

    private void SetContinueBet()
    {
        BetData.TotalMoney = BeforeBetData.TotalMoney;
    }

    void SetBetUIActive(bool vActive)
    {
        if (vActive == false)
        {
            // Hiding slides the bet panel to x = 1000, off-screen; showing slides it to x = 0.
            // Both take mCardMoveTime.
            TweenPosition.Begin(UI.BetContainer, mCardMoveTime, new Vector3(1000f, 10f, 0f));
        }
        else
        {
            TweenPosition.Begin(UI.BetContainer, mCardMoveTime, new Vector3(0f, 10f, 0f));
        }

        mGameUI.FindChild("Panel_BlackJack/InfoContainer/Table/BetAreaEffect").SetActive(vActive);

        // CanStartBet follows the panel's visibility, so chip clicks are accepted only while the
        // panel is shown.
        CanStartBet = vActive;
    }

    private void SetContinueButton()
    {
        if (CheckCanContinueBet() == false)
        {
            // The Continue state is sent to the coin selector through CanAgain rather than by
            // enabling a button here.
            UI.CoinSelectInfo.CanAgain = false;
        }
        else
        {
            UI.CoinSelectInfo.CanAgain = true;
        }
    }

    private void SetClearButton()
    {
        // The Clear button is enabled only while a confirmed bet exists.
        UIButton nClearButton = mGameUI.FindChild(Const_BlackJack.BetContainer + mLanguage + "/Button_02").GetComponent<UIButton>();

        if (CheckCanClearBet() == false)
        {
            nClearButton.isEnabled = false;
        }
        else
        {
            nClearButton.isEnabled = true;
        }
    }

    void SetCommandUIActive(bool vActive)
    {
        // Showing the panel re-checks Split and Double for the local hand, clears mIsCommanding so
        // a new command can be sent, and slides the panel to x = 100. Hiding slides it to x =
        // 1000.
        if (vActive)
        {
            UIButton nSplitButton = mGameUI.FindChild(Const_BlackJack.CommandContainer + mLanguage + "/Button_01").GetComponent<UIButton>();
            UIButton nDoubleButton = mGameUI.FindChild(Const_BlackJack.CommandContainer + mLanguage + "/Button_02").GetComponent<UIButton>();

            if (CheckCanDoSplit())
            {
                nSplitButton.isEnabled = true;
            }
            else
            {
                nSplitButton.isEnabled = false;
            }

            if (CheckCanDoDouble())
            {
                nDoubleButton.isEnabled = true;
            }
            else
            {
                nDoubleButton.isEnabled = false;
            }

            mIsCommanding = false;
            TweenPosition.Begin(UI.CommandContainer, mCardMoveTime, new Vector3(100f, 60f, 0f));
        }
        else
        {
            TweenPosition.Begin(UI.CommandContainer, mCardMoveTime, new Vector3(1000f, 60f, 0f));
        }
    }

    void SetBetButton()
    {
        SetBetUIActive(true);
        SetContinueButton();
        SetClearButton();

        // The betting countdown is 8 seconds. mCalcBarTime keeps the full length so the fill bar
        // can show what is left.
        StageTime = 8;
        mTime_Sprite.spriteName = "BJ_numc_0" + ((int)StageTime).ToString();
        mCalcBarTime = StageTime;
    }

    private void SetCommandButton()
    {
        // Every client starts the 5-second turn timer, but only the player whose turn it is sees
        // the digits and the command panel.
        StageTime = 5;
        mCalcBarTime = StageTime;
        if (CheckCanAction() == false) return;
        mTime_Sprite.spriteName = "BJ_numc_0" + ((int)StageTime).ToString();
        //牌剛發到底，或者再補牌後點數還沒到21，就要檢查是否已經到達21點，自動設定離開該牌組
        if (CheckIsTwentyOne())
        {
            Send_GiveUpHitCard();
            return;
        }

        SetCommandUIActive(true);
    }

    private void SetChipSeparate(byte vSeatIdx)
    {
        // Splits the chip display: hand 0's stack slides 30 units left, and hand 1's stack is
        // placed 30 right and 150 up, then drops 150, ending 30 right of the start.
        for (int i = 0; i < mMaxDeckNum; i++)
        {
            Vector3 rPosition = mPlayerCard[vSeatIdx].Card_MoveChip[i].transform.localPosition;

            if (i == 0)
            {
                TweenPosition.Begin(mPlayerCard[vSeatIdx].Card_MoveChip[i], mCardMoveTime, rPosition + new Vector3(-30, 0));
            }
            else
            {
                mPlayerCard[vSeatIdx].Card_MoveChip[i].transform.localPosition = rPosition + new Vector3(30, 150);
                rPosition = mPlayerCard[vSeatIdx].Card_MoveChip[i].transform.localPosition;
                TweenPosition.Begin(mPlayerCard[vSeatIdx].Card_MoveChip[i], mCardMoveTime, rPosition - new Vector3(0, 150));
            }
        }
    }

    private IEnumerator Load_BJEffect(String vName, int i, int j)
    {
        // Loads the blackjack effect for slot i, hand j, places it 100 units left of its default
        // position under the hand's clap object's parent, and keeps it inactive until
        // CalcCardPoint turns it on.
        TResObject vObj = new TResObject();
        string rFilePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/BlackJack/UIs/Effects/";

        yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(rFilePath, vName, vObj, false, true));

        GameObject vGameObject = vObj.Obj as GameObject;

        if (vGameObject != null)
        {
            //先存Transform資料
            Vector3 rLocalPosition = (vGameObject).transform.localPosition + new Vector3(-100, 0);
            Vector3 rLocalEulerAngles = (vGameObject).transform.localEulerAngles;
            Vector3 rLocalScale = (vGameObject).transform.localScale;
            //換Parent
            vGameObject.transform.parent = mPlayerCard[i].Catd_Clap[j].transform.parent;

            //再把Transform資料寫回去，以免Parent換了的話Transfrom會亂掉
            vGameObject.transform.localPosition = rLocalPosition;
            vGameObject.transform.localEulerAngles = rLocalEulerAngles;
            vGameObject.transform.localScale = rLocalScale;

            vGameObject.SetActive(false);
            mPlayerCard[i].Card_BJEffect[j] = vGameObject;
        }
        vObj.Dispose();
    }
    //*******************************************************************
    // Controller
    //*******************************************************************
    TUI_BlackJack GetUI()
    {
        return mGameUI as TUI_BlackJack;
    }

    void DoCorrectionBetData(int vBetMoney)
    {
        // The server reports the amount just accepted, and DoSetBetData adds it to the confirmed
        // total. If the total did not grow, nothing is redrawn.
        int oldBetValue = BetData.TotalMoney;
        DoSetBetData(vBetMoney);

        if (oldBetValue >= BetData.TotalMoney) return;

        byte rGameSeatIdx = mPlayerData[MineSeatIdx].GameSeatIdx;

        // Chip stacks are redrawn for both hands only while no settle animation runs for the local
        // seat (chip stage 0). Each stack falls 150 units from its start position.
        if(mChipStage[MineSeatIdx] == 0 && oldBetValue < BetData.TotalMoney)
        {
            for (int i = 0; i < mMaxDeckNum; i++)
            {
                mPlayerCard[rGameSeatIdx].Card_MoveChip[i].transform.localPosition = Const_BlackJack.POKER_BJ_CHIPMOVE_STARTPOS[rGameSeatIdx];
                StartCoroutine(SetChipObj_ChipClick(mPlayerCard[rGameSeatIdx].Card_MoveChip_Sprite[i], BetData.TotalMoney, new Vector3(0, 150), Vector3.zero, true, false, false));
            }
        }

        // Money is not reduced until settlement, so the label shows PlayerMoney minus the
        // confirmed bet. For example, 1000 with a 200 bet shows 800.
        mPlayerMoney_Label[rGameSeatIdx].text = (PlayerMoney - BetData.TotalMoney).ToString();
        SetBetLabel(rGameSeatIdx, BetData.TotalMoney);
        SetClearButton();
        SetContinueButton();
    }

    void DoSetDeal()
    {
        // Staggers the deal: each seated player holding cards, in seat order, starts 0.3 s after
        // the one before, and the banker goes last. With seats 1 and 4 dealt, the delays are 0,
        // 0.3 and 0.6 s for the banker. DoDealDisplay then runs stage 1.
        byte nDealIdx = 0;

        //玩家發牌
        for (int i = 0; i < mMaxPlayerNum; i++)
        {
            if (mPlayerData[(i + 1)].PlayerID > 0)//有玩家
            {
                if (mCardData[(i + 1)].Cards[0][0] > 0) 
                {
                    mCardMoveAct[mPlayerData[(i + 1)].GameSeatIdx] = nDealIdx * 0.3f;
                    mCardStage[mPlayerData[(i + 1)].GameSeatIdx] = 1;
                    nDealIdx++;
                }
            }
        }

        //莊家發牌
        if (mCardData[0].Cards[0][0] > 0)
        {
            mCardMoveAct[0] = nDealIdx * 0.3f;
            mCardStage[0] = 1; 
        }

        // If the local player got no cards this round, any bet left on their display is cleared.
        if(CheckIsInGame() == false)
        {
            DoClearBetData(null);
        }
    }

    private IEnumerator DoChangeBustScale(byte vSeatIdx, byte vDeckIdx)
    {
        // Shows the bust word once per hand and plays the bust sound. An already active word means
        // the hand was handled before.
        if (mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_BustWord[vDeckIdx].activeSelf) yield break;

        mAud_Bust.Play();
        mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_BustWord[vDeckIdx].SetActive(true);
        
        yield break;
    }

    private void DoSetCardType(byte vCardType, byte vSeatIdx, byte vDeckIdx)
    {
        // The sprite name comes from POKER_BJ_CARDTYPENAME indexed by the hand type. A type whose
        // name is empty shows no art.
        UISprite nCardTypeSprite = mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_Type[vDeckIdx].transform.Find("Black/CardType").GetComponent<UISprite>();
        nCardTypeSprite.spriteName = Const_BlackJack.POKER_BJ_CARDTYPENAME[vCardType];
        if(nCardTypeSprite.spriteName != "")
        { 
            mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_Type[vDeckIdx].SetActive(true);
            // Split hands sit closer together, so their type art is drawn at half scale.
            if (mCardData[vSeatIdx].CommandKind != Const_BlackJack.BJCommandKind.BJCommandKind_Split)
            {
                nCardTypeSprite.transform.localScale = Vector3.one;
            }
            else
            {
                nCardTypeSprite.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            }

            switch(vCardType)
            {
                case Const_BlackJack.BJCardType.BJCardType_BlackJack:
                    mAud_BlackJack.Play();
                    break;//BlackJack//個人最優先
                case Const_BlackJack.BJCardType.BJCardType_Three7:
                    mAud_Three_7.Play();
                    break;//777 
                case Const_BlackJack.BJCardType.BJCardType_Level5:
                    mAud_Level_5.Play();
                    break;//5小龍
                default:
                    break;
            }
        }
    }
    

    //*******************************************************************
    // Comand
    //*******************************************************************

    public override void DoSetCoinData(object vValue = null)
    {
        // Message layout: server seat (byte), then new money (int). Only the record and the
        // on-screen label change; PlayerMoney is left as is.
        ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
        byte vSeatIdx = vMsg.ReadByte();
        byte gameSeatIdx = mPlayerData[vSeatIdx].GameSeatIdx;
        int rMoney = vMsg.ReadInt();
        mPlayerData[vSeatIdx].Money = rMoney;
        mPlayerMoney_Label[gameSeatIdx].text = rMoney.ToString();
    }

    private void DoHideTableInfo(byte vPlayerIdx)
    {
        // vPlayerIdx is a server seat. A player seat whose slot is 0 has no player mapped and is
        // skipped, including the shared reset at the end.
        if(vPlayerIdx > 0)
        {
            byte rSeatIdx = mPlayerData[vPlayerIdx].GameSeatIdx;
            if (rSeatIdx == 0) return;

            for (int i = 0; i < mMaxDeckNum; i++)
            {
                for (int j = 0; j < mMaxCardNum; j++)
                {
                    // Every card code is reset to 0, and every card widget is returned to the deal
                    // start position, hidden and given its default depth, ready for the next deal.
                    mCardData[vPlayerIdx].Cards[i][j] = 0;
                    mPlayerCard[rSeatIdx].Card_Tex[i][j].transform.localPosition = Const_BlackJack.POKER_BJ_DEALSTARTPOS[rSeatIdx];
                    mPlayerCard[rSeatIdx].Card_Tex[i][j].transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                    mPlayerCard[rSeatIdx].Card_Tex[i][j].gameObject.SetActive(false);
                    mPlayerCard[rSeatIdx].Card_Tex[i][j].depth = (j + 1) * 2 + 2;
                }

                for (int j = 0; j < mMaxBetChipNum; j++)
                {
                    mPlayerCard[rSeatIdx].Card_MoveChip_Sprite[i][j].gameObject.SetActive(false);
                }

                // Chip stacks return to the start position so that the next round's fall animation
                // begins in the right place.
                mPlayerCard[rSeatIdx].Card_MoveChip[i].transform.localPosition = Const_BlackJack.POKER_BJ_CHIPMOVE_STARTPOS[rSeatIdx];

                mPlayerCard[rSeatIdx].Card_Point[i].text = "";
                // The point label and the art objects return to their unsplit positions, undoing
                // the moves made by DoCardMove_Split.
                mPlayerCard[rSeatIdx].Card_Point[i].transform.localPosition = new Vector3(-2f, 70f, 0f);
                mPlayerCard[rSeatIdx].Card_Point[i].transform.localScale = Vector3.one;
                mPlayerCard[rSeatIdx].Card_Point[i].gameObject.SetActive(false);

                mPlayerCard[rSeatIdx].Card_Type[i].transform.localPosition = new Vector3(0f, 70f, 0f);
                mPlayerCard[rSeatIdx].Card_Type[i].SetActive(false);

                mPlayerCard[rSeatIdx].Card_Win[i].transform.localPosition = new Vector3(0, 100f, 0f);
                mPlayerCard[rSeatIdx].Card_Win[i].SetActive(false);

                mPlayerCard[rSeatIdx].Card_Lose[i].transform.localPosition = new Vector3(0, 100f, 0f);
                mPlayerCard[rSeatIdx].Card_Lose[i].SetActive(false);

                mPlayerCard[rSeatIdx].Card_Draw[i].transform.localPosition = new Vector3(0, 100f, 0f);
                mPlayerCard[rSeatIdx].Card_Draw[i].SetActive(false);

                mPlayerCard[rSeatIdx].Card_Bet_Split[i].gameObject.SetActive(false);

                mPlayerCard[rSeatIdx].Card_BustWord[i].transform.localPosition = new Vector3(0, 0, 0);
                mPlayerCard[rSeatIdx].Card_BustWord[i].SetActive(false);

                mPlayerCard[rSeatIdx].Card_MoneyChange[i].transform.localPosition = new Vector3(0f, 15f, 0);

                mPlayerCard[rSeatIdx].Catd_Clap[i].transform.localPosition = new Vector3(0, 0, 0);
                mPlayerCard[rSeatIdx].Catd_Clap[i].SetActive(false);

                mPlayerCard[rSeatIdx].Card_BJEffect[i].SetActive(false);

                // The hand's point, type, card count, bet and winnings are cleared for both hands.
                mCardData[vPlayerIdx].Point[i] = 0;
                mCardData[vPlayerIdx].CardType[i] = Const_BlackJack.BJCardType.BJCardType_None;
                mCardData[vPlayerIdx].CardNum[i] = 0;
                mCardData[vPlayerIdx].BetMoney[i] = 0;
                mCardData[vPlayerIdx].WinMoney[i] = 0;
            }
            mPlayerBet_Label[rSeatIdx].text = "";
            mPlayerBet_Label[rSeatIdx].gameObject.SetActive(false);

            mPlayerCard[rSeatIdx].Card_WinCount.SetActive(false);
        }
        else
        {
            // The banker has one 11-card hand and no result art, so only cards, point, type and
            // bust word are reset.
            for (int i = 0; i < mBankMaxCardNum; i++)
            {
                mCardData[vPlayerIdx].Cards[0][i] = 0;
                mPlayerCard[vPlayerIdx].Card_Tex[0][i].transform.localPosition = Const_BlackJack.POKER_BJ_DEALSTARTPOS[vPlayerIdx];
                mPlayerCard[vPlayerIdx].Card_Tex[0][i].gameObject.SetActive(false);
            }
            mPlayerCard[vPlayerIdx].Card_Point[0].text = "";
            mPlayerCard[vPlayerIdx].Card_Point[0].gameObject.SetActive(false);
            mPlayerCard[vPlayerIdx].Card_Type[0].SetActive(false);
            mPlayerCard[vPlayerIdx].Card_BustWord[0].transform.localPosition = new Vector3(0, 0, 0);
            mPlayerCard[vPlayerIdx].Card_BustWord[0].SetActive(false);

            mCardData[vPlayerIdx].CardNum[0] = 0;
            mCardData[vPlayerIdx].CardType[0] = Const_BlackJack.BJCardType.BJCardType_None;
            mCardData[vPlayerIdx].Point[0] = 0;
        }
        // Reached for the banker and for mapped players. The seat goes back to hand 1, no command,
        // no insurance and a zero streak.
        mCardData[vPlayerIdx].NowActionDeck = 1;
        mCardData[vPlayerIdx].CommandKind = Const_BlackJack.BJCommandKind.BJCommandKind_None;
        mCardData[vPlayerIdx].IsInsure = 0;
        mCardData[vPlayerIdx].BeforeMoney = 0;
        mCardData[vPlayerIdx].WinCount = 0; 
        mCardData[vPlayerIdx].InsureMoney = 0;
    }

    private IEnumerator DoTimeReciprocalEffect()
    {
        // Called once CalcSecond passes 1. It subtracts whole seconds and resets the accumulator,
        // for example CalcSecond 1.02 turns StageTime 5 into 4. The coroutine runs up to its first
        // yield within the call, so the -11 marker set below is visible to the caller in the same
        // frame.
        StageTime -= (int)CalcSecond;
        CalcSecond = 0f;

        // During the hit stage only the acting player sees the digits and hears the tick; in other
        // stages everyone does.
        if (mBJStage == Const_BlackJack.BJStage.BJActKind_Player_Hit)
        {
            if (CheckCanAction())
            {
                mTime_Sprite.spriteName = "BJ_numc_0" + ((int)StageTime).ToString();
                mAud_TimeReciprocal.Play();
            }
                
        }
        else
        {
            mTime_Sprite.spriteName = "BJ_numc_0" + ((int)StageTime).ToString();
            mAud_TimeReciprocal.Play();
        }
        // Reaching 0 turns the timer into the -11 idle marker. The pulse below still plays,
        // because -11 is also <= 3.
        if (StageTime <= 0) StageTime = -11f;
        // For the last three seconds the digit pulses to 3× and back over 0.4 s.
        if (StageTime <= 3)
        {
            TweenScale.Begin(mTime_Sprite.gameObject, 0.2f, new Vector3(3f, 3f, 3f));
            yield return new WaitForSeconds(0.2f);
            TweenScale.Begin(mTime_Sprite.gameObject, 0.2f, new Vector3(1, 1, 1));
            yield return new WaitForSeconds(0.2f);
        }
        // When time is up, the timer is cleared, both the bet and command panels slide away, and
        // the time-up sound plays.
        if (StageTime < -10)
        {
            mTime_Sprite.spriteName = "";
            mTime_Tex.fillAmount = 0;

            SetBetUIActive(false);
            SetCommandUIActive(false);
            mAud_TimeUp.Play();
        }
    }

    override protected void DoNewGame()
    {
        //玩家端 牌桌清除
        for (int i = 0; i < mMaxPlayerNum + 1; i++)
        {
            // Every seat from 0 to 5, the banker included, is cleared before the new round.
            DoHideTableInfo((byte)i);
        }

        // The last bet is saved as the Continue amount before the confirmed bet is cleared. In the
        // other order the saved amount would be 0.
        DoSetBeforeBetData();
        DoClearBetData();
        // Pending clicks and the current actor are reset too, so clicks left over from the last
        // round are never sent.
        mNowActionSeatIdx = 0;
        mTempBetData.TotalMoney = 0;

        //隱藏手牌按鈕
        SetBetUIActive(false);
        SetCommandUIActive(false);

        // PlayerMoney is reloaded from the server-confirmed record of the local seat.
        PlayerMoney = mPlayerData[MineSeatIdx].Money;
        mPlayerMoney_Label[mPlayerData[MineSeatIdx].GameSeatIdx].text = PlayerMoney.ToString();

        HaveBet = false;
    }

    override protected void DoBetTimeReciprocal()
    {
        //下注時間倒數
        if (mBJStage != Const_BlackJack.BJStage.BJActKind_BeginWager) return;
        //進檯時不顯示時間倒數
        if (StageTime <= -10) return;

        if (CalcSecond <= 1)
        {
            CalcSecond += RealTick;
            // The bar runs from 0.75 down to 0.25 over the countdown. With StageTime 8, CalcSecond
            // 0.5 and mCalcBarTime 8: 0.25 + 7.5/2/8 = 0.71875.
            mTime_Tex.fillAmount = 0.25f + ((StageTime - CalcSecond) / 2f / mCalcBarTime);
            return;
        }
        if(StageTime > -10) StartCoroutine(DoTimeReciprocalEffect());
    }

    override protected void DoSendBetDelay()
    {
        //時間倒數0.3秒避免重複傳送
        if (SendBetDelayTime <= -10) return;

        if (SendBetDelayTime >= 0)
        {
            SendBetDelayTime -= RealTick;
            return;
        }

        SendBetDelayTime = -11f;
        if (CheckIsCanStartBet() && mTempBetData.TotalMoney > 0)
        {
            Send_Bet(mTempBetData.TotalMoney);
        }
    }

    private void DoInsureReciprocal()
    {
        //保險時間倒數
        if (mBJStage != Const_BlackJack.BJStage.BJActKind_Insure) return;

        //進檯時不顯示時間倒數
        if (StageTime <= -10) return;

        if (CalcSecond <= 1)
        {
            CalcSecond += RealTick;
            mTime_Tex.fillAmount = 0.25f + ((StageTime - CalcSecond) / 2f / mCalcBarTime);
            return;
        }
        if (StageTime > -10) StartCoroutine(DoTimeReciprocalEffect());
        // Once the timer reaches the -11 marker, which the coroutine sets before its first yield,
        // the insurance offer is declined automatically.
        if (StageTime < -10)
        {
            Button_DoNoInsure(null);
        }
    }

    override protected void DoDealDisplay()
    {
        //發牌翻牌 - 閒家先發牌，莊家後發
        for (int i = 0; i < mMaxPlayerNum; i++)
        {
            // Each seated player's deal animation advances first, then the banker's, in the same
            // frame.
            if (mPlayerData[(i + 1)].PlayerID > 0)//有玩家
            {
                DoCardMove_Deal((byte)(i + 1));
            }
        }
        DoCardMove_Deal(0);//莊家做法
    }

    override protected void DoChipUpdate()
    {
        //清除Chip的貼圖停住問題
        for (int i = 1; i < mMaxPlayerNum + 1; i++)
        {
            for (int j = 0; j < mMaxDeckNum; j++)
            {
                // Marks every chip sprite of every player slot as changed so NGUI redraws it.
                for (int k = 0; k < mMaxBetChipNum; k++)
                {
                    mPlayerCard[i].Card_MoveChip_Sprite[j][k].MarkAsChanged();
                }
            }
        }
    }

    private void DoHitDisplay()
    {
        //補牌翻牌
        if (mNowActionSeatIdx > 0)
        {
            // Only the acting seat's hit animation advances, split or not. The banker's runs every
            // frame, since its stage is set to 5 by DoRcvBankerHit.
            if (mCardData[mNowActionSeatIdx].CommandKind != Const_BlackJack.BJCommandKind.BJCommandKind_Split)
            {
                DoCardMove_NotSplitHit(mNowActionSeatIdx);
            }
            else
            {
                DoCardMove_Split(mNowActionSeatIdx);
                DoCardMove_SplitHit(mNowActionSeatIdx);
            }
        }
        DoCardMove_NotSplitHit(0);
    }

    private void DoHitCardTimeReciprocal()
    {
        //補牌時間倒數
        if (mBJStage != Const_BlackJack.BJStage.BJActKind_Player_Hit) return;

        //進檯時不顯示時間倒數
        if (StageTime <= -10) return;

        // Same countdown as the betting timer, running during the hit stage.
        if (CalcSecond <= 1)
        {
            CalcSecond += RealTick;
            mTime_Tex.fillAmount = 0.25f + ((StageTime - CalcSecond) / 2f / mCalcBarTime);
            return;
        }
        if (StageTime > -10) StartCoroutine(DoTimeReciprocalEffect());
        if (StageTime < -10)
        {
            // On time-out, seats 1 up to the current actor lose their action marker, and a soft
            // "hard/soft" label is replaced by its single stored point. The loop stops at the
            // first seat whose slot is 0.
            for (int i = 0; i < mNowActionSeatIdx; i++)
            {
                byte rGameSeatIdx = mPlayerData[i + 1].GameSeatIdx;
                if (rGameSeatIdx == 0) return;

                mPlayerInfo[rGameSeatIdx].transform.Find("ActionEffect").gameObject.SetActive(false);
                if (mCardData[i + 1].CardType[(mCardData[i + 1].NowActionDeck) - 1] == Const_BlackJack.BJCardType.BJCardType_Point)
                {
                    mPlayerCard[rGameSeatIdx].Card_Point[(mCardData[i + 1].NowActionDeck) - 1].text = mCardData[i + 1].Point[(mCardData[i + 1].NowActionDeck) - 1].ToString();
                }
            }
        }
    }

    private void DoCardMove_Deal(byte vPlayerIdx)
    {
        byte rSeatIdx = mPlayerData[vPlayerIdx].GameSeatIdx;
        // The banker uses slot 0, whatever its record says.
        if (vPlayerIdx == 0) rSeatIdx = 0;
        float rCardMovePos = 15f;

        //發牌翻牌 - 閒家先發牌，莊家後發            
        if (mCardStage[rSeatIdx] == 1)//發第一張動畫
        {
            // Stage 1 waits out the stagger delay from DoSetDeal, then brings the first card from
            // the deal start to x = -15.
            if (mCardMoveAct[rSeatIdx] >= 0)
            {
                mCardMoveAct[rSeatIdx] -= RealTick;
            }
            else
            {
                // The overshoot of the expired countdown is written into RealTick and the next
                // stage starts counting at once. Since the stage checks are separate ifs, stage 2
                // subtracts that overshoot in the same frame.
                RealTick = Mathf.Abs(mCardMoveAct[rSeatIdx]);
                mCardStage[rSeatIdx] = 2;
                mCardMoveAct[rSeatIdx] = mCardMoveTime;
                mPlayerCard[rSeatIdx].Card_Tex[0][0].transform.localPosition = Const_BlackJack.POKER_BJ_DEALSTARTPOS[rSeatIdx];
                mPlayerCard[rSeatIdx].Card_Tex[0][0].gameObject.SetActive(true);
                TweenPosition.Begin(mPlayerCard[rSeatIdx].Card_Tex[0][0].gameObject, mCardMoveTime, new Vector3(-rCardMovePos, 0, 0));
                mAud_Deal.Play();
            }
        }
        // Stage 2 waits mCardMoveTime, then brings the second card to x = +15.
        if (mCardStage[rSeatIdx] == 2)//翻第一張牌動畫
        {
            if (mCardMoveAct[rSeatIdx] >= 0)
            {
                mCardMoveAct[rSeatIdx] -= RealTick;
            }
            else
            {
                RealTick = Mathf.Abs(mCardMoveAct[rSeatIdx]);
                mCardStage[rSeatIdx] = 3;
                mCardMoveAct[rSeatIdx] = mCardMoveTime;
                mPlayerCard[rSeatIdx].Card_Tex[0][1].transform.localPosition = Const_BlackJack.POKER_BJ_DEALSTARTPOS[rSeatIdx];
                mPlayerCard[rSeatIdx].Card_Tex[0][1].gameObject.SetActive(true);
                TweenPosition.Begin(mPlayerCard[rSeatIdx].Card_Tex[0][1].gameObject, mCardMoveTime, new Vector3(rCardMovePos, 0, 0));
                mAud_Deal.Play();
            }
        }
        // Stage 3 waits for the second card to land, then scores the hand and shows any special
        // type. This is the only place in the deal where points are calculated.
        if (mCardStage[rSeatIdx] == 3)//翻第二張牌動畫 + 做牌
        {
            if (mCardMoveAct[rSeatIdx] >= 0)
            {
                mCardMoveAct[rSeatIdx] -= RealTick;
            }
            else
            {
                mCardStage[rSeatIdx] = 4;
                mCardMoveAct[rSeatIdx] = -11f;
                CalcCardPoint(vPlayerIdx);
                if (mCardData[vPlayerIdx].CardType[0] > Const_BlackJack.BJCardType.BJCardType_Point)
                {
                    StartCoroutine(SetCardTypeORBust(vPlayerIdx, 0));
                }
                if (mCardData[vPlayerIdx].CardType[0] == Const_BlackJack.BJCardType.BJCardType_BlackJack)
                {
                    //判斷special怎換錢
                    if (vPlayerIdx == MineSeatIdx)
                    {
                        StartCoroutine(SetMoneyChangeEffect(mPlayerData[vPlayerIdx].GameSeatIdx, (byte)0, Const_Common.ColorCode[0] + "+" + (mPlayerData[vPlayerIdx].Money - mCardData[vPlayerIdx].BeforeMoney + mCardData[vPlayerIdx].BetMoney[0]).ToString()));

                    }
                    else
                    {
                        StartCoroutine(SetMoneyChangeEffect(mPlayerData[vPlayerIdx].GameSeatIdx, 0, Const_Common.ColorCode[0] + "+" + (mPlayerData[vPlayerIdx].Money - mCardData[vPlayerIdx].BeforeMoney)));
                    }
                }
            }
        }
        // Stage 4 is the resting state after a deal. The first two card textures are marked
        // changed every frame.
        if (mCardStage[rSeatIdx] == 4)
        {
            mPlayerCard[rSeatIdx].Card_Tex[0][0].MarkAsChanged();
            mPlayerCard[rSeatIdx].Card_Tex[0][1].MarkAsChanged();
        }
    }

    private void DoCardMove_NotSplitHit(byte vPlayerIdx)
    {
        byte rSeatIdx = mPlayerData[vPlayerIdx].GameSeatIdx;
        if(vPlayerIdx == 0) rSeatIdx = 0;
        float rCardMovePos = 15f;
        float rLengthBetweenCards = 30f;

        // Stage 5, set by a hit message, lays out the acting hand and shows any new card with the
        // hit sound, then passes to stage 6 with a mCardMoveTime wait.
        if (mCardStage[rSeatIdx] == 5)//補牌動畫 
        {
            byte rActionDeck = mCardData[mNowActionSeatIdx].NowActionDeck;
            byte rCardLength = mCardData[mNowActionSeatIdx].CardNum[rActionDeck - 1];

            // The banker uses its own hand and card count instead of those of the acting player.
            if (rSeatIdx == 0)
            {
                rActionDeck = mCardData[rSeatIdx].NowActionDeck;
                rCardLength = mCardData[rSeatIdx].CardNum[rActionDeck - 1];
            }

            mCardStage[rSeatIdx] = 6;
            mCardMoveAct[rSeatIdx] = mCardMoveTime;

            for (int i = 0; i < rActionDeck; i++)
            {
                for (int j = 0; j < rCardLength; j++)
                {
                    if (!mPlayerCard[rSeatIdx].Card_Tex[i][j].gameObject.activeSelf)
                    {
                        mPlayerCard[rSeatIdx].Card_Tex[i][j].gameObject.SetActive(true);
                        mAud_Hit.Play();
                    }

                    if (rSeatIdx != 0)
                    {
                        // Cards are centred 30 units apart. For n = 4: x = -15 + (j - 1)·30,
                        // giving -45, -15, 15, 45. For n = 3: x = (j - 1)·30, giving -30, 0, 30.
                        if (rCardLength % 2 == 0)
                        {
                            TweenPosition.Begin(mPlayerCard[rSeatIdx].Card_Tex[i][j].gameObject, mCardMoveTime, new Vector3(-rCardMovePos + (j - (byte)(rCardLength / 2 - 1)) * rLengthBetweenCards, 0, 0));
                        }
                        else
                        {
                            TweenPosition.Begin(mPlayerCard[rSeatIdx].Card_Tex[i][j].gameObject, mCardMoveTime, new Vector3((j - (byte)(rCardLength / 2)) * rLengthBetweenCards, 0, 0));
                        }
                    }
                    else
                    {
                        if (rCardLength % 2 == 0)
                        {
                            TweenPosition.Begin(mPlayerCard[rSeatIdx].Card_Tex[i][j].gameObject, mCardMoveTime, new Vector3(-rCardMovePos + (j - (byte)(rCardLength / 2 - 1)) * rLengthBetweenCards, 0, 0));
                        }
                        else
                        {
                            TweenPosition.Begin(mPlayerCard[rSeatIdx].Card_Tex[i][j].gameObject, mCardMoveTime, new Vector3((j - (byte)(rCardLength / 2)) * rLengthBetweenCards, 0, 0));
                        }
                    }
                }
            }
        }
        else if (mCardStage[rSeatIdx] == 6)//補牌翻牌動畫 
        {           
            byte rActionDeck = mCardData[mNowActionSeatIdx].NowActionDeck;
            byte rCardLength = mCardData[mNowActionSeatIdx].CardNum[rActionDeck - 1];

            // Stage 6 waits for the tween, then scores the hand once and sets the countdown to -11
            // so scoring is not repeated. The cards are marked changed every frame.
            if (mCardMoveAct[rSeatIdx] > -10)
            {
                if (mCardMoveAct[rSeatIdx] >= 0)
                {
                    mCardMoveAct[rSeatIdx] -= RealTick;
                }
                else
                {
                    mCardMoveAct[rSeatIdx] = -11f;
                    CalcCardPoint(vPlayerIdx);

                    // Each hand up to the current one is checked, so a special type or bust on any
                    // of them gets its art.
                    for (int i = 0; i < rActionDeck; i++)
                    {
                        if (mCardData[vPlayerIdx].CardType[i] > Const_BlackJack.BJCardType.BJCardType_Point)
                        {
                            StartCoroutine(SetCardTypeORBust(vPlayerIdx, (byte)i));
                        }
                    }
                }
            }

            //補牌動畫
            if (rSeatIdx == 0)
            {
                rActionDeck = mCardData[rSeatIdx].NowActionDeck;
                rCardLength = mCardData[rSeatIdx].CardNum[rActionDeck - 1];
            }

            for (int i = 0; i < rActionDeck; i++)
            {
                for (int j = 0; j < rCardLength; j++)
                {
                    mPlayerCard[rSeatIdx].Card_Tex[i][j].MarkAsChanged();
                }
            }
        }
    }

    private void DoCardMove_CardRecover(byte vPlayerIdx)
    {
        byte rSeatIdx = 0;
        if (vPlayerIdx != 0) rSeatIdx = mPlayerData[vPlayerIdx].GameSeatIdx;
        // Only mapped player slots are recovered here. The banker's slot 0 stops at once; its
        // cards are cleared when DoNewGame calls DoHideTableInfo for every seat.
        if (rSeatIdx == 0) return;

        // Stage 7 is set by DoShowWinORLose. Stage 8 keeps the result art up for 2 s, then shows
        // the streak badge.
        if(mCardStage[rSeatIdx] == 7)
        {
            mCardStage[rSeatIdx] = 8;
            mCardMoveAct[rSeatIdx] = 2f;
        }
        //檢查連勝
        if (mCardStage[rSeatIdx] == 8)//檢查連勝
        {
            if (mCardMoveAct[rSeatIdx] >= 0)
            {
                mCardMoveAct[rSeatIdx] -= RealTick;
            }
            else
            {
                RealTick = Mathf.Abs(mCardMoveAct[rSeatIdx]);
                mCardStage[rSeatIdx] = 9;
                mCardMoveAct[rSeatIdx] = 2f;

                DoShowContinuousWin(vPlayerIdx);
            }
        }
        // Stage 9 waits another 2 s, then sends every visible card of the seat's played hands to
        // the recovery position.
        if (mCardStage[rSeatIdx] == 9)//牌回莊家
        {
            if (mCardMoveAct[rSeatIdx] >= 0)
            {
                mCardMoveAct[rSeatIdx] -= RealTick;
            }
            else
            {
                byte rTotalDeck = mCardData[vPlayerIdx].NowActionDeck;
                byte rCardLegngth = mMaxCardNum;
                if (vPlayerIdx == 0) rCardLegngth = mBankMaxCardNum;

                for (int i = 0; i < rTotalDeck; i++)
                {
                    for (int j = 0; j < rCardLegngth; j++)
                    {
                        if (mPlayerCard[rSeatIdx].Card_Tex[i][j].gameObject.activeSelf)
                        {
                            TweenPosition.Begin(mPlayerCard[rSeatIdx].Card_Tex[i][j].gameObject, mCardMoveTime, Const_BlackJack.POKER_BJ_CARDRECOVERPOS[rSeatIdx]);
                        }
                    }
                }
                RealTick = Mathf.Abs(mCardMoveAct[rSeatIdx]);
                mCardStage[rSeatIdx] = 10;
                mCardMoveAct[rSeatIdx] = mCardMoveTime;
            }
        }
        // Stage 10 waits for the cards to arrive, goes back to idle and clears the seat's table
        // state.
        if (mCardStage[rSeatIdx] == 10)//牌回莊家
        {
            if (mCardMoveAct[rSeatIdx] >= 0)
            {
                mCardMoveAct[rSeatIdx] -= RealTick;
            }
            else
            {
                mCardStage[rSeatIdx] = 0;
                mCardMoveAct[rSeatIdx] = -11f;
                DoHideTableInfo(vPlayerIdx);
            }
        }
    }

    private void DoCardMove_Split(byte vPlayerIdx)
    {
        byte rSeatIdx = mPlayerData[vPlayerIdx].GameSeatIdx;
        if (vPlayerIdx == 0) rSeatIdx = 0;
        float rLengthBetweenCards = 100f;

        // Stage 11, set by DoRcvSplit, spreads the first two cards 100 apart (x = -60 and 40). The
        // points, type, result, bust, money and clap widgets of both hands move to x = -50 and 50.
        if (mCardStage[rSeatIdx] == 11)//底牌分離
        {
            for (int i = 0; i < mMaxDeckNum; i++)
            {
                TweenPosition.Begin(mPlayerCard[rSeatIdx].Card_Tex[0][i].gameObject, mCardMoveTime, new Vector3(-60 + i * rLengthBetweenCards, 0, 0));
                TweenPosition.Begin(mPlayerCard[rSeatIdx].Card_Point[i].gameObject, mCardMoveTime, new Vector3(-52 + i * rLengthBetweenCards, 70, 0));
                mPlayerCard[rSeatIdx].Card_Type[i].transform.localPosition = new Vector3(-50 + i * rLengthBetweenCards, 70, 0);
                mPlayerCard[rSeatIdx].Card_Win[i].transform.localPosition = new Vector3(-50 + i * rLengthBetweenCards, 100, 0);
                mPlayerCard[rSeatIdx].Card_Lose[i].transform.localPosition = new Vector3(-50 + i * rLengthBetweenCards, 100, 0);
                mPlayerCard[rSeatIdx].Card_Draw[i].transform.localPosition = new Vector3(-50 + i * rLengthBetweenCards, 100, 0);
                mPlayerCard[rSeatIdx].Card_BustWord[i].transform.localPosition = new Vector3(-50 + i * rLengthBetweenCards, 0, 0);
                mPlayerCard[rSeatIdx].Card_MoneyChange[i].transform.localPosition = new Vector3(-50 + i * rLengthBetweenCards, 15, 0);
                mPlayerCard[rSeatIdx].Catd_Clap[i].transform.localPosition = new Vector3(-50 + i * rLengthBetweenCards, 0, 0);
            }
            mCardStage[rSeatIdx] = 12;
            mCardMoveAct[rSeatIdx] = mCardMoveTime;
        }
        if (mCardStage[rSeatIdx] == 12)//補牌
        {
            if (mCardMoveAct[rSeatIdx] >= 0)
            {
                mCardMoveAct[rSeatIdx] -= RealTick;
            }
            else
            {
                // Stage 12: the card that moved to x = 40 now stands for hand 2's first card. The
                // old second-card widget is sent back to the deal start and dealt again to x = -40
                // as hand 1's new card.
                RealTick = Mathf.Abs(mCardMoveAct[rSeatIdx]);
                mCardStage[rSeatIdx] = 13;
                mCardMoveAct[rSeatIdx] = mCardMoveTime;
                mPlayerCard[rSeatIdx].Card_Tex[1][0].transform.localPosition = new Vector3(40, 0, 0);
                mPlayerCard[rSeatIdx].Card_Tex[1][0].gameObject.SetActive(true);
                mPlayerCard[rSeatIdx].Card_Tex[0][1].transform.localPosition = Const_BlackJack.POKER_BJ_DEALSTARTPOS[rSeatIdx];
                TweenPosition.Begin(mPlayerCard[rSeatIdx].Card_Tex[0][1].gameObject, mCardMoveTime, new Vector3(-40, 0, 0));
                for (int i = 0; i < mMaxDeckNum; i++)
                {
                    for (int j = 0; j < mMaxCardNum; j++)
                    {
                        // Textures are reapplied for both hands from the cards received in the
                        // split, now at the split size because the command is Split. Hand 1 is
                        // then scored.
                        SetPokeCard(mNowActionSeatIdx, (byte)i, (byte)j, mCardData[mNowActionSeatIdx].Cards[i][j]);
                    }
                }
                mAud_Hit.Play();
                CalcCardPoint(vPlayerIdx);
                if (mCardData[vPlayerIdx].CardType[0] > Const_BlackJack.BJCardType.BJCardType_Point)
                {
                    StartCoroutine(SetCardTypeORBust(vPlayerIdx, 0));
                }
            }
        }
        if (mCardStage[rSeatIdx] == 13)//翻第二張牌動畫 + 做牌
        {
            if (mCardMoveAct[rSeatIdx] >= 0)
            {
                mCardMoveAct[rSeatIdx] -= RealTick;
            }
            else
            {
                // Stage 13 deals hand 2's second card to x = 60 and scores hand 2. Stage 14 is the
                // resting state.
                mCardStage[rSeatIdx] = 14;
                mCardMoveAct[rSeatIdx] = -11f;
                mPlayerCard[rSeatIdx].Card_Tex[1][1].transform.localPosition = Const_BlackJack.POKER_BJ_DEALSTARTPOS[rSeatIdx];
                mPlayerCard[rSeatIdx].Card_Tex[1][1].gameObject.SetActive(true);
                TweenPosition.Begin(mPlayerCard[rSeatIdx].Card_Tex[1][1].gameObject, mCardMoveTime, new Vector3(60, 0, 0));
                mAud_Hit.Play();
                CalcCardPoint(vPlayerIdx, 1);
                if (mCardData[vPlayerIdx].CardType[1] > Const_BlackJack.BJCardType.BJCardType_Point)
                {
                    StartCoroutine(SetCardTypeORBust(vPlayerIdx, 1));
                }
            }
        }
        if (mCardStage[rSeatIdx] == 14)
        {
            for (int i = 0; i < mMaxDeckNum; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    mPlayerCard[rSeatIdx].Card_Tex[i][j].MarkAsChanged();
                }
            }
        }
    }

    private void DoCardMove_SplitHit(byte vPlayerIdx)
    {
        byte rSeatIdx = mPlayerData[vPlayerIdx].GameSeatIdx;
        if (vPlayerIdx == 0) rSeatIdx = 0;

        // Stage 15, set by a hit on a split hand, places each non-empty card of each hand at its
        // split position shifted 50 left for hand 1 or 50 right for hand 2.
        if (mCardStage[rSeatIdx] == 15)//補牌動畫
        {
            byte rActionDeck = mCardData[mNowActionSeatIdx].NowActionDeck;
            byte rCardLength = mCardData[mNowActionSeatIdx].CardNum[rActionDeck - 1];

            mCardStage[rSeatIdx] = 16;
            mCardMoveAct[rSeatIdx] = mCardMoveTime;

            for (int i = 0; i < rActionDeck; i++)
            {
                for (int j = 0; j < rCardLength; j++)
                {
                    if (mCardData[mNowActionSeatIdx].Cards[i][j] > 0)
                    {
                        if (!mPlayerCard[rSeatIdx].Card_Tex[i][j].gameObject.activeSelf)
                        {
                            mPlayerCard[rSeatIdx].Card_Tex[i][j].gameObject.SetActive(true);
                            mAud_Hit.Play();
                        }
                        // The fifth card of a hand is rotated by -15 degrees about z.
                        if (j == 4)
                        {
                            mPlayerCard[rSeatIdx].Card_Tex[i][j].transform.Rotate(new Vector3(0, 0, -15));
                        }
                        if (i == 0)
                        {
                            TweenPosition.Begin(mPlayerCard[rSeatIdx].Card_Tex[i][j].gameObject, mCardMoveTime, Const_BlackJack.POKER_BJ_CARDMOVEPOS_SPLIT[j] + new Vector3(-50, 0, 0));
                        }
                        else
                        {
                            TweenPosition.Begin(mPlayerCard[rSeatIdx].Card_Tex[i][j].gameObject, mCardMoveTime, Const_BlackJack.POKER_BJ_CARDMOVEPOS_SPLIT[j] + new Vector3(50, 0, 0));
                        }
                    }
                }
            }
        }
        else if (mCardStage[rSeatIdx] == 16)//補牌翻牌動畫
        {
            byte rActionDeck = mCardData[mNowActionSeatIdx].NowActionDeck;
            byte rCardLength = mCardData[mNowActionSeatIdx].CardNum[rActionDeck - 1];

            // Stage 16 waits for the tween, then scores every hand up to the current one once.
            if (mCardMoveAct[rSeatIdx] > -10)
            {
                if (mCardMoveAct[rSeatIdx] >= 0)
                {
                    mCardMoveAct[rSeatIdx] -= RealTick;
                }
                else
                {
                    mCardMoveAct[rSeatIdx] = -11f;
                    for (int i = 0; i < rActionDeck; i++)
                    {
                        CalcCardPoint(vPlayerIdx, (byte)i);
                        if (mCardData[vPlayerIdx].CardType[i] > Const_BlackJack.BJCardType.BJCardType_Point)
                        {
                            StartCoroutine(SetCardTypeORBust(vPlayerIdx, (byte)i));
                        }
                    }
                }
            }

            //補牌動畫
            for (int i = 0; i < rActionDeck; i++)
            {
                for (int j = 0; j < rCardLength; j++)
                {
                    mPlayerCard[rSeatIdx].Card_Tex[i][j].MarkAsChanged();
                }
            }
        }
    }

    private void DoShowClapDisplay()
    {
        for (int i = 0; i < mMaxPlayerNum; i++)
        {
            if (mPlayerData[i + 1].PlayerID > 0)//有玩家
            {
                byte rSeatIdx = mPlayerData[(i + 1)].GameSeatIdx;
                if (rSeatIdx == 0) return;
                // Counts down the clap timer per slot. When it runs out, the clap and blackjack
                // effects of the player's played hands are hidden. The loop stops at the first
                // seated player whose slot is 0.
                if (mClapAct[rSeatIdx] > -10)
                {
                    if (mClapAct[rSeatIdx] >= 0)
                    {
                        mClapAct[rSeatIdx] -= RealTick;
                    }
                    else
                    {
                        byte rTotalClapDeck = mCardData[i + 1].NowActionDeck;
                        mClapAct[rSeatIdx] = -11f;
                        for (int j = 0; j < rTotalClapDeck; j++)
                        {
                            mPlayerCard[rSeatIdx].Catd_Clap[j].SetActive(false);
                            mPlayerCard[rSeatIdx].Card_BJEffect[j].SetActive(false);
                        }
                    }
                }
            }
        }
    }

    private void DoChipMoveDisplay()
    {
        for (int i = 0; i < mMaxPlayerNum; i++)
        {
            if (mPlayerData[i + 1].PlayerID > 0)//有玩家
            {
                // The chip settle machine is keyed by server seat, matching the index Rcv_Clearing
                // arms.
                DoChipMove((byte)(i + 1));
            }
        }
    }

    private void DoCardRecoverDisplay()
    {
        for (int i = 0; i < mMaxPlayerNum; i++)
        {
            if (mPlayerData[i + 1].PlayerID > 0)//有玩家
            {
                DoCardMove_CardRecover((byte)(i + 1));
            }
        }
        DoCardMove_CardRecover(0);
    }

    /// <summary>
    /// Stage 1 (from Rcv_Clearing) becomes a 1 s wait. Stage 2 then sends the chips to the player
    /// or the banker. Stage 3 waits mCardMoveTime, hides the chips and puts the stacks back at the
    /// start.
    /// </summary>
    private void DoChipMove(byte vPlayerIdx)
    {
        //籌碼移動
        if (mChipStage[vPlayerIdx] == 1)
        {
            mChipStage[vPlayerIdx] = 2;
            mChipMoveAct[vPlayerIdx] = 1f;
        }
        if (mChipStage[vPlayerIdx] == 2)
        {
            if (mChipMoveAct[vPlayerIdx] >= 0)
            {
                mChipMoveAct[vPlayerIdx] -= RealTick;
            }
            else
            {
                RealTick = Mathf.Abs(mChipMoveAct[vPlayerIdx]);
                mChipStage[vPlayerIdx] = 3;
                mChipMoveAct[vPlayerIdx] = mCardMoveTime;
                DoChipMove_Clearing(vPlayerIdx);
            }
        }
        if (mChipStage[vPlayerIdx] == 3)
        {
            if (mChipMoveAct[vPlayerIdx] >= 0)
            {
                mChipMoveAct[vPlayerIdx] -= RealTick;
            }
            else
            {
                byte rSeatIdx = mPlayerData[vPlayerIdx].GameSeatIdx;
                mChipStage[vPlayerIdx] = 0;
                mChipMoveAct[vPlayerIdx] = -11f;
                for (int j = 0; j < mMaxDeckNum; j++)
                {
                    for (int k = 0; k < mMaxBetChipNum; k++)
                    {
                        mPlayerCard[rSeatIdx].Card_MoveChip_Sprite[j][k].gameObject.SetActive(false);
                    }
                    mPlayerCard[rSeatIdx].Card_MoveChip[j].transform.localPosition = Const_BlackJack.POKER_BJ_CHIPMOVE_STARTPOS[rSeatIdx];
                }
            }
        }
    }

    private void DoChipMove_Clearing(byte vPlayerIdx)
    {
        byte rSeatIdx = mPlayerData[vPlayerIdx].GameSeatIdx;
        if (rSeatIdx == 0) return;

        // After a split each played hand settles on its own. A hand with any winnings returns its
        // chips to the player, so a push, where WinMoney equals BetMoney, also goes to the player.
        // A hand with none sends them to the banker.
        if (mCardData[vPlayerIdx].CommandKind == Const_BlackJack.BJCommandKind.BJCommandKind_Split) //special
        {
            for (int i = 0; i < mMaxDeckNum; i++)
            {
                if (mCardData[vPlayerIdx].Point[i] > 0)
                {
                    if (mCardData[vPlayerIdx].WinMoney[i] > 0 )
                    {
                        TweenPosition.Begin(mPlayerCard[rSeatIdx].Card_MoveChip[i], mCardMoveTime, Const_BlackJack.POKER_BJ_CHIPMOVE_PLAYERPOS[rSeatIdx]);
                    }
                    else
                    {
                        TweenPosition.Begin(mPlayerCard[rSeatIdx].Card_MoveChip[i], mCardMoveTime, Const_BlackJack.POKER_BJ_CHIPMOVE_BANKPOS[rSeatIdx]);
                    }
                }
            }
        }
        else
        {
            // Without a split both stacks move together: to the player if either hand has
            // winnings, otherwise to the banker.
            if (mCardData[vPlayerIdx].WinMoney[0] > 0 || mCardData[vPlayerIdx].WinMoney[1] > 0)
            {
                TweenPosition.Begin(mPlayerCard[rSeatIdx].Card_MoveChip[0], mCardMoveTime, Const_BlackJack.POKER_BJ_CHIPMOVE_PLAYERPOS[rSeatIdx]);
                TweenPosition.Begin(mPlayerCard[rSeatIdx].Card_MoveChip[1], mCardMoveTime, Const_BlackJack.POKER_BJ_CHIPMOVE_PLAYERPOS[rSeatIdx]);
            }
            else
            {
                TweenPosition.Begin(mPlayerCard[rSeatIdx].Card_MoveChip[0], mCardMoveTime, Const_BlackJack.POKER_BJ_CHIPMOVE_BANKPOS[rSeatIdx]);
                TweenPosition.Begin(mPlayerCard[rSeatIdx].Card_MoveChip[1], mCardMoveTime, Const_BlackJack.POKER_BJ_CHIPMOVE_BANKPOS[rSeatIdx]);
            }
        }
    }

    override protected void DoStageAction()
    {
        // The first early stage after entering the table hides the waiting screen and its dots and
        // resets the second counter.
        if ((byte)mBJStage < 3 && IsJustInto == true)
        {
            IsJustInto = false;
            //隱藏等待畫面
            mGameUI.FindChild("Panel_BlackJack/InfoContainer/Table/WaitBackground").SetActive(false);

            //隱藏等待點
            for (int i = 0; i < 3; i++)
            {
                StagePoint[i].SetActive(false);
            }

            CalcSecond = 0;
        }

        switch (mBJStage)
        {
            case Const_BlackJack.BJStage.BJActKind_ReadyGame://0  
                DoNewGame();
                break;
            case Const_BlackJack.BJStage.BJActKind_DealAll://1  
                SetBetUIActive(false);
                break;
            case Const_BlackJack.BJStage.BJActKind_Insure://2  
                // Insurance is offered only to a local player in the game whose own first two
                // cards are not blackjack, with a 5-second timer.
                if (CheckIsInGame() && mCardData[MineSeatIdx].CardType[0] != Const_BlackJack.BJCardType.BJCardType_BlackJack)
                {
                    mInsuranceMsgBox.SetActive(true);
                    StageTime = 5;
                    mTime_Sprite.spriteName = "BJ_numc_0" + ((int)StageTime).ToString();
                    mCalcBarTime = StageTime;
                }
                break;
            case Const_BlackJack.BJStage.BJActKind_Player_Open://6  
                mInsuranceMsgBox.SetActive(false);
                // When the open stage begins, insurance is over: the box closes and DoInsurance
                // shows each insurance deduction.
                DoInsurance();
                break;
            case Const_BlackJack.BJStage.BJActKind_Player_Hit://7
                // SetCommandButton starts the turn timer. All action markers are cleared, then the
                // one over the acting seat is shown.
                SetCommandButton();
                for (int i = 0; i < mMaxPlayerNum; i++)
                {
                    mPlayerInfo[i + 1].transform.Find("ActionEffect").gameObject.SetActive(false);
                }
                mPlayerInfo[mPlayerData[mNowActionSeatIdx].GameSeatIdx].transform.Find("ActionEffect").gameObject.SetActive(true);
                break;
            case Const_BlackJack.BJStage.BJActKind_Player_GiveUp://8   
                if (CheckCanAction())
                {
                    SetCommandUIActive(false);
                }
                for (int i = 0; i < mMaxPlayerNum; i++)
                {
                    mPlayerInfo[i + 1].transform.Find("ActionEffect").gameObject.SetActive(false);
                }
                break;
            case Const_BlackJack.BJStage.BJActKind_Banker_Open://13 
                // When the banker opens, each unsplit player's bet label shows the hand-1 bet plus
                // any insurance.
                for (int i = 0; i < mMaxPlayerNum; i++)
                {
                    if (mCardData[mPlayerData[i + 1].SeatIdx].CommandKind != Const_BlackJack.BJCommandKind.BJCommandKind_Split)
                    {
                        SetBetLabel(mPlayerData[i + 1].GameSeatIdx, mCardData[i + 1].BetMoney[0] + mCardData[i + 1].InsureMoney); //special
                    }
                }
                break;
            case Const_BlackJack.BJStage.BJActKind_Banker_Hit://14 
                break;
            case Const_BlackJack.BJStage.BJActKind_EndGame://18 
                // At the end of the game the achievement checks run only for a player who took
                // part in the round.
                if (CheckIsInGame())
                {
                    GameInfo.AchievementMgr.CheckReachAchievement(5);
                    GameInfo.AchievementMgr.CheckReachAchievement(1);
                }
                CheckNoBetTimes();
                break;
        }
    }

    private void DoPointOverAction()
    {
        // Turns off the command buttons when the local hand busts. Unsplit hands check hand 1;
        // split hands check only hand 2, and only while it is the hand being played.
        if (mCardData[MineSeatIdx].CommandKind != Const_BlackJack.BJCommandKind.BJCommandKind_Split)
        {
            if (mCardData[MineSeatIdx].Point[0] > 21)
            {
                SetCommandUIActive(false);
            }
        }
        else
        {
            if (mCardData[MineSeatIdx].NowActionDeck == 2 && mCardData[MineSeatIdx].Point[1] > 21)
            {
                SetCommandUIActive(false);
            }
        }
    }

    private void DoShowWinORLose()
    {
        byte[] nSuccessCount = new byte[2];
        // The banker and every seat holding cards in either hand enter stage 7, which starts the
        // card recovery sequence.
        mCardStage[0] = 7;
        for (int i = 0; i < mMaxPlayerNum; i++)
        {
            if (mCardData[i + 1].Cards[0][0] > 0 || mCardData[i + 1].Cards[1][0] > 0)
            {
                mCardStage[mPlayerData[i + 1].GameSeatIdx] = 7;
            }

            if (mPlayerData[i + 1].PlayerID > 0)//有玩家
            {
                // Results are skipped for a player who bought insurance when the banker has
                // blackjack.
                if (mCardData[0].CardType[0] != Const_BlackJack.BJCardType.BJCardType_BlackJack || mCardData[i + 1].IsInsure <= 0)
                {
                    for (int j = 0; j < mMaxDeckNum; j++)
                    {
                        nSuccessCount[j] = 0;
                        // Only played hands, with a non-zero point, are judged. WinMoney is
                        // compared with BetMoney: more is a win, less a loss, equal a push. For a
                        // bet of 100: 200 wins, 100 pushes, 0 loses.
                        if (mCardData[i + 1].Point[j] > 0)
                        {
                            // The win and loss art is drawn at 1.0 for the local player's unsplit
                            // hand, 0.7 for other players' unsplit hands and 0.4 for split hands,
                            // with the particle size matching.
                            float rEffectScale = 0.7f;
                            if (mCardData[i + 1].WinMoney[j] > mCardData[i + 1].BetMoney[j])
                            {
                                mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Win[j].SetActive(true);
                                if (i + 1 == MineSeatIdx) nSuccessCount[j] = 1;
                                if (mCardData[i + 1].CommandKind != Const_BlackJack.BJCommandKind.BJCommandKind_Split)
                                {
                                    if (i + 1 == MineSeatIdx) rEffectScale = 1f;
                                    mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Win[j].transform.Find("WIN").localScale = new Vector3(rEffectScale, rEffectScale, rEffectScale);
                                    mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Win[j].transform.Find("WIN/UIB_ef_01").GetComponent<ParticleSystem>().startSize = rEffectScale;
                                }
                                else
                                {
                                    mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Win[j].transform.Find("WIN").localScale = new Vector3(0.4f, 0.4f, 0.4f);
                                    mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Win[j].transform.Find("WIN/UIB_ef_01").GetComponent<ParticleSystem>().startSize = 0.4f;
                                }
                                
                                mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Win[j].GetComponent<Animation>().Play();
                                // Winnings are popped for every winning hand except blackjack,
                                // whose gain was already shown at the deal.
                                if (mCardData[i + 1].CardType[j] != Const_BlackJack.BJCardType.BJCardType_BlackJack) StartCoroutine(SetMoneyChangeEffect(mPlayerData[i + 1].GameSeatIdx, (byte)j, Const_Common.ColorCode[0] + "+" + mCardData[i + 1].WinMoney[j].ToString()));
                                
                            }
                            if (mCardData[i + 1].WinMoney[j] < mCardData[i + 1].BetMoney[j])
                            {
                                mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Lose[j].SetActive(true);
                                if (mCardData[i + 1].CommandKind != Const_BlackJack.BJCommandKind.BJCommandKind_Split)
                                {
                                    if (i + 1 == MineSeatIdx) rEffectScale = 1f;
                                    mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Lose[j].transform.Find("Lost").localScale = new Vector3(rEffectScale, rEffectScale, rEffectScale);
                                    mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Lose[j].transform.Find("Lost/UIB_ef_04").GetComponent<ParticleSystem>().startSize = rEffectScale;
                                }
                                else
                                {
                                    mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Lose[j].transform.Find("Lost").localScale = new Vector3(0.4f, 0.4f, 0.4f);
                                    mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Lose[j].transform.Find("Lost/UIB_ef_04").GetComponent<ParticleSystem>().startSize = 0.4f;
                                }

                                mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Lose[j].GetComponent<Animation>().Play();
                            }
                            if (mCardData[i + 1].WinMoney[j] == mCardData[i + 1].BetMoney[j])
                            {
                                mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Draw[j].SetActive(true);
                                if (i + 1 == MineSeatIdx) nSuccessCount[j] = 2;
                                if (mCardData[i + 1].CommandKind != Const_BlackJack.BJCommandKind.BJCommandKind_Split)
                                {
                                    mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Draw[j].transform.localScale = new Vector3(1f, 1f, 1f);
                                }
                                else
                                {
                                    mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Draw[j].transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                                }
                                
                                StartCoroutine(SetMoneyChangeEffect(mPlayerData[i + 1].GameSeatIdx, (byte)j, Const_Common.ColorCode[0] + "+" + mCardData[i + 1].WinMoney[j].ToString()));
                            }
                    
                        }

                    }

                    // The local result sound uses the per-hand codes: 0 lost or unplayed, 1 won, 2
                    // pushed. Any win plays the win sound, two zeros the lose sound, anything else
                    // the draw sound. A single-hand push [2,0] plays draw; a single-hand loss
                    // [0,0] plays lose.
                    if (i + 1 == MineSeatIdx)
                    {
                        if ((nSuccessCount[0] == 1 && nSuccessCount[1] == 1) || nSuccessCount[0] == 1 || nSuccessCount[1] == 1)
                        {
                            mAud_Win.Play();
                        }
                        else if (nSuccessCount[0] == 0 && nSuccessCount[1] == 0)
                        {
                            mAud_Lose.Play();
                        }
                        else
                        {
                            mAud_Draw.Play();
                        }
                    }
                }
            }
        }
    }

    //連勝顯示
    private void DoShowContinuousWin(byte vPlayerIdx)
    {
        byte rSeatIdx = mPlayerData[vPlayerIdx].GameSeatIdx;
        if (rSeatIdx == 0) return;

        // Result art is hidden before the streak badge is shown.
        for (int i = 0; i < mMaxDeckNum; i++)
        {
            mPlayerCard[rSeatIdx].Card_Win[i].SetActive(false);
            mPlayerCard[rSeatIdx].Card_Lose[i].SetActive(false);
            mPlayerCard[rSeatIdx].Card_Draw[i].SetActive(false);
        }

        // A streak of 10 or more uses the two-digit badge, for example 12 uses digit sprites "1"
        // and "2". 2 to 9 uses the one-digit badge, and 0 or 1 shows nothing.
        if (mCardData[vPlayerIdx].WinCount >= 10)
        {
            mPlayerCard[rSeatIdx].Card_WinCount.transform.Find("WIN").gameObject.SetActive(false);
            mPlayerCard[rSeatIdx].Card_WinCount.transform.Find("WIN10").gameObject.SetActive(true);
            mPlayerCard[rSeatIdx].Card_WinCount.transform.Find("WIN10/WIN/W").GetComponent<UISprite>().spriteName = ((byte)(mCardData[vPlayerIdx].WinCount / 10)).ToString();
            mPlayerCard[rSeatIdx].Card_WinCount.transform.Find("WIN10/WIN/I").GetComponent<UISprite>().spriteName = ((byte)(mCardData[vPlayerIdx].WinCount % 10)).ToString();
            mPlayerCard[rSeatIdx].Card_WinCount.SetActive(true);
        }
        else if (mCardData[vPlayerIdx].WinCount > 1)
        {
            mPlayerCard[rSeatIdx].Card_WinCount.transform.Find("WIN").gameObject.SetActive(true);
            mPlayerCard[rSeatIdx].Card_WinCount.transform.Find("WIN10").gameObject.SetActive(false);
            mPlayerCard[rSeatIdx].Card_WinCount.transform.Find("WIN/W").GetComponent<UISprite>().spriteName = mCardData[vPlayerIdx].WinCount.ToString();
            mPlayerCard[rSeatIdx].Card_WinCount.SetActive(true);
        }
    }

    private void DoCommand(byte vKind)
    {
        // The first confirmed command sets the seat's command as vKind + 1. This depends on the
        // order of BJCommandKind; later commands keep the first one.
        if (mCardData[MineSeatIdx].CommandKind == Const_BlackJack.BJCommandKind.BJCommandKind_None)
        {
            mCardData[MineSeatIdx].CommandKind = (Const_BlackJack.BJCommandKind)(vKind + 1);
        }

        switch (vKind)
        {
            case 0:
                Aud_Command.Play();
                break;//Hit
            case 1:
                break;//GiveUp
            case 2:
                Aud_Command.Play();
                break;//Split
            case 3:
                Aud_Command.Play();
                break;//Double
            default:
                break;
        }
    }

    private void DoSetBetData(int vBetMoney)
    {
        // Adds, and does not replace. DoCorrectionBetData passes the amount the server just
        // accepted.
        BetData.TotalMoney += vBetMoney;
    }

    override protected void DoChipBet(object vValue = null)
    {
        //不是下注階段
        if (mBJStage != Const_BlackJack.BJStage.BJActKind_BeginWager || CheckIsCanStartBet() == false) return;
        //籌碼不夠可投注
        if ((PlayerMoney - (BetData.TotalMoney + mTempBetData.TotalMoney + UI.CoinSelectInfo.SelectValue)) < 0)
        {
            if (BetData.TotalMoney == 0)//玩家沒錢進檯時的提示
            {
                NoMoneyAsk();
            }
            else
            {
                //You do not have enough credit.
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60093), "[FFFF00]", 1f);
            }
            return;
        }
        //檯局限分
        if (BetData.TotalMoney + mTempBetData.TotalMoney + UI.CoinSelectInfo.SelectValue > MaxBetMoney)
        {
            //Maximum Bet is 
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60109) + MaxBetMoney.ToString(), "[FFFF00]", 1f);
            return;
        }

        mTempBetData.TotalMoney += UI.CoinSelectInfo.SelectValue;

        //時間倒數0.3秒避免重複傳送
        if (SendBetDelayTime >= -10) return;
        Send_Bet(mTempBetData.TotalMoney);
    }

    override protected void DoContinueBet(object vValue = null)
    {
        // Runs after the server accepts Continue. It clears the current bet, then restores the
        // saved amount.
        DoClearBetData();

        SetContinueBet();

        if (BetData.TotalMoney == 0)
        {
            return;
        }

        // Continue is used once per round, so its button is disabled after a successful replay.
        mGameUI.FindChild(Const_BlackJack.BetContainer + mLanguage + "/Button_01").GetComponent<UIButton>().isEnabled = false;

        byte rGameSeatIdx = mPlayerData[MineSeatIdx].GameSeatIdx;

        for (int i = 0; i < mMaxDeckNum; i++)
        {
            mPlayerCard[rGameSeatIdx].Card_MoveChip[i].transform.localPosition = Const_BlackJack.POKER_BJ_CHIPMOVE_STARTPOS[rGameSeatIdx];
            // Chip stacks for both hands are rebuilt for the replayed amount, each falling 150
            // units from its start position.
            StartCoroutine(SetChipObj_BetData(mPlayerCard[rGameSeatIdx].Card_MoveChip_Sprite[i], BetData.TotalMoney, new Vector3(0,150),Vector3.zero, true, false, false));
        }

        mPlayerMoney_Label[rGameSeatIdx].text = (PlayerMoney - BetData.TotalMoney).ToString();
        SetBetLabel(rGameSeatIdx, BetData.TotalMoney);
        SetClearButton();

        HaveBet = true;
    }

    override protected void DoClearBetData(object vValue = null)
    {
        // Clears the confirmed bet, restores PlayerMoney from the server record, and hides the
        // local bet label and chip sprites. It does not touch pending clicks or the Continue
        // amount.
        ClearBetData();
        if (UI.BetContainer.activeSelf)
            SetContinueButton();

        byte rGameSeatIdx = mPlayerData[MineSeatIdx].GameSeatIdx;

        PlayerMoney = mPlayerData[MineSeatIdx].Money;

        mPlayerMoney_Label[rGameSeatIdx].text = PlayerMoney.ToString();

        mPlayerBet_Label[rGameSeatIdx].text = "";
        mPlayerBet_Label[rGameSeatIdx].gameObject.SetActive(false);

        //移除籌碼
        for (int i = 0; i < mMaxBetChipNum; i++)
        {
            for (int j = 0; j < mMaxDeckNum; j++)
            {
                mPlayerCard[rGameSeatIdx].Card_MoveChip_Sprite[j][i].gameObject.SetActive(false);
            }
        }
        SetClearButton();
    }

    override protected void DoSetBeforeBetData()
    {
        // Only a non-zero bet replaces the saved amount, so a round without a bet keeps the older
        // amount for Continue.
        if (BetData.TotalMoney > 0)
        {
            BeforeBetData.TotalMoney = BetData.TotalMoney;
        }
    }

    public override void DoChangeCoin(object vValue = null)
    {
        if (CheckCanChangeCoin() == false)
        {
            //Error msg changcoin fail
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60076), null));
            return;
        }

        Send_ChangeCoin();
    }

    public void DoInsurance()
    {
        // For each seat that bought insurance, the bet label drops back to the hand-1 bet, the
        // deduction is popped as a negative amount, and the stored insurance is zeroed so it is
        // shown once.
        for (int i = 0; i < mCardData.Length; i++)
        {
            if (mCardData[i].InsureMoney > 0)
            {
                SetBetLabel(mPlayerData[i].GameSeatIdx, mCardData[i].BetMoney[0]);
                StartCoroutine(SetMoneyChangeEffect(mPlayerData[i].GameSeatIdx, (byte)0, Const_Common.ColorCode[1] + (-mCardData[i].InsureMoney)));
                mCardData[i].InsureMoney = 0;
            }
        }
    }

    public override void DoInto(object vValue = null)
    {
        // Message layout: count, then per player: name (16-byte string), id (int), social id
        // (64-byte string), icon atlas byte, seat byte, money int and icon texture byte. The reads
        // must stay in this order to match the server.
        ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
        byte rCount = vMsg.ReadByte();
        for (int i = 0; i < rCount; i++)
        {
            string rName = vMsg.ReadString(16);
            int rID = vMsg.ReadInt();
            string rFBID = vMsg.ReadString(64);
            byte rHead = vMsg.ReadByte();//atlas
            byte rSeatIdx = vMsg.ReadByte();
            int rMoney = vMsg.ReadInt();
            byte rHeadID = vMsg.ReadByte();//texture
            mPlayerData[rSeatIdx].NickName = rName;
            mPlayerData[rSeatIdx].PlayerID = rID;
            mPlayerData[rSeatIdx].FBID = rFBID;
            mPlayerData[rSeatIdx].HeadID = rHead;
            mPlayerData[rSeatIdx].SeatIdx = rSeatIdx;
            mPlayerData[rSeatIdx].Money = rMoney;
            // The slot mapping needs MineSeatIdx to be set already, because the local seat goes to
            // slot 3 and the others rotate around it.
            SetGameSeatIdx(rSeatIdx);

            mPlayerMoney_Label[mPlayerData[rSeatIdx].GameSeatIdx].text = rMoney.ToString();

            // Other players get their name and a clickable icon loaded by picture id; the local
            // slot keeps its own widgets.
            if (rSeatIdx != MineSeatIdx) mPlayerInfo[mPlayerData[rSeatIdx].GameSeatIdx].transform.Find("Name").GetComponent<UILabel>().text = rName;

            mPlayerInfo[mPlayerData[rSeatIdx].GameSeatIdx].SetActive(true);

            //玩家Icon 
            if (rSeatIdx != MineSeatIdx)
            {
                OUISymbol nOUISymbol = mPlayerInfo[mPlayerData[rSeatIdx].GameSeatIdx].transform.Find("Icon").gameObject.GetComponent<OUISymbol>();
                nOUISymbol.Reset();
                nOUISymbol.UI = mGameUI;
                nOUISymbol.LoadHeadPicByPicID(rHeadID);

                nOUISymbol.OnUIClick(Button_PlayerIcon, rID);
            }

            //其他玩家資料     
            DoHideTableInfo(rSeatIdx);
        }

        //自己資料
        PlayerMoney = mPlayerData[MineSeatIdx].Money;

        mPlayerMoney_Label[mPlayerData[MineSeatIdx].GameSeatIdx].text = PlayerMoney.ToString();

        // Marks the entry as done. Until then Update and Rcv_GameStage do no work.
        IsIntoFinish = true;
    }

    private void DoRcvBet(ByteArrayBuffer vMsg)
    {
        // Each record carries a seat's total bet. The local seat only stores it, because its
        // display comes from Rcv_BetResult.
        byte rBetCount = vMsg.ReadByte();
        for (int i = 0; i < rBetCount; i++)
        {
            byte rSeatIdx = vMsg.ReadByte();
            int rBetMoney = vMsg.ReadInt();

            if (rSeatIdx != MineSeatIdx)
            {
                byte rGameSeatIdx = mPlayerData[rSeatIdx].GameSeatIdx;

                // A lower total means the bet was cleared. The chips are hidden, the old bet goes
                // back to the seat's money, and the stored bet becomes 0. The next check then
                // charges any new amount: stored 300, new 100 gives +300, then -100.
                if (rBetMoney < mCardData[rSeatIdx].BetMoney[0])
                {
                    for (int j = 0; j < mMaxDeckNum; j++)
                    {
                        for (int k = 0; k < mMaxBetChipNum; k++)
                        {
                            mPlayerCard[rGameSeatIdx].Card_MoveChip_Sprite[j][k].gameObject.SetActive(false);
                        }
                    }
                    mPlayerData[rSeatIdx].Money = mPlayerData[rSeatIdx].Money + mCardData[rSeatIdx].BetMoney[0];
                    mCardData[rSeatIdx].BetMoney[0] = 0;
                    SetBetLabel(rGameSeatIdx, mCardData[rSeatIdx].BetMoney[0]);
                }
                // A higher total rebuilds both chip stacks and deducts only the difference. Stored
                // 100, new 300 takes 200 from the money.
                if (rBetMoney > mCardData[rSeatIdx].BetMoney[0])
                {
                    for (int j = 0; j < mMaxDeckNum; j++)
                    {
                        mPlayerCard[rGameSeatIdx].Card_MoveChip[j].transform.localPosition = Const_BlackJack.POKER_BJ_CHIPMOVE_STARTPOS[rGameSeatIdx];
                        StartCoroutine(SetChipObj_ChipClick(mPlayerCard[rGameSeatIdx].Card_MoveChip_Sprite[j], rBetMoney, new Vector3(0, 150), Vector3.zero, false, false, false));
                    }
                    SetBetLabel(rGameSeatIdx, rBetMoney);
                    mPlayerData[rSeatIdx].Money = mPlayerData[rSeatIdx].Money - (rBetMoney - mCardData[rSeatIdx].BetMoney[0]);
                }

                mPlayerMoney_Label[rGameSeatIdx].text = mPlayerData[rSeatIdx].Money.ToString();
            }

            mCardData[rSeatIdx].BetMoney[0] = rBetMoney;
        }
    }

    private void DoRcvInsure(ByteArrayBuffer vMsg)
    {
        // Seat (byte) and insurance cost (int). The cost is always taken from the seat's money,
        // and PlayerMoney is refreshed from the local record in case the seat is local.
        byte rSeatIdx = vMsg.ReadByte();
        int rMoney = vMsg.ReadInt();

        mPlayerData[rSeatIdx].Money -= rMoney;
        mPlayerMoney_Label[mPlayerData[rSeatIdx].GameSeatIdx].text = mPlayerData[rSeatIdx].Money.ToString();
        //for self
        PlayerMoney = mPlayerData[MineSeatIdx].Money;

        if(rMoney > 0)mCardData[rSeatIdx].InsureMoney = rMoney;
    }

    private void DoRcvPlayerOpen(ByteArrayBuffer vMsg)
    {
        // Seat, 1-based hand, then the second card. The texture is applied to hand 1's second
        // slot, and the seat becomes the current actor.
        byte rSeatIdx = vMsg.ReadByte();
        byte rDeckIdx = vMsg.ReadByte();

        mCardData[rSeatIdx].Cards[rDeckIdx - 1][1] = vMsg.ReadByte();

        mCardData[rSeatIdx].CardNum[rDeckIdx - 1] = 2;
        mCardData[rSeatIdx].NowActionDeck = rDeckIdx;
        mNowActionSeatIdx = rSeatIdx;
        SetPokeCard(rSeatIdx, 0, 1, mCardData[rSeatIdx].Cards[rDeckIdx - 1][1]);
        // The action marker is centred over the seat; split and stand messages shift it sideways.
        mPlayerInfo[mPlayerData[rSeatIdx].GameSeatIdx].transform.Find("ActionEffect").transform.localPosition = new Vector3(0f, 60f, 0f);
        CalcCardPoint(rSeatIdx);
    }

    private void DoRcvPlayerHit(ByteArrayBuffer vMsg)
    {
        byte rSeatIdx = vMsg.ReadByte();
        byte rDeckIdx = vMsg.ReadByte();
        byte rCardIdx = vMsg.ReadByte();

        // The new card goes into the slot after the last one and the count grows by 1. With 2
        // cards, the card is stored at index 2 and the count becomes 3.
        byte rCardNoIdx = mCardData[rSeatIdx].CardNum[rDeckIdx - 1];

        mCardData[rSeatIdx].NowActionDeck = rDeckIdx;
        rDeckIdx--;

        mCardData[rSeatIdx].Cards[rDeckIdx][rCardNoIdx] = rCardIdx;
        mCardData[rSeatIdx].CardNum[rDeckIdx]++;

        // Unsplit hands animate through stages 5–6, split hands through 15–16.
        if (mCardData[rSeatIdx].CommandKind != Const_BlackJack.BJCommandKind.BJCommandKind_Split)
        {
            mCardStage[mPlayerData[rSeatIdx].GameSeatIdx] = 5;
        }
        else
        {
            mCardStage[mPlayerData[rSeatIdx].GameSeatIdx] = 15;
        }
        // The first hit sets the command to Hit, which later disables Split and Double.
        if (mCardData[rSeatIdx].CommandKind == Const_BlackJack.BJCommandKind.BJCommandKind_None)
        {
            mCardData[rSeatIdx].CommandKind = Const_BlackJack.BJCommandKind.BJCommandKind_Hit;
        }
            
        SetPokeCard(rSeatIdx, rDeckIdx, rCardNoIdx, rCardIdx);
    }

    private void DoRcvPlayerGiveUp(ByteArrayBuffer vMsg)
    {
        byte rSeatIdx = vMsg.ReadByte();
        byte rDeckIdx = vMsg.ReadByte();
        // Runs one step of the seat's hit animation. It does something only if that seat is in
        // stage 5/6 or 15/16.
        if (mCardData[rSeatIdx].CommandKind != Const_BlackJack.BJCommandKind.BJCommandKind_Split)
        {
            DoCardMove_NotSplitHit(rSeatIdx);
        }
        else
        {
            DoCardMove_SplitHit(rSeatIdx);
            // For a split seat the marker moves to x = 40, over the second hand.
            mPlayerInfo[mPlayerData[rSeatIdx].GameSeatIdx].transform.Find("ActionEffect").gameObject.transform.localPosition = new Vector3(40f, 60f, 0f);
        }
        // A soft "hard/soft" label on the hand just finished is replaced by its single stored
        // (soft) point.
        if (mCardData[rSeatIdx].CardType[(mCardData[rSeatIdx].NowActionDeck) - 1] == Const_BlackJack.BJCardType.BJCardType_Point)
        {
            mPlayerCard[mPlayerData[rSeatIdx].GameSeatIdx].Card_Point[(mCardData[rSeatIdx].NowActionDeck) - 1].text = mCardData[rSeatIdx].Point[(mCardData[rSeatIdx].NowActionDeck) - 1].ToString();
        }

        // The message's hand number becomes the seat's current hand, 1-based.
        mCardData[rSeatIdx].NowActionDeck = rDeckIdx;
    }

    private void DoRcvBankerOpen(ByteArrayBuffer vMsg)
    {
        // The hole card is only stored here. It is textured and scored when the banner logic
        // reveals it.
        mCardData[0].Cards[0][1] = vMsg.ReadByte();

        mCardData[0].CardNum[0] = 2;
    }

    private void DoRcvBankerHit(ByteArrayBuffer vMsg)
    {
        byte rCard = vMsg.ReadByte();
        // The banker's new card goes after its last one, and stage 5 animates it through
        // DoCardMove_NotSplitHit(0).
        byte rCardNoIdx = mCardData[0].CardNum[0];

        mCardData[0].Cards[0][rCardNoIdx] = rCard;
        mCardData[0].CardNum[0]++;
        mCardStage[0] = 5;

        SetPokeCard(0, 0, rCardNoIdx, rCard);
    }

    private void DoRcvSplit(ByteArrayBuffer vMsg)
    {
        // Layout: seat, current hand (1-based), 2×5 card bytes, new money (int), second bet (int),
        // then one winnings int per hand. The winnings are read inside the display loop below.
        byte rSeatIdx = vMsg.ReadByte();
        byte rDeckIdx = vMsg.ReadByte();
        int rWinMoney = 0;

        for (int i = 0; i < mMaxDeckNum; i++)
        {
            for (int j = 0; j < mMaxCardNum; j++)
            {
                mCardData[rSeatIdx].Cards[i][j] = vMsg.ReadByte();
            }

            // Both hands start with two cards and no type. Stage 11 rescores them as it deals.
            mCardData[rSeatIdx].CardNum[i] = 2;
            mCardData[rSeatIdx].CardType[i] = Const_BlackJack.BJCardType.BJCardType_None;
        }

        mPlayerData[rSeatIdx].Money = vMsg.ReadInt();
        mCardData[rSeatIdx].BetMoney[1] = vMsg.ReadInt();
        mPlayerMoney_Label[mPlayerData[rSeatIdx].GameSeatIdx].text = mPlayerData[rSeatIdx].Money.ToString();

        SetChipSeparate(mPlayerData[rSeatIdx].GameSeatIdx);
        for (int i = 0; i < mMaxDeckNum; i++) //special
        {
            mPlayerCard[mPlayerData[rSeatIdx].GameSeatIdx].Card_Bet_Split[i].gameObject.SetActive(true);
            // Split bet labels switch to thousands from 100,000: 99,000 shows in full and 250,000
            // shows "250K".
            if (mCardData[rSeatIdx].BetMoney[i] / 1000 < 100)
            {
                mPlayerCard[mPlayerData[rSeatIdx].GameSeatIdx].Card_Bet_Split[i].text = mCardData[rSeatIdx].BetMoney[i].ToString();
            }
            else
            {
                mPlayerCard[mPlayerData[rSeatIdx].GameSeatIdx].Card_Bet_Split[i].text = (mCardData[rSeatIdx].BetMoney[i] / 1000).ToString() +"K";
            }
            rWinMoney = vMsg.ReadInt();
            if (rWinMoney > 0) StartCoroutine(SetMoneyChangeEffect(mPlayerData[rSeatIdx].GameSeatIdx, (byte)i, Const_Common.ColorCode[0] + "+" + rWinMoney));
        }

        mPlayerBet_Label[mPlayerData[rSeatIdx].GameSeatIdx].gameObject.SetActive(false);

        mCardData[rSeatIdx].NowActionDeck = rDeckIdx;
        mCardData[rSeatIdx].CommandKind = Const_BlackJack.BJCommandKind.BJCommandKind_Split;
        mNowActionSeatIdx = rSeatIdx;
        mCardStage[mPlayerData[rSeatIdx].GameSeatIdx] = 11;
        // The marker x is -40 + (hand - 1)·80, so hand 1 is at -40 and hand 2 at 40.
        mPlayerInfo[mPlayerData[mNowActionSeatIdx].GameSeatIdx].transform.Find("ActionEffect").gameObject.transform.localPosition = new Vector3((-40 + (rDeckIdx - 1) * 80), 60f, 0f);

        //special:first card is ace, update the point on the label
        for (int i = 0; i < mMaxDeckNum; i++)
        {
            if (mCardData[rSeatIdx].Cards[i][0] % 13 == 1)
            {
                mPlayerCard[mPlayerData[rSeatIdx].GameSeatIdx].Card_Point[i].text = mCardData[rSeatIdx].Point[i].ToString();
            }
        }
    }

    private void DoRcvDoubleBet(ByteArrayBuffer vMsg)
    {
        // Seat, then 1-based hand. The money label first shows money minus the old bet for that
        // hand, before the new bet is read.
        byte rSeatIdx = vMsg.ReadByte();
        byte rDeckIdx = vMsg.ReadByte();

        //for special
        mPlayerMoney_Label[mPlayerData[rSeatIdx].GameSeatIdx].text = (mPlayerData[rSeatIdx].Money - mCardData[rSeatIdx].BetMoney[rDeckIdx - 1]).ToString();

        // The new, doubled bet and the single extra card are read. The hand is fixed at three
        // cards and animated through stage 5.
        mCardData[rSeatIdx].BetMoney[rDeckIdx - 1] = vMsg.ReadInt();
        mCardData[rSeatIdx].Cards[rDeckIdx - 1][2] = vMsg.ReadByte();
        mCardData[rSeatIdx].CardNum[rDeckIdx - 1] = 3;
        mCardData[rSeatIdx].NowActionDeck = rDeckIdx;
        mCardData[rSeatIdx].CommandKind = Const_BlackJack.BJCommandKind.BJCommandKind_Double;
        mNowActionSeatIdx = rSeatIdx;
        mCardStage[mPlayerData[rSeatIdx].GameSeatIdx] = 5;
        SetPokeCard(rSeatIdx, (byte)(rDeckIdx - 1), 2, mCardData[rSeatIdx].Cards[rDeckIdx - 1][2]);
        SetBetLabel(mPlayerData[rSeatIdx].GameSeatIdx, mCardData[rSeatIdx].BetMoney[rDeckIdx - 1]);
        SetChipSeparate(mPlayerData[rSeatIdx].GameSeatIdx);
    }

    private void Button_Command_Click(System.Object vObject)
    {
        // Ignores clicks while a command is in flight. The flag clears only when the next turn
        // shows the buttons again.
        if (mIsCommanding) return;
        byte rCommandIdx = (byte)vObject;

        mIsCommanding = true;

        switch (rCommandIdx)
        {
            case 1://SPLIT
                Send_Split();
                break;
            case 2://DOUBLE
                Send_Double();
                break;
            case 3://GIVE UP HIT
                Send_GiveUpHitCard();
                break;
            case 4://HIT
                Send_HitCard();
                break;
            default:
                break;
        }
    }

    private void Button_DoBuyInsure(System.Object vObject)
    {
        // Insurance costs half the hand-1 bet, using integer division: a 100 bet needs 50 in hand.
        // The timer and the box close whether or not the request was sent.
        if (PlayerMoney < (mCardData[MineSeatIdx].BetMoney[0] / 2)) {
            //You do not have enough credit.
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60093), "[FFFFFF]", 1f);
        }
        else
        {
            Send_Insure(1);
        }

        StageTime = -11f;
        mTime_Sprite.spriteName = "";
        mTime_Tex.fillAmount = 0;

        mInsuranceMsgBox.SetActive(false);
        mAud_GiveUp_or_Insure.Play();
    }

    /// <summary>
    /// Declining only closes the box and stops the timer; no message is sent to the server.
    /// </summary>
    private void Button_DoNoInsure(System.Object vObject)
    {
        StageTime = -11f;
        mTime_Sprite.spriteName = "";
        mTime_Tex.fillAmount = 0;

        mInsuranceMsgBox.SetActive(false);
        mAud_GiveUp_or_Insure.Play();
    }

    //*******************************************************************
    // Data
    //*******************************************************************
    //--------------------------------------
    // Send Data
    //--------------------------------------
    override protected void Send_Bet(System.Object iObject = null)
    {
        ByteArrayBuffer rMsg = new ByteArrayBuffer();
        int rBet = (int)iObject;

        // Starts the 0.3 s delay that batches further clicks. Layout: table, seat, amount. The
        // pending total is zeroed because it has just been sent.
        SendBetDelayTime = 0.3f;
        rMsg.WriteByte(TableID);
        rMsg.WriteByte(MineSeatIdx);
        rMsg.WriteInt(rBet);

        GameInfo.NetMgr.SendMessage((byte)Const_BlackJack.ProtocolKind.BJProtocolKind_Table, (byte)Const_BlackJack.TableAction.BJSendAction_Bet, rMsg);

        mTempBetData.TotalMoney = 0;
    }

    override protected void Send_ClearBet()
    {
        ByteArrayBuffer rMsg = new ByteArrayBuffer();

        // Layout: seat first, then table. This is the reverse of Send_Bet's order, and each action
        // must keep its own order.
        rMsg.WriteByte(MineSeatIdx);
        rMsg.WriteByte(TableID);

        GameInfo.NetMgr.SendMessage((byte)Const_BlackJack.ProtocolKind.BJProtocolKind_Table, (byte)Const_BlackJack.TableAction.BJSendAction_ClearBet, rMsg);
    }

    override protected void Send_ContinueBet()
    {
        ByteArrayBuffer rMsg = new ByteArrayBuffer();

        rMsg.WriteByte(MineSeatIdx);
        rMsg.WriteByte(TableID);

        GameInfo.NetMgr.SendMessage((byte)Const_BlackJack.ProtocolKind.BJProtocolKind_Table, (byte)Const_BlackJack.TableAction.BJSendAction_ContinueBet, rMsg);
    }

    private void Send_Insure(byte vKind)
    {
        ByteArrayBuffer rMsg = new ByteArrayBuffer();

        rMsg.WriteByte(MineSeatIdx);
        rMsg.WriteByte(TableID);
        // vKind is sent as the third byte. Button_DoBuyInsure passes 1.
        rMsg.WriteByte(vKind);

        GameInfo.NetMgr.SendMessage((byte)Const_BlackJack.ProtocolKind.BJProtocolKind_Table, (byte)Const_BlackJack.TableAction.BJSendAction_Insure, rMsg);
    }

    private void Send_Split()
    {
        ByteArrayBuffer rMsg = new ByteArrayBuffer();

        rMsg.WriteByte(MineSeatIdx);
        rMsg.WriteByte(TableID);
        rMsg.WriteByte(1);//seatidx
        // All turn choices go out as an Open action and differ by the last byte: 0 stand, 1 hit, 2
        // double, 3 split.
        rMsg.WriteByte(3);//kind

        GameInfo.NetMgr.SendMessage((byte)Const_BlackJack.ProtocolKind.BJProtocolKind_Table, (byte)Const_BlackJack.TableAction.BJSendAction_Open, rMsg);
    }

    private void Send_Double()
    {
        ByteArrayBuffer rMsg = new ByteArrayBuffer();

        rMsg.WriteByte(MineSeatIdx);
        rMsg.WriteByte(TableID);
        rMsg.WriteByte(1);//seatidx
        rMsg.WriteByte(2);//kind

        GameInfo.NetMgr.SendMessage((byte)Const_BlackJack.ProtocolKind.BJProtocolKind_Table, (byte)Const_BlackJack.TableAction.BJSendAction_Open, rMsg);
    }

    private void Send_HitCard()
    {
        ByteArrayBuffer rMsg = new ByteArrayBuffer();

        rMsg.WriteByte(MineSeatIdx);
        rMsg.WriteByte(TableID);
        // Hit and stand name the hand being played, which is 1-based.
        rMsg.WriteByte(mCardData[MineSeatIdx].NowActionDeck);
        rMsg.WriteByte(1);//kind

        GameInfo.NetMgr.SendMessage((byte)Const_BlackJack.ProtocolKind.BJProtocolKind_Table, (byte)Const_BlackJack.TableAction.BJSendAction_Open, rMsg);
    }

    private void Send_GiveUpHitCard()
    {
        ByteArrayBuffer rMsg = new ByteArrayBuffer();

        rMsg.WriteByte(MineSeatIdx);
        rMsg.WriteByte(TableID);
        rMsg.WriteByte(mCardData[MineSeatIdx].NowActionDeck);
        rMsg.WriteByte(0);//kind

        GameInfo.NetMgr.SendMessage((byte)Const_BlackJack.ProtocolKind.BJProtocolKind_Table, (byte)Const_BlackJack.TableAction.BJSendAction_Open, rMsg);
    }

    override protected void Send_Quit()
    {
        ByteArrayBuffer rMsg = new ByteArrayBuffer();

        rMsg.WriteByte(MineSeatIdx);
        rMsg.WriteByte(TableID);

        GameInfo.NetMgr.SendMessage((byte)Const_BlackJack.ProtocolKind.BJProtocolKind_Table, (byte)Const_BlackJack.TableAction.BJSendAction_QuitTable, rMsg);
    }

    public override void Send_ChangeCoin()
    {
        ByteArrayBuffer rMsg = new ByteArrayBuffer();

        rMsg.WriteByte(MineSeatIdx);
        rMsg.WriteByte(TableID);

        GameInfo.NetMgr.SendMessage((byte)Const_BlackJack.ProtocolKind.BJProtocolKind_Table, (byte)Const_BlackJack.TableAction.BJSendAction_ChangeCoin, rMsg);
    }

    //--------------------------------------
    // Rcv Data
    //--------------------------------------
    public override void Rcv_OtherPlayer(ByteArrayBuffer vMsg)
    {
        // Same record layout as one entry of DoInto.
        string rName = vMsg.ReadString(16);
        int rID = vMsg.ReadInt();
        string rFBID = vMsg.ReadString(64);
        byte rHead = vMsg.ReadByte();
        byte rSeatIdx = vMsg.ReadByte();
        int rMoney = vMsg.ReadInt();
        byte rHeadID = vMsg.ReadByte();
        mPlayerData[rSeatIdx].NickName = rName;
        mPlayerData[rSeatIdx].PlayerID = rID;
        mPlayerData[rSeatIdx].FBID = rFBID;
        mPlayerData[rSeatIdx].HeadID = rHead;
        mPlayerData[rSeatIdx].SeatIdx = rSeatIdx;
        mPlayerData[rSeatIdx].Money = rMoney;
        SetGameSeatIdx(rSeatIdx);
        // Unlike DoInto, the name is set even for the local seat.
        mPlayerInfo[mPlayerData[rSeatIdx].GameSeatIdx].transform.Find("Name").GetComponent<UILabel>().text = rName;
        mPlayerInfo[mPlayerData[rSeatIdx].GameSeatIdx].SetActive(true);
        mPlayerMoney_Label[mPlayerData[rSeatIdx].GameSeatIdx].text = rMoney.ToString();

        //玩家Icon
        if (rSeatIdx != MineSeatIdx)
        {
            OUISymbol nOUISymbol = mPlayerInfo[mPlayerData[rSeatIdx].GameSeatIdx].transform.Find("Icon").gameObject.GetComponent<OUISymbol>();
            nOUISymbol.Reset();
            nOUISymbol.UI = mGameUI;
            nOUISymbol.LoadHeadPicByPicID(rHeadID);

            nOUISymbol.OnUIClick(Button_PlayerIcon, rID);
        }

        // The seat's table state is cleared before it takes part in a round.
        DoHideTableInfo(rSeatIdx);
    }

    public void Rcv_GameStage(ByteArrayBuffer vMsg)
    {
        // Stage messages are ignored until DoInto has finished.
        if (CheckIsIntoFinish() == false) return;

        Const_BlackJack.BJStage nOldBJStage = mBJStage;
        mBJStage = (Const_BlackJack.BJStage)vMsg.ReadByte();
        
        // The coroutine runs up to its first yield before DoStageAction, so its StageTime = -11
        // reset comes first. The timers DoStageAction starts for insurance or a turn are therefore
        // not cancelled.
        StartCoroutine(SetStageWord_Effect(nOldBJStage));
        DoStageAction();
    }

    public override void Rcv_BetResult(ByteArrayBuffer vMsg)
    {
        byte rError = vMsg.ReadByte();

        // Error code 3 appends the table's maximum bet to its message.
        if (rError > 0)
        {
            if (rError == 3)
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_BlackJack.ErrMsg[rError]) + MaxBetMoney, "[FFFF00]", 1f);
            }
            else GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_BlackJack.ErrMsg[rError]), "[FFFF00]", 1f);
        }
        else
        {
            int rMoney = vMsg.ReadInt();

            // On success the amount the server accepted is added to the confirmed bet and redrawn.
            DoCorrectionBetData(rMoney);

            HaveBet = true;

        }
    }

    public void Rcv_Insurance(ByteArrayBuffer vMsg)
    {
        // The result byte is read and not used.
        vMsg.ReadByte();
    }

    public void Rcv_Command(ByteArrayBuffer vMsg)
    {
        byte rError = vMsg.ReadByte();
        // A command takes effect only when the server returns no error.
        if (rError == 0)
        {
            byte rKind = vMsg.ReadByte();
            DoCommand(rKind);
        }
    }

    public void Rcv_CardData(ByteArrayBuffer vMsg)
    {
        // The banker's first card is stored and textured. The second slot is textured from
        // whatever is stored there; the real hole card arrives with DoRcvBankerOpen.
        mCardData[0].Cards[0][0] = vMsg.ReadByte();
        SetPokeCard(0, 0, 0, mCardData[0].Cards[0][0]);
        SetPokeCard(0, 0, 1, mCardData[0].Cards[0][1]);

        byte rPlayerNum = vMsg.ReadByte();
        int rMoney = 0;
        for (int i = 0; i < rPlayerNum; i++)
        {
            // Per player: seat, bet, money after the deal, then two cards. A 0 second card means
            // only one card was dealt.
            byte rSeatIdx = vMsg.ReadByte();
            int rBetMoney = vMsg.ReadInt();
            rMoney = vMsg.ReadInt();

            for (int j = 0; j < 2; j++)
            {
                mCardData[rSeatIdx].Cards[0][j] = vMsg.ReadByte();
            }

            if (mCardData[rSeatIdx].Cards[0][1] == 0)
            {
                mCardData[rSeatIdx].CardNum[0] = 1;
            }
            else
            {
                mCardData[rSeatIdx].CardNum[0] = 2;
            }

            // Chip stacks are rebuilt only when the reported bet differs from the stored one.
            if (mCardData[rSeatIdx].BetMoney[0] != rBetMoney)
            {
                mCardData[rSeatIdx].BetMoney[0] = rBetMoney;
                for (int j = 0; j < mMaxDeckNum; j++)
                {
                    mPlayerCard[mPlayerData[rSeatIdx].GameSeatIdx].Card_MoveChip[j].transform.localPosition = Const_BlackJack.POKER_BJ_CHIPMOVE_STARTPOS[mPlayerData[rSeatIdx].GameSeatIdx];
                    StartCoroutine(SetChipObj_BetData(mPlayerCard[mPlayerData[rSeatIdx].GameSeatIdx].Card_MoveChip_Sprite[j], mCardData[rSeatIdx].BetMoney[0], new Vector3(0, 150), Vector3.zero, false, false, false));
                }
            }
            // The money before the deal is saved so the blackjack popup in DoCardMove_Deal can
            // show the difference.
            mCardData[rSeatIdx].BeforeMoney = mPlayerData[rSeatIdx].Money;
            mPlayerData[rSeatIdx].Money = rMoney;
            mPlayerMoney_Label[mPlayerData[rSeatIdx].GameSeatIdx].text = mPlayerData[rSeatIdx].Money.ToString();
            SetBetLabel(mPlayerData[rSeatIdx].GameSeatIdx, mCardData[rSeatIdx].BetMoney[0]);
            SetPokeCard(rSeatIdx, 0, 0, mCardData[rSeatIdx].Cards[0][0]);
            SetPokeCard(rSeatIdx, 0, 1, mCardData[rSeatIdx].Cards[0][1]);
        }

        PlayerMoney = mPlayerData[MineSeatIdx].Money;
        // PlayerMoney is refreshed before DoSetDeal, which may clear the local bet display.
        DoSetDeal();
    }

    public override void Rcv_PlayerLeave(ByteArrayBuffer vMsg)
    {
        byte rIndex = vMsg.ReadByte();
        // The leave message carries a server seat. ClearPlayerData hides that seat's slot and
        // resets its record.
        ClearPlayerData(rIndex);
    }

    public void Rcv_ActionOfPlayer(ByteArrayBuffer vMsg)
    {
        byte rActionKind = vMsg.ReadByte();

        switch (rActionKind)
        {
            case (byte)Const_BlackJack.ABCKind.BJActionKind_Bet:
                DoRcvBet(vMsg);
                break;
            case (byte)Const_BlackJack.ABCKind.BJActionKind_Insurance:
                DoRcvInsure(vMsg);
                break;
            case (byte)Const_BlackJack.ABCKind.BJActionKind_Player_Open:
                DoRcvPlayerOpen(vMsg);
                break;
            case (byte)Const_BlackJack.ABCKind.BJActionKind_Player_Hit:
                DoRcvPlayerHit(vMsg);
                break;
            case (byte)Const_BlackJack.ABCKind.BJActionKind_Player_GiveUp:
                DoRcvPlayerGiveUp(vMsg);
                break;
            case (byte)Const_BlackJack.ABCKind.BJActionKind_Banker_Open:
                DoRcvBankerOpen(vMsg);
                break;
            case (byte)Const_BlackJack.ABCKind.BJActionKind_Banker_Hit:
                DoRcvBankerHit(vMsg);
                break;
            case (byte)Const_BlackJack.ABCKind.BJActionKind_Split:
                DoRcvSplit(vMsg);
                break;
            case (byte)Const_BlackJack.ABCKind.BJActionKind_Double:
                DoRcvDoubleBet(vMsg);
                break;
            case (byte)Const_BlackJack.ABCKind.BJActionKind_ClearBet:
                //清除下注後的金額
                DoSetCoinData(vMsg);
                break;
            default:
                break;
        }
    }

    public override void Rcv_Clearing(ByteArrayBuffer vMsg)
    {
        // Per seat: insurance flag, money, winnings for each hand and win streak. Each seat's chip
        // settle animation is armed.
        byte rPlayerCount = vMsg.ReadByte();
        for (int i = 0; i < rPlayerCount; i++)
        {
            byte rSeatIdx = vMsg.ReadByte();
            mCardData[rSeatIdx].IsInsure = vMsg.ReadByte();
            mPlayerData[rSeatIdx].Money = vMsg.ReadInt();
            for (int j = 0; j < mMaxDeckNum; j++)
            {
                mCardData[rSeatIdx].WinMoney[j] = vMsg.ReadInt();
            }
            mCardData[rSeatIdx].WinCount = vMsg.ReadByte();
            mChipStage[rSeatIdx] = 1;
            if (mPlayerData[rSeatIdx].GameSeatIdx != 0)
            {
                mPlayerMoney_Label[mPlayerData[rSeatIdx].GameSeatIdx].text = mPlayerData[rSeatIdx].Money.ToString();
            }
        }

        // Result art is shown once every seat's data is in. Fireworks and coins play if either
        // local hand won more than its bet.
        DoShowWinORLose();
        if (mCardData[MineSeatIdx].WinMoney[0] > mCardData[MineSeatIdx].BetMoney[0] || mCardData[MineSeatIdx].WinMoney[1] > mCardData[MineSeatIdx].BetMoney[1])
        {
            StartCoroutine(Load_Effect("Effect_Fireworks", 2f));
            StartCoroutine(Load_Effect("Effect_Coin", 2f));
        }
    }

    public void Rcv_MineCardData(ByteArrayBuffer vMsg)
    {
        // The local player's two cards arrive here and are textured at once.
        mCardData[MineSeatIdx].Cards[0][0] = vMsg.ReadByte();
        mCardData[MineSeatIdx].Cards[0][1] = vMsg.ReadByte();
        mCardData[MineSeatIdx].CardNum[0] = 2;
        SetPokeCard(MineSeatIdx, 0, 0, mCardData[MineSeatIdx].Cards[0][0]);
        SetPokeCard(MineSeatIdx, 0, 1, mCardData[MineSeatIdx].Cards[0][1]);

        //自己首次遊玩
        if (IsPlayedGame == false)
        {
            IsPlayedGame = true;
        }
    }

    //--------------------------------------
    // 熱鍵
    //--------------------------------------
    public void Rcv_ClearBet(ByteArrayBuffer vMsg)
    {
        byte rError = vMsg.ReadByte();
        if (rError > 0)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_BlackJack.ErrMsg[rError]), "[FFFF00]", 1f);
        }
        else
        {
            // On success the local bet is cleared.
            DoClearBetData();
        }
    }

    public void Rcv_ContinueBet(ByteArrayBuffer vMsg)
    {
        byte rError = vMsg.ReadByte();

        if (rError > 0)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_BlackJack.ErrMsg[rError]), "[FFFF00]", 1f);
        }
        else
        {
            // On success the previous bet is replayed.
            DoContinueBet();
        }
    }

    public void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
    {
        byte rError = vMsg.ReadByte();
        int rRetMoney = vMsg.ReadInt();
        Debug.Log(rRetMoney);

        if (rError > 0)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_BlackJack.ErrMsg[rError]), "[FFFF00]", 1f);
        }
        else
        {
            byte rGameSeatIdx = mPlayerData[MineSeatIdx].GameSeatIdx;

            // On success both PlayerMoney and the local record take the returned amount, and the
            // waiting UI is closed.
            PlayerMoney = rRetMoney;

            mPlayerData[MineSeatIdx].Money = rRetMoney;
            mPlayerMoney_Label[rGameSeatIdx].text = mPlayerData[MineSeatIdx].Money.ToString();
            GameInfo.UIMgr.CloseUI(eUI.WaitMatchingTable);
        }
    }

    protected override void Free()
    {
        // Clearing IsIntoFinish first stops stage handling before the references are released.
        IsIntoFinish = false;

        for (int i = 0; i < mMaxPlayerNum + 1; i++)
        {
            mCardData[i] = null;
            mPlayerData[i] = null;
            mPlayerMoney_Label[i] = null;
            mPlayerBet_Label[i] = null;
        }
        mCardData = null;
        mPlayerData = null;
        mPlayerMoney_Label = null;
        mPlayerBet_Label = null;


        for (int i = 0; i < mPokeCard_Tex.Length; i++)
        {
            mPokeCard_Tex[i] = null;
        }
        mPokeCard_Tex = null;

        // The player info objects are destroyed, not just released.
        for (int i = 0; i < mPlayerInfo.Length; i++)
        {
            GameObject.Destroy(mPlayerInfo[i]);
            mPlayerInfo[i] = null;
        }
        mPlayerInfo = null;

        //pokeCard
        for (int i = 0; i < mPlayerCard.Length; i++)
        {
            // Card slots for hand 0 are released over 11 entries, the banker's count, and hand 1
            // over 5. The win, lose, draw, chip, bust and info objects are destroyed.
            for (int j = 0; j < mMaxDeckNum; j++)
            {
                if (j == 1)
                {
                    for (int k = 0; k < mMaxCardNum; k++)
                    {
                        mPlayerCard[i].Card_Tex[j][k] = null;
                    }
                }
                if (j == 0)
                {
                    for (int k = 0; k < mBankMaxCardNum; k++)
                    {
                        mPlayerCard[i].Card_Tex[j][k] = null;
                    }
                }
                mPlayerCard[i].Card_Tex[j] = null;

                mPlayerCard[i].Card_Point[j] = null;

                mPlayerCard[i].Card_Type[j] = null;

                GameObject.Destroy(mPlayerCard[i].Card_Win[j]);
                mPlayerCard[i].Card_Win[j] = null;

                GameObject.Destroy(mPlayerCard[i].Card_Lose[j]);
                mPlayerCard[i].Card_Lose[j] = null;

                GameObject.Destroy(mPlayerCard[i].Card_Draw[j]);
                mPlayerCard[i].Card_Draw[j] = null;

                mPlayerCard[i].Card_Bet_Split[j] = null;

                GameObject.Destroy(mPlayerCard[i].Card_MoveChip[j]);
                mPlayerCard[i].Card_MoveChip[j] = null;

                for (int k = 0; k < mMaxBetChipNum; k++)
                {
                    mPlayerCard[i].Card_MoveChip_Sprite[j][k] = null;
                }
                mPlayerCard[i].Card_MoveChip_Sprite[j] = null;

                GameObject.Destroy(mPlayerCard[i].Card_BustWord[j]);
                mPlayerCard[i].Card_BustWord[j] = null;

                mPlayerCard[i].Card_MoneyChange[j] = null;

                mPlayerCard[i].Catd_Clap = null;

                mPlayerCard[i].Card_WinCount = null;
            }
        }
        mPlayerCard = null;

        StagePoint = null;
    }

    //--------------
    // 按鈕
    //--------------
    //----- 離開按鈕 -----
    void Button_Exit(System.Object vObject)
    {
        // Opens the in-game feature menu with selector 10.
        Const_Common.InGameSelectFeature(10);
    }

    //---- 續局按鈕 -----
    public void Button_Continue(System.Object vObject)
    {
        // Asks the server to replay the last bet. The result arrives in Rcv_ContinueBet, which
        // calls DoContinueBet.
        Send_ContinueBet();
        if (Aud_Command != null) Aud_Command.Play();
    }
}
