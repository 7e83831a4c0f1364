/*
 * Runs the client side of a four-seat table game. It attaches component scripts to UI children,
 * loads sound clips and reacts to server messages. Rcv_Status reads a status byte and hands off to
 * the matching handler, and those handlers move mStage through BetTime, PushCards, OpenCard1,
 * OpenCard2 and Billing. Bet buttons send requests only while CheckCanBet passes, and server
 * replies rewrite mOwnBet and mOtherBet, which the chip displays then show. Update does nothing
 * until Init sets IsInitFinish; after that it watches for the mahjong animation to finish so it
 * can deal cards, and ticks a one-slot delayed action that chains the banker reveal, the result
 * display and the cleaner effect.
 */
using LanmeLor.Memory;
using System;
using System.Collections;
using UnityEngine;

public class OPushDots : OBaseTableGame
{
    /// <summary>
    /// Holds the big-prize panel's local position as captured in Init, before Init parks the panel
    /// off-screen.
    /// </summary>
    private Vector3 mBigPrizePostion = Vector3.zero;
    /// <summary>
    /// Written by the status handlers. CheckCanBet needs BetTime, and CheckIsShowCleaner hides the
    /// cleaner panel in any stage other than OpenCard2.
    /// </summary>
    private Const_PushDots.Stage mStage;
    /// <summary>
    /// A value of -1 means no delayed action is pending. SetDelayByTime sets it and
    /// HandleDelayByTime counts it down once per frame.
    /// </summary>
    private float mDelayTime = -1f;
    /// <summary>
    /// Indexed by mDealIndex from HandleStartCard; each row lists the seats in the order they are
    /// dealt and opened. For example, mDealIndex 2 gives seats 1, 2, 3, 0. Row 0 is all zeros.
    /// </summary>
    private int[][] mDealOrder = new int[][] { new int[4], new int[] { 0, 1, 2, 3 }, new int[] { 1, 2, 3, 0 }, new int[] { 2, 3, 0, 1 }, new int[] { 3, 0, 1, 2 } };
    /// <summary>
    /// Indexed by mOpenDoor. Entry i gives the column of mCardStartPos used for the i-th dealt
    /// seat. For example, mOpenDoor 3 with i = 0 picks column 2, so the card starts at (34, 60).
    /// </summary>
    private int[][] mCardOrder = new int[][] { new int[4], new int[] { 0, 1, 2, 3 }, new int[] { 0, 1, 2, 3 }, new int[] { 2, 1, 0, 3 }, new int[] { 3, 2, 1, 0 } };
    /// <summary>
    /// Row 0 holds the start positions and row 1 the targets. Each column keeps its x value and
    /// moves from y 60 to y 75.
    /// </summary>
    private Vector3[][] mCardStartPos = new Vector3[][] { new Vector3[] { new Vector3(-45f, 60f, 0f), new Vector3(-5f, 60f, 0f), new Vector3(34f, 60f, 0f), new Vector3(72.5f, 60f, 0f) },
        new Vector3[] { new Vector3(-45f, 75f, 0f), new Vector3(-5f, 75f, 0f), new Vector3(34f, 75f, 0f), new Vector3(72.5f, 75f, 0f) } };
    /// <summary>
    /// Own bet total per area. The bet code sums only indices 1 to 3, while CheckCanExit also
    /// checks index 0.
    /// </summary>
    private int[] mOwnBet;
    /// <summary>
    /// Total bet by other players per area, refreshed by HandleOtherChip. Only indices 1 to 3 are
    /// written.
    /// </summary>
    private int[] mOtherBet;
    /// <summary>
    /// Per-area throttle. Send_Bet sends only when the slot is exactly -1 and then sets it to 0.5;
    /// DoSendBetDelay counts it down and snaps it back to -1 once it goes negative.
    /// </summary>
    private float[] mBetDelayTime;
    /// <summary>
    /// Set in HandleStartBet when the banker ID matches this player. While true, CheckCanBet fails,
    /// CheckIsInGame returns true and HandleQuit refuses to quit.
    /// </summary>
    public bool IsBanker;
    private byte mOpenDoor;
    private byte mDealIndex;
    private byte mRound;
    /// <summary>
    /// Seat-indexed values read in HandleStartCard and used by DealTheCards for each seat's first
    /// card.
    /// </summary>
    private int[] mMahjong_L_Point;
    /// <summary>
    /// Seat-indexed values read in HandleOpenCard and passed to each seat's OpenCard.
    /// </summary>
    private int[] mMahjong_R_Point;
    /// <summary>
    /// Becomes true at PushCards in any round where this player had bets. Only then do the auto
    /// button and the repeat option become available.
    /// </summary>
    private bool mBetRecord;
    public int mBankerID;
    public int[] mSelectMoney;
    /// <summary>
    /// Per-area result bytes for areas 1 to 3. ShowVictoryOrDefeat adds them up and plays the
    /// cleaner effect when the total is 6.
    /// </summary>
    public int[] mVictory;
    /// <summary>
    /// Names of the child objects under Audios01. The array is index-matched with mAudiosName and
    /// with every mAudio[n] use below; for example, index 1 is the bet sound played in
    /// Rcv_BetResult.
    /// </summary>
    private string[] mAudioPrefab = new string[12] { "Aud_Allkill", "Aud_Bet", "Aud_Deal", "Aud_Diamond", "Aud_Die", "Aud_Draw", "Aud_Open", "Aud_Push", "Aud_Turn", "Aud_PlzBet", "Aud_Countdown", "Aud_Billing" };
    /// <summary>
    /// Clip names that LoadAllAudio looks up. Position j here loads into mAudio[j].
    /// </summary>
    private string[] mAudiosName = new string[12] { "allkill", "Bet", "deal", "diamond", "die", "draw", "open", "push", "turn", "PlzBet", "Countdown", "billing" };
    public string PlayerStirng = string.Empty;
    private bool mIsAutoBet;
    /// <summary>
    /// Auto-bet rounds left. Button_Auto sets it to 20, and Rcv_ChipContinue lowers it after each
    /// automatic repeat.
    /// </summary>
    private int mAutoBetTime;
    /// <summary>
    /// True only while a repeat request came from Button_Continue, so that reply does not use up an
    /// auto-bet round.
    /// </summary>
    private bool mIsBtnContinue;
    private Action mDelayAction;
    /// <summary>
    /// Index 0 is the "Player-4" object, which gets the banker voice set and is opened last by
    /// DoBankerOpenCard. Indices 1 to 3 map to Player-1 to Player-3.
    /// </summary>
    private OPushDots_Player[] mOPlayers;
    private OPushDots_Mahjong mOMahjong;
    private OPushDots_Banker mOBanker;
    private OPushDots_Records mORecords;
    private OPushDots_Prepaid mOUIMoney;
    private OPushDots_TableInfo mOTableInfo;
    private OPushDots_Billing mOBilling;
    private OPushDots_MoneySelect mOSelect;
    /// <summary>
    /// Index 0 is never assigned. Indices 1, 2 and 3 are South, Westerm and North, matching the
    /// byte sent by each area's click.
    /// </summary>
    private OPushDots_BetArea[] mOBetArea;
    private OPushDots_Effect4 mOEffect4;
    private GameObject mPanel_Option;
    private GameObject mPanel_Cleaner;
    private Animation mAnim_Cleaner;
    private GameObject mPanel_BigPrize;
    private Animation mAnim_BigPrize;
    private UIButton mBtn_ClearBet;
    private UIButton mBtn_ContinueBet;
    private UIButton mBtn_Banker;
    private UIButton mBtn_Auto;
    private UILabel mAutoTimeLable;
    private UILabel mBankerOrder;
    private OPushDots_HandEff mOHand;
    private GameObject mHistory;
    private TAudio[] mAudio;
    private TAudio[] mAudio_Banker;
    private TAudio[] mAudio_West;
    private TAudio[] mAudio_East;
    private TAudio[] mAudio_Sounth;

    public Const_PushDots.Stage Stage
    {
        get { return mStage; }
    }

    public TUI_PushDots UI
    {
        get { return GetUI(); }
    }

    /// <summary>
    /// mGameUI has to be assigned before InitAudio and Init, because both look up children through
    /// it.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        this.mGameUI = GameInfo.UIMgr.GetUI(eUI.PushDots);
        this.InitAudio();
        this.StartCoroutine(this.Init());
    }

    /// <summary>
    /// Creates one TAudio per child object: 12 general sounds, then four groups of 30 voice sounds
    /// named "Sound00" to "Sound29" (for example, i = 7 gives "Sound07"). This only registers the
    /// sources; LoadAllAudio fills in their clips later.
    /// </summary>
    private void InitAudio()
    {
        string str = "Panel_PushDots/InfoContainer/Audios01/";
        string vGameObjPath = string.Empty;
        this.mAudio = new TAudio[this.mAudioPrefab.Length];
        for (int i = 0; i < this.mAudioPrefab.Length; i++)
        {
            vGameObjPath = str + this.mAudioPrefab[i];
            this.mAudio[i] = GameInfo.AudioMgr.Add(this.mGameUI.FindChild(vGameObjPath), eAudio.Sound);
        }

        str = "Panel_PushDots/InfoContainer/Audios02/";
        this.mAudio_Banker = new TAudio[30];
        for (int i = 0; i < this.mAudio_Banker.Length; i++)
        {
            vGameObjPath = str + "Sound" + i.ToString("00");
            this.mAudio_Banker[i] = GameInfo.AudioMgr.Add(this.mGameUI.FindChild(vGameObjPath), eAudio.Sound);
        }

        str = "Panel_PushDots/InfoContainer/Audios03/";
        this.mAudio_West = new TAudio[30];
        for (int i = 0; i < this.mAudio_West.Length; i++)
        {
            vGameObjPath = str + "Sound" + i.ToString("00");
            this.mAudio_West[i] = GameInfo.AudioMgr.Add(this.mGameUI.FindChild(vGameObjPath), eAudio.Sound);
        }

        str = "Panel_PushDots/InfoContainer/Audios04/";
        this.mAudio_Sounth = new TAudio[30];
        for (int i = 0; i < this.mAudio_Sounth.Length; i++)
        {
            vGameObjPath = str + "Sound" + i.ToString("00");
            this.mAudio_Sounth[i] = GameInfo.AudioMgr.Add(this.mGameUI.FindChild(vGameObjPath), eAudio.Sound);
        }

        str = "Panel_PushDots/InfoContainer/Audios05/";
        this.mAudio_East = new TAudio[30];
        for (int i = 0; i < this.mAudio_East.Length; i++)
        {
            vGameObjPath = str + "Sound" + i.ToString("00");
            this.mAudio_East[i] = GameInfo.AudioMgr.Add(this.mGameUI.FindChild(vGameObjPath), eAudio.Sound);
        }
    }

    /// <summary>
    /// Loads every clip from the language-specific PushDots audio folder under persistentDataPath,
    /// then copies each clip into the source array for vName by matching names. Voice clips match
    /// unpadded names, so j = 5 looks for "makers_5", "west_5" and so on. It then hands the sources
    /// to the components Init created, so it must run after those components exist.
    /// </summary>
    private IEnumerator LoadAllAudio(string vName)
    {
        TResObject vObject = new TResObject();
        string vResourcesPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/PushDots/Audios/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vResourcesPath, vName, vObject));
        string str = string.Empty;
        // If nothing loaded, no clips are set, but the sources below are still handed to the
        // components.
        if (vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                if (vName == "Audios")
                {
                    for (int j = 0; j < this.mAudiosName.Length; j++)
                    {
                        if (vObject.Objs[i].name == this.mAudiosName[j])
                        {
                            this.mAudio[j].clip = vObject.Objs[i] as AudioClip;
                            this.mAudio[j].playOnAwake = false;
                            this.mAudio[j].loop = false;
                        }
                    }
                }

                if (vName == "Banker")
                {
                    for (int j = 0; j < this.mAudio_Banker.Length; j++)
                    {
                        str = "makers_" + j.ToString();
                        if (vObject.Objs[i].name == str)
                        {
                            this.mAudio_Banker[j].clip = vObject.Objs[i] as AudioClip;
                            this.mAudio_Banker[j].playOnAwake = false;
                            this.mAudio_Banker[j].loop = false;
                        }
                    }
                }

                if (vName == "West")
                {
                    // Each voice group has 30 entries, so the Banker length bounds this loop and
                    // the two that follow as well.
                    for (int j = 0; j < this.mAudio_Banker.Length; j++)
                    {
                        str = "west_" + j.ToString();
                        if (vObject.Objs[i].name == str)
                        {
                            this.mAudio_West[j].clip = vObject.Objs[i] as AudioClip;
                            this.mAudio_West[j].playOnAwake = false;
                            this.mAudio_West[j].loop = false;
                        }
                    }
                }

                if (vName == "South")
                {
                    for (int j = 0; j < this.mAudio_Banker.Length; j++)
                    {
                        str = "south_" + j.ToString();
                        if (vObject.Objs[i].name == str)
                        {
                            this.mAudio_Sounth[j].clip = vObject.Objs[i] as AudioClip;
                            this.mAudio_Sounth[j].playOnAwake = false;
                            this.mAudio_Sounth[j].loop = false;
                        }
                    }
                }

                if (vName == "East")
                {
                    for (int j = 0; j < this.mAudio_Banker.Length; j++)
                    {
                        str = "east_" + j.ToString();
                        if (vObject.Objs[i].name == str)
                        {
                            this.mAudio_East[j].clip = vObject.Objs[i] as AudioClip;
                            this.mAudio_East[j].playOnAwake = false;
                            this.mAudio_East[j].loop = false;
                        }
                    }
                }
            }
        }

        // These indices follow mAudioPrefab: 6 open, 4 die, 5 draw, 11 billing, 9 please-bet, 10
        // countdown, 2 deal, 8 turn.
        if (vName == "Audios")
        {
            this.mOMahjong.mAud_OpenDoor = this.mAudio[6];
            this.mOMahjong.mAud_Dice = this.mAudio[4];
            this.mOHand.mAud_Draw = this.mAudio[5];
            this.mOBilling.mAud_Billing = this.mAudio[11];
            this.mOEffect4.mAud_PlzBet = this.mAudio[9];
            this.mOEffect4.mAud_CountDonw = this.mAudio[10];
            for (int i = 0; i < this.mOPlayers.Length; i++)
            {
                this.mOPlayers[i].mAud_Deal = this.mAudio[2];
                this.mOPlayers[i].mAud_Turn = this.mAudio[8];
            }
        }

        // Each voice group goes to one seat: Banker to seat 0, West to 1, South to 2, East to 3.
        if (vName == "Banker")
        {
            mOPlayers[0].mSound = mAudio_Banker;
        }

        if (vName == "West")
        {
            mOPlayers[1].mSound = mAudio_West;
        }

        if (vName == "South")
        {
            mOPlayers[2].mSound = mAudio_Sounth;
        }

        if (vName == "East")
        {
            mOPlayers[3].mSound = mAudio_East;
        }

        // Released here whether or not any clips matched.
        vObject.Dispose();
    }

    private TUI_PushDots GetUI()
    {
        return (TUI_PushDots)this.mGameUI;
    }

    /// <summary>
    /// The language suffix from RoleMgr picks the localized players panel and sprite names. Panels
    /// that should start hidden are moved far off-screen (x 2000 or y 10000) instead of being
    /// deactivated, and later code brings them back by setting their positions. The audio groups
    /// load one after another; the Features click and IsInitFinish come last, so Update and the
    /// exit button stay inactive until all five have loaded.
    /// </summary>
    protected override IEnumerator Init()
    {
        this.PlayerStirng = "Panel_PushDots/players" + GameInfo.RoleMgr.LanguageString + "/";
        this.mGameUI.FindChild(this.PlayerStirng).transform.localPosition = Vector3.zero;
        this.mBetDelayTime = new float[] { -1, -1, -1, -1 };
        this.IsBanker = false;
        this.mOwnBet = new int[4];
        this.mOtherBet = new int[4];
        this.mSelectMoney = new int[4];
        this.mMahjong_L_Point = new int[4];
        this.mMahjong_R_Point = new int[4];
        this.mVictory = new int[4];
        this.mBetRecord = false;
        this.mPanel_Option = this.mGameUI.FindChild("Panel_PushDots/InfoContainer/ButtonContainer");
        this.mPanel_Option.transform.localPosition = new Vector3(2000f, 15f, 0f);
        this.mPanel_Cleaner = this.mGameUI.FindChild("Panel_PushDots/EF3" + GameInfo.RoleMgr.LanguageString);
        this.mAnim_Cleaner = this.mPanel_Cleaner.GetComponent<Animation>();
        this.mPanel_Cleaner.transform.localPosition = new Vector3(0f, 10000f, 0f);
        this.mPanel_BigPrize = this.mGameUI.FindChild("Panel_PushDots/EF2");
        this.mAnim_BigPrize = this.mGameUI.FindChild("Panel_PushDots/EF2").GetComponent<Animation>();
        this.mBigPrizePostion = this.mPanel_BigPrize.transform.localPosition;
        this.mPanel_BigPrize.transform.localPosition = new Vector3(0f, 10000f, 0f);
        this.mOEffect4 = this.mGameUI.FindChild("Panel_PushDots/EF4").AddComponent<OPushDots_Effect4>();
        this.mOMahjong = this.mGameUI.FindChild("Panel_PushDots/Mahjong").AddComponent<OPushDots_Mahjong>();
        this.mOMahjong.UI = this.mGameUI;
        this.mORecords = this.mGameUI.FindChild("Panel_PushDots/UI_M/01").AddComponent<OPushDots_Records>();
        this.mOUIMoney = this.mGameUI.FindChild("Panel_PushDots/UI_M/UI_Money").AddComponent<OPushDots_Prepaid>();
        this.mOTableInfo = this.mGameUI.FindChild("Panel_PushDots/UI_M/03").AddComponent<OPushDots_TableInfo>();
        // Shows 0 and 0 until SetBetRange supplies the real limits.
        this.mOTableInfo.SetBetInfo(0, 0);
        this.mOBilling = this.mGameUI.FindChild("Panel_PushDots/UI_M/04" + GameInfo.RoleMgr.LanguageString).AddComponent<OPushDots_Billing>();
        this.mOSelect = this.mGameUI.FindChild("Panel_PushDots/UI_M/05").AddComponent<OPushDots_MoneySelect>();
        this.mOSelect.UI = this.mGameUI;
        this.mOPlayers = new OPushDots_Player[4];
        this.mOPlayers[0] = this.mGameUI.FindChild(this.PlayerStirng + "Player-4").AddComponent<OPushDots_Player>();
        this.mOPlayers[1] = this.mGameUI.FindChild(this.PlayerStirng + "Player-1").AddComponent<OPushDots_Player>();
        this.mOPlayers[2] = this.mGameUI.FindChild(this.PlayerStirng + "Player-2").AddComponent<OPushDots_Player>();
        this.mOPlayers[3] = this.mGameUI.FindChild(this.PlayerStirng + "Player-3").AddComponent<OPushDots_Player>();
        this.mOBanker = this.mGameUI.FindChild("Panel_PushDots/Banker").AddComponent<OPushDots_Banker>();
        this.mOBanker.SetSystemBanker(Const_Common.GetDataString("50951"));
        this.mOHand = this.mGameUI.FindChild("Panel_PushDots/Hand").AddComponent<OPushDots_HandEff>();
        this.mBtn_ContinueBet = this.mGameUI.FindChild("Panel_PushDots/InfoContainer/ButtonContainer/Button1").GetComponent<UIButton>();
        this.mBtn_ContinueBet.normalSprite = "08_01_normal_90" + GameInfo.RoleMgr.LanguageString;
        (this.mGameUI.FindChild("Panel_PushDots/InfoContainer/ButtonContainer/Button1/Background").GetComponent<UISprite>()).spriteName = "08_01_normal_90" + GameInfo.RoleMgr.LanguageString;
        this.mBtn_ContinueBet.isEnabled = false;
        this.mBtn_ClearBet = this.mGameUI.FindChild("Panel_PushDots/InfoContainer/ButtonContainer/Button2").GetComponent<UIButton>();
        this.mBtn_ClearBet.normalSprite = "09_01_normal" + GameInfo.RoleMgr.LanguageString;
        (this.mGameUI.FindChild("Panel_PushDots/InfoContainer/ButtonContainer/Button2/Background").GetComponent<UISprite>()).spriteName = "09_01_normal" + GameInfo.RoleMgr.LanguageString;
        this.mBtn_ClearBet.isEnabled = false;
        this.mBtn_Banker = this.mGameUI.FindChild("Panel_PushDots/InfoContainer/ButtonContainer/Button3").GetComponent<UIButton>();
        this.mBtn_Banker.normalSprite = "Butten" + GameInfo.RoleMgr.LanguageString;
        (this.mGameUI.FindChild("Panel_PushDots/InfoContainer/ButtonContainer/Button3/Background").GetComponent<UISprite>()).spriteName = "Butten" + GameInfo.RoleMgr.LanguageString;
        this.mBtn_Banker.isEnabled = true;
        this.mBtn_Auto = this.mGameUI.FindChild("Panel_PushDots/InfoContainer/ButtonContainer/Button4").GetComponent<UIButton>();
        this.mBtn_Auto.normalSprite = "Stop_01" + GameInfo.RoleMgr.LanguageString;
        (this.mGameUI.FindChild("Panel_PushDots/InfoContainer/ButtonContainer/Button4/Background").GetComponent<UISprite>()).spriteName = "Stop_01" + GameInfo.RoleMgr.LanguageString;
        this.mBtn_Auto.isEnabled = false;
        this.mAutoTimeLable = this.mGameUI.FindChild("Panel_PushDots/InfoContainer/ButtonContainer/Button4/Count").GetComponent<UILabel>();
        this.mHistory = this.mGameUI.FindChild("Panel_PushDots/InfoContainer/Button_History");
        // Length 4 so a bet-area ID can be used directly as the index; slot 0 stays null.
        this.mOBetArea = new OPushDots_BetArea[4];
        this.mOBetArea[1] = this.mGameUI.FindChild(this.PlayerStirng + "BetArea/D_South").AddComponent<OPushDots_BetArea>();
        this.mOBetArea[2] = this.mGameUI.FindChild(this.PlayerStirng + "BetArea/D_Westerm").AddComponent<OPushDots_BetArea>();
        this.mOBetArea[3] = this.mGameUI.FindChild(this.PlayerStirng + "BetArea/D_North").AddComponent<OPushDots_BetArea>();
        this.mBankerOrder = this.mGameUI.FindChild("Panel_PushDots/InfoContainer/ButtonContainer/Label_Order").GetComponent<UILabel>();
        this.mBankerOrder.text = string.Empty;
        // The byte passed here comes back as iObject in Send_Bet, which unboxes it with (byte).
        // Boxing any other type would throw there.
        this.mGameUI.OnUIClick(this.PlayerStirng + "BetArea/D_North", Send_Bet, (byte)3);
        this.mGameUI.OnUIClick(this.PlayerStirng + "BetArea/D_Westerm", Send_Bet, (byte)2);
        this.mGameUI.OnUIClick(this.PlayerStirng + "BetArea/D_South", Send_Bet, (byte)1);
        this.mGameUI.OnUIClick("Panel_PushDots/InfoContainer/ButtonContainer/Button1", Button_Continue);
        this.mGameUI.OnUIClick("Panel_PushDots/InfoContainer/ButtonContainer/Button2", Button_ClearBet);
        this.mGameUI.OnUIClick("Panel_PushDots/InfoContainer/ButtonContainer/Button3", Button_Banker);
        this.mGameUI.OnUIClick("Panel_PushDots/InfoContainer/ButtonContainer/Button4", Button_Auto);
        this.mGameUI.OnUIClick("Panel_PushDots/InfoContainer/Button_History", Button_History);
        yield return GameInfo.CoroutineMgr.StartCoroutine(this.LoadAllAudio("Audios"));
        yield return GameInfo.CoroutineMgr.StartCoroutine(this.LoadAllAudio("Banker"));
        yield return GameInfo.CoroutineMgr.StartCoroutine(this.LoadAllAudio("West"));
        yield return GameInfo.CoroutineMgr.StartCoroutine(this.LoadAllAudio("South"));
        yield return GameInfo.CoroutineMgr.StartCoroutine(this.LoadAllAudio("East"));
        this.mGameUI.OnUIClick("Panel_PushDots/InfoContainer/Button_Features", Button_Exit);
        this.IsInitFinish = true;
    }

    /// <summary>
    /// Replaces three background sprites with their language-suffixed versions.
    /// </summary>
    private void SetPic()
    {
        this.mOSelect.transform.Find("Background").GetComponent<UISprite>().spriteName = ("M-10" + GameInfo.RoleMgr.LanguageString);
        this.mOTableInfo.GetComponent<UISprite>().spriteName = ("M-07" + GameInfo.RoleMgr.LanguageString);
        this.mORecords.transform.Find("Background").GetComponent<UISprite>().spriteName = ("M-03" + GameInfo.RoleMgr.LanguageString);
    }

    /// <summary>
    /// Each frame after Init, the order is: base update, start dealing if the mahjong animation has
    /// finished, tick the delayed action, then hide the cleaner if the stage has left OpenCard2.
    /// </summary>
    protected override void Update()
    {
        if (this.IsInitFinish == false)
        {
            return;
        }
        base.Update();
        this.CheckMahjongIsFinish();
        this.HandleDelayByTime();
        this.CheckIsShowCleaner();
    }

    /// <summary>
    /// The cleaner panel is moved on-screen only by ShowCleanerEff, and this check pushes it back
    /// off-screen in every other stage.
    /// </summary>
    private void CheckIsShowCleaner()
    {
        if (this.Stage != Const_PushDots.Stage.OpenCard2)
        {
            this.mPanel_Cleaner.transform.localPosition = new Vector3(0f, 10000f, 0f);
        }
    }

    /// <summary>
    /// Counts down only the slots that are at zero or above. For example, with RealTick 0.2 a slot
    /// goes 0.5, 0.3, 0.1, -0.1, then snaps to -1, and the area accepts a bet again.
    /// </summary>
    protected override void DoSendBetDelay()
    {
        for (int i = 1; i < mBetDelayTime.Length; i++)
        {
            if (mBetDelayTime[i] >= 0)
            {
                mBetDelayTime[i] -= RealTick;
            }
            else
            {
                mBetDelayTime[i] = -1f;
            }
        }
    }

    protected override void DoBetTimeReciprocal()
    {
    }

    protected override void DoDealDisplay()
    {
    }

    /// <summary>
    /// CheckCanChangeCoin in this class returns true, so this always reaches Send_ChangeCoin.
    /// </summary>
    public override void DoChangeCoin(object vValue = null)
    {
        if (CheckCanChangeCoin() == false)
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString("50952"), null));
            return;
        }
        this.Send_ChangeCoin();
    }

    /// <summary>
    /// Areas 1 to 3 only; mOBetArea[0] is null.
    /// </summary>
    protected override void DoChipUpdate()
    {
        for (int i = 1; i < this.mOtherBet.Length; i++)
        {
            this.mOBetArea[i].DoChipUpdate();
        }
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

    public override void Rcv_PlayerLeave(ByteArrayBuffer vMsg)
    {
    }

    public override void DoSetCoinData(object vValue = null)
    {
    }

    protected override void DoNewGame()
    {
    }

    /// <summary>
    /// Sends a bet only in BetTime for a non-banker, when the area is not throttled and a chip
    /// value is selected. It rejects the bet when three times the chip is more than PlayerMoney
    /// (chip 100 with 250 money fails) or when the own total plus the chip goes over LimitMaxBet.
    /// It then sends message 33/2 with the area byte and the amount and starts a 0.5 s throttle for
    /// that area.
    /// </summary>
    protected override void Send_Bet(object iObject = null)
    {

        if (this.CheckCanBet() == false)
        {
            return;
        }
        byte vTableID = (byte)iObject;
        if (this.mBetDelayTime[vTableID] != -1f)
        {
            return;
        }
        int vBet = UI.CoinSelectInfo.SelectValue;
        if (vBet == 0)
        {
            return;
        }

        //防止超过下注上限
        if (vBet * 3 > this.PlayerMoney)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_PushDots.ErrMsg[3]), "[FFFF00]", 1f);
            return;
        }
        if (this.mOwnBet[1] + this.mOwnBet[2] + this.mOwnBet[3] + vBet > BoardGameInfo.LimitMaxBet)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_PushDots.ErrMsg[5]), "[FFFF00]", 1f);
            return;
        }
        ByteArrayBuffer buffer = new ByteArrayBuffer();
        buffer.WriteByte(vTableID);
        buffer.WriteInt(vBet);
        GameInfo.NetMgr.SendMessage(33, 2, buffer);
        this.mBetDelayTime[vTableID] = 0.5f;
    }

    /// <summary>
    /// Does nothing when this player has no own bet in areas 1 to 3. Otherwise it sends 33/15 and
    /// always ends auto-bet.
    /// </summary>
    protected override void Send_ClearBet()
    {
        if (this.CheckCanBet() == false)
        {
            return;
        }
        int num = 0;
        for (int i = 1; i < this.mOwnBet.Length; i++)
        {
            num += this.mOwnBet[i];
        }
        if (num == 0)
        {
            return;
        }
        ByteArrayBuffer buffer = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(33, 15, buffer);
        StopAuotBet();
    }

    /// <summary>
    /// Sends the repeat request, 33/16 with no payload; Rcv_ChipContinue handles the reply.
    /// </summary>
    protected override void Send_ContinueBet()
    {
        if (this.CheckCanBet() == false)
        {
            return;
        }
        ByteArrayBuffer buffer = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(33, 0x10, buffer);
    }

    protected override void Send_Quit()
    {
        ByteArrayBuffer buffer = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(33, 10, buffer);
    }

    /// <summary>
    /// Sends 33/17 with the current table ID; Rcv_ChangeCoin handles the reply.
    /// </summary>
    public override void Send_ChangeCoin()
    {
        ByteArrayBuffer buffer = new ByteArrayBuffer();
        buffer.WriteByte(TableID);
        GameInfo.NetMgr.SendMessage(33, 0x11, buffer);
    }

    public override void Rcv_OtherPlayer(ByteArrayBuffer vMsg)
    {
    }

    /// <summary>
    /// Reply layout is: error byte, area byte, own total for that area, others' total, then the
    /// player's money. The own value replaces the area total rather than adding to it, and the chip
    /// stack is redrawn from that total.
    /// </summary>
    public override void Rcv_BetResult(ByteArrayBuffer vMsg)
    {
        byte vErr = vMsg.ReadByte();
        if (vErr > 0)
        {
            this.ShowErrMsg(vErr);
            return;
        }
        byte vBetArea = vMsg.ReadByte();
        int ownxBet = vMsg.ReadInt();
        int otherBet = vMsg.ReadInt();
        PlayerMoney = vMsg.ReadInt();
        mOwnBet[vBetArea] = ownxBet;
        int totalBet = this.mOwnBet[1] + this.mOwnBet[2] + this.mOwnBet[3];
        this.mOUIMoney.SetBetMoney(totalBet, otherBet);
        this.mOUIMoney.SetNowMoney(PlayerMoney);
        this.StartCoroutine(this.SetChipObj_ChipClick(this.mOBetArea[vBetArea].OwnChip_Sprite, this.mOwnBet[vBetArea], new Vector3(0f, 150f, 0f), Vector3.zero, true, true, false, 0));
        this.mOBetArea[vBetArea].SetAllBetNum(this.mOwnBet[vBetArea], this.mOtherBet[vBetArea]);
        this.mBtn_ClearBet.isEnabled = true;
        // Repeat stays available after a manual bet only once an earlier round has recorded bets.
        if (this.mBetRecord)
        {
            UI.CoinSelectInfo.CanAgain = true;
        }
        this.mAudio[1].Play();
        HaveBet = true;
    }

    /// <summary>
    /// The first byte picks the handler, and values outside 1 to 8 are ignored. A status below 2
    /// also clears IsJustInto, so a player who has just joined counts as in the game from the next
    /// betting phase.
    /// </summary>
    public void Rcv_Status(ByteArrayBuffer vMsg)
    {
        byte num;
        num = vMsg.ReadByte();
        if ((num < 2) && IsJustInto)
        {
            IsJustInto = false;
        }
        switch (num)
        {
            case 1:
                HandleStartBet(vMsg);
                break;
            case 2:
                HandleStartCard(vMsg);
                break;
            case 3:
                HandleOpenCard(vMsg);
                break;
            case 4:
                this.Rcv_Clearing(vMsg);
                break;
            case 5:
                HandleTableInfo(vMsg);
                break;
            case 6:
                HandleOtherChip(vMsg);
                break;
            case 7:
                HandlePushCard(vMsg);
                break;
            case 8:
                HandleHistoryRecord(vMsg);
                break;
        }
    }

    /// <summary>
    /// All three fields are read before the error check, so the money shown is updated even when an
    /// error is reported. A queue position above 0 shows the order label and hides the go-banker
    /// button; that non-empty label also blocks Button_Banker.
    /// </summary>
    public void Rcv_BankerInfo(ByteArrayBuffer vMsg)
    {
        byte vErr = vMsg.ReadByte();
        byte order = vMsg.ReadByte();
        int money = vMsg.ReadInt();

        if (vErr > 0)
        {
            this.ShowErrMsg(vErr);
        }
        if (order > 0)
        {
            this.mBankerOrder.text = string.Format(Const_Common.GetDataString("50957"), order);
            UI.CoinSelectInfo.SetButton_GoBanker(false);
        }
        else
        {
            this.mBankerOrder.text = string.Empty;
            UI.CoinSelectInfo.SetButton_GoBanker(true);
        }

        PlayerMoney = money;
        this.mOUIMoney.SetNowMoney(PlayerMoney);
    }

    /// <summary>
    /// On success, zeros this player's bets and chip stacks while keeping the others' totals, and
    /// shows the new money.
    /// </summary>
    public void Rcv_ChipClear(ByteArrayBuffer vMsg)
    {
        byte vErr = vMsg.ReadByte();
        if (vErr > 0)
        {
            this.ShowErrMsg(vErr);
            return;
        }
        PlayerMoney = vMsg.ReadInt();
        this.mOUIMoney.SetNowMoney(PlayerMoney);
        this.InitPlayerBetArea();
        this.mBtn_ClearBet.isEnabled = false;
        if (this.mBetRecord)
        {
            UI.CoinSelectInfo.CanAgain = true;
        }
    }

    /// <summary>
    /// Reply layout is: error byte, three own area totals, others' total, then money. On error,
    /// auto-bet ends so a failing repeat is not retried every round.
    /// </summary>
    public void Rcv_ChipContinue(ByteArrayBuffer vMsg)
    {
        byte vErr = vMsg.ReadByte();
        if (vErr > 0)
        {
            this.ShowErrMsg(vErr);
            if (this.mIsAutoBet)
            {
                this.StopAuotBet();
            }
            this.mIsBtnContinue = false;
            return;
        }
        for (int i = 1; i < this.mOwnBet.Length; i++)
        {
            this.mOwnBet[i] = vMsg.ReadInt();
            this.StartCoroutine(this.SetChipObj_BetData(this.mOBetArea[i].OwnChip_Sprite, this.mOwnBet[i], new Vector3(0f, 150f, 0f), Vector3.zero, true, true, false, 0));
            this.mOBetArea[i].SetAllBetNum(this.mOwnBet[i], this.mOtherBet[i]);
        }
        this.mAudio[1].Play();
        int otherBet = vMsg.ReadInt();
        PlayerMoney = vMsg.ReadInt();
        int totalBet = this.mOwnBet[1] + this.mOwnBet[2] + this.mOwnBet[3];
        this.mOUIMoney.SetBetMoney(totalBet, otherBet);
        this.mOUIMoney.SetNowMoney(PlayerMoney);
        this.mBtn_ClearBet.isEnabled = true;
        UI.CoinSelectInfo.CanAgain = false;
        // Counts only automatic repeats. For example, 20 rounds go down one per reply, and when
        // the count hits 0 the auto button is disabled and auto-bet stops.
        if ((!this.mIsBtnContinue) && this.mIsAutoBet)
        {
            if (this.mAutoBetTime > 0)
            {
                this.mAutoBetTime--;
            }
            if (this.mAutoBetTime == 0)
            {
                this.mBtn_Auto.isEnabled = false;
                this.StopAuotBet();
            }
            else
            {
                this.mAutoTimeLable.text = Const_Common.GetDataString(50908) + this.mAutoBetTime.ToString();
            }
        }
        this.mIsBtnContinue = false;
        HaveBet = true;
    }

    public void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
    {
        byte vErr = vMsg.ReadByte();
        if (vErr > 0)
        {
            this.ShowErrMsg(vErr);
            return;
        }
        PlayerMoney = vMsg.ReadInt();
        this.mOUIMoney.SetNowMoney(PlayerMoney);

        GameInfo.UIMgr.CloseUI(eUI.WaitMatchingTable);
    }

    /// <summary>
    /// Passes the received point byte to the mahjong component's arrow display.
    /// </summary>
    public void Rcv_OpenDoor(ByteArrayBuffer vMsg)
    {
        byte vErr = vMsg.ReadByte();
        if (vErr > 0)
        {
            ShowErrMsg(vErr);
            return;
        }
        byte vTaluPoint = vMsg.ReadByte();
        this.mOMahjong.ShowAssignArrow((int)vTaluPoint);
    }

    /// <summary>
    /// Moves to Billing and clears the effects. Layout is: money, then nine values (bytes at
    /// positions 0, 2 and 4, ints at the rest), then the banker's money. The read order must follow
    /// that layout exactly.
    /// </summary>
    public override void Rcv_Clearing(ByteArrayBuffer vMsg)
    {
        this.mStage = Const_PushDots.Stage.Billing;
        this.mPanel_Cleaner.transform.localPosition = new Vector3(0f, 10000f, 0f);
        this.mOHand.DisAppear();

        for (int i = 0; i < this.mOPlayers.Length; i++)
        {
            this.mOPlayers[i].HideEff();
        }

        PlayerMoney = vMsg.ReadInt();
        this.mOUIMoney.SetNowMoney(PlayerMoney);
        int[] settleCoin = new int[9];
        for (int i = 0; i < settleCoin.Length; i++)
        {
            switch (i)
            {
                case 0:
                case 2:
                case 4:
                    settleCoin[i] = (int)vMsg.ReadByte();
                    break;

                default:
                    settleCoin[i] = vMsg.ReadInt();
                    break;
            }
        }
        int bankerMoney = vMsg.ReadInt();
        this.InitBetArea();
        this.mOBilling.SetBilling(settleCoin);
        this.mOBilling.Appear();
        this.mOBanker.SetBankerMoney(bankerMoney);
    }

    /// <summary>
    /// The banker always counts as in the game. Anyone else counts while any own bet is above 0.
    /// </summary>
    protected override bool CheckIsInGame()
    {
        if (this.IsBanker)
        {
            return true;
        }
        return !this.CheckCanExit();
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
    /// Frees the child components and audio sources and drops the references. Bet-area slot 0 is
    /// null, so it is only cleared, and the loop frees from index 1.
    /// </summary>
    protected override void Free()
    {
        this.mOMahjong.Free();
        this.mOMahjong = null;
        this.mPanel_Option = null;
        this.mAnim_Cleaner = null;
        this.mPanel_Cleaner = null;
        this.mAnim_BigPrize = null;
        this.mPanel_BigPrize = null;
        for (int i = 0; i < this.mOPlayers.Length; i++)
        {
            this.mOPlayers[i].Free();
            this.mOPlayers[i] = null;
        }
        this.mOBanker.Free();
        this.mOBanker = null;
        this.mORecords.Free();
        this.mORecords = null;
        this.mOUIMoney.Free();
        this.mOUIMoney = null;
        this.mOTableInfo.Free();
        this.mOTableInfo = null;
        this.mOBilling.Free();
        this.mOBilling = null;
        this.mOSelect.Free();
        this.mOSelect = null;
        this.mOBetArea[0] = null;
        for (int i = 1; i < this.mOBetArea.Length; i++)
        {
            this.mOBetArea[i].Free();
            this.mOBetArea[i] = null;
        }
        this.mOEffect4 = null;
        this.mBankerOrder = null;
        this.mBtn_ClearBet = null;
        this.mBtn_ContinueBet = null;
        this.mBtn_Banker = null;
        this.mBtn_Auto = null;
        this.mAutoTimeLable = null;
        this.mOHand.Free();
        this.mHistory = null;
        for (int i = 0; i < this.mAudio.Length; i++)
        {
            this.mAudio[i].Free();
        }
        for (int i = 0; i < this.mAudio_Banker.Length; i++)
        {
            this.mAudio_Banker[i].Free();
        }
        for (int i = 0; i < this.mAudio_East.Length; i++)
        {
            this.mAudio_East[i].Free();
        }
        for (int i = 0; i < this.mAudio_Sounth.Length; i++)
        {
            this.mAudio_Sounth[i].Free();
        }
        for (int i = 0; i < this.mAudio_West.Length; i++)
        {
            this.mAudio_West[i].Free();
        }
    }

    private void ShowBet(bool bShow)
    {
    }

    /// <summary>
    /// While a queue position is shown, the banker money selector will not open.
    /// </summary>
    public void Button_Banker(object vObject)
    {
        if (this.mBankerOrder.text != string.Empty)
        {
            return;
        }
        this.mOSelect.SetMoney(this.mSelectMoney);
        this.mOSelect.Appear();
    }

    /// <summary>
    /// Works only in BetTime for a non-banker. Turning auto on is undone when there is no bet
    /// record. Otherwise it sets 20 rounds and sends a repeat straight away; mIsBtnContinue stays
    /// false, so that first reply already lowers the count to 19.
    /// </summary>
    private void Button_Auto(object vObject)
    {
        if (this.CheckCanBet() == false)
        {
            return;
        }
        this.mIsAutoBet = !this.mIsAutoBet;
        if (this.mIsAutoBet)
        {
            if (!this.mBetRecord)
            {
                this.mIsAutoBet = !this.mIsAutoBet;
                return;
            }
            this.mBtn_Auto.normalSprite = "Stop_02" + GameInfo.RoleMgr.LanguageString;
            this.mAutoBetTime = 20;
            this.mAutoTimeLable.text = Const_Common.GetDataString(50908) + this.mAutoBetTime.ToString();
            this.Send_ContinueBet();
        }
        else
        {
            this.StopAuotBet();
        }
    }

    /// <summary>
    /// Resets all auto-bet state and the button sprite; it does not re-enable the button.
    /// </summary>
    private void StopAuotBet()
    {
        this.mIsAutoBet = false;
        this.mBtn_Auto.normalSprite = "Stop_01" + GameInfo.RoleMgr.LanguageString;
        this.mAutoBetTime = 0;
        this.mAutoTimeLable.text = string.Empty;
    }

    /// <summary>
    /// Clears the finish flag as it reads it, so DealTheCards runs once for each completed mahjong
    /// animation.
    /// </summary>
    private void CheckMahjongIsFinish()
    {
        if ((this.mOMahjong != null) && this.mOMahjong.IsFinish)
        {
            this.mOMahjong.IsFinish = false;
            this.DealTheCards();
        }
    }

    /// <summary>
    /// Deals in mDealOrder[mDealIndex] order with delays of 0.3, 0.6, 0.9 and 1.2 s. The first seat
    /// dealt also gets a show time of 25. For example, mDealIndex 1 with mOpenDoor 3 gives seat 0
    /// column 2, moving from (34, 60) to (34, 75). It then hides the mahjong and moves every area's
    /// chips.
    /// </summary>
    private void DealTheCards()
    {
        for (int i = 0; i < this.mOPlayers.Length; i++)
        {
            int vTableID = this.mDealOrder[this.mDealIndex][i];
            float vShowTime = 0f;
            float vDelay = (float)((i + 1) * 0.3);
            int order = this.mCardOrder[this.mOpenDoor][i];
            Vector3 vStartPos = this.mCardStartPos[0][order];
            Vector3 vTargetPos = this.mCardStartPos[1][order];
            int vMahjong_L = this.mMahjong_L_Point[vTableID];
            if (i == 0)
            {
                vShowTime = 25f;
            }
            this.mOPlayers[vTableID].DealTheCards(vMahjong_L, vStartPos, vTargetPos, vShowTime, vDelay);
        }
        this.mOMahjong.DisAppear();
        for (int i = 1; i < this.mOBetArea.Length; i++)
        {
            this.mOBetArea[i].MoveChip();
        }
    }

    /// <summary>
    /// Reads four seat values and then three result bytes. Non-banker seats open in deal order with
    /// delays of 1, 3 and 5 s; for example, mDealIndex 3 opens seat 2, then 3, then 1. The banker
    /// seat is skipped here and is opened later by the hand effect's callback.
    /// </summary>
    private void HandleOpenCard(ByteArrayBuffer vMsg)
    {
        this.mStage = Const_PushDots.Stage.OpenCard2;
        for (int i = 0; i < this.mMahjong_R_Point.Length; i++)
        {
            this.mMahjong_R_Point[i] = vMsg.ReadByte();
        }
        for (int i = 1; i < this.mVictory.Length; i++)
        {
            this.mVictory[i] = vMsg.ReadByte();
        }
        int num = 0;
        float vDelayTime = 0f;
        int num3 = 0;
        for (int i = 0; i < this.mOPlayers.Length; i++)
        {
            int num4 = mDealOrder[mDealIndex][i];
            if (num4 != 0)
            {
                vDelayTime = (num * 2) + 1;
                num3 = this.mMahjong_R_Point[num4];
                this.mOPlayers[num4].OpenCard(num3, vDelayTime);
                num++;
            }
        }
        num3 = mMahjong_R_Point[0];
        this.mOHand.PlayEffect(num3, 7, new Action(this.DoBankerOpenCard));
    }

    /// <summary>
    /// Opens the banker seat almost at once, then schedules the result display 2 s later.
    /// </summary>
    private void DoBankerOpenCard()
    {
        this.mOHand.DisAppear();
        this.mOPlayers[0].OpenCard(this.mMahjong_R_Point[0], 0.1f);
        this.SetDelayByTime(2f, new Action(this.ShowVictoryOrDefeat));
    }

    /// <summary>
    /// Shows each area's result. The cleaner effect is scheduled only when the three bytes add up
    /// to 6, for example 2, 2 and 2.
    /// </summary>
    private void ShowVictoryOrDefeat()
    {
        int num = 0;
        for (int i = 1; i < this.mOPlayers.Length; i++)
        {
            this.mOPlayers[i].ShowVictoryOrDefeat(this.mVictory[i]);
            num += this.mVictory[i];
        }
        if (num == 6)
        {
            SetDelayByTime(2f, new Action(this.ShowCleanerEff));
        }
    }

    /// <summary>
    /// Stops the animation before replaying it so it starts from the beginning; the all-kill sound
    /// is mAudio[0].
    /// </summary>
    private void ShowCleanerEff()
    {
        this.mAnim_Cleaner.Stop();
        this.mPanel_Cleaner.transform.localPosition = Vector3.zero;
        this.mAnim_Cleaner.Play();
        this.mAudio[0].Play();
    }

    /// <summary>
    /// Layout is: open-door byte, deal-index byte, four seat values, then three bytes for the open
    /// effect. Dealing does not start here; it starts when Update sees the mahjong animation
    /// finish.
    /// </summary>
    private void HandleStartCard(ByteArrayBuffer vMsg)
    {
        this.mStage = Const_PushDots.Stage.OpenCard1;
        this.ShowBet(false);
        this.mBtn_ClearBet.isEnabled = false;
        this.mOEffect4.HidePleaseBet();
        this.mOEffect4.HidePlzWaitBet();
        for (int i = 1; i < this.mOBetArea.Length; i++)
        {
            this.mOBetArea[i].HideArraw();
        }
        this.mOpenDoor = vMsg.ReadByte();
        this.mDealIndex = vMsg.ReadByte();
        for (int i = 0; i < this.mMahjong_L_Point.Length; i++)
        {
            this.mMahjong_L_Point[i] = vMsg.ReadByte();
        }

        byte num2 = vMsg.ReadByte();
        byte num3 = vMsg.ReadByte();
        byte num4 = vMsg.ReadByte();
        this.mOMahjong.ShowOpenEff(this.mOpenDoor, num2, num3, num4);
        this.CheckNoBetTimes();
    }

    /// <summary>
    /// Layout is: max coin multiple byte, round byte, a length byte, then a string of that length
    /// only when the length is above 0.
    /// </summary>
    private void HandleTableInfo(ByteArrayBuffer vMsg)
    {
        byte vMaxCoinMul = vMsg.ReadByte();
        this.mRound = vMsg.ReadByte();
        byte lastMahjongLength = vMsg.ReadByte();
        string lastMahjongString = string.Empty;
        if (lastMahjongLength > 0)
        {
            lastMahjongString = vMsg.ReadString(lastMahjongLength);
        }
        this.mOBanker.SetInfo(vMaxCoinMul, this.mRound, lastMahjongString);
    }

    /// <summary>
    /// Reads three totals and redraws only the areas whose value changed, which avoids restarting
    /// chip animations for areas that did not change.
    /// </summary>
    private void HandleOtherChip(ByteArrayBuffer vMsg)
    {
        for (int i = 1; i < this.mOtherBet.Length; i++)
        {
            int num2 = vMsg.ReadInt();
            if (mOtherBet[i] != num2)
            {
                this.mOtherBet[i] = num2;
                this.StartCoroutine(SetChipObj_ChipClick(mOBetArea[i].OtherChip_Sprite, mOtherBet[i], new Vector3(0f, 150f, 0f), Vector3.zero, true, true, false, 0));
                this.mOBetArea[i].SetOtherNum(mOtherBet[i]);
            }
        }
    }

    /// <summary>
    /// CheckBetRecord has to run here, while mOwnBet still holds this round's bets; RoundStartInit
    /// zeros them when the next betting phase starts.
    /// </summary>
    private void HandlePushCard(ByteArrayBuffer vMsg)
    {
        this.mStage = Const_PushDots.Stage.PushCards;
        this.ShowBet(false);
        this.mRound = vMsg.ReadByte();
        this.mOMahjong.Play(mRound);
        this.CheckBetRecord();

        for (int i = 1; i < this.mOBetArea.Length; i++)
        {
            this.mOBetArea[i].HideArraw();
        }
        for (int i = 0; i < this.mOPlayers.Length; i++)
        {
            this.mOPlayers[i].DisAppear();
        }
        this.mOEffect4.HidePleaseBet();
        this.mOEffect4.HidePlzWaitBet();
        this.mAudio[7].Play();
    }

    /// <summary>
    /// Layout is a count byte, then five bytes per record.
    /// </summary>
    private void HandleHistoryRecord(ByteArrayBuffer vMsg)
    {
        int vMax = vMsg.ReadByte();
        rPushDots_History[] array = new rPushDots_History[vMax];
        for (int i = 0; i < vMax; i++)
        {
            array[i].Mahjong_L = vMsg.ReadByte();
            array[i].Mahjong_R = vMsg.ReadByte();
            array[i].Result1 = vMsg.ReadByte();
            array[i].Result2 = vMsg.ReadByte();
            array[i].Result3 = vMsg.ReadByte();
        }
        this.mORecords.SetRecord(vMax, array);
    }

    /// <summary>
    /// Resets the per-round flags, clears all bet totals and their displays, and hides the round
    /// effects. The auto button is enabled only with a bet record. Repeat is offered only when
    /// there is a record and auto-bet is off, because auto-bet sends its own repeat.
    /// </summary>
    private void RoundStartInit()
    {
        this.IsBanker = false;
        this.mIsBtnContinue = false;
        this.mOBilling.DisAppear();
        this.HaveBet = false;
        for (int i = 0; i < 4; i++)
        {
            this.mOwnBet[i] = 0;
            this.mOtherBet[i] = 0;
        }
        this.InitBetArea();
        for (int i = 0; i < this.mOPlayers.Length; i++)
        {
            this.mOPlayers[i].DisAppear();
        }
        this.mOEffect4.HideWaitStart();
        if (this.mBetRecord)
        {
            this.mBtn_Auto.isEnabled = true;
            if (this.mIsAutoBet)
            {
                UI.CoinSelectInfo.CanAgain = false;
            }
            else
            {
                UI.CoinSelectInfo.CanAgain = true;
            }
        }
        else
        {
            this.mBtn_Auto.isEnabled = false;
            UI.CoinSelectInfo.CanAgain = false;
        }

        this.mBtn_ClearBet.isEnabled = false;
        this.mOHand.DisAppear();
        this.mPanel_Cleaner.transform.localPosition = new Vector3(0f, 10000f, 0f);
    }

    /// <summary>
    /// Layout is: countdown byte, banker ID, then (only for an ID above 0) a name length, the name
    /// and the banker's coin. When this player is the banker, the method returns early, so the bet
    /// prompt, area arrows and auto repeat are skipped.
    /// </summary>
    private void HandleStartBet(ByteArrayBuffer vMsg)
    {
        this.mStage = Const_PushDots.Stage.BetTime;
        this.RoundStartInit();
        byte vmBetCountDown = vMsg.ReadByte();
        this.mBankerID = vMsg.ReadInt();
        if (this.mBankerID > 0)
        {
            byte nameLength = vMsg.ReadByte();
            string name = vMsg.ReadString(nameLength);
            int vBankerCoin = vMsg.ReadInt();
            this.mOBanker.SetPlayerBanker(this.mBankerID, name, vBankerCoin);
            if (this.mBankerID == GameInfo.RoleMgr.PlayerID)
            {
                this.IsBanker = true;
                this.mOEffect4.ShowPlzWaitBet();
                this.ShowBet(false);
                this.mBankerOrder.text = string.Empty;
                this.StopAuotBet();
                return;
            }
        }
        else
        {
            this.mOBanker.SetSystemBanker(Const_Common.GetDataString("50951"));
        }

        this.mOEffect4.ShowPleaseBet();
        this.mOEffect4.SetCountDown((float)vmBetCountDown);
        this.ShowBet(true);
        for (int i = 1; i < this.mOBetArea.Length; i++)
        {
            this.mOBetArea[i].ShowArraw();
        }
        // Sends the repeat for this round while rounds remain, and ends auto-bet when none do.
        if (this.mIsAutoBet)
        {
            if (this.mAutoBetTime > 0)
            {
                this.Send_ContinueBet();
            }
            else
            {
                this.StopAuotBet();
            }
        }
    }

    /// <summary>
    /// Only sets the flag; a round without bets leaves it as it was.
    /// </summary>
    private void CheckBetRecord()
    {
        int num = 0;
        for (int i = 1; i < this.mOwnBet.Length; i++)
        {
            num += this.mOwnBet[i];
        }
        if (num > 0)
        {
            this.mBetRecord = true;
        }
    }

    /// <summary>
    /// Skipped until Init has created the table info component.
    /// </summary>
    public void SetBetRange()
    {
        //設定上下限
        if (this.mOTableInfo != null)
        {
            this.mOTableInfo.SetBetInfo(BoardGameInfo.MinBetCoin, BoardGameInfo.LimitMaxBet);
        }
    }

    /// <summary>
    /// Resets only the chip visuals and labels; the bet arrays keep their values.
    /// </summary>
    private void InitBetArea()
    {
        for (int i = 1; i < this.mOBetArea.Length; i++)
        {
            this.StartCoroutine(this.SetChipObj_BetData(this.mOBetArea[i].OtherChip_Sprite, 0, new Vector3(0f, 150f, 0f), Vector3.zero, true, true, false, 0));
            this.StartCoroutine(this.SetChipObj_BetData(this.mOBetArea[i].OwnChip_Sprite, 0, new Vector3(0f, 150f, 0f), Vector3.zero, true, true, false, 0));
            this.mOBetArea[i].SetAllBetNum(0, 0);
        }
        this.mOUIMoney.SetBetMoney(0, 0);
    }

    /// <summary>
    /// Zeros only this player's bets and keeps the others' totals, although the money panel's bet
    /// display is set to 0 and 0.
    /// </summary>
    private void InitPlayerBetArea()
    {
        for (int i = 1; i < this.mOBetArea.Length; i++)
        {
            this.mOwnBet[i] = 0;
            this.StartCoroutine(this.SetChipObj_BetData(this.mOBetArea[i].OwnChip_Sprite, this.mOwnBet[i], new Vector3(0f, 150f, 0f), Vector3.zero, true, true, false, 0));
            this.mOBetArea[i].SetAllBetNum(this.mOwnBet[i], this.mOtherBet[i]);
        }
        this.mOUIMoney.SetBetMoney(0, 0);
    }

    private bool CheckCanBet()
    {
        if (this.mStage != Const_PushDots.Stage.BetTime)
        {
            return false;
        }
        if (this.IsBanker)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// There is one slot, so a new call replaces any action still pending.
    /// </summary>
    private void SetDelayByTime(float vDelayTime, Action vFunc)
    {
        this.mDelayTime = vDelayTime;
        this.mDelayAction = vFunc;
    }

    /// <summary>
    /// The action runs on the first frame after the time reaches 0 or below, and it runs once,
    /// because the timer goes back to -1 first.
    /// </summary>
    private void HandleDelayByTime()
    {
        if (this.mDelayTime == -1f)
        {
            return;
        }
        if (this.mDelayTime > 0f)
        {
            this.mDelayTime -= Time.deltaTime;
        }
        else
        {
            this.mDelayTime = -1f;
            if (this.mDelayAction != null)
            {
                this.mDelayAction();
            }
        }
    }

    /// <summary>
    /// Codes inside the ErrMsg table show their own text, and any other code shows a general
    /// message.
    /// </summary>
    private void ShowErrMsg(byte vErr)
    {
        if (vErr < Const_PushDots.ErrMsg.Length)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_PushDots.ErrMsg[vErr]), "[FFFF00]", 1f);
        }
        else
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString("50958"), "[FFFF00]", 1f);
        }
    }

    /// <summary>
    /// The banker is never allowed out. A player with bets this round is told to finish it. Only in
    /// other cases is DoQuit called.
    /// </summary>
    public void HandleQuit()
    {
        if (this.IsBanker)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString("50953"), "[FFFF00]", 1f);
        }
        else if (HaveBet)
        {
            GameInfo.BubbleMsgMgr.AddMsg("【游戏中禁止退出，请先打完这局哦~】", "[FFFF00]", 1f);
        }
        else
            DoQuit();
    }

    /// <summary>
    /// Toggles the records panel and mirrors the history button horizontally to match whether it is
    /// shown.
    /// </summary>
    private void Button_History(object vObject)
    {
        this.mORecords.SetActive();

        if (mORecords.mIsShow == true)
        {
            mHistory.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else 
        {
            mHistory.transform.localScale = new Vector3(-1f, 1f, 1f);
        }
    }

    /// <summary>
    /// Marks the repeat as manual before the request is sent, so the reply does not use up an
    /// auto-bet round.
    /// </summary>
    public void Button_Continue(object vObject)
    {
        this.mIsBtnContinue = true;
        this.Button_ContinueBet(null);
    }

    private void Button_Exit(object vObject)
    {
        Const_Common.InGameSelectFeature(17);
    }

    /// <summary>
    /// Returns false if any of the four own-bet slots, index 0 included, is above 0.
    /// </summary>
    private bool CheckCanExit()
    {
        for (int i = 0; i < this.mOwnBet.Length; i++)
        {
            if (this.mOwnBet[i] > 0)
            {
                return false;
            }
        }
        return true;
    }
}
