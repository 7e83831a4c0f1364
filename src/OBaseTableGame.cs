/*
 * Holds the shared client state and per-frame loop for a table betting game, and leaves
 * game-specific betting, messages and display to subclasses through abstract hooks. Update
 * measures unscaled frame time, then runs the waiting-dot animation, the subclass's timer,
 * bet-send, deal and chip hooks, and a disconnect watchdog, in that order. The chip helpers turn a
 * money amount into chip sprites and animate them with TweenPosition. They either repeat the
 * selected chip size or split the amount greedily over the game's chip list from Const_BetChip.
 * Quitting sends Send_Quit, and Rcv_Quit leads into Button_BoardGameClearing, which tears down the
 * table UI and reopens the lobby. NoBetTime counts skipped rounds so the player can be warned.
 */
using UnityEngine;
using System;
using System.Collections;
using LanmeLor.Memory;

//遊戯類型
public abstract class OBaseTableGame : MonoBehaviour {
    #region == Field ==
    protected TUI_Base mGameUI;
    protected TUI_Base mUI { get { return mGameUI; } set { mGameUI = value; } } // OSicBo's name for mGameUI
    private int mGameKind;
    private byte mMineSeatIdx;
    private bool mIsIntoFinish;
    private bool mIsInitFinish;
    private byte mTableID;
    private int mPlayerMoney;
    /// <summary>
    /// Starting chip size until SetBetInfo picks the first positive entry of the game's chip list.
    /// </summary>
    private int mBetChipKind = 100;
    private int mMaxBetMoney;
    private bool mCanStartBet;
    /// <summary>
    /// Unscaled seconds between the last two Update calls; DoWaitStartGame accumulates it into
    /// mCalcSecond.
    /// </summary>
    private float mRealTick;
    private float mBeforeTick;
    private float mCalcSecond;
    private float mStageTime = -11f;
    private bool mDisConnectIsSendQuit;
    private bool mIsReadyQuit;
    private bool mIsPlayedGame;
    private bool mIsJustInto = true;
    private UISprite mStageKind_Sprite;
    private UISprite mStageKindBg_Sprite;
    private UISprite mStageTitle_Sprite;
    private UISprite mStageTitleBg_Sprite;
    /// <summary>
    /// Three indicator objects stepped through by DoWaitStartGame. Awake allocates the array, but
    /// the entries stay null until something assigns them.
    /// </summary>
    private GameObject[] mStagePoint;
    /// <summary>
    /// Index of the next indicator to light, from 0 to 3; at 3 the next step hides all of them.
    /// </summary>
    private byte mNowStagePoint;
    private float mSendBetDelayTime = -11f;
    private bool mHaveBet;
    /// <summary>
    /// Count of consecutive skipped rounds kept by CheckNoBetTimes and read by
    /// Button_BoardGameClearing.
    /// </summary>
    private byte mNoBetTime;
    private TAudio mAud_SingleBet;
    private TAudio mAud_Music;
    private TAudio mAud_Command;
    private rUI_BoardGameData mBoardGameInfo = new rUI_BoardGameData(0, 0);
    #endregion

    #region == Get And Set ==
    public int GameKind { get { return mGameKind; } set { mGameKind = value; } }
    /// <summary>
    /// The setters for MineSeatIdx, TableID, PlayerMoney, BetChipKind and MaxBetMoney go through
    /// virtual Set methods, so a subclass override runs on every assignment.
    /// </summary>
    public byte MineSeatIdx { get { return mMineSeatIdx; } set { SetMineSeatIdx(value); } }
    public bool IsIntoFinish { get { return mIsIntoFinish; } set { mIsIntoFinish = value; } }
    public bool IsInitFinish { get { return mIsInitFinish; } set { mIsInitFinish = value; } }
    public byte TableID { get { return mTableID; } set { SetTableID(value); } }
    public int PlayerMoney { get { return mPlayerMoney; } set { SetPlayerMoney(value); } }
    public int BetChipKind { get { return mBetChipKind; } set { SetBetChipKind(value); } }
    public int MaxBetMoney { get { return mMaxBetMoney; } set { SetMaxBetMoney(value); } }
    public bool CanStartBet { get { return mCanStartBet; } set { mCanStartBet = value; } }
    public float RealTick { get { return mRealTick; } set { mRealTick = value; } }
    public float CalcSecond { get { return mCalcSecond; } set { mCalcSecond = value; } }
    public float StageTime { get { return mStageTime; } set { mStageTime = value; } }
    public bool IsReadyQuit { get { return mIsReadyQuit; } set { mIsReadyQuit = value; } }
    public bool IsPlayedGame { get { return mIsPlayedGame; } set { mIsPlayedGame = value; } }
    public bool IsJustInto { get { return mIsJustInto; } set { mIsJustInto = value; } }
    public UISprite StageKind_Sprite { get { return mStageKind_Sprite; } set { mStageKind_Sprite = value; } }
    public UISprite StageKindBg_Sprite { get { return mStageKindBg_Sprite; } set { mStageKindBg_Sprite = value; } }
    public UISprite StageTitle_Sprite { get { return mStageTitle_Sprite; } set { mStageTitle_Sprite = value; } }
    public UISprite StageTitleBg_Sprite { get { return mStageTitleBg_Sprite; } set { mStageTitleBg_Sprite = value; } }
    public GameObject[] StagePoint { get { return mStagePoint; } set { mStagePoint = value; } }
    public float SendBetDelayTime { get { return mSendBetDelayTime; } set { mSendBetDelayTime = value; } }
    public TAudio Aud_SingleBet { get { return mAud_SingleBet; } set { mAud_SingleBet = value; } }
    public TAudio Aud_Music { get { return mAud_Music; } set { mAud_Music = value; } }
    public TAudio Aud_Command { get { return mAud_Command; } set { mAud_Command = value; } }
    public bool HaveBet { get { return mHaveBet; } set { mHaveBet = value; } }
    public byte NoBetTime { get { return mNoBetTime; } set { mNoBetTime = value; } }
    public rUI_BoardGameData BoardGameInfo { get { return mBoardGameInfo; } set { mBoardGameInfo = value; } }
    #endregion

    #region == Flow Function ==
    protected virtual void Awake()
    {
        // DoWaitStartGame indexes entries 0 to 2, so the array needs exactly three slots; its null
        // first entry keeps that method idle until the entries are assigned.
        mStagePoint = new GameObject[3];
    }

    protected virtual void Start(){}

    protected virtual void Update(){
        // realtimeSinceStartup ignores time scale. On the first frame mBeforeTick is 0, so
        // RealTick holds the whole time since startup.
        RealTick = UnityEngine.Time.realtimeSinceStartup - mBeforeTick;
        mBeforeTick = UnityEngine.Time.realtimeSinceStartup;
        // DoWaitStartGame reads RealTick, so it must run after the two lines above.
        DoWaitStartGame();
        DoBetTimeReciprocal();
        DoSendBetDelay();
        DoDealDisplay();
        DoDisConnectReciprocal();
        DoChipUpdate();
    }
    /// <summary>
    /// Abstract setup coroutine; nothing in this class starts it.
    /// </summary>
    protected abstract IEnumerator Init();
    #endregion

    #region == Action ==
    public bool CheckIsIntoFinish(){
        return mIsIntoFinish;
    }

    public bool CheckIsCanStartBet(){
        return mCanStartBet;
    }

    protected abstract bool CheckIsInGame();
    
    protected abstract bool CheckCanAction();

    protected abstract bool CheckCanChangeCoin();

    protected abstract void DoNewGame();

    /// <summary>
    /// This hook and the next three are called once per frame from Update, after DoWaitStartGame
    /// and before the disconnect check.
    /// </summary>
    protected abstract void DoBetTimeReciprocal();

    protected abstract void DoSendBetDelay();

    protected abstract void DoDealDisplay();

    protected abstract void DoChipUpdate();

    protected abstract void DoStageAction();

    protected abstract void DoClearBetData(object vValue = null);

    protected abstract void DoSetBeforeBetData();

    protected abstract void DoContinueBet(object vValue = null);

    protected abstract void DoChipBet(object vValue = null);

    public abstract void DoInto(object vValue = null);

    public abstract void DoChangeCoin(object vValue = null);

    public abstract void DoSetCoinData(object vValue = null);

    protected abstract void Send_Bet(object iObject = null);

    protected abstract void Send_ClearBet();

    protected abstract void Send_ContinueBet();

    protected abstract void Send_Quit();

    public abstract void Send_ChangeCoin();

    public abstract void Rcv_OtherPlayer(ByteArrayBuffer vMsg);

    public abstract void Rcv_BetResult(ByteArrayBuffer vMsg);

    public abstract void Rcv_PlayerLeave(ByteArrayBuffer vMsg);

    public abstract void Rcv_Clearing(ByteArrayBuffer vMsg);

    protected virtual void SetMineSeatIdx(byte vMineSeatIdx){
        mMineSeatIdx = vMineSeatIdx;
    }

    protected virtual void SetTableID(byte vTableID){
        mTableID = vTableID;
    }

    protected virtual void SetPlayerMoney(int vPlayerMoney){
        mPlayerMoney = vPlayerMoney;
    }

    protected virtual void SetBetChipKind(int vChipKind){
        mBetChipKind = vChipKind;
    }

    protected virtual void SetMaxBetMoney(int vMaxBetMoney){
        mMaxBetMoney = vMaxBetMoney;
    }

    /// <summary>
    /// MaxBetMoney comes from mBoardGameInfo. The chip size is the first positive entry of the chip
    /// list, so {0, 100, 500} selects 100. If no entry is positive, BetChipKind keeps its old
    /// value.
    /// </summary>
    public virtual void SetBetInfo(){
        MaxBetMoney = mBoardGameInfo.LimitMaxBet;
        int[] vChipKindList = Const_BetChip.GetChipList(GameKind);
        for (int i = 0; i < vChipKindList.Length; i++){
            if( vChipKindList[i] > 0 ) {
                BetChipKind = vChipKindList[i];
                break;
            }
        }
    }

    /// <summary>
    /// Encodes the selected chip as its 1-based position in the chip list, or 0 if it is not
    /// listed. With {100, 500, 1000} and BetChipKind 500 the result is 2.
    /// </summary>
    protected virtual byte GetBetChipKind_SendBet(){
        int[] vChipKindList = Const_BetChip.GetChipList(GameKind);
        for (int i = 0; i < vChipKindList.Length; i++){
            if (BetChipKind == vChipKindList[i]) return (byte) (i + 1);
        }
        return 0;
    }

    /// <summary>
    /// Inverse of GetBetChipKind_SendBet. Code 2 on {100, 500, 1000} gives 500, and code 0 or any
    /// code past the list end gives 0.
    /// </summary>
    protected virtual int GetBetChipKind_RcvBet(byte vCoinKind){
        int[] vChipKindList = Const_BetChip.GetChipList(GameKind);
        if( vCoinKind > 0 && vCoinKind <= vChipKindList.Length )
            return vChipKindList[vCoinKind - 1];
        return 0;
    }

    /// <summary>
    /// Flies vMoney / mBetChipKind copies of the selected chip into free slots of vSpriteList. Each
    /// copy disappears after its Chip_Sideslip animation, so the slots become reusable.
    /// </summary>
    protected virtual void SetChipObj_ChipClick_Sideslip(UISprite[] vSpriteList, int vMoney, Vector3 vBeginPos, Vector3 vEndPos, Vector3 vFocusPos = default(Vector3), bool bIsFocus = false, bool vIsPlayAud = true ){
        if (vSpriteList[0] == null) return;
        // The sound plays before the zero check, so a zero amount still plays it.
        if (vIsPlayAud) if (Aud_SingleBet != null) Aud_SingleBet.Play();
        byte vNowChipIdx = 0;
        int vSpriteListCount = vSpriteList.Length;
        string vBetChipName = "";
        byte vChipNum;
        if ( vMoney == 0) {
            for (int k = 0; k < vSpriteListCount; k++) vSpriteList[k].gameObject.SetActive(false);
            return;
        }
        // Starts filling at the first inactive slot; if every slot is active, the start index
        // stays 0 and the active slots are skipped below.
        for (int i = 0; i < vSpriteListCount; i++){
            if(!vSpriteList[i].gameObject.activeSelf ) {
                vNowChipIdx = (byte)i;
                break;
            }
        }
        // Integer division drops any remainder, e.g. 1500 at chip size 500 gives 3 chips and 1400
        // gives 2.
        vChipNum = (byte)(vMoney / mBetChipKind);
        if(vChipNum > 0 ) {
            // Sizes of 1000 and above are named by thousands, e.g. 5000 becomes "07_5k"; 100, 200
            // and 500 keep their plain number.
            if (mBetChipKind / 1000 > 0)
                vBetChipName = "07_" + (mBetChipKind / 1000).ToString() + "k";
            else if (mBetChipKind == 100 || mBetChipKind == 200 || mBetChipKind == 500)
                vBetChipName = "07_" + mBetChipKind.ToString();
            else
                vBetChipName = "07_" + mBetChipKind.ToString() + "k";
        }
        // Stops at the end of the list even when more chips were counted, and only animates slots
        // that are still inactive.
        for (int i = vNowChipIdx; i < vChipNum + vNowChipIdx; i++){
            if ( i >= vSpriteListCount ) break;
            if (!vSpriteList[i].gameObject.activeSelf) {
                vSpriteList[i].spriteName = vBetChipName;
                StartCoroutine(Chip_Sideslip(vSpriteList[i], vBeginPos, vEndPos, vFocusPos, bIsFocus));
            }
        }
    }

    /// <summary>
    /// Shows one sprite for the amount, named after the chip chosen by scanning the chip list from
    /// its last entry down.
    /// </summary>
    protected virtual void SetChipObj_BetData_Sideslip(UISprite vSprite, int vMoney, Vector3 vBeginPos, Vector3 vEndPos, Vector3 vFocusPos = default(Vector3), bool bIsFocus = false, bool vIsPlayAud = true ){
        if (vSprite == null) return;
        if (vIsPlayAud) if (Aud_SingleBet != null) Aud_SingleBet.Play();
        int[] vChipKindList = Const_BetChip.GetChipList(GameKind);
        int vSpriteListCount = vChipKindList.Length;
        string vBetChipName = "";

        if (vMoney == 0) {
            vSprite.gameObject.SetActive(false);
            return;
        }
        // Takes the highest-indexed entry that fits into vMoney at least once; with {100, 500,
        // 1000} and 700 it picks 500. If none fits, the name stays empty.
        for (int i = vSpriteListCount - 1; i >= 0 ; i--){
            if((byte)(vMoney / vChipKindList[i]) > 0 ) {
                if (vChipKindList[i] == 100 || vChipKindList[i] == 200 || vChipKindList[i] == 500) {
                    // For 100, 200 and 500 this names the sprite after the matched size
                    // vChipKindList[i], with no suffix.
                    vBetChipName = "07_" + vChipKindList[i].ToString();
                } else if (vChipKindList[i] / 1000 > 0) {
                    vBetChipName = "07_" + (vChipKindList[i] / 1000).ToString() + "k";
                } else {
                    vBetChipName = "07_" + vChipKindList[i].ToString() + "k";
                }
                break;
            }
        }

        // An already active sprite is left untouched, so a second call during an animation neither
        // renames nor restarts it.
        if(!vSprite.gameObject.activeSelf ) {
            vSprite.spriteName = vBetChipName;
            StartCoroutine(Chip_Sideslip(vSprite, vBeginPos, vEndPos, vFocusPos, bIsFocus));
        }
    }

    /// <summary>
    /// Moves the sprite from vBeginPos to vEndPos in 0.2 s, optionally pauses 0.5 s and moves to
    /// vFocusPos in another 0.2 s, then hides it. The whole run lasts 0.2 s or 0.9 s.
    /// </summary>
    IEnumerator Chip_Sideslip(UISprite vSprite, Vector3 vBeginPos, Vector3 vEndPos, Vector3 vFocusPos, bool bIsFocus = false){
        vSprite.gameObject.transform.localPosition = vBeginPos;
        vSprite.gameObject.SetActive(true);
        TweenPosition.Begin(vSprite.gameObject, 0.2f, new Vector3(vEndPos.x, vEndPos.y, vEndPos.z));
        yield return new WaitForSeconds(0.2f);
        if(bIsFocus) {
            yield return new WaitForSeconds(0.5f);
            TweenPosition.Begin(vSprite.gameObject, 0.2f, new Vector3(vFocusPos.x, vFocusPos.y, vFocusPos.z));
            yield return new WaitForSeconds(0.2f);
        }
        vSprite.gameObject.SetActive(false);
    }

    /// <summary>
    /// Splits vMoney greedily from the last chip-list entry down, filling sprite slots in order.
    /// Newly shown chips fly in one every 0.2 s, and chips already visible snap straight to their
    /// place.
    /// </summary>
    public virtual IEnumerator SetChipObj_ChipClick(UISprite[] vSpriteList, int vMoney, Vector3 vBeginPos, Vector3 vEndPos, bool vIsPlayAud = true, bool bIsNeat = false, bool bDispersion = false, float vRange = 0 ){
        if (vSpriteList[0] == null) yield break;
        if (vIsPlayAud) if (Aud_SingleBet != null) Aud_SingleBet.Play();

        byte vNowChipIdx = 0;
        int[] vChipKindList = Const_BetChip.GetChipList(GameKind);
        int vChipKindListCount = vChipKindList.Length;
        int vSpriteListCount = vSpriteList.Length;
        string vBetChipName = "";
        string vRealChipName = "";

        if (vMoney == 0) {
            for (int k = 0; k < vSpriteListCount; k++) vSpriteList[k].gameObject.SetActive(false);        
            yield break;
        }

        // Example with {100, 500, 1000} and 1700: one 1000 leaves 700, one 500 leaves 200, then
        // two 100s leave 0, so slots 0 to 3 show "07_1k", "07_500", "07_100", "07_100".
        for (int i = vChipKindListCount - 1; i >= 0; i--){
            if(vChipKindList[i] > 0) {
                byte vChipNum = (byte)(vMoney / vChipKindList[i]);
                if(vChipNum > 0)vMoney -= vChipKindList[i] * vChipNum;
                // Once the amount is used up, slots from the last chip of this batch onward are
                // hidden so leftovers from a larger earlier amount vanish. In the example that
                // hides slot 3 and beyond before slot 3 is re-shown.
                if(vMoney <= 0) {
                    for (int k = vNowChipIdx + vChipNum - 1; k < vSpriteListCount; k++) vSpriteList[k].gameObject.SetActive(false);
                    // vBetChipName is named after the selected chip size, not the denomination,
                    // and is empty until the amount is used up.
                    if (mBetChipKind == 100 || mBetChipKind == 500 || mBetChipKind == 200) {
                        vBetChipName = "07_" + mBetChipKind.ToString();
                    } else if (mBetChipKind / 1000 > 0 ) {
                        vBetChipName = "07_" + (mBetChipKind / 1000).ToString() + "k";
                    } else {
                        vBetChipName = "07_" + mBetChipKind.ToString() + "k";
                    }
                }
                for (int k = vNowChipIdx; k < vChipNum + vNowChipIdx; k++) {
                    if ( k >= vSpriteListCount ) break;
                    if (vChipKindList[i] == 100 || vChipKindList[i] == 200 || vChipKindList[i] == 500) {
                        vRealChipName = "07_" + vChipKindList[i].ToString();
                    } else if (vChipKindList[i] / 1000 > 0) {
                        vRealChipName = "07_" + (vChipKindList[i] / 1000).ToString() + "k";
                    } else {
                        vRealChipName = "07_" + vChipKindList[i].ToString() + "k";
                    }
                    if( !vSpriteList[k].gameObject.activeSelf ) {
                        // The last chip of the final batch flies in showing the selected chip's
                        // sprite; after the 0.2 s wait, the spriteName assignment below switches
                        // it to its own denomination.
                        if ( k == vNowChipIdx + vChipNum - 1 ) {
                            vSpriteList[k].spriteName = vBetChipName;
                        }
                        vSpriteList[k].gameObject.transform.localPosition = vBeginPos;
                        vSpriteList[k].gameObject.SetActive(true);
                        if (!bDispersion) {
                            if (bIsNeat) {
                                // Neat stacking raises each slot 6 units per index; the other
                                // branch also shifts x by -2 on even and +2 on odd slots.
                                TweenPosition.Begin(vSpriteList[k].gameObject, 0.2f, new Vector3(vEndPos.x, vEndPos.y + (k * 6), vEndPos.z));
                            } else {
                                TweenPosition.Begin(vSpriteList[k].gameObject, 0.2f, new Vector3((vEndPos.x + (-2 + (k % 2) * 4)), vEndPos.y + (k * 6), vEndPos.z));
                            }
                        }else {
                            // The slot was just placed at vBeginPos, so this holds here. The
                            // random x offset is five times wider than the y offset.
                            if (vSpriteList[k].transform.localPosition == vBeginPos) {
                                TweenPosition.Begin(vSpriteList[k].gameObject, 0.2f, new Vector3(vEndPos.x + UnityEngine.Random.Range(-vRange, vRange)*5, vEndPos.y + UnityEngine.Random.Range(-vRange, vRange), vEndPos.z));
                            }
                        }
                        yield return new WaitForSeconds(0.2f);
                    }else {
                        if (!bDispersion) {
                            if (bIsNeat) {
                                vSpriteList[k].gameObject.transform.localPosition = new Vector3(vEndPos.x, vEndPos.y + (k * 6), vEndPos.z);
                            } else {
                                vSpriteList[k].gameObject.transform.localPosition = new Vector3((vEndPos.x + (-2 + (k % 2) * 4)), vEndPos.y + (k * 6), vEndPos.z);
                            }
                        }else {
                            if (vSpriteList[k].transform.localPosition == vBeginPos) {
                                vSpriteList[k].gameObject.transform.localPosition = new Vector3(vEndPos.x + UnityEngine.Random.Range(-vRange, vRange) * 5, vEndPos.y + UnityEngine.Random.Range(-vRange, vRange), vEndPos.z);
                            }
                        }
                    }
                    vSpriteList[k].spriteName = vRealChipName;
                }
                vNowChipIdx += vChipNum;
                // Stops once every slot is used or the amount is spent; any remainder smaller than
                // the smallest listed chip is not drawn.
                if (vNowChipIdx >= vSpriteListCount || vMoney <= 0) break;
            }
        }
    }

    /// <summary>
    /// Rebuilds the chip pile from scratch: it hides every slot, then splits vMoney greedily like
    /// SetChipObj_ChipClick and reveals each chip after a 0.2 s wait, with one sound per chip.
    /// </summary>
    public virtual IEnumerator SetChipObj_BetData(UISprite[] vSpriteList, int vMoney, Vector3 vBeginPos, Vector3 vEndPos, bool vIsPlayAud = true, bool bIsNeat = false, bool bDispersion = false, float vRange = 0 ){
        if (vSpriteList[0] == null) yield break;
        byte vNowChipIdx = 0;
        int[] vChipKindList = Const_BetChip.GetChipList(GameKind);
        int vChipKindListCount = vChipKindList.Length;
        int vSpriteListCount = vSpriteList.Length;
        int i;
        int j;
        for (i = 0; i < vSpriteListCount; i++) {
            vSpriteList[i].gameObject.SetActive(false);
        }        

        if (vMoney == 0) yield break;

        for (i = vChipKindListCount - 1; i >= 0; i--){
            if(vChipKindList[i] > 0) {
                byte vChipNum = (byte)(vMoney / vChipKindList[i]);
                if(vChipNum > 0)vMoney -= vChipKindList[i] * vChipNum;
                // The wait comes before naming and showing, so the first chip appears 0.2 s after
                // the call, e.g. three chips take 0.6 s.
                for (j = vNowChipIdx; j < vChipNum + vNowChipIdx; j++) {
                    if ( j >= vSpriteListCount ) break;
                    vSpriteList[j].gameObject.transform.localPosition = vBeginPos;
                    yield return new WaitForSeconds(0.2f);
                    // Here only 100 keeps its plain number, thousands get "k", and any other size
                    // is written as its plain number without the suffix.
                    if (vChipKindList[i] == 100) {
                        vSpriteList[j].spriteName = "07_" + vChipKindList[i].ToString();
                    } else if (vChipKindList[i] / 1000 > 0) {
                        vSpriteList[j].spriteName = "07_" + (vChipKindList[i] / 1000).ToString() + "k";
                    } else {
                        vSpriteList[j].spriteName = "07_" + vChipKindList[i].ToString();
                    }
                    vSpriteList[j].gameObject.SetActive(true);
                    if (!bDispersion) {
                        if (bIsNeat) {
                            TweenPosition.Begin(vSpriteList[j].gameObject, 0.2f, new Vector3(vEndPos.x, vEndPos.y + (j * 6), vEndPos.y));
                        } else {
                            TweenPosition.Begin(vSpriteList[j].gameObject, 0.2f, new Vector3((vEndPos.x + (-2 + (j % 2) * 4)), vEndPos.y + (j * 6), vEndPos.y));
                        }
                    }else {
                        TweenPosition.Begin(vSpriteList[j].gameObject, 0.2f, new Vector3(vEndPos.x + UnityEngine.Random.Range(-vRange, vRange), vEndPos.y + UnityEngine.Random.Range(-vRange, vRange), vEndPos.y));
                    }
                    if (vIsPlayAud) if (Aud_SingleBet != null) Aud_SingleBet.Play();
                }
                vNowChipIdx += vChipNum;
                // The loop ends only when slots run out; after the amount is spent, later entries
                // just give zero chips.
                if (vNowChipIdx >= vSpriteListCount) break;
            }
        }
    }

    protected abstract void Free();
    #endregion

    #region == System ==
    /// <summary>
    /// While the table is freshly entered and the stage sprite shows a "WaitStart" name, lights one
    /// more indicator about every 0.5 s: one, two, three, then none, and repeats.
    /// </summary>
    void DoWaitStartGame(){
        if (!mIsJustInto) return;
        if( mStagePoint[0] == null ) return;
        if (StageKind_Sprite.spriteName == "WaitStart" || StageKind_Sprite.spriteName == "WaitStart" + GameInfo.RoleMgr.LanguageString) {
            // CalcSecond must exceed 0.5 before a step; the reset to 0 drops any excess time.
            if (CalcSecond <= 0.5f) {
                CalcSecond += RealTick;
                return;
            }
            CalcSecond = 0;
            if(mNowStagePoint == 3){
                mNowStagePoint = 0;
                for( int i = 0; i < 3; i++ ){
                    mStagePoint[i].SetActive(false);
                }
            } else {
                mStagePoint[mNowStagePoint].SetActive(true);
                mNowStagePoint++;
            }
        }        
    }

    /// <summary>
    /// Latches when LastPingTick reaches 20000, and only after it falls back below 20000 runs
    /// DoQuit, once per latch.
    /// </summary>
    public virtual void DoDisConnectReciprocal() {
        if(!mDisConnectIsSendQuit)
            if( GameInfo.NetMgr.LastPingTick >= 20000 ) mDisConnectIsSendQuit = true;
        if  (GameInfo.NetMgr.LastPingTick < 20000) 
            if( mDisConnectIsSendQuit) {
                mDisConnectIsSendQuit = false;
                DoQuit();
            }
        // Counts down with scaled Time.deltaTime. The block inside runs only on the frame the
        // count crosses to zero or below, then it stays idle until CheckConnectTick is set
        // positive again.
        if (GameInfo.NetMgr.CheckConnectTick > 0 )
        {
            GameInfo.NetMgr.CheckConnectTick -= Time.deltaTime;
            if (GameInfo.NetMgr.CheckConnectTick <= 0) {
                GameInfo.NetMgr.Status = 5;
                GameInfo.NetMgr.Socket.Close();
                GameInfo.UIMgr.HideNet();
                // The one-button message offers a reconnect button wired to
                // GameInfo.GameMgr.ReLogin.
                GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", "網路不穩!!\n請確認網路流暢後再重新連線", "重新連線", GameInfo.GameMgr.ReLogin, false));
            }
        }
    }
    #endregion

    #region == Action ==
    public void DoChipClickBet(){
        DoChipBet();
    }

    /// <summary>
    /// Unlike DoExit, sets mIsReadyQuit before sending the quit request.
    /// </summary>
    public void DoQuit() {
        Button_Confirm(null);
    }

    public void DoExit() {
        Send_Quit();
    }
    #endregion

    #region == Button Action Function ==
    // 查看他人資訊
    protected virtual void Button_PlayerIcon(object vObject) {
        // vObject must box an int player id, or the cast throws.
        int aPID = (int)vObject;
        GameInfo.CommunityMgr.Send_GetPlayerInfo(aPID);
    }

    // 清除下注
    protected virtual void Button_ClearBet(object vObject) {
        Send_ClearBet();
        if (Aud_Command != null) Aud_Command.Play();
    }

    // 續押
    protected virtual void Button_ContinueBet(object vObject) {
        Send_ContinueBet();
        if (Aud_Command != null) Aud_Command.Play();
    }

    // 下注
    protected virtual void Button_Chip_Click(object iObject = null) {
        DoChipBet(iObject);
    }

    // 前往商城
    protected void Button_OpenShop(object vObject) {
        GameInfo.GameMgr.OpenShop(null);
        GameInfo.UIMgr.CloseUI(eUI.OneBtnMsg);
    }

    // 結算離開
    protected void Button_BoardGameClearing(object vObject) {
        // vObject must box an eUI value naming the game's own UI, which is closed below.
        eUI aUI = (eUI)vObject;
        TUI_MsgBox vMsgBox = (TUI_MsgBox)GameInfo.UIMgr.GetUI(eUI.Msg);
        if (NoBetTime >= 4) {
            // A count of exactly 4 is raised to 5 once, so the removal message reports 5, the
            // limit that CheckNoBetTimes warns about.
            if( NoBetTime == 4)
                NoBetTime++;
            if (vMsgBox == null)
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", "你已经连续" + NoBetTime + "局未下注，被请离了游戏桌", null));
            else
                vMsgBox.SetMsg(eBoxUI.OneButtonMessageBox, "", "你已经连续" + NoBetTime + "局未下注，被请离了游戏桌");
        }

        // Free runs before the table UIs close and the lobby opens.
        Free();
        GameInfo.UIMgr.CloseUI(eUI.InGameSelect);
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
        GameInfo.UIMgr.CloseUI(aUI);
        GameInfo.UIMgr.OpenUI(eUI.Lobby);
        GameInfo.UIMgr.CloseUI(eUI.BoardGameClearing);
        GameInfo.UIMgr.CloseUI(eUI.SlotAuto);
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
        GameInfo.UIMgr.CheckCloseOnlinePlayerUI();
        Const_Common.SetTopBarIcon(0);
    }

    /// <summary>
    /// 離開遊戲桌
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_Quit(ByteArrayBuffer vMsg) {
        // The byte is read to advance the buffer; its value is not used.
        vMsg.ReadByte();
        // Needs mGameUI set, since its UI value picks which screen Button_BoardGameClearing
        // closes.
        Button_BoardGameClearing(mGameUI.UI);
    }
    #endregion

    #region == Button ==
    void Button_Confirm(object vObject) {
        mIsReadyQuit = true;
        Send_Quit();
    }

    void Button_Cancel(object vObject) {
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }
    #endregion

    #region == Other ==

    protected void NoMoneyAsk()
    {
        // A nonzero VIP level gets a shop prompt whose button runs Button_OpenShop; level 0 goes
        // to the phone-auth check instead.
        if (GameInfo.RoleMgr.VIPLevel != 0) {
            GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", Const_Common.GetDataString(60093), Const_Common.GetDataString(65111), Button_OpenShop, true));
        } else {
            Const_Common.CheckAskPhoneAuth();
        }
    }

    protected void CheckNoBetTimes() {
        // A round counts as skipped only when the subclass reports no participation and the table
        // was not just entered; any other call resets the count to 0.
        if (!this.CheckIsInGame() && !IsJustInto) {
            ++NoBetTime;
            byte vNoBetTimes_Msg = 0;
            byte vNoBetTimes_Kick = 0;
            // Every game currently uses a warning at 3 skipped rounds and removal at 5.
            switch (mGameUI.UI)
            {
                default:
                    vNoBetTimes_Msg = 3;
                    vNoBetTimes_Kick = 5;
                    break;
            }
            // From the third skipped round, each call shows the count and the removal limit,
            // reusing an open message box if one exists. This method shows the warning but does
            // not remove the player.
            if (NoBetTime >= vNoBetTimes_Msg) {
                TUI_MsgBox vMsgBoxs = (TUI_MsgBox)GameInfo.UIMgr.GetUI(eUI.Msg);
                if (vMsgBoxs != null)
                    vMsgBoxs.SetMsg(eBoxUI.OneButtonMessageBox, "", "你已经连续" + NoBetTime.ToString() + "局未下注，" + "连续" + vNoBetTimes_Kick + "局未下注将被请离游戏桌");
                else
                    GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", "你已经连续" + NoBetTime.ToString() + "局未下注，" + "连续" + vNoBetTimes_Kick + "局未下注将被请离游戏桌", null));
            }
        } else {
            NoBetTime = 0;
        }
    }
    #endregion
}
