/*
 * Drives the lights, icons and animations of the island slot machine screen, while game state
 * lives in the OIslandSlot held by Slot. Awake finds each child of the IslandSlot UI by a fixed
 * name (N02 to N10), caches it and hides it, and it hooks the N03 button to OnStart. Callers then
 * switch these objects on and off through the public methods. Slot must be assigned before the N03
 * button is clicked or SetStatusLight(1) is called, since both read Slot.Status. The IEnumerator
 * methods reveal items over time and only work when run as coroutines; SetStart starts one through
 * GameInfo.CoroutineMgr, and the caller must start the others.
 */
using UnityEngine;
using System.Collections;

public class OUIIslandMachine : MonoBehaviour {

    TUI_IslandSlot mUI;
    OIslandSlot mSlot;
    
    public OIslandSlot Slot {
        get {
            return mSlot;
        }
        
        set {
            SetSlot (value);
        }
    }
    
    GameObject mMainUI;
    GameObject[] mUI_BetNumber;
    GameObject[] mUI_CountLight;
    GameObject[] mUI_StatusLight;
    GameObject mUI_FalshLight;
    GameObject[] mUI_BetButtonGreen;
    
    Animation mUI_FlashLight_Ani;
    Animation mPrizeAni;
    Animation mBetSlotAni;
    
    // 魚圖樣
    GameObject mUI_FishObj;
    
    // 海螺圖樣
    GameObject mUI_ShellObj;
    Animation mUI_ShellAni;

    /// <summary>
    /// Shell state: 0 means hidden, 1 means shown but not yet animated, and 2 means the animation
    /// has played. SetSellAni plays only from state 1, so each SetShellLight(true) allows a single
    /// play.
    /// </summary>
    byte mShellKind = 0;

    public GameObject ShellObj
    {
        get{ return mUI_ShellObj; }
    }

    // 機會
    GameObject mUI_ChanceObj;
    
    void Awake () {
        // The UI manager must already hold the IslandSlot UI at Awake, or the lookups that follow
        // have nothing to search.
        mUI = (TUI_IslandSlot)GameInfo.UIMgr.GetUI (eUI.IslandSlot);
        mMainUI = mUI.FindChild (Const_Island.PATH_UI).gameObject;
        
        mUI_BetNumber = new GameObject[Const_Island.MAX_BET];
        //下注數字
        for (int i=0; i<mUI_BetNumber.Length; i++) {
            // Children are named with two-digit numbers from 01, so index 0 finds "N04/01" and
            // index 4 finds "N04/05". Each array has Const_Island.MAX_BET entries, so every group
            // needs that many children, or Find returns null and .gameObject throws.
            mUI_BetNumber [i] = mMainUI.transform.Find ("N04/" + (i + 1).ToString ("D2")).gameObject;
            mUI_BetNumber [i].SetActive (false);
        }
        // 海螺
        mUI_ShellObj = mMainUI.transform.Find ("N09").gameObject;
        mUI_ShellAni = mUI_ShellObj.GetComponent<Animation> ();
        mUI_ShellObj.SetActive (false);
        mShellKind = 0;
        
        //Reward countdown odd
        mUI_CountLight = new GameObject[Const_Island.MAX_BET];
        for (int i=0; i<mUI_CountLight.Length; i++) {
            mUI_CountLight [i] = mMainUI.transform.Find ("N05/" + (i + 1).ToString ("D2")).gameObject;
            mUI_CountLight [i].SetActive (false);
        }
        
        //Status Light
        mUI_StatusLight = new GameObject[Const_Island.MAX_BET];
        for (int i=0; i<mUI_StatusLight.Length; i++) {
            mUI_StatusLight [i] = mMainUI.transform.Find ("N06/" + (i + 1).ToString ("D2")).gameObject;
            mUI_StatusLight [i].SetActive (false);
        }
        //Flash Light
        mUI_FalshLight = mMainUI.transform.Find ("N07").gameObject as GameObject;
        mUI_FlashLight_Ani = mMainUI.transform.Find ("N07").gameObject.GetComponent<Animation> ();
        // The flash animation is stopped and its object hidden until a hint or prize shows it.
        mUI_FlashLight_Ani.Stop ();
        mUI_FalshLight.SetActive (false);
        // N03-1後面HighLight光 PlayBetAnimation()
        mBetSlotAni = mMainUI.transform.Find ("N03").GetComponent<Animation> ();
        
        //Bet Button Green		
        mUI_BetButtonGreen = new GameObject[Const_Island.MAX_BET];
        for (int i=0; i<mUI_BetButtonGreen.Length; i++) {
            mUI_BetButtonGreen [i] = mMainUI.transform.Find ("N02/G" + (i + 1).ToString ("D2")).gameObject;
            mUI_BetButtonGreen [i].SetActive (false);
        }
        
        // 機會
        mUI_ChanceObj = mMainUI.transform.Find ("N10").gameObject;
        mUI_ChanceObj.SetActive (false);
        
        // 魚圖樣
        mUI_FishObj = mMainUI.transform.Find ("N08").gameObject;
        mUI_FishObj.SetActive (false);
        
        // The click handler is registered last, after every object OnStart and its callees use has
        // been cached.
        mUI.OnUIClick (Const_Island.PATH_UI + "/N03", OnStart, null);
    }
    
     	
    void Update () {
    }
    
    //開啟關閉魚圖樣
    public void SetFishObj (bool vBool)
    {
        if (mUI_FishObj != null)
            mUI_FishObj.SetActive (vBool);
    }
    
    //------------------WaitHint -  One G  ---------------------
    public IEnumerator SetOneGHint ()
    {		
        // Blinks the flash object on for 0.3 seconds and then off again.
        if (mUI_FalshLight != null) {
            mUI_FalshLight.SetActive (true);
            yield return new WaitForSeconds (0.3f);
            mUI_FalshLight.SetActive (false);
        }
    }
    
    //---------------------Clam ---------------------
    /// <summary>
    /// 設定海螺出現和動畫
    /// </summary>
    /// <param name="vBool">If set to <c>true</c> v bool.</param>
    public void SetShellLight (bool vBool) {		
        mUI_ShellObj.SetActive (vBool);
        if (vBool)
            mShellKind = 1;
        else
            mShellKind = 0;
    }
    
    public void SetSellAni() {
        if (mShellKind == 1) {
            mUI_ShellAni.Play ("UII_N09_A1");
            mShellKind = 2;
        }
    }
    
    //---------------------Chance -------------------
    public void SetChanceLight (bool vBool)
    {
        mUI_ChanceObj.SetActive (vBool);
    }
    
    void OnStart (object vObject) {
        // The click is forwarded only in the NONE or BET status; in any other status it is
        // ignored.
        if (Slot.Status == eIslandStatus.NONE || Slot.Status == eIslandStatus.BET) {
            Slot.DoButton (BUTTON_TYPE.START);
        }
    }
    
    //------------------PRIZE---------------------------
    public void PlayAnimation (int vKind) {
        // An unknown kind falls back to UII_N07_A1, the same clip as kind 1.
        switch (vKind) {
        case 1://中獎模糊框動畫
            mUI_FlashLight_Ani.Play ("UII_N07_A1");		
            break;
        case 2://一切正常
            mUI_FlashLight_Ani.Play ("UII_N07_A2");
            break;
        case 3://RUN
            mUI_FlashLight_Ani.Play ("UII_N07_A4");
            break;
        case 4://SPIN
            mUI_FlashLight_Ani.Play ("UII_N07_A5");
            break;
        default:
            mUI_FlashLight_Ani.Play ("UII_N07_A1");
            break;
        }
    }
    
    void SetSlot (OIslandSlot vSlot) {
        mSlot = vSlot;
    }
    
    public IEnumerator SetBetNum (int vIndex = 1)
    {
        // With 1 (the default), only the first number shows, and at once. Any other value shows
        // every number, one every 0.2 seconds.
        if (vIndex != 1) {
            for (int i = 0; i < mUI_BetNumber.Length; i ++) {
                mUI_BetNumber [i].SetActive (true);
                yield return new WaitForSeconds (0.2f);
            }
        } else {
            mUI_BetNumber [0].SetActive (true);
        }
        // The first status light then turns on, but only if the slot is in BET status.
        SetStatusLight (1);	
    }
    
    public void SetStart() {
        // The coroutine runs on the shared coroutine manager, not on this component.
        GameInfo.CoroutineMgr.StartCoroutine (SetBetLight ());
    }
    
    public IEnumerator SetBetLight ()
    {	
        // Turns the green buttons on one at a time, 0.1 seconds apart. Nothing here turns them
        // off; Reset does that.
        for (int i=0; i<Const_Island.MAX_BET; i++) {
            mUI_BetButtonGreen [i].SetActive (true);
            yield return new WaitForSeconds (0.1f);
        }

    }
    
    public void SetStatusLight (int vIndex) {
        switch (vIndex) {
        case 0:
            for (int i=0; i<mUI_StatusLight.Length; i++) {
                mUI_StatusLight [i].SetActive (false);
            }
            break;
        case 1:
            // Only index 1 depends on the slot status. Indices outside 0 to 3 change nothing.
            if (Slot.Status != eIslandStatus.BET) {
                return;
            }
            mUI_StatusLight [0].SetActive (true);
            break;
        case 2:
            mUI_StatusLight [1].SetActive (true);
            break;
        case 3:
            mUI_StatusLight [2].SetActive (true);
            break;
        }
    }
    
    public void SetBonusCountLight (byte vIndex)
    {
        // vIndex is how many lights, counted from the first, stay lit. For example, 2 lights
        // indices 0 and 1 and turns the rest off, 0 turns every light off, and a value at or above
        // the array length lights them all.
        for (int i=0; i<mUI_CountLight.Length; i++) {
            if (i < vIndex) {
                mUI_CountLight [i].SetActive (true);
            } else {
                mUI_CountLight [i].SetActive (false);
            }
        }
    }
    
    /// <summary>
    /// 畫面中獎破裂動畫
    /// </summary>
    /// <param name="vIndex">獎勵區index.</param>
    /// index說明 0:沒中獎 1:小獎 2:中獎 3:大獎 4:哀怨小魚 5:白目女 6:佛洛伊德 7:操蛋鸚鵡
    public void SetPrizeAnimation (byte vIndex)
    {
        // Index 0 (no prize) is rejected, so entry 0 of Const_Island.PrizeAnimation is never
        // played by this method.
        if (vIndex <= 0 || vIndex > Const_Island.PrizeAnimation.Length) {
            return;
        }
        
        if (mUI_FalshLight == null) {
            return;
        }
        
        // The flash object is made active before the clip plays, because Awake left it inactive.
        SetPrizeAnimation(true);
        mUI_FlashLight_Ani.Play (Const_Island.PrizeAnimation [vIndex]);
    }
    
     /// <summary>
    /// 開啟關閉畫面中獎破裂動畫
    /// </summary>
    /// <param name="vBool">If set to <c>true</c> v bool.</param>
    public void SetPrizeAnimation (bool vBool)
    {
        mUI_FalshLight.SetActive (vBool);
    }
    
    //--------------reset---------------------
    public void Reset ()
    {
        // Reset clears the green buttons, bet numbers and status lights. It leaves the shell,
        // chance, fish, count lights and flash object as they are.
        for (int i=0; i<Const_Island.MAX_BET; i++) {
            mUI_BetButtonGreen [i].SetActive (false);
        }
        for (int i=0; i<mUI_BetNumber.Length; i++) {
            mUI_BetNumber [i].SetActive (false);
        }
        SetStatusLight (0);	
    }
    
    //  IslandMainManager的IslandMainManng_UI上GameObejct N03-1螢光動畫控制
    public void PlayBetAnimation ()
    {		
        // If N03 has no Animation component, the call does nothing.
        if (mBetSlotAni != null) {
            mBetSlotAni.Play ("N03_A");
        }
    }
}
