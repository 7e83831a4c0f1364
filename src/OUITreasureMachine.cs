/*
 * Drives the treasure-slot screen: it wires the nine bet buttons, the all-bet, clear, start and
 * left/right guess-box buttons of the TUI_TreasureSlot view, and forwards results to the
 * OTreasureSlot held in Slot. Each bet edit rewrites the UI bet array, copies it into
 * Slot.mSaveBetData and recomputes the displayed coin as RealCoinNum plus OnceMoreSaveMoney minus
 * the total bet. Most actions are gated on Slot.TreasureStatus: bets only in BET, guesses only in
 * END, and a guess moves the status to CHALLENGE until PlayAniSuccess or PlayAniFail finishes.
 * Every frame the jackpot light steps through six prize colors once a second while the second bar
 * runs.
 */
using System.Collections;
using LanmeLor;
using UnityEngine;
using LanmeLor.Memory;

public class OUITreasureMachine : MonoBehaviour {

    /// <summary>
    /// Countdown in seconds to the next jackpot light color step; refilled to 1 each time it
    /// reaches zero.
    /// </summary>
    float mEffectTime = 1.0f;

    TUI_TreasureSlot mUI;
    OTreasureSlot mSlot;
    /// <summary>
    /// Scratch counter reused by CheckCanBet and OnCancelBet.
    /// </summary>
    byte mTempNum;

    int mRealCoinNum;

    bool mIsGuessBox;
    /// <summary>
    /// Side chosen by the last guess, used as an index into mGuseeBoxAni when the result animation
    /// plays.
    /// </summary>
    byte mGuessBoxKind;
    /// <summary>
    /// Index 0 is the left box animation and 1 the right, filled in Start.
    /// </summary>
    Animation[] mGuseeBoxAni;

    //0.左 1.右
    GameObject[] mGuessBoxOpen;
    GameObject[] mGuessBoxClose;

    GameObject[] mBottonBoxEffect;
    GameObject[] mTopBoxEffect;

    /// <summary>
    /// Stake carried over by SetOnceMore; it is added to the displayed coin and counts toward the
    /// all-bet check.
    /// </summary>
    int mOnceMoreSaveMoney;

    UISprite mPrizeLightEffect;
    ParticleSystem mPrizeLightEffect2;

    /// <summary>
    /// Current jackpot light color index, kept in 0 to 5 by SetEffectColor.
    /// </summary>
    byte mEffectKind;

    bool mPrizeEffect = false;

    public OTreasureSlot Slot
    {
        set
        {
            SetSlot(value);
        }
        get
        {
            return mSlot;
        }
    }
    public int RealCoinNum
    {
        set
        {
            mRealCoinNum = value;
        }
        get
        {
            return mRealCoinNum;
        }
    }

    public bool IsGuessBox
    {
        set
        {
            mIsGuessBox = value;
        }
        get
        {
            return mIsGuessBox;
        }
    }

    public int OnceMoreSaveMoney
    {
        set
        {
            mOnceMoreSaveMoney = value;
        }
        get
        {
            return mOnceMoreSaveMoney;
        }
    }

    /// <summary>
    /// Fetched in Awake so the view exists before Start registers click handlers on it.
    /// </summary>
    void Awake()
    {
        mUI = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
    }

    /// <summary>
    /// Drops the references to scene objects collected in Start.
    /// </summary>
    void OnDestroy()
    {
        if (mGuessBoxOpen != null)
        {
            for (int i = 0; i < mGuessBoxOpen.Length; i++)
            {
                mGuessBoxOpen[i] = null;
            }
        }
        mGuessBoxOpen = null;

        if (mGuessBoxClose != null)
        {
            for (int i = 0; i < mGuessBoxClose.Length; i++)
            {
                mGuessBoxClose[i] = null;
            }
        }
        mGuessBoxClose = null;

        if (mGuseeBoxAni != null)
        {
            for (int i = 0; i < mGuseeBoxAni.Length; i++)
            {
                mGuseeBoxAni[i] = null;
            }
        }
        mGuseeBoxAni = null;
        mPrizeLightEffect = null;
        mPrizeLightEffect2 = null;
    }

    /// <summary>
    /// The handler argument is boxed, so each handler must unbox the exact type passed here: int
    /// for the bet buttons, byte for the guess buttons, or the cast throws.
    /// </summary>
    void Start()
    {
        // Bet buttons are named 01 to 09 by the D2 format; the handler receives 1 to 9 and every
        // bet starts at zero.
        for (int i = 1; i <= 9; i++)
        {
            mUI.OnUIClick("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_02/" + i.ToString("D2"), OnSingalBet, i);
            mUI.mBetArray[i - 1].Value = 0;
        }
        mUI.OnUIClick("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/ALL", OnAllBet, null);
        mUI.OnUIClick("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/CLEAR", OnCancelBet, null);

        // The left guess can be made from the bottom button or by clicking the box itself; both
        // pass side 0.
        mUI.OnUIClick("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/RBOX_L", OnGuess, (byte)0);
        mUI.OnUIClick("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/L", OnGuess, (byte)0);

        mUI.OnUIClick("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/RBOX_R", OnGuess, (byte)1);
        mUI.OnUIClick("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/R", OnGuess, (byte)1);

        mUI.OnUIClick("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/STAR", OnStart, null);

        mGuessBoxKind = 0;

        mGuseeBoxAni = new Animation[2];
        mGuseeBoxAni[0] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/L").GetComponent<Animation>();
        mGuseeBoxAni[1] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/R").GetComponent<Animation>();

        mGuessBoxOpen = new GameObject[6];
        mGuessBoxOpen[0] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/L/02").gameObject;
        mGuessBoxOpen[1] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/L/03").gameObject;
        mGuessBoxOpen[2] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/L/04").gameObject;
        mGuessBoxOpen[3] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/R/02").gameObject;
        mGuessBoxOpen[4] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/R/03").gameObject;
        mGuessBoxOpen[5] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/R/04").gameObject;

        mGuessBoxClose = new GameObject[2];
        mGuessBoxClose[0] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/L/01").gameObject;
        mGuessBoxClose[1] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/R/01").gameObject;

        mBottonBoxEffect = new GameObject[2];
        mBottonBoxEffect[0] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/RBOX_L/Background").gameObject;
        mBottonBoxEffect[1] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/RBOX_R/Background").gameObject;


        mPrizeLightEffect = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/JackPot/02").GetComponent<UISprite>();
        mPrizeLightEffect2 = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/JackPot/03").GetComponent<ParticleSystem>();

        mTopBoxEffect = new GameObject[2];
        // The right box is scaled with a negative x, which the top-box tween methods preserve.
        mTopBoxEffect[0] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/L").gameObject;
        mTopBoxEffect[1] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/R").gameObject;


        mIsGuessBox = false;

        mEffectKind = 0;

        mPrizeEffect = false;
    }

    /// <summary>
    /// Slot has to be assigned before the first Update, since UpdateLight reads it every frame.
    /// </summary>
    void Update()
    {
        UpdateLight();
    }

    /// <summary>
    /// Advances the light color once per second. It pauses while mPrizeEffect is set, or while a
    /// second bar exists and is not running.
    /// </summary>
    public void UpdateLight()
    {
        if (mPrizeEffect)
        {
            return;
        }

        if (Slot.TreasureBar2 != null && !Slot.TreasureBar2.IsRunning)
        {
            return;
        }

        // Example: after about 1 second of frames mEffectTime drops to 0 or below, is refilled to
        // 1, and mEffectKind moves from 2 to 3.
        mEffectTime -= Time.deltaTime;
        if (mEffectTime <= 0)
        {
            mEffectTime = 1.0f;
            mEffectKind++;
            SetEffectColor();
        }
    }

    /// <summary>
    /// The bar index is first mapped to a prize kind, and that kind picks the color.
    /// </summary>
    public void SetEffectByBarPrize(byte vIndex)
    {
        mPrizeLightEffect.color = Const_Treasure.PrizeColor[Const_Treasure.PrizeKind[vIndex]];
    }

    /// <summary>
    /// Unlike SetEffectByBarPrize, the index picks the particle color directly.
    /// </summary>
    public void SetEffectByLightPrize(byte vIndex)
    {
        mPrizeLightEffect2.startColor = Const_Treasure.PrizeColor[vIndex];
    }

    void SetEffectColor()
    {
        // Wraps after the sixth color, so the sequence is 0,1,2,3,4,5,0.
        if (mEffectKind >= 6)
        {
            mEffectKind = 0;
        }
        mPrizeLightEffect.color = Const_Treasure.PrizeColor[mEffectKind];
    }

    /// <summary>
    /// Coroutine for a won guess: plays the open animation on the chosen box, shows the winnings
    /// after 2 seconds, then after 1 more second closes the boxes, restarts the top-box pulse and
    /// returns to END so another guess is allowed.
    /// </summary>
    public IEnumerator PlayAniSuccess(int vGetMoney)
    {
        mGuseeBoxAni[mGuessBoxKind].Play("Rbox1_A");
        yield return new WaitForSeconds(2.0f);
        Slot.SetGetCount(vGetMoney);
        yield return new WaitForSeconds(1.0f);

        ResetGuessBox();
        SetTopBoxEffect();

        Slot.TreasureStatus = eTreasureStatus.END;

        // Once the accumulated points exceed the bet limit the round is ended automatically
        // instead of offering another guess.
        if (mUI.GetPoint.Value > Const_Treasure._MAX_BETLIMITE)
        {
            Slot.Send_End();
        }

    }

    /// <summary>
    /// Coroutine for a lost guess: plays the failure animation, resets the slot and stops both box
    /// effects after 2 seconds, then after 1 more second ends the round and closes the boxes.
    /// </summary>
    public IEnumerator PlayAniFail()
    {
        mGuseeBoxAni[mGuessBoxKind].Play("Rbox2_A");
        yield return new WaitForSeconds(2.0f);

        Slot.DoReset();
        ResetBoxEffect();
        ResetTopBoxEffect();

        yield return new WaitForSeconds(1.0f);

        Slot.Send_End();
        ResetGuessBox();

    }

    /// <summary>
    /// Hides the six open-state children and shows both closed boxes.
    /// </summary>
    public void ResetGuessBox()
    {
        for (int i = 0; i < 6; i++)
        {
            mGuessBoxOpen[i].SetActive(false);
        }

        for(int i=0;i<2;i++)
        {
            mGuessBoxClose[i].SetActive(true);
        }
    }


    /// <summary>
    /// Accepted only in END and outside auto play. The challenge message carries an empty buffer;
    /// the chosen side is kept locally for the animation.
    /// </summary>
    void OnGuess(object vObject)
    {
        if (Slot.TreasureStatus != eTreasureStatus.END)
        {
            return;
        }

        if (Slot.IsAuto)
        {
            return;
        }

        byte index = (byte)vObject;

        mGuessBoxKind = index;

        ByteArrayBuffer tData = new ByteArrayBuffer();


        IsGuessBox = true;


        ResetTopBoxEffect();
        // Boxes are closed and the pulse stopped before the status becomes CHALLENGE, so a second
        // click is refused by the END check above.
        ResetGuessBox();

        Slot.TreasureStatus = eTreasureStatus.CHALLENGE;
        GameInfo.NetMgr.SendMessage((byte)(eProtocolCSH.GAME), (byte)(eProtocolGAMEC.TREASURE_CHALLENGE), tData);
    }
    /// <summary>
    /// In END this button ends the round: after a guess it only sends the end; without a guess it
    /// first calls UpdateCoin(0) and DoReset. In other states a spin is sent only in BET with a
    /// valid bet.
    /// </summary>
    void OnStart(object vObject)
    {
        if (Slot.IsAuto)
        {
            return;
        }

        if (Slot.TreasureStatus == eTreasureStatus.END)
        {
            if (IsGuessBox)
            {
                Slot.Send_End();
            }
            else
            {
                Slot.UpdateCoin(0);
                Slot.DoReset();
                Slot.Send_End();
            }
            return;
        }
        if (!CheckCanStart())
        {
            return;
        }

        if (!CheckBet())
        {
            return;
        }

        Slot.Send_Start();

    }

    /// <summary>
    /// Adds one unit to a single slot, capped at 9 per slot, and only while coins remain on
    /// display.
    /// </summary>
    void OnSingalBet(object vObject)
    {
        if (Slot.IsAuto)
        {
            return;
        }

        if (!CheckEndGame())
        {
            return;
        }
        if (!CheckCanStart())
        {
            return;
        }


        int index = (int)vObject;
        // Button numbers 1 to 9 become array indices 0 to 8.
        index -= 1;

        if (index >= 0)
        {
          if (CheckCanBet(1))
          {
            if (mUI.mBetArray[index].Value < 9)
            {
              if (mUI.mBetArray[index] != null)
              {
                mUI.mBetArray[index].Value += 1;
              }
            }
            OnUpdataCoin();
          }
          else
          {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Treasure.TreasureString[0]), "[FFFF00]", 1.0f);
          }
        }


    }

    /// <summary>
    /// Adds one unit to every slot below 9. Example: with all nine slots at 0, 10 displayed coins
    /// pass CheckCanBet(2) but 9 do not, since the check is strictly greater.
    /// </summary>
    void OnAllBet(object vObject)
    {
        if (Slot.IsAuto)
        {
            return;
        }

        if (!CheckEndGame())
        {
            return;
        }
        if (!CheckCanStart())
        {
            return;
        }

        if (CheckCanBet(2))
        {

          for (int i = 0; i < 9; i++)
          {
            if (mUI.mBetArray[i] != null && mUI.mBetArray[i].Value < 9)
            {
              mUI.mBetArray[i].Value += 1;
            }
          }
          OnUpdataCoin();
        }
        else
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Treasure.TreasureString[0]), "[FFFF00]", 1.0f);
        }
        
    }
    /// <summary>
    /// Clears all nine bets and refreshes the coin display, so the whole stake returns to the
    /// displayed coin.
    /// </summary>
    void OnCancelBet(object vObject)
    {
        if (Slot.IsAuto)
        {
            return;
        }

        if (!CheckEndGame())
        {
            return;
        }
        if (!CheckCanStart())
        {
            return;
        }

        mTempNum = 0;
        for (int i = 0; i < 9; i++)
        {
            mTempNum += (byte)mUI.mBetArray[i].Value;
            if (mUI.mBetArray[i] != null)
            {
                mUI.mBetArray[i].Value = 0;
            }
        }

        OnUpdataCoin();

    }

    /// <summary>
    /// Example: RealCoinNum 100, OnceMoreSaveMoney 0 and three slots at 2 give a bet of 6 and a
    /// displayed coin of 94.
    /// </summary>
    void OnUpdataCoin()
    {
        int tTmp = 0;
        for (int i = 0; i < 9; i++)
        {
            tTmp += mUI.mBetArray[i].Value;

            Slot.mSaveBetData[i] = (byte)mUI.mBetArray[i].Value;
        }

        mUI.Coin.Value = RealCoinNum + OnceMoreSaveMoney - tTmp;
        mUI.BetPoint.Value = tTmp;

        Slot.PlaySound(0);

        // A manual bet edit replaces any carried-over bet, so CheckBet then counts the UI bets
        // rather than mSaveBetData.
        if (Slot.IsOnceMoreSaveBet)
        {
            Slot.IsOnceMoreSaveBet = false;
        }

    }

    /// <summary>
    /// Refuses bet changes while a finished round still holds unclaimed points.
    /// </summary>
    bool CheckEndGame()
    {
        if (Slot.TreasureStatus == eTreasureStatus.END && mUI.GetPoint.Value > 0)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50301), "[FFFF00]", 1.0f);
            return false;
        }
        return true;
    }

    bool CheckCanStart()
    {
        if (Slot.TreasureStatus != eTreasureStatus.BET)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Sums the carried-over bet when IsOnceMoreSaveBet is set, otherwise the UI bets, and rejects
    /// a total of zero or one above mRealCoinNum, showing a message for each case.
    /// </summary>
    public bool CheckBet()
    {

        int tAllBet = 0;
        if (Slot.IsOnceMoreSaveBet)
        {
            for (int i = 0; i < 9; i++)
            {
                tAllBet += Slot.mSaveBetData[i];
            }
        }
        else
        {
            for (int i = 0; i < 9; i++)
            {
                tAllBet += mUI.mBetArray[i].Value;
            }
        }

        if (tAllBet <= 0)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Treasure.TreasureString[1]), "[FFFF00]", 1.0f);
            return false;
        }
        if (tAllBet > mRealCoinNum)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Treasure.TreasureString[0]), "[FFFF00]", 1.0f);
            return false; 
        }

        return true;
    }

    /// <summary>
    /// Mode 1 needs any displayed coin. Mode 2 counts the slots that can still grow and needs more
    /// coin, including the carried stake, than that count.
    /// </summary>
    bool CheckCanBet(byte vIndex)
    {
        if (vIndex == 1)
        {
            if (mUI.Coin.Value > 0)
            {
                return true;
            }
        }
        else if (vIndex == 2)
        {
            mTempNum = 0;
            for (int i = 0; i < 9; i++)
            {
                if (mUI.mBetArray[i].Value < 9)
                {
                    mTempNum++;
                }
            }

            if (mUI.Coin.Value + mOnceMoreSaveMoney > mTempNum)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// With 1, bets on the slots listed in RightOnceMore are cleared and those on LeftOnceMore are
    /// added to OnceMoreSaveMoney; any other value does the mirror. The lists hold 1-based slot
    /// numbers, hence the minus 1.
    /// </summary>
    public void SetOnceMore(byte vIndex)
    {
        if (vIndex == 1)
        {
            for (int i = 0; i < Const_Treasure.RightOnceMore.Length; i++)
            {
                mUI.mBetArray[Const_Treasure.RightOnceMore[i] - 1].Value = 0;
            }
            for (int i = 0; i < Const_Treasure.LeftOnceMore.Length; i++)
            {
                // Adds to the existing OnceMoreSaveMoney rather than replacing it.
                OnceMoreSaveMoney += mUI.mBetArray[Const_Treasure.LeftOnceMore[i] - 1].Value;
            }
        }
        else
        {
            for (int i = 0; i < Const_Treasure.LeftOnceMore.Length; i++)
            {
                mUI.mBetArray[Const_Treasure.LeftOnceMore[i] - 1].Value = 0;
            }

            for (int i = 0; i < Const_Treasure.RightOnceMore.Length; i++)
            {
                OnceMoreSaveMoney += mUI.mBetArray[Const_Treasure.RightOnceMore[i] - 1].Value;
            }
        }

        if (!Slot.IsAuto)
        {
            int tAllBet = 0;

            for (int i = 0; i < 9; i++)
            {
                tAllBet += mUI.mBetArray[i].Value;
            }
            mUI.BetPoint.Value = tAllBet;
        }
    }

    void SetSlot(OTreasureSlot vSlot)
    {
        mSlot = vSlot;
    }

    /// <summary>
    /// For each bottom button the alpha is first set to 1 at once, then faded toward 0.3 over 0.8
    /// seconds, and the Loop style on the returned tweener makes it repeat.
    /// </summary>
    public void SetBoxEffect()
    {
        TweenAlpha tTween = TweenAlpha.Begin(mBottonBoxEffect[1], 0, 1);
        TweenAlpha.Begin(mBottonBoxEffect[1], 0.8f, 0.3f);
        tTween.style = UITweener.Style.Loop;

        tTween = TweenAlpha.Begin(mBottonBoxEffect[0], 0, 1);
        TweenAlpha.Begin(mBottonBoxEffect[0], 0.8f, 0.3f);
        tTween.style = UITweener.Style.Loop;
    }

    /// <summary>
    /// A zero-duration tween back to full alpha with the Once style stops the looping fade.
    /// </summary>
    public void ResetBoxEffect()
    {
        TweenAlpha tTween = TweenAlpha.Begin(mBottonBoxEffect[1], 0, 1);
        tTween.style = UITweener.Style.Once;

        tTween = TweenAlpha.Begin(mBottonBoxEffect[0], 0, 1);
        tTween.style = UITweener.Style.Once;
    }

    /// <summary>
    /// Pulses each top box between scale 1 and 1.2 with PingPong; the right box keeps its negative
    /// x so it stays mirrored.
    /// </summary>
    public void SetTopBoxEffect()
    {
        TweenScale tTween = TweenScale.Begin(mTopBoxEffect[0], 0, new Vector3(1, 1, 1));
        TweenScale.Begin(mTopBoxEffect[0], 0.8f, new Vector3(1.2f, 1.2f, 1));
        tTween.style = UITweener.Style.PingPong;

        tTween = TweenScale.Begin(mTopBoxEffect[1], 0, new Vector3(-1, 1, 1));
        TweenScale.Begin(mTopBoxEffect[1], 0.8f, new Vector3(-1.2f, 1.2f, 1));
        tTween.style = UITweener.Style.PingPong;
    }

    /// <summary>
    /// Snaps both top boxes back to their resting scale and stops the PingPong.
    /// </summary>
    public void ResetTopBoxEffect()
    {
        TweenScale tTween = TweenScale.Begin(mTopBoxEffect[0], 0, new Vector3(1, 1, 1));
        tTween.style = UITweener.Style.Once;

        tTween = TweenScale.Begin(mTopBoxEffect[1], 0, new Vector3(-1, 1, 1));
        tTween.style = UITweener.Style.Once;
    }
}
