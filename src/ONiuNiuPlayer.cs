/*
 * Drives one seat's on-screen hand in a card game: the five card images, the result art and
 * sounds, the bet and money labels, the win-streak display and the chip stacks that move between
 * the seat and the table. Awake looks up every child object by path, and Start shifts side seats
 * on wide screens. Update runs a small dealing state machine, counted by mNowDealCard and timed by
 * mKegTime, which CardsBeginMove starts and which ends by showing the first two cards.
 * SetFinalCard, SetWinLostEff, SetMoneyChange and SetGameEnd cover the result phase.
 * TurnBackCards, HideCards and HidePlayInfo reset the visuals for the next round.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// <para>  Filename : ONiuNiuPlayer.cs </para>
/// <para>  Purpose  : 牛牛玩家牌的class</para>
/// </summary>
public class ONiuNiuPlayer : MonoBehaviour
{
    /// <summary>
    /// <para>UI</para>
    /// </summary>
    protected TUI_NiuNiu mUI;
    /// <summary>
    /// <para>UI的reference</para>
    /// </summary>
    public TUI_NiuNiu NiuNiuUI { get { return mUI; } }
    /// <summary>
    /// <para>最大下注籌碼可設定數量</para>
    /// </summary>
    public readonly byte mMaxBetChipNum = 10;
    /// <summary>
    /// <para>最大牌數</para>
    /// </summary>
    public readonly byte MAX_CardNum = 5;
    /// <summary>
    /// <para>玩家資訊</para>
    /// </summary>
    private rJoinTablePlayer mPlayerData;
    /// <summary>
    /// <para>玩家資訊</para>
    /// </summary>
    public rJoinTablePlayer PlayerData
    {
        get { return mPlayerData; }
        // Assigning goes through SetPlayerData, so the nickname, bet and money labels refresh as
        // well; the backing field alone would not update the UI.
        set { SetPlayerData(value); }
    }
    /// <summary>
    /// <para>玩家icon</para>
    /// </summary>
    private OUISymbol mPlayerIcon;
    /// <summary>
    /// <para>玩家icon</para>
    /// </summary>
    public OUISymbol PlayerIcon
    {
        get { return mPlayerIcon; }
        set { mPlayerIcon = value; }
    }
    /// <summary>
    /// <para>玩家牌型資訊</para>
    /// </summary>
    private rCardData_Niu mCardData;
    /// <summary>
    /// <para>玩家牌型資訊</para>
    /// </summary>
    public rCardData_Niu CardData
    {
        get { return mCardData; }
        set { mCardData = value; }
    }
    /// <summary>
    /// <para>玩家牌</para>
    /// </summary>
    private rCardObj_Niu mPlayerCard;
    /// <summary>
    /// <para>玩家牌</para>
    /// </summary>
    public rCardObj_Niu PlayerCard
    {
        get { return mPlayerCard; }
        set { mPlayerCard = value; }
    }
    /// <summary>
    /// <para>自己的牌型</para>
    /// </summary>
    private rNNCompareType mPlayerTotal;
    /// <summary>
    /// <para>自己的牌型</para>
    /// </summary>
    public rNNCompareType PlayerTotal
    {
        get { return mPlayerTotal; }
        set { mPlayerTotal = value; }
    }
    /// <summary>
    /// <para>玩家位置方向</para>
    /// </summary>
    private byte mDirection;
    /// <summary>
    /// <para>玩家位置方向</para>
    /// </summary>
    public byte Direction
    {
        get { return mDirection; }
        // Assigning goes through SetDirection, which recomputes every card and chip coordinate for
        // this seat index, so Direction must be set before dealing or moving chips.
        set { SetDirection(value); }
    }
    /// <summary>
    /// <para>原本位置</para>
    /// </summary>
    private Vector3 mCardTarget = Vector3.zero;
    /// <summary>
    /// <para>玩家錢數Label</para>
    /// </summary>
    private UILabel mlbMoney;
    /// <summary>
    /// <para>玩家Bet</para>
    /// </summary>
    private UILabel mlbBetValue;
    /// <summary>
    /// <para>玩家暱稱</para>
    /// </summary>
    private UILabel mlbNickName;
    /// <summary>
    /// <para>發牌起始坐標</para>
    /// </summary>
    private Vector3 mCardBegin = Vector3.zero;
    /// <summary>
    /// <para>籌碼動畫起始坐標</para>
    /// </summary>
    private Vector3 mChipStartPos = Vector3.zero;
    /// <summary>
    /// <para>籌碼動畫贏錢坐標</para>
    /// </summary>
    private Vector3 mChipWinPos = Vector3.zero;
    /// <summary>
    /// <para>籌碼動畫輸錢坐標</para>
    /// </summary>
    private Vector3 mChipLostPos = Vector3.zero;
    /// <summary>
    /// <para>發牌坐標偏移</para>
    /// </summary>
    private Vector3 mDealCardMove = Vector3.zero;
    /// <summary>
    /// <para>收牌坐標偏移</para>
    /// </summary>
    private Vector3 mBackCardMove = Vector3.zero;
    /// <summary>
    /// <para>連勝</para>
    /// </summary>
    private UISprite[] mContiWin;

    /// <summary>
    /// <para>金額變化顯示時間</para>
    /// </summary>
    private readonly float MAX_MoneyChangeTime = 1.0f;
    /// <summary>
    /// <para>下注和分錢時間</para>
    /// </summary>
    private readonly float MAX_MoneyBackTime = 0.7f;
    /// <summary>
    /// <para>花牌顯示時間</para>
    /// </summary>
    private readonly float MAX_FlowerShowTime = 2.5f;
    /// <summary>
    /// <para>螢幕寬度造成的位置偏移</para>
    /// </summary>
    private float mDiffPosX;
    /// <summary>
    /// <para>特效計時器</para>
    /// </summary>
    private float mFlowerTime;
    /// <summary>
    /// <para>發牌計時器</para>
    /// </summary>
    private float mKegTime;
    /// <summary>
    /// <para>目前發牌判定</para>
    /// </summary>
    private byte mNowDealCard;
    /// <summary>
    /// <para>目前音效判定</para>
    /// </summary>
    private float mSoundTime = -11f;
    /// <summary>
    /// 設定位置
    /// </summary>
    protected virtual void Awake()
    {
        // Every lookup below uses a fixed child path. If a child is missing, the chained
        // GetComponent or gameObject call throws and the rest of Awake does not run.
        mUI = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);//取出UI
        mCardData = new rCardData_Niu();
        mPlayerCard = new rCardObj_Niu();
        mPlayerData = new rJoinTablePlayer();
        mPlayerTotal = new rNNCompareType();
        //卡圖
        mPlayerIcon = transform.Find("Icon").gameObject.AddComponent<OUISymbol>(); 
        // Card_Tex is filled by index 0..4 from children "Card1".."Card5". Each card starts at the
        // original poker size, at the deck origin and inactive, until dealing activates it.
        for (int i = 0; i < MAX_CardNum; i++)
        {
            PlayerCard.Card_Tex[i] = transform.Find("Deck1/Card" + (i + 1)).GetComponent<UITexture>();
            PlayerCard.Card_Tex[i].GetComponent<UIWidget>().width = (int)Const_NiuNiu.POKER_ORISIZE.x;
            PlayerCard.Card_Tex[i].GetComponent<UIWidget>().height = (int)Const_NiuNiu.POKER_ORISIZE.y;
            PlayerCard.Card_Tex[i].transform.localPosition = new Vector3(0, 0, 0);
            // Gives depths 4, 6, 8, 10 and 12 for cards 0..4. The odd value above each card stays
            // free, and SetFinalCard uses it to place Card_Frame at card depth + 1.
            PlayerCard.Card_Tex[i].depth = (i + 1) * 2 + 2;
            PlayerCard.Card_Tex[i].gameObject.SetActive(false);
        }
        //特效
        PlayerCard.Card_Frame = transform.Find("Deck1/CardFame/Card_Fame").GetComponent<UISprite>();
        // The frame starts disabled. SetFinalCard enables it only when the player's compare point
        // equals the banker's.
        PlayerCard.Card_Frame.enabled = false;
        // The result-art child is chosen by the current language string, so each language needs
        // its own "CardTypeArt" child under Deck1.
        PlayerCard.Card_Type = transform.Find("Deck1/CardTypeArt" + GameInfo.RoleMgr.LanguageString).gameObject;
        PlayerCard.Card_Type.transform.localScale = Vector3.one;
        PlayerCard.Card_Type.transform.Find("DimNiuNiu").gameObject.SetActive(true);
        PlayerCard.Card_Type.transform.Find("DimNiuNiu/UIB_ef_02").gameObject.GetComponent<Renderer>().sortingOrder = 1;
        PlayerCard.Card_Type.SetActive(false);

        PlayerCard.Card_Win = transform.Find("Deck1/WinArt").gameObject;
        PlayerCard.Card_Win.transform.Find("WIN/UIB_ef_01").gameObject.GetComponent<Renderer>().sortingOrder = 1;
        PlayerCard.Card_Win.transform.localScale = new Vector3(2, 2, 2);
        PlayerCard.Card_Win.SetActive(false);
        // The win animation, and the lose animation below, are set to half speed from time 0 with
        // ClampForever, so they hold their last frame instead of looping while the object is
        // shown.
        Animation _Animations = PlayerCard.Card_Win.GetComponent<Animation>();
        AnimationState _animationState = _Animations["UIB_Win"];
        _animationState.speed = 0.5f;
        _animationState.time = 0;
        _Animations.Play("UIB_Win");
        _Animations.wrapMode = WrapMode.ClampForever;
        PlayerCard.Card_Lose = transform.Find("Deck1/LoseArt").gameObject;
        PlayerCard.Card_Lose.transform.Find("Lost/UIB_ef_04").gameObject.GetComponent<Renderer>().sortingOrder = 1;
        PlayerCard.Card_Lose.transform.localScale = new Vector3(2, 2, 2);
        PlayerCard.Card_Lose.SetActive(false);
        _Animations = PlayerCard.Card_Lose.GetComponent<Animation>();
        _animationState = _Animations["UIB_Lost"];
        _animationState.speed = 0.5f;
        _animationState.time = 0;
        _Animations.Play("UIB_Lost");
        _Animations.wrapMode = WrapMode.ClampForever;

        //圖
        PlayerCard.Card_Kind = transform.Find("DrawWord").GetComponent<UISprite>();
        PlayerCard.Card_Kind.gameObject.SetActive(false);
        PlayerCard.Special_Flower = transform.Find("Flower").gameObject;
        PlayerCard.Special_Flower.SetActive(false);
        PlayerCard.Special_Flower.GetComponent<Animation>().wrapMode = WrapMode.ClampForever;

        // Index 0 is the digit sprite, whose name CheckPokerType sets from the compare point, and
        // index 1 is the companion sprite. Both are toggled together.
        PlayerCard.Card_Point[0] = transform.Find("Points/Num").GetComponent<UISprite>();
        PlayerCard.Card_Point[1] = transform.Find("Points/Point").GetComponent<UISprite>();
        PlayerCard.Card_Point[0].gameObject.SetActive(false);
        PlayerCard.Card_Point[1].gameObject.SetActive(false);

        //有關籌碼
        PlayerCard.Card_MoveChip = transform.Find("Deck1/MoveChip").gameObject;
        PlayerCard.Card_DoubleChip = transform.Find("Deck1/MoveChip2").gameObject;

        // The bet stack and the double stack each hold mMaxBetChipNum (10) sprites named
        // "Chip_1".."Chip_10". Their depths run 4..13 in draw order, and all start hidden.
        for (int i = 0; i < mMaxBetChipNum; i++)
        {
            PlayerCard.Card_MoveChip_Sprite[i] = PlayerCard.Card_MoveChip.transform.
                Find("Chip_" + (i + 1)).GetComponent<UISprite>();
            PlayerCard.Card_MoveChip_Sprite[i].depth = 4 + i; //設定
            PlayerCard.Card_MoveChip_Sprite[i].gameObject.SetActive(false);

            PlayerCard.Card_DoubleChip_Sprite[i] = PlayerCard.Card_DoubleChip.transform.
                Find("Chip_" + (i + 1)).GetComponent<UISprite>();
            PlayerCard.Card_DoubleChip_Sprite[i].depth = 4 + i; //設定
            PlayerCard.Card_DoubleChip_Sprite[i].gameObject.SetActive(false);
        }

        // The double-chip container stays inactive until SetDoubleChip shows it. WinMoveChip and
        // LostMoveChip test its activeSelf to decide whether to move it.
        PlayerCard.Card_DoubleChip.SetActive(false);

        //Money的背景
        PlayerCard.Card_MoneyChange = transform.Find("Deck1/MoneyChange").GetComponent<UILabel>();
        PlayerCard.Card_MoneyChange.text = "";
        PlayerCard.Card_MoneyChange.depth = 32;

        //連勝
        PlayerCard.Card_WinCount = transform.Find("ContinuousWin").gameObject;
        // The four slots are reused by SetContiWin. A streak of 2..9 uses slots 0..2, and only a
        // two-digit streak switches on slot 3, which stays hidden here.
        mContiWin = new UISprite[4];
        mContiWin[0] = PlayerCard.Card_WinCount.transform.Find("WIN/W").GetComponent<UISprite>();
        mContiWin[1] = PlayerCard.Card_WinCount.transform.Find("WIN/I").GetComponent<UISprite>();
        mContiWin[2] = PlayerCard.Card_WinCount.transform.Find("WIN/N").GetComponent<UISprite>();
        mContiWin[3] = PlayerCard.Card_WinCount.transform.Find("WIN/!").GetComponent<UISprite>();
        mContiWin[3].enabled = false;
        mContiWin[3].gameObject.SetActive(false);

        PlayerCard.Card_WinCount.SetActive(false);

        //個別玩家的Label
        mlbMoney = transform.Find("Money/Value").GetComponent<UILabel>();
        mlbBetValue = transform.Find("BetValue").GetComponent<UILabel>();
        // The bet label stays hidden until SetBetMoney receives a positive amount.
        mlbBetValue.gameObject.SetActive(false);

        mlbNickName = transform.Find("Name").GetComponent<UILabel>();
    }

    /// <summary>
    /// <para>初始位移</para>
    /// </summary>
    protected virtual void Start()
    {
        //往左或右偏移
        if (GameInfo.UIMgr.GameScreenSize.x > 960f)
        {
            //right
            if (Direction == 1 || Direction == 2)
            {
                // Only screens wider than 960 shift seats, by half the extra width. At width 1280,
                // mDiffPosX is 160. Directions 1 and 2 move 160 left, directions 4 and 5 get
                // mDiffPosX -160 and move 160 right, and other directions keep mDiffPosX at 0.
                mDiffPosX = (GameInfo.UIMgr.GameScreenSize.x - 960f) / 2;
                transform.localPosition += new Vector3(-mDiffPosX, 0, 0);
            }
            //left
            else if (Direction == 4 || Direction == 5)
            {
                // SetDirection adds mDiffPosX to the deal, back and banker-chip positions using
                // whatever value it has at that moment. If Direction is set before Start, those
                // positions are computed with 0.
                mDiffPosX = -((GameInfo.UIMgr.GameScreenSize.x - 960f) / 2);
                transform.localPosition += new Vector3(-mDiffPosX, 0, 0);
            }
        }
    }

    /// <summary>
    /// <para>狀態設置</para> 
    /// </summary>
    protected virtual void Update()
    {
        //花牌啊
        DoDealCard(); //發牌的控制
        // The flower effect hides itself once mFlowerTime, set to MAX_FlowerShowTime (2.5 s) by
        // CheckPokerType, counts down to zero.
        if (PlayerCard.Special_Flower.activeSelf == true)
        {
            mFlowerTime -= Time.deltaTime;
            if (mFlowerTime <= 0)
            {
                PlayerCard.Special_Flower.SetActive(false);
            }
        }
        // mSoundTime works as a one-shot delay: -11 means idle, and CheckPokerType arms it with
        // 1.4 s or 0.8 s. When it falls below zero it is reset to idle, and the follow-up effect
        // plays only if the matching hand-type sound is still playing.
        if (mSoundTime >= 0)
        {
            mSoundTime -= Time.deltaTime;
            if (mSoundTime < 0f)
            {
                mSoundTime = -11;
                if (NiuNiuUI.NiuNiuBase.mAud_10DNiuNiu.isPlaying)
                {
                    NiuNiuUI.NiuNiuBase.mAud_DiaNiuEffect.Play();
                }
                if (NiuNiuUI.NiuNiuBase.mAud_10NiuNiu.isPlaying)
                {
                    NiuNiuUI.NiuNiuBase.mAud_NorNiuEffect.Play();
                }
            }
        }
    }

    /// <summary>
    /// <para>發牌控制</para>
    /// </summary>
    private void DoDealCard()
    {
        // State 1 means card 4 is flying in from the deal start, as begun by CardsBeginMove. When
        // that MAX_CardMoveTime countdown runs out, all five cards are stacked at mCardTarget and
        // shown.
        if (mNowDealCard == 1)
        {
            mKegTime -= Time.deltaTime;
            if (mKegTime <= 0)
            {
                mKegTime = 0;
                mNowDealCard = 2;
                for (int i = 0; i < MAX_CardNum; i++)
                {
                    PlayerCard.Card_Tex[i].transform.localPosition = mCardTarget;
                    PlayerCard.Card_Tex[i].gameObject.SetActive(true);
                }
            }
        }
        else if (mNowDealCard == 2)
        {
            // State 2 lasts a single frame. It starts one tween per card from the stack to its fan
            // slot in POKER_FIVECARDSPOS and rearms the timer with MAX_CardScatterTime.
            for (int i = 0; i < MAX_CardNum; i++)
            {
                TweenPosition.Begin(PlayerCard.Card_Tex[i].gameObject, NiuNiuUI.NiuNiuBase.MAX_CardScatterTime,
                    mCardTarget + Const_NiuNiu.POKER_FIVECARDSPOS[i]);
            }
            mKegTime = NiuNiuUI.NiuNiuBase.MAX_CardScatterTime;
            mNowDealCard = 3;
        }
        else if (mNowDealCard == 3)
        {
            mKegTime -= Time.deltaTime;
            if (mKegTime <= 0)
            {
                // State 3 ends the deal: the cards snap to their final slots and the machine
                // returns to 0. SetCardsPos also writes 0 to mNowDealCard.
                SetCardsPos();//位置設定
                mKegTime = 0;
                mNowDealCard = 0;
                //翻開前兩張牌
                for (byte i = 0; i < 2; i++)
                {
                    // Only cards 0 and 1 get their face textures here. The remaining cards keep
                    // whatever texture they had, such as the one HidePlayInfo or TurnBackCards
                    // set, until SetFinalCard runs.
                    SetPokerCard(i, CardData.Cards[i]);
                }
            }
        }
    }

    /// <summary>
    /// <para>設定玩家資訊</para>
    /// </summary>
    public void SetPlayerData(rJoinTablePlayer vData)
    {
        // The icon and nickname are only hidden here, for the local seat. Nothing in this method
        // shows them again for another seat.
        mPlayerData = vData;
        mlbNickName.text = vData.NickName;
        mlbBetValue.text = "";
        // SetHaveMoney writes the amount back into PlayerData.Money, which is the object just
        // assigned, and refreshes the money label.
        SetHaveMoney(vData.Money);   //設定金額
        //自己的座位不顯示頭像與暱稱
        if (vData.SeatIdx == NiuNiuUI.NiuNiuBase.MineSeatIdx)
        {
            PlayerIcon.gameObject.SetActive(false);
            mlbNickName.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// <para> 清除玩家資訊(結束遊戲)</para>
    /// </summary>
    public void ClearPlayInfo()
    {
        // Clears only the three data objects. Card objects, labels and chips keep their state
        // until HidePlayInfo or the other hide methods run.
        PlayerData.Clear();
        CardData.Clear();
        PlayerTotal.Clear();
    }

    /// <summary>
    /// <para> 處理玩家牌</para>
    /// </summary>
    public void HidePlayInfo()
    {
        // A SeatIdx of 0 is treated as an empty seat and left untouched.
        if (PlayerData.SeatIdx == 0) { return; }//代表為沒牌背景
        //關掉牌與連勝紀錄
        for (int i = 0; i < MAX_CardNum; i++)
        {
            PlayerCard.Card_Tex[i].gameObject.SetActive(false);
            // Each card returns to the stacked deck position so the next deal starts from there.
            PlayerCard.Card_Tex[i].transform.localPosition = mCardTarget;
            //調整牌大小--用原本的比例改變
            float tx = Const_NiuNiu.POKER_ORISIZE.x * Const_NiuNiu.POKER_Scale;
            float ty = Const_NiuNiu.POKER_ORISIZE.y * Const_NiuNiu.POKER_Scale;
            // Other seats draw cards at POKER_ORISIZE scaled by POKER_Scale, while the local seat
            // keeps the unscaled original size. SetFinalCard applies the same rule to the enlarged
            // cards.
            if (PlayerData.SeatIdx == NiuNiuUI.NiuNiuBase.MineSeatIdx)
            {
                tx = Const_NiuNiu.POKER_ORISIZE.x;
                ty = Const_NiuNiu.POKER_ORISIZE.y;
            }
            PlayerCard.Card_Tex[i].GetComponent<UIWidget>().width = (int)tx;
            PlayerCard.Card_Tex[i].GetComponent<UIWidget>().height = (int)ty;
            // Index 0 of PokeCard_Tex is the same texture TurnBackCards assigns through
            // SetPokerCard(i, 0).
            PlayerCard.Card_Tex[i].mainTexture = NiuNiuUI.NiuNiuBase.PokeCard_Tex[0].mainTexture;
        }
        PlayerCard.Card_Frame.enabled = false;
        PlayerCard.Card_Type.SetActive(false);
        PlayerCard.Card_Win.SetActive(false);
        PlayerCard.Card_Lose.SetActive(false);
        PlayerCard.Card_Kind.gameObject.SetActive(false);
        PlayerCard.Special_Flower.SetActive(false);
        //關掉數字
        PlayerCard.Card_Point[0].gameObject.SetActive(false);
        PlayerCard.Card_Point[1].gameObject.SetActive(false);

        //隱藏籌碼
        PlayerCard.Card_MoveChip.transform.localPosition = mChipStartPos;
        // The bet stack container goes back to mChipStartPos, the double stack is deactivated, and
        // every chip sprite in both stacks is hidden.
        PlayerCard.Card_DoubleChip.SetActive(false);
        for (byte i = 0; i < mMaxBetChipNum; i++)
        {
            PlayerCard.Card_MoveChip_Sprite[i].gameObject.SetActive(false);
            PlayerCard.Card_DoubleChip_Sprite[i].gameObject.SetActive(false);
        }

        // Puts the money-change label back at its base offset, because the tweens in SetNumJump
        // and SetMoneyChange move it.
        PlayerCard.Card_MoneyChange.transform.localPosition = new Vector3(0f, 15f, 0f);
        PlayerCard.Card_WinCount.SetActive(false);
    }

    /// <summary>
    /// <para>設定金額描述</para>
    /// </summary>
    /// <param name="vMoney">the player has money</param>
    public void SetHaveMoney(int vMoney)
    {
        // Keeps the stored money and the label in step. SetGameEnd relies on PlayerData.Money when
        // it adds winnings.
        PlayerData.Money = vMoney;
        mlbMoney.text = vMoney.ToString();
    }

    /// <summary>
    /// <para>設定下注描述</para>
    /// </summary>
    /// <param name="vMoney">the player's bet</param>
    public void SetBetMoney(int vMoney)
    {
        // Zero or negative amounts take the else branch, which stores 0, clears the text and hides
        // the label.
        if (vMoney > 0)//代表下注有東西
        {
            CardData.BetMoney = vMoney;
            mlbBetValue.text = CardData.BetMoney.ToString();

            // Amounts under 1,000,000 are shown in full, and larger ones are shown in whole
            // thousands. For example, 999,999 gives 999 < 1000 and shows "999999", while 2,500,000
            // shows "2500K". The integer division drops the remainder, so 1,234,567 shows "1234K".
            if (vMoney / 1000 < 1000)
            {
                mlbBetValue.text = vMoney.ToString();
            }
            else
            {
                mlbBetValue.text = (vMoney / 1000).ToString() + "K";
            }
            if (mlbBetValue.gameObject.activeSelf == false)
            {
                mlbBetValue.gameObject.SetActive(true);
            }
        }
        else
        {
            // Setting BetMoney to 0 also makes SetMoneyChange and SetWinLostEff return early for
            // this seat.
            CardData.BetMoney = 0;
            mlbBetValue.text = "";
            mlbBetValue.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// <para>設定單張牌</para>
    /// </summary>
    /// <param name="vIndex">牌位置 0~4 </param>
    /// <param name="vCard">牌的Key值</param>
    public void SetPokerCard(byte vIndex, byte vCard)
    {
        //圖層
        PlayerCard.Card_Tex[vIndex].mainTexture = NiuNiuUI.NiuNiuBase.PokeCard_Tex[vCard].mainTexture;
    }

    /// <summary>
    /// <para>設定驗牌結果</para>
    /// </summary>
    public void SetFinalCard()
    {
        //先取得最大牌
        byte drawtemp = 0;
        // toy holds the highest POKER_WEIGHT seen so far and drawtemp its card slot. The strict
        // ">" keeps the first of equal weights, and if every weight is 0, slot 0 is used.
        byte toy = 0;
        // All five card faces are set from mGotCardInfo in the same pass that searches for the
        // highest-weighted card.
        for (byte i = 0; i < MAX_CardNum; i++)
        {
            SetPokerCard(i, PlayerTotal.mGotCardInfo[i]);
            if (Const_NiuNiu.POKER_WEIGHT[PlayerTotal.mGotCardInfo[i]] > toy)
            {
                drawtemp = i;
                toy = Const_NiuNiu.POKER_WEIGHT[PlayerTotal.mGotCardInfo[i]];
            }
        }

        // Cards in slots 3 and 4 move 10 units right and grow to POKER_BIGSIZE, scaled unless this
        // is the local seat.
        Vector3 vMotionShf = new Vector3(10f, 0f, 0f);
        //放大為能組牌的和
        for (byte i = 3; i < MAX_CardNum; i++)
        {
            PlayerCard.Card_Tex[i].transform.localPosition = mCardTarget + Const_NiuNiu.POKER_FIVECARDSPOS[i] + vMotionShf;
            float tx = Const_NiuNiu.POKER_BIGSIZE.x * Const_NiuNiu.POKER_Scale;
            float ty = Const_NiuNiu.POKER_BIGSIZE.y * Const_NiuNiu.POKER_Scale;
            if (PlayerData.SeatIdx == NiuNiuUI.NiuNiuBase.MineSeatIdx)
            {
                tx = Const_NiuNiu.POKER_BIGSIZE.x;
                ty = Const_NiuNiu.POKER_BIGSIZE.y;
            }
            PlayerCard.Card_Tex[i].GetComponent<UIWidget>().width = (int)tx;
            PlayerCard.Card_Tex[i].GetComponent<UIWidget>().height = (int)ty;
        }

        //玩家牌要設定特效
        PlayerCard.Card_Frame.depth = PlayerCard.Card_Tex[drawtemp].depth + 1;
        // The frame copies the chosen card's position and size. Because it is placed after the
        // resize loop, it also matches when the chosen card is slot 3 or 4.
        PlayerCard.Card_Frame.transform.localPosition = PlayerCard.Card_Tex[drawtemp].transform.localPosition;
        PlayerCard.Card_Frame.width = PlayerCard.Card_Tex[drawtemp].GetComponent<UIWidget>().width;
        PlayerCard.Card_Frame.height = PlayerCard.Card_Tex[drawtemp].GetComponent<UIWidget>().height;

        //比頌贏錢特效
        if (PlayerTotal.mCompareKind != byte.MinValue)
        {
            // The frame is enabled only when mCompareKind is non-zero and the compare points of
            // player and banker are equal. In every other case it keeps its earlier state.
            if (NiuNiuUI.NiuNiuBase.BankTotal.mComparePoint == PlayerTotal.mComparePoint)
            {
                PlayerCard.Card_Frame.enabled = true;
            }
        }

        // CheckPokerType shows the hand-type art and plays the sound for the local seat.
        CheckPokerType();
    }

    /// <summary>
    /// <para> 顯示底層圖</para>
    /// </summary>
    private void CheckPokerType() //底層圖
    {
        // Each hand kind picks its own art. Five shows Card_Type with the flower, NN shows a
        // language-specific "NiuNiu" sprite with the flower, Big and Small show the point digit,
        // and Nothing shows a language-specific "Nothing" sprite.
        switch ((Const_NiuNiu.ENiuCardType)PlayerTotal.mCompareKind)
        {
            case Const_NiuNiu.ENiuCardType.ENNCompareKind_Five:
                {
                    PlayerCard.Card_Type.SetActive(true);
                    PlayerCard.Special_Flower.SetActive(true);
                    // Starting the timer here lets Update hide the flower after 2.5 s. The NN case
                    // below does the same.
                    mFlowerTime = MAX_FlowerShowTime;
                }
                break;
            case Const_NiuNiu.ENiuCardType.ENNCompareKind_NN:
                {
                    PlayerCard.Card_Kind.spriteName = "NiuNiu" + GameInfo.RoleMgr.LanguageString;
                    PlayerCard.Card_Kind.gameObject.SetActive(true);
                    PlayerCard.Special_Flower.SetActive(true);
                    mFlowerTime = MAX_FlowerShowTime;

                }
                break;
            case Const_NiuNiu.ENiuCardType.ENNCompareKind_Big:
            case Const_NiuNiu.ENiuCardType.ENNCompareKind_Small:
                {
                    // The digit sprite is looked up by name from the point's decimal text, so
                    // point 7 needs a sprite named "7" in the atlas.
                    PlayerCard.Card_Point[0].spriteName = PlayerTotal.mComparePoint.ToString();
                    PlayerCard.Card_Point[0].gameObject.SetActive(true);
                    PlayerCard.Card_Point[1].gameObject.SetActive(true);
                }
                break;
            case Const_NiuNiu.ENiuCardType.ENNCompareKind_Nothing:
                {
                    PlayerCard.Card_Kind.spriteName = "Nothing" + GameInfo.RoleMgr.LanguageString;
                    PlayerCard.Card_Kind.gameObject.SetActive(true);
                }
                break;
            default:
                break;
        }

        //只有我自己如果出這牌，那就顯示牌音在這邊控制
        if (PlayerData.SeatIdx == NiuNiuUI.NiuNiuBase.MineSeatIdx)
        {
            // Sounds play only for the local seat. Other seats still get the visuals above.
            switch ((Const_NiuNiu.ENiuCardType)PlayerTotal.mCompareKind)
            {
                case Const_NiuNiu.ENiuCardType.ENNCompareKind_Five:
                    NiuNiuUI.NiuNiuBase.mAud_10DNiuNiu.Play();
                    // Arms the Update delay: 1.4 s after this sound starts, the diamond effect
                    // plays if mAud_10DNiuNiu is still playing. NN uses 0.8 s with the normal
                    // effect.
                    mSoundTime = 1.4f;
                    break;
                case Const_NiuNiu.ENiuCardType.ENNCompareKind_NN:
                    NiuNiuUI.NiuNiuBase.mAud_10NiuNiu.Play();
                    mSoundTime = 0.8f;
                    break;
                case Const_NiuNiu.ENiuCardType.ENNCompareKind_Big:
                case Const_NiuNiu.ENiuCardType.ENNCompareKind_Small:
                    {
                        // mAud_Point is indexed by point value, with points 1..9 mapped directly.
                        // Other values play nothing, and slot 0 is used only for the Nothing kind.
                        if (PlayerTotal.mComparePoint >= 1 && PlayerTotal.mComparePoint <= 9)
                        {
                            NiuNiuUI.NiuNiuBase.mAud_Point[PlayerTotal.mComparePoint].Play();
                        }
                    }
                    break;
                case Const_NiuNiu.ENiuCardType.ENNCompareKind_Nothing:
                    NiuNiuUI.NiuNiuBase.mAud_Point[0].Play();
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// <para>設定玩家方向</para>
    /// </summary>
    /// <param name="vDir">位置方向</param>
    public void SetDirection(byte vDir)
    {
        // Every derived coordinate is read from Const_NiuNiu tables indexed by the direction, so
        // the value must be a valid index into each of them. The deal start, banker chip target,
        // deal offset and back offset also include mDiffPosX.
        mDirection = vDir;
        //設定原本位置
        mCardTarget = Const_NiuNiu.POKER_CARDMOVEPOS[mDirection];
        //設定發牌起始坐標
        mCardBegin = Const_NiuNiu.POKER_DEALSTARTPOS[mDirection] + new Vector3(mDiffPosX, 0f, 0f);
        //籌碼起始坐標
        mChipStartPos = Const_NiuNiu.POKER_CHIPMOVE_STARTPOS[mDirection];
        //籌碼動畫贏錢坐標
        mChipWinPos = Const_NiuNiu.POKER_CHIPMOVE_PLAYERPOS[mDirection];
        //籌碼動畫輸錢坐標
        mChipLostPos = Const_NiuNiu.POKER__CHIPMOVE_BANKPOS[mDirection] + new Vector3(mDiffPosX, 0f, 0f);

        //發牌動畫坐標
        mDealCardMove = Const_NiuNiu.POKER_DEALCARDPOS + new Vector3(mDiffPosX, 0f, 0f);
        //收牌動畫坐標
        mBackCardMove = Const_NiuNiu.POKER_BACKCARDPOS + new Vector3(mDiffPosX, 0f, 0f);
    }

    /// <summary>
    /// <para>開始發牌</para>
    /// </summary>
    public void CardsBeginMove()
    {
        // Dealing starts only from the idle state and only when a first card value is present. A
        // first card of 0 is treated as no hand, as in SetCardsPos.
        if (mNowDealCard == 0 && CardData.Cards[0] > 0)
        {
            // Only card 4 is animated from the deal start. The other cards appear when state 1
            // ends and all five are stacked at mCardTarget.
            PlayerCard.Card_Tex[4].transform.localPosition = mCardBegin + mDealCardMove;
            PlayerCard.Card_Tex[4].gameObject.SetActive(true);
            TweenPosition.Begin(PlayerCard.Card_Tex[4].gameObject, NiuNiuUI.NiuNiuBase.MAX_CardMoveTime, mCardTarget);
            mKegTime = NiuNiuUI.NiuNiuBase.MAX_CardMoveTime;
            // Hands off to DoDealCard, called from Update, which waits MAX_CardMoveTime before
            // moving to state 2.
            mNowDealCard = 1;
        }
    }

    /// <summary>
    /// <para>數字晃動</para>
    /// </summary>
    public IEnumerator SetNumJump(int vValue)
    {
        // Values of zero or below show nothing. Otherwise the label reads "+value" using the
        // colour code at index 1.
        if (vValue <= 0) { yield break; }

        PlayerCard.Card_MoneyChange.text = Const_Common.ColorCode[1] + "+" + vValue.ToString();
        yield return new WaitForSeconds(0.1f);
        //定位置
        Vector3 vPos = PlayerCard.Card_MoneyChange.transform.localPosition;
        // From the 0.1 s delay onward: the label rises 30 units over 1.0 s, scales to 3x over 0.3
        // s and back to 1x over 0.2 s. The text is cleared and the position restored about 0.6 s
        // after the call.
        TweenPosition.Begin(PlayerCard.Card_MoneyChange.gameObject, MAX_MoneyChangeTime, new Vector3(vPos.x, vPos.y + 30f, 0f));
        TweenScale.Begin(PlayerCard.Card_MoneyChange.gameObject, 0.3f, new Vector3(3f, 3f, 3f));
        yield return new WaitForSeconds(0.3f);
        TweenScale.Begin(PlayerCard.Card_MoneyChange.gameObject, 0.2f, new Vector3(1f, 1f, 1f));
        yield return new WaitForSeconds(0.2f);
        PlayerCard.Card_MoneyChange.text = "";
        PlayerCard.Card_MoneyChange.transform.localPosition = vPos;
    }

    /// <summary>
    /// <para>輸贏籌碼數值</para>
    /// </summary>
    public IEnumerator SetMoneyChange()
    {
        // This is skipped with no bet or when mGotCardInfo[0] is 0. The same guard is used in
        // SetWinLostEff.
        if (CardData.BetMoney <= 0 || PlayerTotal.mGotCardInfo[0] == 0) { yield break; }
        // Text is set only for a positive win. On a loss, the label keeps whatever text it already
        // had while it animates.
        if (CardData.WinMoney > 0) { PlayerCard.Card_MoneyChange.text = Const_Common.ColorCode[0] + "+" + CardData.WinMoney.ToString(); }

        yield return new WaitForSeconds(0.1f);
        //定位置
        Vector3 vPos = PlayerCard.Card_MoneyChange.transform.localPosition;
        TweenPosition.Begin(PlayerCard.Card_MoneyChange.gameObject, MAX_MoneyChangeTime, new Vector3(vPos.x, vPos.y + 30f, 0f));
        TweenScale.Begin(PlayerCard.Card_MoneyChange.gameObject, 0.3f, new Vector3(3f, 3f, 3f));
        yield return new WaitForSeconds(0.3f);
        TweenScale.Begin(PlayerCard.Card_MoneyChange.gameObject, 0.3f, new Vector3(1f, 1f, 1f));
        // The chips go to the player on a win and to the banker otherwise, through
        // GameInfo.CoroutineMgr. This coroutine waits for that move, including its
        // MAX_MoneyBackTime, before clearing the label.
        if (CardData.WinMoney > 0)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(WinMoveChip(), null);
        }
        else
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LostMoveChip(), null);
        }
        // The label text is cleared and its starting position restored after the chip move, ready
        // for the next use.
        PlayerCard.Card_MoneyChange.text = "";
        PlayerCard.Card_MoneyChange.transform.localPosition = vPos;
    }

    /// <summary>
    /// <para> 設定牌的最後位置</para>
    /// </summary>
    public void SetCardsPos()
    {
        // Returns early with no hand, without touching mNowDealCard.
        if (CardData.Cards[0] == 0) { return; }
        for (int i = 0; i < MAX_CardNum; i++)
        {
            if (PlayerCard.Card_Tex[i].gameObject.activeSelf == false)
            {
                PlayerCard.Card_Tex[i].gameObject.SetActive(true);
            }
            //容許值
            Vector3 vShiftAll = new Vector3(1, 1, 1);
            // The card ends at mCardTarget plus its POKER_FIVECARDSPOS slot plus one unit on each
            // axis. The assignment on the next line is the one that remains.
            PlayerCard.Card_Tex[i].transform.localPosition = mCardTarget + Const_NiuNiu.POKER_FIVECARDSPOS[i] - vShiftAll;
            PlayerCard.Card_Tex[i].transform.localPosition = mCardTarget + Const_NiuNiu.POKER_FIVECARDSPOS[i] + vShiftAll;
        }
        // Resetting to idle lets SetCardsPos also end a deal that is still in progress, so
        // CardsBeginMove can start again.
        mNowDealCard = 0;
    }

    /// <summary>
    /// <para> 贏輸特效</para>
    /// </summary>
    public void SetWinLostEff()
    {
        // Only seats with a bet and a hand show win or lose art. A WinMoney of zero counts as a
        // loss.
        if (CardData.BetMoney <= 0 || PlayerTotal.mGotCardInfo[0] == 0) { return; }
        if (CardData.WinMoney > 0)
        {
            PlayerCard.Card_Win.SetActive(true);
            NiuNiuUI.NiuNiuBase.mAud_Win.Play();
        }
        else
        {
            PlayerCard.Card_Lose.SetActive(true);
            NiuNiuUI.NiuNiuBase.mAud_Lose.Play();
        }
    }

    /// <summary>
    /// <para> 處理玩家牌 遊戲結束處理</para>
    /// </summary>
    public void SetGameEnd()
    {
        //關掉遊戲過程中印下的特效
        PlayerCard.Card_Win.SetActive(false);
        // Hides only the result visuals. The cards, frame, chips and streak display stay as they
        // are.
        PlayerCard.Card_Lose.SetActive(false);
        PlayerCard.Card_Type.SetActive(false);
        PlayerCard.Card_Kind.gameObject.SetActive(false);
        PlayerCard.Special_Flower.SetActive(false);
        //關掉數字
        PlayerCard.Card_Point[0].gameObject.SetActive(false);
        PlayerCard.Card_Point[1].gameObject.SetActive(false);
        //設錢
        if (CardData.WinMoney > 0)
        {
            // For example, Money 5000 with WinMoney 1200 gives 6200 on the label, and then the
            // streak count is shown. Without a win, the money is written back unchanged.
            int tempMoney = PlayerData.Money + CardData.WinMoney;
            SetHaveMoney(tempMoney);
            SetContiWin(CardData.WinCount);
        }
        else
        {
            int tempMoney = PlayerData.Money;
            SetHaveMoney(tempMoney);
        }

        // Clears the bet amount and hides the bet label for the next round.
        SetBetMoney(0);
    }

    /// <summary> 
    /// <para> 連勝顯示</para>
    /// <para> 連勝的次數</para> 
    /// </summary>
    private void SetContiWin(byte vWinCount)
    {
        // The count comes from CardData.WinCount. A count of 2..9 shows one digit plus two word
        // sprites sized 60x60 and 50x68. Counts of 0, 1 or above 99 change nothing, so the strip
        // keeps its previous state.
        if (CardData.WinCount > 1 && CardData.WinCount <= 9)
        {
            mContiWin[0].spriteName = CardData.WinCount.ToString();
            mContiWin[1].spriteName = "Win01" + GameInfo.RoleMgr.LanguageString;
            mContiWin[1].width = 60;
            mContiWin[1].height = 60;
            mContiWin[2].spriteName = "Win02" + GameInfo.RoleMgr.LanguageString;
            mContiWin[2].width = 50;
            mContiWin[2].height = 68;
            mContiWin[3].enabled = false;
            mContiWin[3].gameObject.SetActive(false);
            PlayerCard.Card_WinCount.SetActive(true);

        }
        else if (CardData.WinCount >= 10 && CardData.WinCount <= 99)
        {
            // Two-digit counts are split into tens and units: 23 becomes sprites "2" and "3", and
            // the word sprites move one slot right into slots 2 and 3.
            int vTemp1 = CardData.WinCount / 10;
            int vTemp2 = CardData.WinCount % 10;
            mContiWin[0].spriteName = vTemp1.ToString();
            mContiWin[1].spriteName = vTemp2.ToString();
            mContiWin[1].width = 50;
            mContiWin[1].height = 68;
            mContiWin[2].spriteName = "Win01" + GameInfo.RoleMgr.LanguageString;
            mContiWin[2].width = 60;
            mContiWin[2].height = 60;
            mContiWin[3].spriteName = "Win02" + GameInfo.RoleMgr.LanguageString;
            mContiWin[3].enabled = true;
            mContiWin[3].gameObject.SetActive(true);
            PlayerCard.Card_WinCount.SetActive(true);

        }
    }

    /// <summary>
    /// <para> 收牌</para>
    /// </summary>
    public void TurnBackCards()
    {
        // The streak strip and frame are hidden first. Then every card gets the texture at index 0
        // and flies to the deal start plus the back offset over MAX_CardBackTime.
        PlayerCard.Card_WinCount.SetActive(false);
        PlayerCard.Card_Frame.enabled = false;
        for (byte i = 0; i < MAX_CardNum; i++)
        {
            // SetPokerCard indexes PokeCard_Tex directly by card value, so 0 selects the first
            // texture in that array.
            SetPokerCard(i, 0);
            TweenPosition.Begin(PlayerCard.Card_Tex[i].gameObject, NiuNiuUI.NiuNiuBase.MAX_CardBackTime,
                mCardBegin + mBackCardMove);
        }
    }

    /// <summary>
    /// <para> 關牌</para>
    /// </summary>
    public void HideCards()
    {
        // Only deactivates the card objects and the frame. Their positions, sizes and textures
        // stay for HidePlayInfo or the next deal to reset.
        for (int i = 0; i < MAX_CardNum; i++)
        {
            PlayerCard.Card_Tex[i].gameObject.SetActive(false);
        }
        PlayerCard.Card_Frame.enabled = false;
    }

    /// <summary>
    /// <para>做加倍籌碼顯示</para>
    /// </summary>
    public IEnumerator SetDoubleChip()
    {
        // The original stack slides 30 units left over 0.2 s. The double stack copies each visible
        // chip's position and sprite, then drops from 150 units above to 30 units right of the
        // start.
        Vector3 vShf = new Vector3(30f, 0f, 0f);
        Vector3 vFix = new Vector3(1f, 1f, 1f);
        PlayerCard.Card_DoubleChip.SetActive(true);

        // The stack ends at mChipStartPos minus the shift minus (1,1,1), which is the value of the
        // last of the assignments below.
        TweenPosition.Begin(PlayerCard.Card_MoveChip, 0.2f, mChipStartPos - vShf);
        yield return new WaitForSeconds(0.2f);
        PlayerCard.Card_MoveChip.transform.localPosition = mChipStartPos - vShf + vFix;
        PlayerCard.Card_MoveChip.transform.localPosition = mChipStartPos - vShf - vFix;
        PlayerCard.Card_DoubleChip.transform.localPosition = mChipStartPos + vShf + new Vector3(0f, 150, 0f);
        // Only chips that are active in the bet stack get a twin, so the double stack mirrors the
        // amount already laid out by BetMoveChip.
        for (int i = 0; i < mMaxBetChipNum; i++)
        {
            if (PlayerCard.Card_MoveChip_Sprite[i].gameObject.activeSelf)
            {
                PlayerCard.Card_DoubleChip_Sprite[i].gameObject.SetActive(true);
                PlayerCard.Card_DoubleChip_Sprite[i].transform.localPosition = PlayerCard.Card_MoveChip_Sprite[i].transform.localPosition;
                PlayerCard.Card_DoubleChip_Sprite[i].spriteName = PlayerCard.Card_MoveChip_Sprite[i].spriteName;
            }
        }
        TweenPosition.Begin(PlayerCard.Card_DoubleChip, 0.2f, mChipStartPos + vShf);
        NiuNiuUI.NiuNiuBase.Aud_SingleBet.Play();
        yield return new WaitForSeconds(0.2f);
        PlayerCard.Card_DoubleChip.transform.localPosition = mChipStartPos + vShf + vFix;
        // Like the bet stack, the double stack ends one unit below its tween target on each axis.
        PlayerCard.Card_DoubleChip.transform.localPosition = mChipStartPos + vShf - vFix;
    }

    /// <summary>
    /// <para> 籌碼顯示至BET籌碼區</para>
    /// </summary>
    public void BetMoveChip()
    {
        // The stack container is put back at the seat's chip start before the NiuNiuBase
        // coroutines lay out sprites for CardData.BetMoney, so SetBetMoney must run first.
        PlayerCard.Card_MoveChip.transform.localPosition = mChipStartPos;
        bool isRandom = true;
        // There are three cases. On the local seat with IsContinueBet at 1, the flag is set to 2
        // and SetChipObj_BetData runs with its first flag true. On the local seat otherwise,
        // SetChipObj_ChipClick runs with isRandom false. On other seats it runs with isRandom
        // true.
        if (PlayerData.SeatIdx == NiuNiuUI.NiuNiuBase.MineSeatIdx)
        {
            if (NiuNiuUI.NiuNiuBase.IsContinueBet == 1)
            {
                NiuNiuUI.NiuNiuBase.IsContinueBet = 2;
                StartCoroutine(NiuNiuUI.NiuNiuBase.SetChipObj_BetData(PlayerCard.Card_MoveChip_Sprite, CardData.BetMoney, new Vector3(0, 150, 0),
                    new Vector3(), true, false, false, 0f));
                return;
            }
            else
            {
                isRandom = false;
            }
        }
        //下注給螢幕移動
        StartCoroutine(NiuNiuUI.NiuNiuBase.SetChipObj_ChipClick(PlayerCard.Card_MoveChip_Sprite, CardData.BetMoney, new Vector3(0, 150, 0),
            new Vector3(), isRandom, false, false, 0f));
    }

    /// <summary>
    /// <para> 籌碼顯示至移動玩家區</para>
    /// </summary>
    public IEnumerator WinMoveChip()
    {
        // The bet stack, and the double stack if it is active, tween to the win position over
        // MAX_MoneyBackTime (0.7 s). After that wait, every chip sprite is hidden.
        TweenPosition.Begin(PlayerCard.Card_MoveChip, MAX_MoneyBackTime, mChipWinPos);

        if (PlayerCard.Card_DoubleChip.activeSelf)
        {
            TweenPosition.Begin(PlayerCard.Card_DoubleChip, MAX_MoneyBackTime, mChipWinPos);
        }
        yield return new WaitForSeconds(MAX_MoneyBackTime);
        HideAllChip();
    }

    /// <summary>
    /// <para> 籌碼顯示至莊家區</para>
    /// </summary>
    public IEnumerator LostMoveChip()
    {
        // Same as WinMoveChip, but the target is the banker position, which includes the
        // wide-screen shift from SetDirection.
        TweenPosition.Begin(PlayerCard.Card_MoveChip, MAX_MoneyBackTime, mChipLostPos);
        if (PlayerCard.Card_DoubleChip.activeSelf)
        {
            TweenPosition.Begin(PlayerCard.Card_DoubleChip, MAX_MoneyBackTime, mChipLostPos);
        }
        yield return new WaitForSeconds(MAX_MoneyBackTime);
        HideAllChip();
    }

    /// <summary>
    /// <para> 處理隱藏玩家籌碼</para>
    /// </summary>
    public void HideAllChip()
    {
        // Only the chip sprites are hidden. The containers stay where the last tween left them,
        // and BetMoveChip or HidePlayInfo moves the bet stack back to mChipStartPos.
        for (int i = 0; i < mMaxBetChipNum; i++)
        {
            PlayerCard.Card_MoveChip_Sprite[i].gameObject.SetActive(false);
            PlayerCard.Card_DoubleChip_Sprite[i].gameObject.SetActive(false);
        }
    }
}
