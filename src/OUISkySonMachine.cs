/*
 * Drives the lights and number displays of a slot-machine-style UI panel. Awake finds the panel's
 * child objects once and hides them, and other game code then switches them on and off as the slot
 * moves through its states. Bet buttons and bet numbers are revealed one at a time by coroutines.
 * Three bottom number sprites are filled from a random combination and blinked from Update until
 * every bar has been switched off. SetLedAni remembers the last LED clip kind so it can rewind
 * that clip before stopping or replacing it. Slot must be assigned before a START click reaches
 * OnStart.
 */
using System;
using System.Collections;
using UnityEngine;

public class OUISkySonMachine : MonoBehaviour
{
    TUI_SkySonSlot         mUI;
    OSkySonSlot            mSlot;
    bool                   mStartShine;
    bool                   mBonusLight;         //是否触发BONUS的灯效

    GameObject   mMainUI;
    GameObject[] mUI_BetNumber;
    GameObject[] mUI_BetButton;
    GameObject   mSuperFight;
    GameObject   mTopFakeSide;
    GameObject   mFire;
    GameObject   mTop777;
    Animation    mTop777Effect;
    Animation    mTopSideEffect;
    Animation    mSideEffect;
    UISprite[]   mBottomNum;
    /// <summary>
    /// Seconds left before ShineNum next toggles a sprite; it is reset to 0.2 after each toggle.
    /// </summary>
    float        mShineTimer = 0.2f;
    /// <summary>
    /// Number value whose sprite ShineNum blinks. SetBottom sets it to 1, callers can change it
    /// through StartShineIndex, and values above 3 stop the blinking.
    /// </summary>
    int          mStartShineIndex;
    /// <summary>
    /// Index into LedShineAniName of the last clip played; 0 means there is nothing to rewind.
    /// </summary>
    int          mLastShineKind;

    Animation mLedAni;
    Animation mBetSlotAni;

    public bool BonusLight => mBonusLight;
    public OSkySonSlot Slot { get { return mSlot; } set { SetSlot(value); } }
    public int StartShineIndex { get { return mStartShineIndex; } set { mStartShineIndex = value; } }

    private void Awake()
    {
        mUI     = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
        mMainUI = mUI.FindChild("Panel_SkySonSlot/UI").gameObject;

        // 輸贏數字
        mUI_BetNumber = new GameObject[Const_SkySon.MAX_BET];
        for (int i = 0; i < mUI_BetNumber.Length; i++)
        {
            // Child names use two digits, so i = 0 finds "TG04/01" and i = 1 finds "TG04/02".
            mUI_BetNumber[i] = mMainUI.transform.Find("TG04/" + (i + 1).ToString("D2")).gameObject;
            mUI_BetNumber[i].SetActive(false);
        }

        // Bet Machine Slot 機台背光
        mBetSlotAni = mMainUI.transform.Find("TG09").GetComponent<Animation>();

        // 下注台
        mUI_BetButton = new GameObject[Const_SkySon.MAX_BET];
        for (int i = 0; i < mUI_BetButton.Length; i++)
        {
            // i = 0 finds "TG06/01" and i = 1 finds "TG06/02".
            mUI_BetButton[i] = mMainUI.transform.Find("TG06/0" + (i + 1).ToString()).gameObject;
            mUI_BetButton[i].SetActive(false);
        }

        // 頂端777動畫
        mTop777Effect = mMainUI.transform.Find("TG01").GetComponent<Animation>();
        mTop777Effect.enabled = false;
        mTop777 = mMainUI.transform.Find("TG01/02").gameObject;
        mTop777.SetActive(false);

        // 上面兩側動畫
        mTopSideEffect = mMainUI.transform.Find("TG02").GetComponent<Animation>();
        mTopSideEffect.enabled = false;
        mTopFakeSide = mMainUI.transform.Find("Fake02").gameObject;
        mTopFakeSide.SetActive(false);

        // LED動畫
        mSideEffect = mMainUI.transform.Find("TG05").GetComponent<Animation>();
        mSideEffect.enabled = false;

        // 大賞動畫
        mSuperFight = mMainUI.transform.Find("TG04/04").gameObject;
        mSuperFight.SetActive(false);

        // Middle Led Ani
        mLedAni = mMainUI.transform.Find("TG03").GetComponent<Animation>();
        mFire   = mMainUI.transform.Find("TG03/P1").gameObject;
        mFire.SetActive(false);
        // mLastShineKind is still 0 here, so this only hides and stops the LED animation without
        // rewinding any clip.
        SetLedAni(0);

        // Among other things, this shows the fake top-side object in place of the animated one.
        ResetEffect();
        mBottomNum = new UISprite[3];
        for (int i = 0; i < mBottomNum.Length; i++)
        {
            // With i * 2 + 1, the three sprites come from N_1, N_3 and N_5.
            mBottomNum[i] = mMainUI.transform.Find("N/N_" + (i * 2 + 1).ToString() + "/01").GetComponent<UISprite>();
            mBottomNum[i].enabled = false;
        }

        //點擊START
        mUI.OnUIClick("Panel_SkySonSlot/UI/TG09", OnStart, null);
    }

    private void OnStart(object vObject)
    {
        // Clicks are forwarded only in the SET or BET status and are ignored in any other status.
        if (Slot.Status == eSkySonStatus.SET || Slot.Status == eSkySonStatus.BET)
            Slot.DoButton(0);
    }

    void SetSlot(OSkySonSlot vSlot)
    {
        mSlot = vSlot;
    }

    public IEnumerator SetBetNum(int vIndex = 1)
    {
        // With the default of 1, only the first number appears and the coroutine ends without
        // waiting. Any other value reveals every number, 0.2 s apart.
        if (vIndex == 1)
            mUI_BetNumber[0].SetActive(true);
        else
        {
            for (int i = 0; i < mUI_BetNumber.Length; i++)
            {
                mUI_BetNumber[i].SetActive(true);
                yield return new WaitForSeconds(0.2f);
            }
        }
    }

    public void StartBonusLight()
    {
        SetTop777Effect(true);
        SetTopSkideEffect(true);
        SetSideEffect(true);

        mBonusLight = true;
    }

    public void StopBonusLight()
    {
        SetTop777Effect(false);
        SetTopSkideEffect(false);
        SetSideEffect(false);

        mBonusLight = false;
    }

    private void Update()
    {
        ShineNum();
    }

    public void SetStart()
    {
        // The coroutine is started on the shared GameInfo.CoroutineMgr rather than on this
        // component.
        GameInfo.CoroutineMgr.StartCoroutine(SetBetLight());
    }

    public IEnumerator SetBetLight()
    {
        for (int i = 0; i < Const_SkySon.MAX_BET; i++)
        {
            mUI_BetButton[i].SetActive(true);
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Only the bet buttons and bet numbers are hidden; the bottom sprites, LED and bonus effects
    /// keep their current state.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < Const_SkySon.MAX_BET; i++)
            mUI_BetButton[i].SetActive(false);

        for (int i = 0; i < mUI_BetNumber.Length; i++)
            mUI_BetNumber[i].SetActive(false);
    }

    public void PlayBetAnimation()
    {
        if (mBetSlotAni == null)
            return;

        mBetSlotAni.Play("TG_A09_1");
    }

    public void SetSuperFight(bool vIsOpen)
    {
        if (mSuperFight == null)
            return;

        mSuperFight.SetActive(vIsOpen);
    }

    public void SetStop(int vIndex)
    {
        // vIndex is a 1-based bar ID, so bar 1 maps to mUI_BetButton[0].
        int barIndex = vIndex - 1;
        mUI_BetButton[barIndex].SetActive(false);
    }

    public void SetTop777Effect(bool vIsOpen)
    {
        if (mTop777Effect == null)
            return;
        if (mTop777 == null)
            return;

        mTop777.SetActive(vIsOpen);
        mTop777Effect.enabled = vIsOpen;
    }

    public void SetTopSkideEffect(bool vIsOpen)
    {
        if (mTopSideEffect == null)
            return;

        // The fake side and the animated side are switched oppositely, so one of the two is always
        // showing.
        if (vIsOpen)
        {
            mTopFakeSide.SetActive(false);
            mTopSideEffect.gameObject.SetActive(true);
        }
        else
        {
            mTopFakeSide.SetActive(true);
            mTopSideEffect.gameObject.SetActive(false);
        }

        mTopSideEffect.enabled = vIsOpen;
    }

    public void SetSideEffect(bool vIsOpen)
    {
        if (mSideEffect == null)
            return;

        mSideEffect.gameObject.SetActive(vIsOpen);
        mSideEffect.enabled = vIsOpen;
    }

    public void ResetEffect()
    {
        SetSuperFight(false);
        SetTop777Effect(false);
        SetTopSkideEffect(false);
        SetSideEffect(false);
    }

    public void SetBetLightOff(int vBarID)
    {
        int barIndex = vBarID - 1;
        mUI_BetButton[barIndex].SetActive(false);

        // Turning the bar's sprite off also makes GetBottomNum return 0 and FindBottomNumber skip
        // that bar.
        if (mBottomNum[barIndex].enabled)
            mBottomNum[barIndex].enabled = false;

        // Blinking stops only after all three bottom sprites have been disabled.
        for (int i = 0; i < mBottomNum.Length; i++)
        {
            if (mBottomNum[i].enabled)
                return;
        }

        mStartShine = false;
    }

    public void SetBottom()
    {
        // A random row is picked from RandomCombination. Each of its first three entries becomes
        // the sprite name of one bottom number, so a row starting 2, 1, 3 shows those digits in
        // that order.
        int index = UnityEngine.Random.Range(0, Const_SkySon.RandomCombination.Length);
        for (int i = 0; i < mBottomNum.Length; i++)
        {
            mBottomNum[i].spriteName = Const_SkySon.RandomCombination[index][i].ToString();
            mBottomNum[i].enabled = true;
            mBottomNum[i].gameObject.SetActive(true);
        }
        mStartShineIndex = 1;
        mStartShine = true;
    }
    public int GetBottomNum(int vBarID)
    {
        // Returns 0 for a bar that has been switched off; otherwise returns the number parsed from
        // its sprite name.
        if (!mBottomNum[vBarID - 1].enabled)
            return 0;
        return mBottomNum[vBarID - 1].spriteName.ToInt();
    }

    public int FindBottomNumber(int vFindNum)
    {
        for (int i = 0; i < mBottomNum.Length; i++)
        {
            // Returns the 1-based bar ID of the first enabled sprite showing vFindNum, or 0 if
            // none does.
            if (mBottomNum[i].enabled && mBottomNum[i].spriteName.ToInt() == vFindNum)
                return i + 1;
        }
        return 0;
    }

    public void TestUse()
    {
        mTopSideEffect.Stop("TG_A02_2");
    }

    public void SetLedAni(byte vKind)
    {
        // Any kind at or past the end of the clip table shuts everything down, bonus lights
        // included.
        if (vKind >= Const_SkySon.LedShineAniName.Length)
        {
            StopBonusLight();
            mLedAni.gameObject.SetActive(false);
            mLedAni.enabled = false;
            if (mLastShineKind != 0)
            {
                // Rewinding the previous clip to time 0 makes it start from its beginning the next
                // time it plays.
                mLedAni[Const_SkySon.LedShineAniName[mLastShineKind]].time = 0f;
            }

            mLedAni.Stop();
            return;
        }

        if (vKind == 0)
        {
            if (mLedAni.gameObject.activeSelf)
                mLedAni.gameObject.SetActive(false);

            mLedAni.enabled = false;
            if (mLastShineKind != 0)
            {
                mLedAni[Const_SkySon.LedShineAniName[mLastShineKind]].time = 0f;
            }
            mLedAni.Stop();
            return;
        }

        if (!mLedAni.gameObject.activeSelf)
            mLedAni.gameObject.SetActive(true);

        // Kinds 13 and 15 also show the fire object; every other kind hides it.
        if (vKind == 13 || vKind == 15)
            mFire.SetActive(true);
        else
            mFire.SetActive(false);

        if (!mLedAni.enabled)
            mLedAni.enabled = true;

        if (mLastShineKind != 0)
        {
            mLedAni[Const_SkySon.LedShineAniName[mLastShineKind]].time = 0f;
        }

        mLedAni.Stop();
        mLedAni.Play(Const_SkySon.LedShineAniName[vKind]);
        // This is remembered so the next call can rewind this clip.
        mLastShineKind = vKind;
    }

    void ShineNum()
    {
        if (!mStartShine)
            return;

        // Once the index has moved past 3, blinking pauses even though mStartShine is still true.
        if (mStartShineIndex > 3)
            return;

        // The timer counts down by the frame time. At 0.2 s per step, a sprite goes off and back
        // on about every 0.4 s.
        if (mShineTimer > 0f)
        {
            mShineTimer -= Time.deltaTime;
            return;
        }
        mShineTimer = 0.2f;
        // If no sprite shows mStartShineIndex, index stays 0 and the first sprite blinks.
        int index = 0;
        for (int i = 0; i < mBottomNum.Length; i++)
        {
            if (mBottomNum[i].spriteName.ToInt() == mStartShineIndex)
            {
                index = i;
                break;
            }
        }

        // Blinking toggles the GameObject's active state. This is separate from the sprite's
        // enabled flag, which SetBetLightOff uses to mark a bar as finished.
        if (mBottomNum[index].gameObject.activeSelf)
        {
            mBottomNum[index].gameObject.SetActive(false);
            return;
        }

        mBottomNum[index].gameObject.SetActive(true);
    }
}
