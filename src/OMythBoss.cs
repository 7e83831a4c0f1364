/*
 * Drives the boss model of the Myth slot screen, where one of seven animated boss objects is shown
 * at a time and moved through entrance, idle, hit and death clips. BossBefall or BossShow read the
 * boss from the slot's BossInfo.Kind into mKind. PlayAnim starts a clip and records mPlayIndex
 * plus a fallback time. Update then advances the state when the clip stops or that time runs out.
 * HitBoss also fires one of two hit particle effects and an attack sound, and Update switches an
 * effect off once it stops playing.
 */
using UnityEngine;

public class OMythBoss : MonoBehaviour
{
    #region Member
    protected TUI_Base mUI;

    // 撥放順序
    // 0 : 擺Pose
    private const int B_Start = 0;
    // 1 : 等待
    private const int B_Idle = 1;
    // 2 : 被打
    private const int B_Hit = 2;
    // 3 : 死亡
    private const int B_Die = 3;

    /// <summary> Boss 動畫陣列 </summary>
    private Animation[] mBosses;
    
    /// <summary> Boss 位子陣列 </summary>
    private Transform[] mBossesTrans;
    /// <summary>
    /// Local position of each boss body as found in Awake, restored after the entrance clip and in
    /// BossShow.
    /// </summary>
    private Vector3[] mBossesPos;
    /// <summary> Boss打擊粒子特效 </summary>
    private ParticleSystem[] mHitLight;

    /// <summary>
    /// Boss kind from 1 to 7, used everywhere as index mKind - 1. It is 0 until a boss is shown,
    /// and PlayAnim does nothing while it is outside 1..7.
    /// </summary>
    private int mKind;

    /// <summary> 撥放動畫索引 </summary>
    private int mPlayIndex = -1;    
    /// <summary> 計算撥放動畫暫時的時間 </summary>
    private float mPlayingTime;

    /// <summary>
    /// Clip name templates indexed by the B_ constants, where {0} takes the kind as two digits. For
    /// example, kind 3 being hit plays NPC_03_HIT_A.
    /// </summary>
    public static string[] BossActName = new string[4] { "NPC_{0}_ST_A", "NPC_{0}_IDLE_A", "NPC_{0}_HIT_A", "NPC_{0}_DIE_A" };

    #endregion

    #region Property
    /// <summary>
    /// 打到的 Boss 種類
    /// </summary>
    public int BossKind
    {
        get { return mKind; }
    }

    /// <summary>
    /// 神話戰士 界面
    /// </summary>
    public TUI_MythSlot BaseUI
    {
        get { return mUI as TUI_MythSlot; }
    }
    #endregion

    #region Function
    void Awake()
    {
        mUI = GameInfo.UIMgr.GetUI(eUI.MythSlot); ;

        mBosses = new Animation[7];
        mBossesTrans = new Transform[7];
        mBossesPos = new Vector3[7];
        for (int i = 0; i < 7; i++)
        {
            // Bosses are children named 01 to 07, each with an Animation and a child A_NPC_Bady1;
            // if any is missing, Awake stops with a null reference.
            mBosses[i] = transform.Find((i + 1).ToString("00")).GetComponent<Animation>();
            mBossesTrans[i] = mBosses[i].transform.Find("A_NPC_Bady1");
            mBossesPos[i] = mBossesTrans[i].localPosition;
            // Turned off so no clip starts until PlayAnim chooses one.
            mBosses[i].playAutomatically = false;
        }

        mHitLight = new ParticleSystem[2];
        string tPath = "Panel_MythSlot/EffectContainer/BossHit/P04";
        mHitLight[0] = mUI.FindChild(tPath).GetComponent<ParticleSystem>();
        tPath = "Panel_MythSlot/EffectContainer/BossHit/P05";
        mHitLight[1] = mUI.FindChild(tPath).GetComponent<ParticleSystem>();
    }

    void Start()
    {

    }

    void Update()
    {
        // Nothing advances until the slot UI exists and has finished initialising.
        if (BaseUI == null || BaseUI.Slot == null || !BaseUI.Slot.IsInitFinish) return;

        if (mKind > 7) return;
        #region 出現 Boss
        if (mPlayIndex == 0)
        {
            mPlayingTime -= Time.deltaTime;
            // The time set by PlayAnim is a cap: the state moves on when the clip stops or the
            // time runs out, whichever comes first.
            if (mBosses[mKind - 1].isPlaying == false || mPlayingTime <= 0)
            {
                // The entrance is over, so this restores the cached body position and unit scale,
                // loops idle, and only now lets the slot accept attacks.
                mBossesTrans[mKind - 1].localPosition = mBossesPos[mKind - 1];
                mBossesTrans[mKind - 1].localScale = new Vector3(1f,1f,1f);
                PlayAnim(B_Idle);
                BaseUI.Slot.bIsCanATK = true;
            }
        }
        #endregion

        #region 正常撥放 Boss
        // After a hit, returns to idle once the hit clip ends or its 1.5 s cap passes.
        if (mPlayIndex == 2)
        {
            mPlayingTime -= Time.deltaTime;
            if (mBosses[mKind - 1].isPlaying == false || mPlayingTime <= 0)
            {
                PlayAnim(B_Idle);
            }
        }
        #endregion

        #region 隱藏 Boss
        // After the death clip, hides every boss. mPlayIndex stays 3, so this repeats each frame
        // until another PlayAnim call, which only touches objects that are still active.
        if (mPlayIndex == 3)
        {
            mPlayingTime -= Time.deltaTime;
            if (mBosses[mKind - 1].isPlaying == false || mPlayingTime <= 0)
            {
                BossHide();
            }
        }
        #endregion

        #region 掐掉打擊粒子時間
        // A finished hit effect is deactivated here so that ShowLightBall can bring it back by
        // reactivating it.
        for (int i = 0; i < 2; i++)
        {
            if (mHitLight[i].gameObject.activeSelf && mHitLight[i].isPlaying == false)
            {
                mHitLight[i].gameObject.SetActive(false);
            }
        }
        #endregion
    }

    /// <summary>
    /// BOSS 出現
    /// </summary>
    public void BossBefall()
    {
        // 隱藏掉全部的 Boss
        BossHide();

        // Boss 索引
        if (BaseUI.Slot.BossInfo.Kind <= 0)
        {
            return;
        }
        if (mKind > 7) return;
        // The kind from BossInfo becomes the index for the boss array, clips and sounds.
        mKind = BaseUI.Slot.BossInfo.Kind;
        mBosses[mKind - 1].gameObject.SetActive(true);

        // Starts the pose with a 2.5 s cap; Update switches to idle afterwards.
        PlayAnim(B_Start);
    }

    /// <summary>
    /// 於斷線時 有 Boss
    /// </summary>
    public void BossShow()
    {
        // 隱藏掉全部的 Boss
        BossHide();

        if (BaseUI.Slot.BossInfo.Kind <= 0)
        {
            return;
        }

        if (mKind > 7) return;
        mKind = BaseUI.Slot.BossInfo.Kind;
        mBosses[mKind - 1].gameObject.SetActive(true);

        // Restoring straight into idle skips the entrance, so the position and scale that Update
        // would reset after it are reset here instead.
        PlayAnim(B_Idle);
        mBossesTrans[mKind - 1].localPosition = mBossesPos[mKind - 1];
        mBossesTrans[mKind - 1].localScale = new Vector3(1f, 1f, 1f);
        
    }

    /// <summary>
    /// BOSS 隱藏
    /// </summary>
    public void BossHide()
    {
        // Deactivates all seven bosses but leaves mKind and mPlayIndex unchanged.
        for (int i = 0; i < 7; i++)
        {
            if (mBosses[i].gameObject.activeSelf)
            {
                mBosses[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 顯示被打的粒子
    /// </summary>
    public void ShowLightBall(byte vKind)
    {
        // Kind 1 uses the first effect and the normal attack sound, and kind 2 uses the second
        // effect and the special sound; any other value does nothing.
        if (vKind == 1 || vKind == 2)
        {
            // An inactive effect is only activated, while an already active one is replayed with
            // Play.
            if (!mHitLight[vKind - 1].gameObject.activeSelf)
                mHitLight[vKind - 1].gameObject.SetActive(true);
            else
                mHitLight[vKind - 1].Play();

            if (vKind == 1)
                BaseUI.Slot.mAud_NormalATK.Play();
            else
                BaseUI.Slot.mAud_SpecialATK.Play();
        }
    }

    /// <summary>
    /// 打到 Boss
    /// </summary>
    public void HitBoss(byte vKind)
    {
        // The hit clip is tried even when vKind showed no effect; PlayAnim drops it during the
        // entrance.
        ShowLightBall(vKind);
        PlayAnim(B_Hit);
    }
    

    /// <summary>
    /// 撥放 Boss 動作
    /// </summary>
    /// <param name="vIndex"></param>
    public void PlayAnim(int vIndex)
    {
        #region 先釋放 Boss
        // BOSS 索引
        if (mKind <= 0 || mKind > 7)
        {
            return;
        }
        #endregion

        // Each case sets the wrap mode and the cap that Update counts down, and plays the boss's
        // sound. Idle loops with a cap of 0, which Update never checks because it has no idle
        // branch.
        switch (vIndex)
        {
            case B_Start:
                mBosses[mKind - 1].wrapMode = WrapMode.Once;
                mPlayingTime = 2.5f;
                // 播放 BOSS 出現音
                BaseUI.Slot.mAud_BossDebut[mKind - 1].Play();
                break;

            case B_Idle:
                mBosses[mKind - 1].wrapMode = WrapMode.Loop;
                mPlayingTime = 0f;
                break;

            case B_Hit:
                {
                    // Hits during the entrance pose are ignored completely: no sound, no clip, and
                    // no change to mPlayIndex.
                    if (mPlayIndex == B_Start)
                    {
                        return;
                    }
                    mBosses[mKind - 1].wrapMode = WrapMode.Once;
                    mPlayingTime = 1.5f;
                    BaseUI.Slot.mAud_BossHit[mKind - 1].Play();
                }
                break;

            case B_Die:
                {
                    mBosses[mKind - 1].wrapMode = WrapMode.Once;
                    mPlayingTime = 2f;
                    // BOSS 死亡 音效
                    BaseUI.Slot.mAud_BossDie[mKind - 1].Play();
                }
                break;
        }

        // 設定撥放動畫索引
        mPlayIndex = vIndex;
        // For example, mKind 7 with B_Die gives NPC_07_DIE_A. vIndex must be 0 to 3 so that it can
        // index BossActName.
        string tActName = string.Format(BossActName[mPlayIndex], mKind.ToString("00"));
        mBosses[mKind - 1].Play(tActName);
        
    }

    /// <summary>
    /// 判斷是否一倍
    /// </summary>
    private bool IsPrizeDouble()
    {
        return BaseUI.Slot.IsPrizeDouble();
    }


    #endregion
}
