/*
 * Runs one horse-race round on the client. Server packets set the current and next round status
 * and supply bet data, final ranks, speeds and cards; the per-frame Update and LateUpdate then run
 * the start countdown, reorder the live ranking, point the camera at the leader and play a replay.
 * Nothing in the frame loops runs until Init sets IsInitFinish, after it has wired the horse
 * components, rank sprites, camera, table and audio from fixed UI paths. In Rcv_Status, READY
 * resets the round's shared state through DoNewGame, and START arms the countdown, whose "GO"
 * frame calls StartRun. The finish order from Rcv_UpdateData is stored on each horse as Rcv_Rank;
 * speeds are matched to horses through it, and it supplies the place shown for horses that have
 * finished.
 */
using LanmeLor.Memory;
using UnityEngine;

public class OHorseRace : OBaseTableGame
{
    #region 變數
    //內部Storage
    private bool mGameStart;

    /// <summary>
    /// While true, UpdateStartTimer counts mStartTimer down each frame. DoStart sets it and it
    /// clears once the timer passes zero.
    /// </summary>
    private bool mUseStartTimer;

    /// <summary>
    /// Seconds left in the pre-race countdown. DoStart resets it to 4.9 every round.
    /// </summary>
    private float mStartTimer = 4.9f;

    /// <summary>
    /// Delay counted down by CheckUseRePlay before the replay starts. DoNewGame restores it each
    /// round.
    /// </summary>
    private float mStartRePlayTimer = Const_HorseRace.RePlaySetTime;

    /// <summary>
    /// Time left until the next SortRank pass. It is re-armed to UpdateRankTime after each pass.
    /// </summary>
    private float mUpdateRankTimer = Const_HorseRace.UpdateRankTime;

    /// <summary>
    /// Limits the replay to one run per round. It is cleared in DoNewGame.
    /// </summary>
    private bool mDoRePlay;

    /// <summary>
    /// Set by SortRank when the leader changes. UseChangeTopRank then shows the leader-change panel
    /// for mChangeRankTimer seconds and clears it.
    /// </summary>
    private bool mChangeTopRank;

    /// <summary>
    /// Display time of the leader-change panel, restored to 0.5 after each use.
    /// </summary>
    private float mChangeRankTimer = 0.5f;

    /// <summary>
    /// When true, CheckUseRePlay never starts the replay and CheckCanBalance returns false. It is
    /// written through NoReplay and cleared in DoNewGame.
    /// </summary>
    private bool mNoReplay;

    /// <summary>
    /// Zero-based index of the leader last seen by SortRank. A different leader triggers the camera
    /// speed ramp and the leader panel.
    /// </summary>
    private int mNowLookHorse;

    /// <summary>
    /// Zero-based index of the winning horse, taken from the server ranks as the first rank byte
    /// minus 1. It is reset to 0 each round.
    /// </summary>
    private int mRcv_Top;

    /// <summary>
    /// Index into mHorseStatus that LateUpdate makes the camera follow. It starts at 0 and is
    /// updated by SortRank.
    /// </summary>
    private int mCameraLookAt;

    /// <summary>
    /// Counts BET phases since the last asset unload. At 5 or more, the END branch resets it and
    /// unloads unused assets.
    /// </summary>
    private int mGameTime;

    /// <summary>
    /// While true, LateUpdate leaves the camera speed alone so that ChangeLookSpeed can ramp it
    /// toward the new leader's speed.
    /// </summary>
    private bool mChangeLookSpeed;

    //註冊儲存變數

    private OHorseRaceHorseStatus[] mHorseStatus;

    private OHorseRaceCameraStatus mCameraStatus;

    private OHorseRaceTable mGameTable;

    private OHorseRaceAudio mAudioDub;

    /// <summary>
    /// Snapshot of leader order, speeds and animation times. SortRank takes it once per round and
    /// DoRePlay plays it back.
    /// </summary>
    private rHorseRaceRePlayData mRePlayData;

    /// <summary>
    /// Rank holds horse IDs by place (index 0 is the leader); RankNumber and RankBack are the
    /// sprites for each place.
    /// </summary>
    private rHorseRaceRankData mRankData;

    private rHorseRaceHalfwayData mHalfwayData;

    /// <summary>
    /// Current and next round status, both written by Rcv_Status or through the public properties.
    /// </summary>
    private eHorseRaceStatus mNowStatus;

    private eHorseRaceStatus mNextStatus;

    //UGUI Manage
    private UISprite mStartNum;

    /// <summary>
    /// Starting-gate animation. It stays disabled until StartRun and is rewound by ResetDoor.
    /// </summary>
    private Animation mDoorAni;

    private GameObject mPanel_BetContainer;

    private GameObject mPanel_ChangeTopRank;

    /// <summary>
    /// Each TAudio field is registered in AudioInit, gets its clip in LoadAllAudio, is played
    /// through PlayAudio and is freed in OnDestroy.
    /// </summary>
    private TAudio mAud_BetBackground;

    private TAudio mAud_StartBackground;

    private TAudio mAud_Bet;

    private TAudio mAud_Ready;

    private TAudio mAud_Balance;

    private TAudio mAud_BetTip;

    private TAudio mAud_LastTip;

    private TAudio mAud_BalanceTip;

    private TAudio mAud_ButtonTip;

    private TAudio mAud_UpdateMoney;

    #endregion 變數

    /// <summary>
    /// Casts mGameUI on every access. There is no cached reference.
    /// </summary>
    public TUI_HorseRace UI => GetUI();

    #region 註冊變數

    public GameObject Panel_BetContainer => mPanel_BetContainer;

    public OHorseRaceHorseStatus[] HorseStatus => mHorseStatus;

    public OHorseRaceCameraStatus CameraStatus => mCameraStatus;

    public OHorseRaceTable GameTable => mGameTable;

    public OHorseRaceAudio AudioDob => mAudioDub;

    public eHorseRaceStatus NowStatus { get => mNowStatus; set => mNowStatus = value; }

    public eHorseRaceStatus NextStatus { get => mNextStatus; set => mNextStatus = value; }

    public rHorseRaceRePlayData RePlayData => mRePlayData;

    public rHorseRaceRankData RankData => mRankData;

    public int Rcv_Top => mRcv_Top;

    public bool GameStart => mGameStart;

    public rHorseRaceHalfwayData HalfwayData { get => mHalfwayData; set => mHalfwayData = value; }

    /// <summary>
    /// The setter goes through SetIsHalfway, so setting false also resets every horse's speed.
    /// </summary>
    public bool IsHalfway
    {
        get { return mHalfwayData.IsHalfway; }
        set { SetIsHalfway(value); }
    }

    /// <summary>
    /// Write-only; the value is read only inside this class.
    /// </summary>
    public bool NoReplay
    {
        set { mNoReplay = value; }
    }

    #endregion 註冊變數

    #region  初始化

    // Use this for initialization
    private void Awake()
    {
        // mGameUI has to be assigned before AudioInit and Init, because both look up children
        // through it. Audio is registered before base.Awake runs.
        mGameUI = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
        AudioInit();
        base.Awake();
        // Init has no yield before its end, so this StartCoroutine call runs all of Init before
        // Awake returns.
        StartCoroutine(Init());
    }

    protected override System.Collections.IEnumerator Init()
    {
        // Every per-horse loop in the class is bounded by the same Max_HorseCount used to size
        // this array.
        mHorseStatus = new OHorseRaceHorseStatus[Const_HorseRace.Max_HorseCount];
        mRePlayData = new rHorseRaceRePlayData();
        mRankData = new rHorseRaceRankData();
        mHalfwayData = new rHorseRaceHalfwayData();
        // Clips load in a separate coroutine, so they can arrive after IsInitFinish is already
        // true.
        StartCoroutine(LoadAllAudio());
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            // Horse index i is bound to child "L_0" plus i+1; index 0 binds "L_01". Its ID and
            // starting Rank are both i+1.
            mHorseStatus[i] = mGameUI.FindChild("Item_HorseRace/LINE/L_0" + (i + 1)).AddComponent<OHorseRaceHorseStatus>();
            mHorseStatus[i].ID = i + 1;
            mHorseStatus[i].Rank = i + 1;
            StartCoroutine(mHorseStatus[i].Init());
            // The place number sprite comes from "UI_06/0n" and the place background from
            // "UI_06/n", for n = i+1.
            mRankData.RankNumber[i] = mGameUI.FindChild("Panel_HorseRace/UI_06/0" + (i + 1)).GetComponent<UISprite>();
            mRankData.RankBack[i] = mGameUI.FindChild("Panel_HorseRace/UI_06/" + (i + 1)).GetComponent<UISprite>();
        }
        mDoorAni = mGameUI.FindChild("Item_HorseRace/Sance/S08").GetComponent<Animation>();
        // Disabled so the gate does not move until StartRun enables and plays it.
        mDoorAni.enabled = false;
        mRankData.RankBase = mGameUI.FindChild("Panel_HorseRace/UI_06");
        mStartNum = mGameUI.FindChild("Panel_HorseRace/UI_05/A01/1").GetComponent<UISprite>();
        mStartNum.enabled = false;
        mCameraStatus = mGameUI.FindChild("Item_HorseRace/Camera").AddComponent<OHorseRaceCameraStatus>();
        mGameTable = mGameUI.FindChild("Panel_HorseRace/UI_01/A01/07").AddComponent<OHorseRaceTable>();
        mAudioDub = mGameUI.FindChild("Panel_HorseRace/AudioContainer/Aud_Base").AddComponent<OHorseRaceAudio>();
        mPanel_BetContainer = mGameUI.FindChild("Panel_HorseRace/BetContainer");
        mPanel_ChangeTopRank = mGameUI.FindChild("Panel_HorseRace/UI_06/01/P2");
        // The rank panel stays hidden until the countdown ends or a halfway start shows it.
        mRankData.RankBase.SetActive(false);
        mPanel_ChangeTopRank.SetActive(false);
        // Both the displayed coin and the temporary coin start from the player's current money.
        mGameTable.PlayerCoin = GameInfo.RoleMgr.GMoney;
        mGameTable.TmpPlayerCoin = GameInfo.RoleMgr.GMoney;
        SetShader();
        // From here on, Update and LateUpdate do their work.
        IsInitFinish = true;
        mGameUI.OnUIClick("Panel_HorseRace/PlayerInfoContainer/Button_Features", Button_Exit);
        yield break;
    }

    private void AudioInit()
    {
        // The two background tracks are registered as Music; every other clip is registered as
        // Sound.
        mAud_BetBackground =
            GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_HorseRace/AudioContainer/Aud_BetBackground"), eAudio.Music);
        mAud_StartBackground =
            GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_HorseRace/AudioContainer/Aud_StartBackground"), eAudio.Music);
        mAud_Bet = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_HorseRace/AudioContainer/Aud_Bet"), eAudio.Sound);
        mAud_Ready = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_HorseRace/AudioContainer/Aud_Ready"), eAudio.Sound);
        mAud_Balance =
            GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_HorseRace/AudioContainer/Aud_Balance"), eAudio.Sound);
        mAud_BetTip = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_HorseRace/AudioContainer/Aud_BetTip"), eAudio.Sound);
        mAud_LastTip =
            GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_HorseRace/AudioContainer/Aud_LastTip"), eAudio.Sound);
        mAud_BalanceTip =
            GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_HorseRace/AudioContainer/Aud_BalanceTip"), eAudio.Sound);
        mAud_ButtonTip =
            GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_HorseRace/AudioContainer/Aud_ButtonTip"), eAudio.Sound);
        mAud_UpdateMoney =
            GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_HorseRace/AudioContainer/Aud_UpdateMoney"), eAudio.Sound);
    }

    private System.Collections.IEnumerator LoadAllAudio()
    {
        // Loads every asset under "Aud_Background" in this game type's audio bundle into vObject,
        // then matches each by exact asset name. A TAudio with no matching asset keeps no clip,
        // and a null Objs leaves all of them unset.
        var vObject = new TResObject();
        var vBundleName = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vBundleName, "Aud_Background", vObject));
        if (vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                if (vObject.Objs[i].name == "BetBackground")
                {
                    mAud_BetBackground.clip = vObject.Objs[i] as AudioClip;
                    mAud_BetBackground.playOnAwake = false;
                    // Only the two background tracks loop; all other clips play once.
                    mAud_BetBackground.loop = true;
                }
                if (vObject.Objs[i].name == "StartBackground")
                {
                    mAud_StartBackground.clip = vObject.Objs[i] as AudioClip;
                    mAud_StartBackground.playOnAwake = false;
                    mAud_StartBackground.loop = true;
                }
                if (vObject.Objs[i].name == "Bet")
                {
                    mAud_Bet.clip = vObject.Objs[i] as AudioClip;
                    mAud_Bet.playOnAwake = false;
                    mAud_Bet.loop = false;
                }
                if (vObject.Objs[i].name == "Balance")
                {
                    mAud_Balance.clip = vObject.Objs[i] as AudioClip;
                    mAud_Balance.playOnAwake = false;
                    mAud_Balance.loop = false;
                }
                if (vObject.Objs[i].name == "Ready")
                {
                    mAud_Ready.clip = vObject.Objs[i] as AudioClip;
                    mAud_Ready.playOnAwake = false;
                    mAud_Ready.loop = false;
                }
                if (vObject.Objs[i].name == "Bet_Tip")
                {
                    mAud_BetTip.clip = vObject.Objs[i] as AudioClip;
                    mAud_BetTip.playOnAwake = false;
                    mAud_BetTip.loop = false;
                }
                if (vObject.Objs[i].name == "Last_Tip")
                {
                    mAud_LastTip.clip = vObject.Objs[i] as AudioClip;
                    mAud_LastTip.playOnAwake = false;
                    mAud_LastTip.loop = false;
                }
                if (vObject.Objs[i].name == "Balance_Tip")
                {
                    mAud_BalanceTip.clip = vObject.Objs[i] as AudioClip;
                    mAud_BalanceTip.playOnAwake = false;
                    mAud_BalanceTip.loop = false;
                }
                if (vObject.Objs[i].name == "ButtonTip")
                {
                    mAud_ButtonTip.clip = vObject.Objs[i] as AudioClip;
                    mAud_ButtonTip.playOnAwake = false;
                    mAud_ButtonTip.loop = false;
                }
                if (vObject.Objs[i].name == "UpdateMoney")
                {
                    mAud_UpdateMoney.clip = vObject.Objs[i] as AudioClip;
                    mAud_UpdateMoney.playOnAwake = false;
                    mAud_UpdateMoney.loop = false;
                }
            }
        }
    }

    #endregion 初始化

    private void OnDestroy()
    {
        // Frees each TAudio registered in AudioInit.
        mAud_BetBackground.Free();
        mAud_StartBackground.Free();
        mAud_Bet.Free();
        mAud_Ready.Free();
        mAud_Balance.Free();
        mAud_BetTip.Free();
        mAud_LastTip.Free();
        mAud_BalanceTip.Free();
        mAud_ButtonTip.Free();
        mAud_UpdateMoney.Free();
    }

    public void PlayAudio(eHorseRaceAudio vKind)
    {
        // BetStatus, StartStatus and Balance are exclusive: each stops the other two before
        // playing. The remaining cases play one clip and stop nothing.
        switch (vKind)
        {
            case eHorseRaceAudio.BetStatus:
                mAud_BetBackground.Play();
                mAud_StartBackground.Stop();
                mAud_Balance.Stop();
                break;

            case eHorseRaceAudio.StartStatus:
                mAud_BetBackground.Stop();
                mAud_StartBackground.Play();
                mAud_Balance.Stop();
                break;

            case eHorseRaceAudio.Bet:
                mAud_Bet.Play();
                break;

            case eHorseRaceAudio.Ready:
                mAud_Ready.Play();
                break;

            case eHorseRaceAudio.Balance:
                mAud_BetBackground.Stop();
                mAud_StartBackground.Stop();
                mAud_Balance.Play();
                break;

            case eHorseRaceAudio.BetTip:
                mAud_BetTip.Play();
                break;

            case eHorseRaceAudio.LastTip:
                mAud_LastTip.Play();
                break;

            case eHorseRaceAudio.BalanceTip:
                mAud_BalanceTip.Play();
                break;
            case eHorseRaceAudio.ButtonTip:
                mAud_ButtonTip.Play();
                break;
            case eHorseRaceAudio.UpdateMoney:
                mAud_UpdateMoney.Play();
                break;
        }
    }

    private void LateUpdate()
    {
        // Runs after Update, so the camera follows the leader that SortRank picked this frame.
        if (!IsInitFinish) { return; }
        // Called before the copy below, so the frame that ends the ramp already copies the horse's
        // speed.
        ChangeLookSpeed();
        if (!mChangeLookSpeed) {
            mCameraStatus.AniSpeed = mHorseStatus[mCameraLookAt].AniSpeed;
        }
        mCameraStatus.AniTime = mHorseStatus[mCameraLookAt].AniTime;
        // Camera position comes from the followed horse's animation time, speed and MoveHorse.
        mCameraStatus.SetCameraPos(mHorseStatus[mCameraLookAt].AniTime, mHorseStatus[mCameraLookAt].AniSpeed, mHorseStatus[mCameraLookAt].MoveHorse);
    }

    private void Update()
    {
        base.Update();
        if (!IsInitFinish) { return; }
        // Order per frame: re-sort ranks, advance the countdown, check for a replay, then run the
        // leader-change panel.
        SortRank();
        UpdateStartTimer();
        CheckUseRePlay();
        UseChangeTopRank();
    }

    private void UseChangeTopRank()
    {
        if (!mChangeTopRank) { return; }
        // The panel is activated on the first frame of the show period and hidden when the
        // 0.5-second timer runs out.
        if (mPanel_ChangeTopRank.activeSelf == false)
        {
            mPanel_ChangeTopRank.SetActive(true);
        }
        mChangeRankTimer -= Time.deltaTime;
        if (mChangeRankTimer <= 0)
        {
            mChangeRankTimer = 0.5f;
            mPanel_ChangeTopRank.SetActive(false);
            mChangeTopRank = false;
        }
    }

    private bool CheckAllRunEnd()
    {
        // Returns true only in START status and only when every horse reports RunEnd.
        if (mNowStatus != eHorseRaceStatus.START) { return false; }
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            if (!mHorseStatus[i].RunEnd) { return false; }
        }
        return true;
    }

    public void Rcv_Status(ByteArrayBuffer vMsg)
    {
        // The message carries two bytes: current status, then next status.
        byte tStatus = vMsg.ReadByte();
        byte tNext = vMsg.ReadByte();
        if (tStatus < 3 && IsJustInto)
        {
            //如果遊戲關卡不是剛好在Balance出現有可能是重連的資料，但是因為礙於後端狀態沒有回傳，所以只能Hardcode
            IsJustInto = false;
        }
        mNowStatus = (eHorseRaceStatus)tStatus;
        mNextStatus = (eHorseRaceStatus)tNext;
        switch (mNowStatus)
        {
            case eHorseRaceStatus.NONE:
                ShowBetContainer(false);
                break;

            case eHorseRaceStatus.READY:
                ShowBetContainer(false);
                mGameTable.ShowBalanceTable(false);
                // READY resets all per-round state through DoNewGame, then requests the table's
                // history.
                DoNewGame();
                SendGetLotteryRecord();
                break;

            case eHorseRaceStatus.BET:
                if (GameInfo.DebugMgr != null) { GameInfo.DebugMgr.ClearMsg(); }
                // Sets the auto-bet background when auto betting is available but not switched on.
                if (mGameTable.CanAuto && !mGameTable.AutoMode)
                {//90/10/15 規格修改
                    mGameTable.SetAutoBetBackGround(1);
                }
                // Counts rounds for the asset unload in the END branch.
                mGameTime++;
                ShowBetContainer(true);
                mGameTable.ShowTable(true);
                mGameTable.NowStatus = mNowStatus;
                PlayAudio(eHorseRaceAudio.BetStatus);
                PlayAudio(eHorseRaceAudio.BetTip);
                break;

            case eHorseRaceStatus.START:
                // DoStart arms the countdown; the race itself starts later, on the countdown's GO
                // frame.
                DoStart();
                mGameTable.CheckBetData();
                break;

            case eHorseRaceStatus.END:
                // All END effects are skipped while the UI is waiting for a new game.
                if (!UI.WaitNewGame)
                {
                    PlayAudio(eHorseRaceAudio.Balance);
                    PlayAudio(eHorseRaceAudio.BalanceTip);
                    mGameTable.ShowBalanceTable(true);
                    mGameTable.UpdateJpMoney();
                    mGameTable.ShowTable(false);
                    mGameTable.Panel_Replay.SetActive(false);
                    // With a count of 5 or more, the END handler resets the count to 0 and unloads
                    // unused assets.
                    if (mGameTime >= 5)
                    {
                        mGameTime = 0;
                        Resources.UnloadUnusedAssets();
                    }
                    CheckNoBetTimes();
                }
                break;
        }
    }

    public void Rcv_UpdateData(ByteArrayBuffer vMsg)
    {
        // The first byte picks the payload layout that follows.
        eHorseRaceStatus vType = (eHorseRaceStatus)vMsg.ReadByte();
        switch (vType)
        {
            case eHorseRaceStatus.READY:
                rHorseRaceData tData = new rHorseRaceData();
                for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
                {
                    // READY layout: one byte per horse, then one ushort rate per bet option. The
                    // rate is divided by 10, so 25 becomes 2.5.
                    tData.HorseNum[i] = vMsg.ReadByte();
                }
                for (int j = 0; j < Const_HorseRace.Max_BetSelect; j++)
                {
                    tData.Rate[j] = vMsg.ReadUShort() / 10f;
                }
                mGameTable.SetBetData(tData);
                break;

            case eHorseRaceStatus.START:
                var tRank = new byte[Const_HorseRace.Max_HorseCount];
                var tSpeed = new ushort[Const_HorseRace.Max_HorseCount];
                var tCard = new byte[Const_HorseRace.Max_HorseCount];
                var tCoin = 0;
                // START layout: an int coin balance, then per-horse blocks of rank bytes, ushort
                // speeds and card bytes, read in that order.
                tCoin = vMsg.ReadInt();
                for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
                {
                    tRank[i] = vMsg.ReadByte();
                    if (GameInfo.DebugMgr != null)
                    {
                        GameInfo.DebugMgr.AddMsg("第" + (i + 1) + "名" + (int)tRank[i]);
                    }
                }
                for (int j = 0; j < Const_HorseRace.Max_HorseCount; j++)
                {
                    tSpeed[j] = vMsg.ReadUShort();
                }
                for (int j = 0; j < Const_HorseRace.Max_HorseCount; ++j)
                {
                    tCard[j] = vMsg.ReadByte();
                }
                // SetHorseRank has to run first, because SetHorseSpeedID matches speeds to horses
                // through the Rcv_Rank it sets.
                SetHorseRank(tRank);
                SetHorseSpeedID(tSpeed);
                //計算結算金
                mGameTable.SetBalanceData(tRank[0], tRank[1]);
                //開牌
                mGameTable.SetHorseCardNum(tCard);
                //餘額
                mGameTable.PlayerCoin = tCoin;
                break;
            case eHorseRaceStatus.END:
                //前兩名的賠率
                StartCoroutine(mGameTable.SetBalaceWinData(vMsg));
                break;
        }
    }

    public bool CheckCanBalance()
    {
        // No balance while the replay is disabled or the UI is waiting for a new game.
        if (mNoReplay) { return false; }
        if (UI.WaitNewGame) { return false; }
        return true;
    }

    public void SetHorseRank(byte[] vRank)
    {
        // vRank[i] is the ID of the horse that finishes in place i+1. For {3,1,...}, horse ID 3
        // gets Rcv_Rank 1 and mRcv_Top becomes 2.
        mRcv_Top = vRank[0] - 1;
        for (int i = 0; i < vRank.Length; i++)
        {
            for (int j = 0; j < Const_HorseRace.Max_HorseCount; j++)
            {
                // A rank byte that matches no horse ID is skipped. A horse that no byte names
                // keeps its previous Rcv_Rank.
                if (vRank[i] == mHorseStatus[j].ID)
                {
                    mHorseStatus[j].Rcv_Rank = (byte)(i + 1);
                    break;
                }
            }
        }
    }

    public void SetHorseSpeedID(ushort[] vSpeed)
    {
        // vSpeed[i] goes to the horse whose Rcv_Rank is i+1, so speeds arrive in finish order, not
        // horse order.
        for (int i = 0; i < vSpeed.Length; i++)
        {
            for (int j = 0; j < Const_HorseRace.Max_HorseCount; j++)
            {
                if (mHorseStatus[j].Rcv_Rank == i + 1)
                {
                    mHorseStatus[j].SpeedID = vSpeed[i];
                    break;
                }
            }
        }
    }

    //檢查是否有下注
    protected override bool CheckIsInGame()
    {
        // True as soon as any bet option holds a positive amount.
        for (int i = 0; i < Const_HorseRace.Max_BetSelect; i++)
        {
            if (mGameTable.BetData[i].BetMoney > 0) { return true; }
        }
        return false;
    }

    //檢查Button能不能使用
    protected override bool CheckCanAction()
    {
        return true;
    }

    //檢查能不能用轉點分離的數字累加數字
    protected override bool CheckCanChangeCoin()
    {
        return true;
    }

    //產生新局 (初始化所有Data)
    protected override void DoNewGame()
    {
        // Clears all per-round flags, timers and components so the next countdown and race start
        // from scratch.
        mGameStart = false;
        mDoRePlay = false;
        mRePlayData.SaveReplay = false;
        mStartRePlayTimer = Const_HorseRace.RePlaySetTime;
        mRankData.RankBase.SetActive(false);
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++) { mHorseStatus[i].Reset(); }
        mCameraStatus.Reset();
        mGameTable.DoNewGame();
        mAudioDub.Reset();
        mNoReplay = false;
        mRcv_Top = 0;
        ResetDoor();
        // Restores the countdown sprite, which DoStartRun tweens to scale 1.6 and alpha 0.
        mStartNum.transform.localScale = Vector3.one;
        mStartNum.alpha = 1;
        // Goes through the property so horse speeds are reset too.
        if (IsHalfway) { IsHalfway = false; }
        // Leaving the wait state also hides the UI mask immediately.
        if (UI.WaitNewGame)
        {
            UI.WaitNewGame = false;
            StartCoroutine(UI.HideMask(0));
        }
        HaveBet = false;
    }

    //下注
    //下注時間倒數
    protected override void DoBetTimeReciprocal()
    { ;
    }

    //丟下注時間
    protected override void DoSendBetDelay()
    { ;
    }

    //顯示牌
    protected override void DoDealDisplay()
    { ;
    }

    //盤面更新
    protected override void DoChipUpdate()
    { ;
    }

    //演出動作
    protected override void DoStageAction()
    { ;
    }

    //清除思碼
    protected override void DoClearBetData(object vValue = null)
    { ;
    }

    //歷史思碼
    protected override void DoSetBeforeBetData()
    { ;
    }

    //連續下注
    protected override void DoContinueBet(object vValue = null)
    { ;
    }

    //思碼籌碼下注
    protected override void DoChipBet(object vValue = null)
    { ;
    }

    //登入
    public override void DoInto(object vValue = null)
    { ;
    }

    public override void DoChangeCoin(object vValue = null)
    {
        Send_ChangeCoin();
    }

    public override void DoSetCoinData(object vValue = null)
    {
        // vValue must be a ByteArrayBuffer holding an error byte and an int coin. The coin is
        // always read but applied only when the error code is 0, which also closes the waiting UI.
        var vMsg = (ByteArrayBuffer)vValue;
        byte tErrCode = vMsg.ReadByte();
        int tPlayerCoin = vMsg.ReadInt();
        if (tErrCode == 0)
        {
            mGameTable.PlayerCoin = tPlayerCoin;
            mGameTable.TmpPlayerCoin = tPlayerCoin;
            GameInfo.UIMgr.CloseUI(eUI.WaitMatchingTable);
        }
    }

    //發送下注
    protected override void Send_Bet(object iObject = null)
    {
    }

    //清除下注
    protected override void Send_ClearBet()
    {
    }

    //發送延續下注
    protected override void Send_ContinueBet()
    {
    }

    //發送離開遊戲
    protected override void Send_Quit()
    {
        // Payload is the seat ID followed by the table ID.
        var vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(UI.SeatID);
        vMsg.WriteByte(UI.TableID);
        GameInfo.NetMgr.SendMessage(40, 8, vMsg);
    }

    public override void Send_ChangeCoin()
    {
        var vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(UI.SeatID);
        vMsg.WriteByte(UI.TableID);
        GameInfo.NetMgr.SendMessage(40, 17, vMsg);
    }

    //接收其他玩家訊息
    public override void Rcv_OtherPlayer(ByteArrayBuffer vMsg)
    { ;
    }

    //接收下注
    public override void Rcv_BetResult(ByteArrayBuffer vMsg)
    {
        // On code 0 the table reads the rest of the buffer and the player is marked as having bet.
        // Code 7 changes nothing. Any other code resets the table's bet data.
        byte tErrNum = vMsg.ReadByte();
        if (tErrNum == 0)
        {
            mGameTable.Rcv_BetResult(vMsg);
            HaveBet = true;
        }
        else if (tErrNum == 7)
        { ; }
        else
        {
            mGameTable.DoResetBetData();
        }
    }

    //接收離開遊戲
    public override void Rcv_PlayerLeave(ByteArrayBuffer vMsg) { ; }

    //接收結算
    public override void Rcv_Clearing(ByteArrayBuffer vMsg)
    { ;
    }

    //遊戲關卡關掉時釋放出來
    protected override void Free()
    { ;
    }

    #region 自定義功能

    /// <summary>
    /// 要求歷史資訊
    /// </summary>
    public void SendGetLotteryRecord()
    {
        // Payload is the table ID only.
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(UI.TableID);
        GameInfo.NetMgr.SendMessage(40, 19, vMsg);
    }

    private void SetShader()
    {
    }

    #endregion 自定義功能

    private TUI_HorseRace GetUI()
    {
        return (TUI_HorseRace)this.mGameUI;
    }

    #region 遊戲內部方法

    private void StartRun()
    {
        // Guarded so that repeated calls within one round do nothing; DoNewGame clears mGameStart.
        if (mGameStart) { return; }
        mDoorAni.enabled = true;
        mDoorAni.Play();
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            mHorseStatus[i].StartRun();
            // Every horse restarts with Rank equal to its ID and an animation time of 0.
            mHorseStatus[i].Rank = i + 1;
            mHorseStatus[i].AniTime = 0;
        }
        mAudioDub.AudioStatus = eHorseRaceAudioStatus.StartRun;
        mGameStart = true;
    }

    private int GetRamdomSpeedID()
    {
        // Random.Range with int arguments excludes the upper bound, so the result runs from 1 to
        // Count-1.
        return Random.Range(1, GameInfo.DataMgr.Data_HorseRacingSpeed.Count);
    }

    private void CheckUseRePlay()
    {
        if (!mGameStart) { return; }
        if (mDoRePlay) { return; }
        if (mHalfwayData.IsHalfway) { return; }
        // The countdown advances only on frames where every horse's AniTime is 0, after the race
        // has started and outside a halfway join.
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            if (mHorseStatus[i].AniTime != 0) { return; }
        }
        mStartRePlayTimer -= Time.deltaTime;
        // The timer keeps falling while mNoReplay is true, so clearing the flag later starts the
        // replay on the next qualifying frame.
        if (mStartRePlayTimer <= 0 && !mNoReplay)
        {
            mDoRePlay = true;
            DoRePlay();
        }
    }

    private bool CheckAllFinish()
    {
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            if (!mHorseStatus[i].RunEnd) { return false; }
        }
        return true;
    }

    private bool CheckNeedSortRank(int vRankIndex)
    {
        // Looks up the horse currently in place vRankIndex+1. It returns false if that horse has
        // not started (AniTime 0) or has reached CheckRunEndTime. It returns true if no horse
        // holds that place.
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            if (mHorseStatus[i].Rank == vRankIndex + 1)
            {
                if (mHorseStatus[i].AniTime >= Const_HorseRace.CheckRunEndTime || mHorseStatus[i].AniTime == 0)
                {
                    return false;
                }
            }
        }
        return true;
    }

    private void SortRank()
    {
        if (!mGameStart) { return; }
        if (mHalfwayData.IsHalfway) { return; }
        if (CheckAllFinish()) { return; }
        // Re-sorts only once every UpdateRankTime seconds.
        if (mUpdateRankTimer > 0)
        {
            mUpdateRankTimer -= Time.deltaTime;
            return;
        }
        mUpdateRankTimer = Const_HorseRace.UpdateRankTime;
        int tMove = 0;
        for (int i = 0; i < mHorseStatus.Length; i++)
        {
            if (CheckNeedSortRank(i))
            {
                for (int j = 0; j < mHorseStatus.Length; j++)
                {
                    // Each horse swaps places with the first horse ranked ahead of it that has a
                    // smaller AniTime, at most one swap per horse per pass. For example, a rank-2
                    // horse at time 10 swaps with a rank-1 horse at time 8. Larger gaps close over
                    // later passes.
                    if (i != j && mHorseStatus[i].AniTime > mHorseStatus[j].AniTime && mHorseStatus[i].Rank > mHorseStatus[j].Rank)
                    {
                        tMove = mHorseStatus[i].Rank;
                        mHorseStatus[i].Rank = mHorseStatus[j].Rank;
                        mHorseStatus[j].Rank = tMove;
                        break;
                    }
                }
            }
        }
        // Rebuilds the place-to-ID list and refreshes the sprite for every place.
        for (int i = 0; i < mRankData.Rank.Length; i++)
        {
            for (int j = 0; j < mHorseStatus.Length; j++)
            {
                if (mHorseStatus[j].Rank == i + 1)
                {
                    mRankData.Rank[i] = mHorseStatus[j].ID;
                    SetRankNum(mRankData.Rank[i], i);
                    break;
                }
            }
        }
        // A new leader starts the camera speed ramp and the leader-change panel.
        if (mNowLookHorse != mRankData.Rank[0] - 1)
        {
            mNowLookHorse = mRankData.Rank[0] - 1;
            mChangeLookSpeed = true;
            mChangeTopRank = true;
        }
        mCameraLookAt = mRankData.Rank[0] - 1;
        // Once the leader's AniTime reaches SaveRePlayDataTime, each horse's ID, speed, time and
        // rank are saved in place order, once per round.
        if (HorseStatus[mCameraLookAt].AniTime >= Const_HorseRace.SaveRePlayDataTime && !mRePlayData.SaveReplay)
        {
            mRePlayData.SaveReplay = true;
            for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
            {
                int tHorse = mRankData.Rank[i] - 1;
                mRePlayData.ID[i] = tHorse + 1;
                mRePlayData.HorseSpeed[i] = HorseStatus[tHorse].AniSpeed;
                mRePlayData.HorseTime[i] = HorseStatus[tHorse].AniTime;
                mRePlayData.Rank[i] = mRankData.Rank[i];
            }
        }
    }

    private int GetHorseRankID(int vRank)
    {
        // Returns the ID of the horse whose server rank equals vRank, or 0 if none does.
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            if (mHorseStatus[i].Rcv_Rank == vRank)
            {
                return mHorseStatus[i].ID;
            }
        }
        return 0;
    }

    private void SetRankNum(int vIndex, int vRank)
    {
        int tRankCount = 0;
        // vIndex is a horse ID and vRank a zero-based place. Once that horse counts as finished,
        // the place shows the server's horse for that place instead of the live order.
        if (CheckIsFinish(vIndex))
        {
            tRankCount = GetHorseRankID(vRank + 1);
        }
        else
        {
            tRankCount = vIndex;
        }
        string tStr = string.Empty;
        // The number prefix depends on the place: N2 for first, N3 for second, N4 for the rest. A
        // horse with ID 5 running second and not finished shows "UIH_N3_5" on background "UIH_H5".
        if (vRank == 0)
        {
            tStr = "UIH_N2_" + tRankCount;
        }
        else if (vRank == 1)
        {
            tStr = "UIH_N3_" + tRankCount;
        }
        else
        {
            tStr = "UIH_N4_" + tRankCount;
        }
        mRankData.RankNumber[vRank].spriteName = tStr;
        mRankData.RankBack[vRank].spriteName = "UIH_H" + tRankCount;
    }

    private bool CheckIsFinish(int vHorseID)
    {
        // Takes a one-based horse ID. A stopped camera makes every horse count as finished.
        if (mCameraStatus.StopFlag) { return true; }
        if (mHorseStatus[vHorseID - 1].RunEnd) { return true; }
        if (mHorseStatus[vHorseID - 1].AniTime == 0) { return true; }
        return false;
    }

    private void UpdateStartTimer()
    {
        if (!mUseStartTimer) { return; }
        mStartTimer -= Time.deltaTime;
        // The timer starts at 4.9 and shows (int)(timer-1): 3 until 4.0, then 2, then 1, with GO
        // for the final 2 seconds.
        if (mStartTimer > 2)
        {
            // Comparing first avoids resetting the sprite and calling MakePixelPerfect on every
            // frame.
            if (mStartNum.spriteName != "UIH_N1_" + ((int)(mStartTimer - 1)).ToString())
            {
                mStartNum.spriteName = "UIH_N1_" + ((int)(mStartTimer - 1)).ToString();
                mStartNum.MakePixelPerfect();
            }
        }
        else if (mStartTimer > 0)
        {
            // DoStartRun sets the sprite to GO, so this branch starts the race once.
            if (mStartNum.spriteName != "UIH_N1_GO")
            {
                DoStartRun();
            }
        }
        else
        {
            // After the GO period, the countdown number is hidden and the live rank panel is
            // shown.
            mUseStartTimer = false;
            mStartNum.enabled = false;
            mRankData.RankBase.SetActive(true);
        }
    }

    private void DoStartRun()
    {
        PlayAudio(eHorseRaceAudio.StartStatus);
        mStartNum.spriteName = "UIH_N1_GO";
        mStartNum.MakePixelPerfect();
        StartRun();
        // GO grows to 1.6 times its size and fades out over 2 seconds; DoNewGame restores both.
        TweenScale.Begin(mStartNum.gameObject, 2, new Vector3(1.6f, 1.6f, 1.6f));
        TweenAlpha.Begin(mStartNum.gameObject, 2, 0f);
        // Bonus updating starts only when every horse's BonusNumber is non-zero.
        if (CheckNeedUpdateBonusNum()) { mGameTable.StartUpdateBonusNum = true; }
    }

    private bool CheckNeedUpdateBonusNum()
    {
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            if (mGameTable.BonusNumber[i] == 0)
            { return false; }
        }
        return true;
    }

    private void ChangeLookSpeed()
    {
        if (!mChangeLookSpeed) { return; }
        // Raises the camera speed by one unit per second of frame time until it reaches the
        // followed horse's speed.
        mCameraStatus.AniSpeed += Time.deltaTime;
        if (mCameraStatus.AniSpeed >= mHorseStatus[mCameraLookAt].AniSpeed)
        {
            mChangeLookSpeed = false;
        }
    }
    #endregion 遊戲內部方法

    #region 遊戲流程控制

    public void DoRePlay()
    {
        // Stops all horses, then restores each one's saved animation time at a quarter of its
        // saved speed.
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            mHorseStatus[i].Stop();
        }
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            for (int j = 0; j < Const_HorseRace.Max_HorseCount; j++)
            {
                if (mRePlayData.ID[i] == mHorseStatus[j].ID)
                {
                    mHorseStatus[j].AniSpeed = mRePlayData.HorseSpeed[i] / 4;
                    mHorseStatus[j].AniTime = mRePlayData.HorseTime[i];
                    break;
                }
            }
            for (int j = 0; j < Const_HorseRace.Max_HorseCount; j++)
            {
                // Horse index Rank[i]-1, i.e. horse ID Rank[i], gets place i+1.
                if (j == mRePlayData.Rank[i] - 1)
                {
                    mHorseStatus[j].Rank = i + 1;
                    break;
                }
            }
        }
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            mHorseStatus[i].GoPlay();
            mRankData.Rank[i] = mRePlayData.Rank[i];
            // Place sprites are redrawn from the saved order before the camera replay starts.
            SetRankNum(mRePlayData.Rank[i], i);
        }
        mCameraStatus.DoRePlay();
        mGameTable.Panel_Replay.SetActive(true);
        mAudioDub.AudioStatus = eHorseRaceAudioStatus.Replay;
    }

    public void DoStop()
    {
        mCameraStatus.DoStop();
        // StopFlag makes CheckIsFinish true for every horse, so the rank panel switches to the
        // server's result.
        mCameraStatus.StopFlag = true;
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            mHorseStatus[i].Stop();
        }
    }

    public void ShowBetContainer(bool vShow)
    {
        if (vShow)
        {
            TweenPosition.Begin(mPanel_BetContainer, 0.2f, new Vector3(2000, -270, 0));
        }
        else
        {
            TweenPosition.Begin(mPanel_BetContainer, 0.2f, new Vector3(2000, -270, 0));
        }
    }

    private void ResetDoor()
    {
        // Each gate child's rotation is reset and animation "S08_A" is rewound and disabled, so
        // the next StartRun plays the gate from its start.
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            mGameUI.FindChild("Item_HorseRace/Sance/S08/S08_B00/S08_B0" + (i + 1)).transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        mDoorAni["S08_A"].time = 0;
        mDoorAni.enabled = false;
    }

    #endregion 遊戲流程控制

    #region 封包處理

    //清掉下注
    public void Rcv_ClearBet(ByteArrayBuffer vMsg)
    {
        byte tStatus = vMsg.ReadByte();
        // Bets are cancelled only when the status byte is 0.
        if (tStatus == 0)
        {
            mGameTable.DoCancelBet();
        }
    }

    public void Rcv_ContinueBet(ByteArrayBuffer vMsg)
    {
        byte vStatus = vMsg.ReadByte();
        // On status 0 the table reads the rest of the buffer.
        if (vStatus == 0) { mGameTable.DoContinueBet(vMsg); }
        else
        {
            if (GameInfo.DebugMgr != null) { GameInfo.DebugMgr.AddMsg("收到延續下注err = " + vStatus); }
        }
    }

    public void DoStart()
    {
        ShowBetContainer(false);
        mGameTable.ShowTable(false);
        // Shows "5" until the first UpdateStartTimer frame replaces it with the computed number.
        mStartNum.spriteName = "UIH_N1_5";
        mStartNum.enabled = true;
        mStartNum.gameObject.SetActive(true);
        mUseStartTimer = true;
        mStartTimer = 4.9f;
        mAudioDub.SetAudioRandom();
        PlayAudio(eHorseRaceAudio.Ready);
        // The player's coin is reset only if no result has been received.
        if (!mGameTable.Rcv_Result) { mGameTable.ResetPlayerCoin(); }
    }

    /// <summary>
    /// For a mid-race join: skips the countdown, stores the elapsed time vOverTime and starts
    /// running at once. With IsHalfway true, SortRank and CheckUseRePlay do nothing.
    /// </summary>
    public void DoHalfwayStart(float vOverTime)
    {
        ShowBetContainer(false);
        mGameTable.ShowTable(false);
        mAudioDub.SetAudioRandom();
        mHalfwayData.IsHalfway = true;
        mHalfwayData.TrueTime = vOverTime;
        DoStartRun();
        mAudioDub.SetAudioRandom();
        mRankData.RankBase.SetActive(true);
        //結算資料
        mGameTable.SetBalanceData((byte)GetHorseRankID(1), (byte)GetHorseRankID(2));
    }

    /// <summary>
    /// Builds the balance from the first two horses of the stored server ranks.
    /// </summary>
    public void SetBalanceData()
    {
        //結算資料
        mGameTable.SetBalanceData((byte)GetHorseRankID(1), (byte)GetHorseRankID(2));
    }

    #endregion 封包處理

    #region 註冊事件

    private void SetIsHalfway(bool vBool)
    {
        mHalfwayData.IsHalfway = vBool;
        // Leaving halfway mode resets every horse's speed.
        if (!vBool) {
            for (int i = 0; i < Const_HorseRace.Max_HorseCount; ++i) { 
                mHorseStatus[i].ResetSpeed();
            }
        }
    }

    private void Button_Exit(object vObject)
    {
        // The exit button routes through the shared in-game feature selector.
        Const_Common.InGameSelectFeature(20);
    }

    #endregion 註冊事件
}
