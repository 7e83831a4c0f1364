using LanmeLor.Memory;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class OAskGod : OBaseTableGame
{
    #region audio

    private TAudio mAud_Background1;

    private TAudio mAud_Start;

    private TAudio mAud_Switch;

    private TAudio mAud_Bua1;

    private TAudio mAud_Bua2;

    private TAudio mAud_Win;

    private TAudio mAud_Lose;

    private TAudio mAud_GetMoney;

    #endregion

    private bool mAutoMode;

    private bool mReadyEdnAuto;

    private byte mContinueCount;

    private byte mStatusKind;

    private int mRcv_PrizeMoney;

    private int mRcv_PlayerCoin;

    private int mAutoCount;

    private int mTotalMoney;

    private float mChangeStatusTimer;

    private ePrizeKind mRcv_Prize;

    private UILabel mPlayerCoin;

    private rAnimationBase mAskGodAni;

    private rWinCount mWinCount;

    private OUINum mBonusMoney;

    private OUINum mTotalBonusMoney;

    private TAskGodtAutoStop mAskGodAutoStop;

    private GameObject[] mTotalResult;

    private GameObject mStartAni;

    // 按钮區
    private GameObject mPanel_Button;

    // 取消自動
    private GameObject mBtn_CancelAuto;

    // 繼續遊玩按鈕
    private GameObject mBtn_Continue;

    private GameObject mPanel_Bonus;


    // button.
    private UISprite mSp_PlayComment;

    private UISprite mSp_PrizeComment;

    // 祈獎記錄
    private GameObject mPanel_AwardList;

    private GameObject mPanel_PlayContent;

    // 押獎金額
    private GameObject mPanel_BonusTotalMoney;

    // 累計
    private UILabel mLbl_JP;

    #region NowShow

    private bool mLastResult = true;
    #endregion

    #region Property

    public TUI_AskGod UI
    {
        get
        {
            return GetUI();
        }
    }

    public TAskGodtAutoStop AskGodAutoStop
    {
        get
        {
            return mAskGodAutoStop;
        }
        set
        {
            mAskGodAutoStop = value;
        }
    }

    public ePrizeKind Rcv_Prize
    {
        get
        {
            return mRcv_Prize;
        }
        set
        {
            mRcv_Prize = value;
        }
    }

    public int PlayerCoin
    {
        get
        {
            return mPlayerCoin.text.ToInt();
        }
        set
        {
            SetPlayerCoin(value);
        }
    }

    public int ContinueCount
    {
        get
        {
            return mContinueCount;
        }
    }

    public ulong JP
    {
        set
        {
            SetJP(value);
        } 
    }

    public byte StatusKind
    {
        get {
            return mStatusKind;
        }
    }

    #endregion

    private void Awake()
    {
        base.Awake();
        mGameUI = (TUI_AskGod)GameInfo.UIMgr.GetUI(eUI.AskGod);

        mTotalResult = new GameObject[Const_AskGod.ReslutCount];

        AudioInit();

        StartCoroutine(Init());
    }

    private void Update()
    {
        CheckKind();
    }

    private void AudioInit()
    {
        mAud_Background1 = GameInfo.AudioMgr.Add(UI.FindChild("Panel_AskGod/AudioContainer/Aud_Background1"), eAudio.Music);
        mAud_Start = GameInfo.AudioMgr.Add(UI.FindChild("Panel_AskGod/AudioContainer/Aud_Start"), eAudio.Sound);
        mAud_Switch = GameInfo.AudioMgr.Add(UI.FindChild("Panel_AskGod/AudioContainer/Aud_Switch"), eAudio.Sound);
        mAud_Bua1 = GameInfo.AudioMgr.Add(UI.FindChild("Panel_AskGod/AudioContainer/Aud_Bua1"), eAudio.Sound);
        mAud_Bua2 = GameInfo.AudioMgr.Add(UI.FindChild("Panel_AskGod/AudioContainer/Aud_Bua2"), eAudio.Sound);
        mAud_Win = GameInfo.AudioMgr.Add(UI.FindChild("Panel_AskGod/AudioContainer/Aud_Win"), eAudio.Sound);
        mAud_Lose = GameInfo.AudioMgr.Add(UI.FindChild("Panel_AskGod/AudioContainer/Aud_Lose"), eAudio.Sound);
        mAud_GetMoney = GameInfo.AudioMgr.Add(UI.FindChild("Panel_AskGod/AudioContainer/Aud_GetMoney"), eAudio.Sound);
    }

    private void CheckKind()
    {
        if (mStatusKind == 0)
            return;

        mChangeStatusTimer -= Time.deltaTime;
        if (mChangeStatusTimer > 0f)
            return;

        switch (mStatusKind)
        {
            case 1:
                mPanel_Button.SetActive(false);
                mStartAni.SetActive(true);
                mStatusKind = 2;
                mChangeStatusTimer = 1.8f;
                break;
            case 2:
                mStartAni.SetActive(false);
                PlayPrizeAni();
                mStatusKind = 3;
                mChangeStatusTimer = 2f;
                break;
            case 3:
                {
                    byte vResult = (byte)mRcv_Prize;

                    PlayResultAni((eResultKind)vResult);
                    mStatusKind = 4;
                    if (mRcv_Prize == ePrizeKind.RePlay)
                        mChangeStatusTimer = 0.5f;
                    else
                        mChangeStatusTimer = 1.5f;
                }
                break;
            case 4:
                mChangeStatusTimer = 10f;

                ByteArrayBuffer vMsg = new ByteArrayBuffer();
                vMsg.WriteByte(UI.TableID);
                GameInfo.NetMgr.SendMessage((byte)41, (byte)4, vMsg);
                break;
            case 5:
                if (mPanel_Bonus.activeSelf)
                    mPanel_Bonus.SetActive(false);
                if (mTotalMoney > 0 && mLastResult)
                {
                    mPanel_BonusTotalMoney.SetActive(true);


                    mTotalBonusMoney.NumJumper(0, mTotalMoney, 2f);
                    mTotalMoney = 0;
                    mChangeStatusTimer = 2.5f;
                    mStatusKind = 6;
                }
                else
                {
                    mStatusKind = 6;
                }
                break;
            case 6:
                PlayerCoin = mRcv_PlayerCoin;
                mStatusKind = 0;

                if(!mAutoMode)
                {
                    if (mRcv_Prize != ePrizeKind.Win && mRcv_Prize != ePrizeKind.RePlay)
                    {
                        mPanel_Button.SetActive(true);

                        DoNewGame();
                    }
                    else
                    {
                        mPanel_Button.SetActive(true);
                        mBtn_Continue.SetActive(true);
                    }
                }
                else
                {
                    Button_Continue(null);
                }

                break;
        }
    }

    private TUI_AskGod GetUI()
    {
        return (TUI_AskGod)mGameUI;
    }

    private void SetPlayerCoin(int vMoney)
    {
        mPlayerCoin.text = vMoney.ToString() ;
    }

    IEnumerator LoadAllAudio()
    {
        for (int i = 0; i < Const_AskGod.AudioName.Length; i++)
        {
            StartCoroutine(LoadAudio("Aud_Background", Const_AskGod.AudioName[i]));
        }

        yield break;
    }

    IEnumerator LoadAudio(string vName, string vAudioName)
    {
        TResObject vObject = new TResObject();
        string vPath;

        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/AskGod/Audios/";

        yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(vPath, vName, vAudioName, vObject));

        if (vAudioName == "Background1" && vObject.Obj != null)
        {
            mAud_Background1.clip = vObject.Obj as AudioClip;
            mAud_Background1.playOnAwake = false;
            mAud_Background1.loop = true;
            mAud_Background1.Play();
        }

        if (vAudioName == "Start" && vObject.Obj != null)
        {
            mAud_Start.clip = vObject.Obj as AudioClip;
            mAud_Start.playOnAwake = false;
            mAud_Start.loop = false;
        }

        if (vAudioName == "Switch" && vObject.Obj != null)
        {
            mAud_Switch.clip = vObject.Obj as AudioClip;
            mAud_Switch.playOnAwake = false;
            mAud_Switch.loop = false;
        }

        if (vAudioName == "Bua1" && vObject.Obj != null)
        {
            mAud_Bua1.clip = vObject.Obj as AudioClip;
            mAud_Bua1.playOnAwake = false;
            mAud_Bua1.loop = false;
        }

        if (vAudioName == "Bua2" && vObject.Obj != null)
        {
            mAud_Bua2.clip = vObject.Obj as AudioClip;
            mAud_Bua2.playOnAwake = false;
            mAud_Bua2.loop = false;
        }

        if (vAudioName == "Win" && vObject.Obj != null)
        {
            mAud_Win.clip = vObject.Obj as AudioClip;
            mAud_Win.playOnAwake = false;
            mAud_Win.loop = false;
        }

        if (vAudioName == "Lose" && vObject.Obj != null)
        {
            mAud_Lose.clip = vObject.Obj as AudioClip;
            mAud_Lose.playOnAwake = false;
            mAud_Lose.loop = false;
        }

        if (vAudioName == "GetMoney" && vObject.Obj != null)
        {
            mAud_GetMoney.clip = vObject.Obj as AudioClip;
            mAud_GetMoney.playOnAwake = false;
            mAud_GetMoney.loop = false;
        }

        vObject.Dispose();
    }

    protected override IEnumerator Init()
    {
        mAskGodAni = new rAnimationBase();
        mWinCount = new rWinCount();
        mAskGodAutoStop = new TAskGodtAutoStop();

        StartCoroutine(LoadAllAudio());

        for (int i = 0; i < mTotalResult.Length; i++)
        {
            mTotalResult[i] = UI.FindChild("Panel_AskGod/UI_04/W0" + i);
            mTotalResult[i].SetActive(false);
        }

        mBtn_CancelAuto = UI.FindChild("Panel_AskGod/UI_02/03/01");
        mBtn_CancelAuto.SetActive(false);

        mBtn_Continue = UI.FindChild("Panel_AskGod/UI_02/03/02");
        mBtn_Continue.SetActive(false);

        mStartAni = UI.FindChild("Panel_AskGod/UI_01/A01");
        mStartAni.SetActive(false);

        mAskGodAni.Base = UI.FindChild("Panel_AskGod/UI_01/A02");
        mAskGodAni.BaseAni = UI.FindChild("Panel_AskGod/UI_01/A02").GetComponent<Animation>();
        mAskGodAni.Base.SetActive(false);

        mWinCount.Base = UI.FindChild("Panel_AskGod/UI_04/W05");
        mWinCount.Number0 = UI.FindChild("Panel_AskGod/UI_04/W05/W06").GetComponent<UISprite>();
        mWinCount.Number1 = UI.FindChild("Panel_AskGod/UI_04/W05/W05").GetComponent<UISprite>();
        mWinCount.Base.SetActive(false);

        mPanel_Bonus = UI.FindChild("Panel_AskGod/BonusMoney");
        mBonusMoney = UI.FindChild("Panel_AskGod/BonusMoney/Number").AddComponent<OUINum>();
        mBonusMoney.Init("", eNumKind.HIDE, 2);
        mPanel_Bonus.SetActive(false);

        mPanel_Button = UI.FindChild("Panel_AskGod/UI_02/02");

        mPanel_AwardList = UI.FindChild("Panel_AskGod/AwardComment/AwardList");

        mPanel_PlayContent = UI.FindChild("Panel_AskGod/PlayContent/Text");
        mPanel_PlayContent.SetActive(false);

        mPlayerCoin = UI.FindChild("Panel_AskGod/PlayerMoney/MoneyValue").GetComponent<UILabel>();

        mSp_PlayComment = UI.FindChild("Panel_AskGod/UI_02/04/Background").GetComponent<UISprite>();
        mSp_PrizeComment = UI.FindChild("Panel_AskGod/UI_02/01/Background").GetComponent<UISprite>();


        mPanel_BonusTotalMoney = UI.FindChild("Panel_AskGod/UI_04/W07");
        mTotalBonusMoney = UI.FindChild("Panel_AskGod/UI_04/W07/Number").AddComponent<OUINum>();
        mTotalBonusMoney.Init("", eNumKind.HIDE, 2);
        mPanel_BonusTotalMoney.SetActive(false);

        mSp_PrizeComment.spriteName = "UI_D_B1";
        mSp_PrizeComment.MakePixelPerfect();

        mLbl_JP = UI.FindChild("Panel_AskGod/UI_01/A03/Money").GetComponent<UILabel>();
        JP = GameInfo.JPMgr.LittleGamePrize;

#if !UNITY_EDITOR

        SetShader();
#endif


        UI.OnUIClick("Panel_AskGod/UI_02/02/01", Button_Start);
        UI.OnUIClick("Panel_AskGod/UI_02/02/02", Button_Auto);
        UI.OnUIClick("Panel_AskGod/UI_02/03/01", Button_CancelAuto);

        UI.OnUIClick(mSp_PlayComment.gameObject, Button_PlayComment);
        UI.OnUIClick(mSp_PrizeComment.gameObject, Button_PrizeComment);

        UI.OnUIClick(mBtn_Continue, Button_Continue);

        //這邊是遊戲記錄傳入值
        mTotalMoney = GameInfo.LittleGameMgr.GetPrizeMoney;

        IsInitFinish = true;
        yield break;
    }

    private void OnDestroy()
    {
        mAud_Background1.Free();
        mAud_Start.Free();
        mAud_Switch.Free();
        mAud_Bua1.Free();
        mAud_Bua2.Free();
        mAud_Win.Free();
        mAud_Lose.Free();
        mAud_GetMoney.Free();
    }

    private void PlayAudio(eAskGodAudioKind vKind)
    {
        switch (vKind)
        {
            case eAskGodAudioKind.Start:
                mAud_Start.Play();
                break;
            case eAskGodAudioKind.Win:
                mAud_Win.Play();
                break;
            case eAskGodAudioKind.Bua1:
                mAud_Bua1.Play();
                break;
            case eAskGodAudioKind.Bua2:
                mAud_Bua2.Play();
                break;
            case eAskGodAudioKind.GetMoney:
                mAud_GetMoney.Play();
                break;
            case eAskGodAudioKind.Lose:
                mAud_Lose.Play();
                break;
            case eAskGodAudioKind.Switch:
                mAud_Switch.Play();
                break;
        }
    }

    public void Button_PlayComment(object vObject)
    {
        if (mSp_PlayComment.spriteName == "UI_D_B13")
        {
            mSp_PlayComment.spriteName = "UI_D_B14";
            mSp_PrizeComment.spriteName = "UI_D_B2";

            mSp_PrizeComment.MakePixelPerfect();
            mSp_PlayComment.MakePixelPerfect();

            UI.AwardList.Panel_AwardContainer.SetActive(false);
            mPanel_PlayContent.SetActive(true);
        }
    }
    public void Button_PrizeComment(object vObject)
    {
        if (mSp_PrizeComment.spriteName == "UI_D_B2")
        {
            mSp_PrizeComment.spriteName = "UI_D_B1";
            mSp_PlayComment.spriteName = "UI_D_B13";

            mSp_PrizeComment.MakePixelPerfect();
            mSp_PlayComment.MakePixelPerfect();

            UI.AwardList.Panel_AwardContainer.SetActive(true);
            mPanel_PlayContent.SetActive(false);
        }
    }

    private void Button_CancelAuto(object vObject)
    {
        mAutoMode = false;
        mBtn_CancelAuto.SetActive(false);
        mPanel_Button.SetActive(true);
    }

    private void Button_Continue(object vObject)
    {
        if (mAutoMode && mLastResult)
        {
            if (!CheckAutoStop() || mReadyEdnAuto)
            {                
                mBtn_CancelAuto.SetActive(false);
                mPanel_Button.SetActive(true);  
                mAutoMode = false;
                DoNewGame();
                GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(202));
                return;
            }
        }

        mBtn_Continue.SetActive(false);
        mPanel_Button.SetActive(false);
        DoNewGame();

        if (mStatusKind != 0)
            return;


        PlayAudio(eAskGodAudioKind.Start);
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(UI.TableID);
        GameInfo.NetMgr.SendMessage((byte)41, (byte)3, vMsg);
    }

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

    private bool CheckIsContinueGame()
    {
        if(GameInfo.LittleGameMgr.Status ==  eLittleGameContinue.OneRound)
        {
            return true;
        }

        if (GameInfo.LittleGameMgr.Status == eLittleGameContinue.ReEnter)
        {
            return true;
        }

        return false;
    }

    protected override void DoNewGame()
    {
        for (int i = 0; i < mTotalResult.Length; i++)
        {
            mTotalResult[i].SetActive(false);
        }
        mStartAni.SetActive(false);
        mAskGodAni.Base.SetActive(false);

        mRcv_Prize = ePrizeKind.None;
        mRcv_PrizeMoney = 0;
        if (mLastResult && UI.AwardList != null && !CheckIsContinueGame())
        {
            UI.AwardList.ResetPos();
            UI.AwardList.ClearShine();
        }
        if (mPanel_Bonus.activeSelf)
            mPanel_Bonus.SetActive(false);
    }

    #region DummyFunction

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
    #endregion

    public override void DoInto(object vValue = null)
    {

    }

    /// <summary>
    /// 遊戲中切換玩家金額
    /// </summary>
    /// <param name="vValue">傳入金額 </param>
    public override void DoChangeCoin(object vValue= null)
    {
        int vMoney = (int)vValue;
        if(mPlayerCoin != null)
        {
            PlayerCoin = vMoney;        
        }
    }

    /// <summary>
    /// 玩家押注時判斷
    /// </summary>
    public override void DoSetCoinData(object vValue = null)
    {
        ByteArrayBuffer vMsg = ((ByteArrayBuffer)vValue);

        byte vResult = vMsg.ReadByte();
        int vMoney = vMsg.ReadInt();

        if (vResult == 0)
        {
            DoChangeCoin(vMoney);
        }
        else
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.TableGameErrMsg1[vResult]), "[FFFF00]", 1f);
            mBtn_CancelAuto.SetActive(false);
            mPanel_Button.SetActive(true);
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

    protected override void Send_Quit()
    {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(UI.TableID);

        GameInfo.NetMgr.SendMessage(41, 2, vMsg);
    }

    public override void Send_ChangeCoin()
    {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(UI.TableID);

        GameInfo.NetMgr.SendMessage(41, 6, vMsg);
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
    /// 停止連續 , 一定數量場次程序會強制停止
    /// </summary>
    private bool CheckAutoStop()
    {
        if(GameInfo.LittleGameMgr.Status == eLittleGameContinue.OneRound ||
            GameInfo.LittleGameMgr.Status == eLittleGameContinue.ReEnter)
        {
            return true;
        }

        if (mAutoCount <= 0 && mAskGodAutoStop.Cyclelimit)
            return false;

        if (PlayerCoin < GameInfo.LittleGameMgr.BuyMoney && mLastResult)
            return false;

        return true;
    }

    private void Button_Start(object vObject)
    {
        if (mAutoMode)
        {
            if (!CheckAutoStop() || mReadyEdnAuto)
            {
                DoNewGame();

                mBtn_CancelAuto.SetActive(false);
                mPanel_Button.SetActive(true);
                mAutoMode = false;

                GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(202));
                return;
            }
        }

        PlayAudio(eAskGodAudioKind.Start);
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(UI.TableID);
        GameInfo.NetMgr.SendMessage((byte)41, (byte)3, vMsg);

    }

    private void Button_Auto(object vObject)
    {
        GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(202));
    }

    public void DoStartAuto()
    {
        if (!CheckCanAuto() && mLastResult)
        {
            GameInfo.BubbleMsgMgr.AddMsg("金錢不足", "[FFFF00]", 1f);
            mBtn_CancelAuto.SetActive(false);
            mPanel_Button.SetActive(true);
            return;
        }

        mAutoCount = mAskGodAutoStop.CycleTime;
        mPanel_Button.SetActive(false);
        mBtn_Continue.SetActive(false);
        mAutoMode = true;
        mReadyEdnAuto = false;
        mBtn_CancelAuto.SetActive(true);
        Button_Start(null);
    }

    private bool CheckCanAuto()
    {

        if (GameInfo.LittleGameMgr.Status == eLittleGameContinue.OneRound ||
            GameInfo.LittleGameMgr.Status == eLittleGameContinue.ReEnter)
        {
            return true;
        }

        if (PlayerCoin < GameInfo.LittleGameMgr.BuyMoney)
        {
            return false;

        }
        return true;
    }

    private void SetShader()
    {

        Shader.Find("Unlit/Texture");

    }
    #region 接收事件

    public void Rcv_Start(ByteArrayBuffer vMsg)
    {
        if (mStatusKind != 0)
            return;

        byte vResult = vMsg.ReadByte();

        if (vResult == 0)
        {
            if (mAutoMode)
                DoNewGame();

            if (mLastResult && GameInfo.LittleGameMgr.Status !=  eLittleGameContinue.ReEnter)
            {
                PlayerCoin -= GameInfo.LittleGameMgr.BuyMoney;
                GameInfo.BubbleMsgMgr.AddMsg((-GameInfo.LittleGameMgr.BuyMoney).ToString(), "[FFFF00]", 1f);
                if (mAutoMode)
                    mAutoCount--;
            }

            if(GameInfo.LittleGameMgr.Status == eLittleGameContinue.OneRound )
            {
                mContinueCount = GameInfo.LittleGameMgr.GetCount;
                GameInfo.LittleGameMgr.GetCount = 0;
            }

            if (mPanel_BonusTotalMoney.activeSelf)
                mPanel_BonusTotalMoney.SetActive(false);

            byte vPrizeKind = vMsg.ReadByte();
            mRcv_Prize = (ePrizeKind)vPrizeKind;
            int vPrizeMoney = vMsg.ReadInt();
            mRcv_PrizeMoney = vPrizeMoney;

            mStatusKind = 1;
        }
        else
        {
            mAutoMode = false;
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.TableGameErrMsg1[vResult]), "[FFFF00]", 1f);
            mBtn_CancelAuto.SetActive(false);
            mPanel_Button.SetActive(true);
        }
    }

    IEnumerator DoStart()
    {
        mPanel_Button.SetActive(false);

        mStartAni.SetActive(true);

        yield return new WaitForSeconds(1f);

        mStartAni.SetActive(false);

        PlayPrizeAni();

        yield return new WaitForSeconds(2f);

        byte vResult = (byte)mRcv_Prize;

        PlayResultAni((eResultKind)vResult);

        yield return new WaitForSeconds(1f);

        mBtn_Continue.SetActive(true);

    }

    public void Rcv_DoChangePrize(ByteArrayBuffer vMsg)
    {
        byte vResult = vMsg.ReadByte();
        GameInfo.LittleGameMgr.Status = eLittleGameContinue.None;

        if (vResult == 0)
        {
            mRcv_PlayerCoin = vMsg.ReadInt();
            byte vCount = vMsg.ReadByte();    // 可以次數
            bool vHistory = vMsg.ReadBool();

            mContinueCount = vCount;
            if (vHistory)
                UI.PrizeList.DoRecord(mContinueCount);

            if (mRcv_Prize == ePrizeKind.Win && vCount > 1)
            {
                SetWinCount(vCount);
            }

            if (mRcv_Prize == ePrizeKind.Bonus)
            {
                UI.AwardList.SetBonusShine();
            }

            mTotalMoney = mTotalMoney + mRcv_PrizeMoney; // 觸發遊戲獲取金額

            if (mRcv_PrizeMoney > 0)
            {
                PlayAudio(eAskGodAudioKind.GetMoney);
                mPanel_Bonus.SetActive(true);
                mBonusMoney.NumJumper(0, mRcv_PrizeMoney);
                Button_PrizeComment(null);
                if (mRcv_Prize != ePrizeKind.Bonus)
                    UI.AwardList.SetShine(mContinueCount);
            }

            mStatusKind = 5;
            if (!vHistory)
                mChangeStatusTimer = 2.3f;
            else
            {
                mChangeStatusTimer = 3f;
                for (int i = 0; i < mTotalResult.Length; i++)
                {
                    mTotalResult[i].SetActive(false);
                }
                PlayResultAni(eResultKind.GameOver);
            }

            // 如果自動遊戲中
            if(mAutoMode)
            {
                if(vHistory && mAskGodAutoStop.Lottory)
                {
                    mReadyEdnAuto = true;
                }
            }

            if(mAutoMode && mRcv_Prize == ePrizeKind.Bonus && mAskGodAutoStop.Bonuslimit)
            {
                mReadyEdnAuto = true;
            }


            mLastResult = vHistory;
        }
        else
        {
            mStatusKind = 0;
            mAutoMode = false;
            mBtn_CancelAuto.SetActive(false);
            mPanel_Button.SetActive(true);
        }
    }

    void PlayResultAni(eResultKind vKind)
    {
        switch(vKind)
        {
            case eResultKind.Win:
                mTotalResult[1].SetActive(true);
                PlayAudio(eAskGodAudioKind.Win);
                break;
            case eResultKind.Continue:
                mTotalResult[5].SetActive(true);
                break;
            case eResultKind.End:
                mTotalResult[3].SetActive(true);
                PlayAudio(eAskGodAudioKind.Lose);
                break;
            case eResultKind.GameOver:
                mTotalResult[6].SetActive(true);
                break;
            case eResultKind.RePlay:
                mTotalResult[2].SetActive(true);
                break;
            case eResultKind.Bonus:
                mTotalResult[4].SetActive(true);
                PlayAudio(eAskGodAudioKind.Win);
                break;
        }
    }

    void PlayPrizeAni()
    {
        string vAni = string.Empty;

        int vMax = 0;

		int vSel = 0;

		switch (mRcv_Prize)
        {
            case ePrizeKind.Win:
                vMax = Const_AskGod.WinAniName.Length;

                vSel = UnityEngine.Random.Range(0, vMax);

                vAni = Const_AskGod.WinAniName[vSel];
                break;
            case ePrizeKind.RePlay:
                vMax = Const_AskGod.RePlayAniName.Length;

                vSel = UnityEngine.Random.Range(0, vMax);

                vAni = Const_AskGod.RePlayAniName[vSel];
                break;
            case ePrizeKind.End:
                vMax = Const_AskGod.EndAniName.Length;

                vSel = UnityEngine.Random.Range(0, vMax);

                vAni = Const_AskGod.EndAniName[vSel];
                break;
            case ePrizeKind.Bonus:
                vMax = Const_AskGod.BonusAniName.Length;

                vSel = UnityEngine.Random.Range(0, vMax);

                vAni = Const_AskGod.BonusAniName[vSel];
                break;
        }

        if (vAni == string.Empty || vAni == "")
            return;


        mAskGodAni.Base.SetActive(true);

        mAskGodAni.BaseAni.Play(vAni);

        if (UnityEngine.Random.Range(0, 2)== 0)
            PlayAudio(eAskGodAudioKind.Bua1);
        else
            PlayAudio(eAskGodAudioKind.Bua2);
    }

    private void SetWinCount(byte vCount)
    {
        if (vCount <= 0)
            return;

        if (mWinCount.Base.activeSelf == false)
            mWinCount.Base.SetActive(true);


        if (vCount >= 10)
        {
            if (mWinCount.Number1.enabled == false)
                mWinCount.Number1.enabled = true;
            if (mWinCount.Number0.enabled == false)
                mWinCount.Number0.enabled = true;

            mWinCount.Number1.spriteName = "UI_D_EN" + (vCount/10).ToString();
            mWinCount.Number0.spriteName = "UI_D_EN" + (vCount % 10).ToString();

        }
        else
        {
            if (mWinCount.Number1.enabled == true)
                mWinCount.Number1.enabled = false;

            mWinCount.Number0.spriteName = "UI_D_EN" + vCount.ToString();
        }
    }

    private void SetJP(ulong vJP)
    {
        if (mLbl_JP == null)
            return;
        mLbl_JP.text = vJP.ToString();
    }

    #endregion

    /// <summary>
    /// 直接播玩動畫
    /// </summary>
    public void DoFakeStart()
    {
        StartCoroutine(DoStart());
    }

    /// <summary>
    /// 遊戲記錄回來要打開 
    /// </summary>
    public void DoFakeNewGame()
    {
        DoNewGame();
    }


    public void SetContinueGame()
    {
        mBtn_Continue.SetActive(true);
        Button_PrizeComment(null);
        mContinueCount = GameInfo.LittleGameMgr.GetCount;
        SetWinCount(GameInfo.LittleGameMgr.GetCount); 
    }
}
