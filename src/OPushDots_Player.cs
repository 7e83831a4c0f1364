/*
 * Animates one seat's pair of tiles and the result effects that follow. DealTheCards shows both
 * tiles face-down at an offset and a small scale; after a wait they tween to their home positions
 * and the left tile flips. OpenCard later flips the right tile, and 0.5 seconds after that
 * PlayEffect picks an effect from GetResult using both points. Every timed step goes through one
 * delay slot that Update advances. Update also hides the effects and the win, lose and tie objects
 * whenever the PushDots stage is neither OpenCard2 nor Billing.
 */
using System;
using UnityEngine;

public class OPushDots_Player : MonoBehaviour 
{
    private Vector3 mMahjongL_Pos = Vector3.zero;
    private Vector3 mMahjongR_Pos = Vector3.zero;
    private Vector3[] mEffect_Pos;
    private Action mDelayAction;
    /// <summary>
    /// -1 means no step is pending, and HandleDelayByTime checks for exactly -1.
    /// </summary>
    private float mDelayTime = -1f;
    /// <summary>
    /// Indexed by a reduced point from 1 to 9; index 0 is empty.
    /// </summary>
    private string[] mNumberName = new string[] { "", "a-1", "a-2", "a-3", "a-4", "a-5", "a-6", "a-7", "a-8", "a-9" };



    private GameObject mMahjong_L;
    private GameObject mMahjong_R;


    private GameObject[] mEffect;
    private UISprite mCard_L;
    private UISprite mCard_R;
    private Animation mAnim_Mahjong_L;
    private Animation mAnim_Mahjong_R;
    private Animation[] mAnim_Effect;


    private GameObject mWin_Obj;
    private GameObject mLose_Obj;
    private GameObject mTie_Obj;
    private Animation mWin, mLose, mTie;

    private UISprite mEF01_R, mEF01_L, mEF03_A01, mEF06_A01;
    
    public TAudio mAud_Deal;
    public TAudio mAud_Turn;

    public TAudio[] mSound;

    private int mMahjong_L_Point;
    private int mMahjong_R_Point;

    void Awake()
    {
        mMahjong_L = transform.Find("Mahjong_L").gameObject;
        mMahjong_R = transform.Find("Mahjong_R").gameObject;
        // Home positions are read from the scene before DisAppear moves the tiles away, and
        // MoveMahjon tweens the tiles back to them.
        mMahjongL_Pos = mMahjong_L.transform.localPosition;
        mMahjongR_Pos = mMahjong_R.transform.localPosition;
        mAnim_Mahjong_L = mMahjong_L.GetComponent<Animation>();
        mAnim_Mahjong_R = mMahjong_R.GetComponent<Animation>();
        mCard_L = transform.Find("Mahjong_L/01/Mahjong").GetComponent<UISprite>();
        mCard_R = transform.Find("Mahjong_R/01/Mahjong").GetComponent<UISprite>();

        // Six effect objects, EF01 to EF06, stored at indices 0 to 5 together with their scene
        // positions for showing them again.
        mEffect = new GameObject[6];
        mAnim_Effect = new Animation[6];
        mEffect_Pos = new Vector3[6];
        for( int i = 0 ; i < mEffect.Length ; ++i)
        {
            string vEffectName = "EF/EF0" + (i+1).ToString();
            mEffect[i] = transform.Find(vEffectName).gameObject;
            mAnim_Effect[i] = mEffect[i].GetComponent<Animation>();
            mEffect_Pos[i] = mEffect[i].transform.localPosition;
        }

        mEF01_R = transform.Find("EF/EF01/A02/01").GetComponent<UISprite>();
        mEF01_L = transform.Find("EF/EF01/A03/01").GetComponent<UISprite>();
        mEF03_A01 = transform.Find("EF/EF03/A01/01").GetComponent<UISprite>();
        mEF06_A01 = transform.Find("EF/EF06/A01/01").GetComponent<UISprite>();
        
        // P01 is optional; without it the win, lose and tie fields stay null, and HideWinLose and
        // ShowVictoryOrDefeat check for that.
        if (transform.Find("P01") != null)
        {
            mWin_Obj = transform.Find("P01/Win").gameObject;
            mWin = transform.Find("P01/Win").GetComponent<Animation>();
            mLose_Obj = transform.Find("P01/Lose").gameObject;
            mLose = transform.Find("P01/Lose").GetComponent<Animation>();
            mTie_Obj = transform.Find("P01/Tie").gameObject;
            mTie = transform.Find("P01/Tie").GetComponent<Animation>();
        }
        DisAppear();
    }
    void Update()
    {
        HandleDelayByTime();
        Show();
    }

    void Show()
    {
        TUI_PushDots vUI = (TUI_PushDots)GameInfo.UIMgr.GetUI( eUI.PushDots );
        if (vUI == null)
            return;
        if (vUI.PushDots == null)
            return;

        if (vUI.PushDots.Stage != Const_PushDots.Stage.OpenCard2 && vUI.PushDots.Stage != Const_PushDots.Stage.Billing)
        {
            HideEff();
            HideWinLose();
        }
    }

    public void DisAppear()
    {
        HideMahjong();
        HideEff();
        HideWinLose();
    }
    public void HideEff()
    {
        for (int i = 0; i < mEffect.Length; ++i)
        {
            mEffect[i].transform.localPosition = new Vector3(0f,10000f,0f);
        }
    }

    public void HideWinLose()
    {
        if (mWin_Obj != null)
            mWin_Obj.transform.localPosition = new Vector3(0f, 10000f, 0f);

        if (mLose_Obj != null)
            mLose_Obj.transform.localPosition = new Vector3(0f, 10000f, 0f);
        
        if (mTie_Obj != null)
            mTie_Obj.transform.localPosition = new Vector3(0f, 10000f, 0f);
    }

    public void Free()
    {
        mEF01_R =null;
        mEF01_L =null;
        mEF03_A01 =null;
        mEF06_A01 =null;

        for( int i = 0 ; i < mAnim_Effect.Length ; i ++ )
        {
            mAnim_Effect[i] = null;
            mEffect[i] = null;
        }
        mCard_L = null;
        mCard_R = null;
        mAnim_Mahjong_L = null;
        mAnim_Mahjong_R = null;
        mMahjong_L = null;
        mMahjong_R = null;
        mWin_Obj = null;
        mLose_Obj = null;
        mTie_Obj = null;
        mWin = null;
        mLose = null;
        mTie = null;
    }

    public void HideMahjong()
    {
        mMahjong_L.transform.localPosition = new Vector3(0, 10000f, 0);
        mMahjong_R.transform.localPosition = new Vector3(0, 10000f, 0);
    }
    public void DealTheCards(int vCard_Point ,Vector3 vL_Pos,Vector3 vR_Pos, float vOffset, float vWaitTime)
    {
        HideEff();
        mMahjong_L_Point = vCard_Point;

        mAnim_Mahjong_L.Stop();
        mAnim_Mahjong_R.Stop();
        // Both tiles get entry 12 of the card-name table until they are revealed.
        mCard_L.spriteName = Const_PushDots.mCardName[12];
        mCard_R.spriteName = Const_PushDots.mCardName[12];

        mMahjong_L.transform.localScale = new Vector3(0.7f, 0.7f, 0f);
        mMahjong_R.transform.localScale = new Vector3(0.7f, 0.7f, 0f);

        // Only y is offset, so the tiles start displaced and MoveMahjon slides them home.
        mMahjong_L.transform.localPosition = new Vector3(vL_Pos.x, vL_Pos.y + vOffset, vL_Pos.z);
        mMahjong_R.transform.localPosition = new Vector3(vR_Pos.x, vR_Pos.y + vOffset, vR_Pos.z);

        // Starts the chain MoveMahjon, then OpenLeftCard 0.4 s later; since there is one delay
        // slot, calling OpenCard before OpenLeftCard runs replaces that pending step.
        SetDelayByTime(vWaitTime, MoveMahjon);
    }
    void MoveMahjon()
    {
        if( mAud_Deal != null )
            mAud_Deal.Play();

        TweenPosition.Begin(mMahjong_L, 0.35f, mMahjongL_Pos);
        TweenPosition.Begin(mMahjong_R, 0.35f, mMahjongR_Pos);
        // Scale grows from 0.7 to 0.9 while the position tween runs for 0.35 s.
        TweenScale.Begin(mMahjong_L, 0.3f, new Vector3(0.9f, 0.9f, 1f));
        TweenScale.Begin(mMahjong_R, 0.3f, new Vector3(0.9f, 0.9f, 1f));

        SetDelayByTime(0.4f, OpenLeftCard);
        
    }
    void OpenLeftCard()
    {
        if( mAud_Turn != null )
            mAud_Turn.Play();

        mCard_L.spriteName = Const_PushDots.mCardName[mMahjong_L_Point];
        mAnim_Mahjong_L.Play();
    }

    /// <summary>
    /// This should follow DealTheCards, because the effect chosen in OpenRightCard combines this
    /// point with the left point stored there.
    /// </summary>
    public void OpenCard(int vPoint, float vWaitTime)
    {
        mMahjong_R_Point = vPoint;

        SetDelayByTime( vWaitTime, OpenRightCard );
    }
    void OpenRightCard()
    {
        if( mAud_Turn != null )
            mAud_Turn.Play();

        mCard_R.spriteName = Const_PushDots.mCardName[mMahjong_R_Point];
        mAnim_Mahjong_R.Play();

        SetDelayByTime( 0.5f , PlayEffect );
    }

    public void ShowVictoryOrDefeat(int vResult)
    {
        // 0 shows the tie object, 1 win and 2 lose; any other value shows nothing.
        switch (vResult)
        {
            case 0:
                if (mTie == null)
                    return;
                mTie.Stop();
                mTie_Obj.transform.localPosition = Vector3.zero;
                mTie.Play();
                break;
            case 1:
                if (mWin == null)
                    return;
                mWin.Stop();
                mWin_Obj.transform.localPosition = Vector3.zero;
                mWin.Play();

                break;
            case 2:
                if (mLose == null)
                    return;
                mLose.Stop();
                mLose_Obj.transform.localPosition = Vector3.zero;
                mLose.Play();
                break;
        }
    }
    void PlayEffect()
    {
        int vResult = GetResult();
        switch( vResult )
        {
            default: break;
            case Const_PushDots.Result_Effect01:
                Effect01();
                break;
            case Const_PushDots.Result_Effect02:
            case Const_PushDots.Result_Effect04:
            case Const_PushDots.Result_Effect05:
                // The effect index is the result constant minus one, in line with Effect01,
                // Effect03 and Effect06 using indices 0, 2 and 5.
                PlayEffect( vResult -1);
                break;
            case Const_PushDots.Result_Effect03:
                Effect03();
                break;
            case Const_PushDots.Result_Effect06:
                Effect06();
                break;
        }
    }
    void Effect01()
    {
        // The sound index is offset by the right point; for example, point 3 plays mSound[21].
        int vIndex = 18+ mMahjong_R_Point;
        if( mSound[vIndex] != null )
            mSound[vIndex].Play();

        mAnim_Effect[0].Stop();
        mEF01_R.spriteName = Const_PushDots.mCardName[mMahjong_R_Point];
        mEF01_L.spriteName = Const_PushDots.mCardName[mMahjong_L_Point];
        mEffect[0].transform.localPosition = mEffect_Pos[0];

        mAnim_Effect[0].Play();
    }
    void PlayEffect( int vIndex )
    {
        switch( vIndex )
        {
            // Only indices 1 and 3 get a sound here (mSound[0] and mSound[28]); index 4 plays
            // without one.
            case 1:
            {
                if( mSound[0] != null )
                    mSound[0].Play();
                break;
            }
           case 3:
            {
                if( mSound[28] != null )
                    mSound[28].Play();
                break;
            }

        }
      

        mAnim_Effect[vIndex].Stop();
        mEffect[vIndex].transform.localPosition = mEffect_Pos[vIndex];
        mAnim_Effect[vIndex].Play();
    }

    private void Effect03()
    {
        // This path is reached when one tile is 10 and no earlier rule matched; for example, 10
        // and 7 give 17-10=7, sprite "a-7" and clip 14.
        int vResult = mMahjong_L_Point + mMahjong_R_Point - 10;
        if( vResult > 10 )
            vResult -= 10;
        int vClip = vResult * 2;
        if( mSound[vClip] != null )
            mSound[vClip].Play();

        mAnim_Effect[2].Stop();
        mEF03_A01.spriteName = mNumberName[vResult];
        mEffect[2].transform.localPosition = mEffect_Pos[2];

        mAnim_Effect[2].Play();
    }
    private void Effect06()
    {
        // For example, 6 and 8 give 14, reduced to 4, so clip 7 plays and the sprite is "a-4".
        int vResult = mMahjong_L_Point + mMahjong_R_Point;
        if( vResult > 10 )
            vResult -= 10;

        int vClip = vResult * 2-1;
        if( mSound[vClip] != null )
            mSound[vClip].Play();

        mAnim_Effect[5].Stop();
        mEF06_A01.spriteName = mNumberName[vResult];
        mEffect[5].transform.localPosition = mEffect_Pos[5];
        mAnim_Effect[5].Play();
    }
    public int GetResult()
    {
        // Order matters: sums of 22 and 20 are tested before pairs, so two 11s or two 10s give
        // Effect05 or Effect04, and pairs are tested before a sum of 10, so 5 and 5 gives
        // Effect01.
        if (mMahjong_L_Point + mMahjong_R_Point == 22)
            return Const_PushDots.Result_Effect05;
        if (mMahjong_L_Point + mMahjong_R_Point == 20)
            return Const_PushDots.Result_Effect04;
        if (mMahjong_L_Point == mMahjong_R_Point)
            return Const_PushDots.Result_Effect01;    
        if (mMahjong_L_Point + mMahjong_R_Point == 10)
            return Const_PushDots.Result_Effect02;
        if (mMahjong_L_Point == 10 || mMahjong_R_Point == 10)
            return Const_PushDots.Result_Effect03;

        return Const_PushDots.Result_Effect06;
    }

    /// <summary>
    /// Holds a single slot, so a new call drops any step still pending.
    /// </summary>
    void SetDelayByTime(float vDelayTime, Action vFunc)
    {
        mDelayTime = vDelayTime;
        mDelayAction = vFunc;
    }
    void HandleDelayByTime()
    {
        if (mDelayTime == -1f)
        {
            return;
        }
        if (mDelayTime > 0f)
        {
            // The time counts down by frame time, so the action runs on the first frame at or
            // below zero, and a delay of 0 runs on the next Update.
            mDelayTime -= Time.deltaTime;
            return;
        }
        // The slot is reset before the call so the action can schedule the next step, as
        // MoveMahjon does, without it being cleared afterwards.
        mDelayTime = -1f;
        if (mDelayAction != null)
        {
            mDelayAction();
        }
    }
}
