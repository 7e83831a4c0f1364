/*
 * Runs a prize-reveal bonus round on a slot. InitBonus resets the round and either skips it or
 * asks the slot to start. The prize then arrives through SetBonus2Prize, which starts Running.
 * Running flickers the bonus background through the bar's materials, settles on the prize picture
 * and hands control back to the slot according to mStatus. BonusSuccess and BonusFail finish the
 * round, and mIsSetPrize latches the prize so repeated results cannot start a second reveal until
 * one of them clears it.
 */
using System.Collections;
using UnityEngine;

public class OUISanGoSlotBonus2 : MonoBehaviour
{
    private readonly byte mMaterialMaxCount = 10;
    private TUI_SanGoSlot mUI;
    private OSanGoSlot mSlot;
    /// <summary>
    /// The empty 10-entry array made in Start is replaced by the bar's materials each time Running
    /// begins, and mPrizePic indexes into it.
    /// </summary>
    private Material[] mMat_Orgin;
    /// <summary>
    /// Two-entry copy of the Background renderer's materials; only entry 1 is swapped to show a
    /// picture, and the whole array is reassigned to the renderer after each swap so the change
    /// appears.
    /// </summary>
    private Material[] mBonus_Mat;

    private byte mRollingTime = 0;
    private byte mBonus2Prize;

    /// <summary>
    /// 1 after InitBonus requested a new start, 2 once a reveal has run or the round was skipped;
    /// Running branches on it.
    /// </summary>
    private byte mStatus;
    private byte mPrizePic;

    private int mBonusMoney = 0;
    private byte mBonusTimes = 5;

    private bool mIsSetPrize;

    private string[] MeshString = new string[] { "01", "02", "03", "04", "05", "06", "07", "08" };
    public string[] InString = new string[] { "小兵" ,"甄姬","賈栩" ,"典韋","龐德","夏侯惇", "夏侯淵", "曹操" };

    public byte Bonus2Prize => mBonus2Prize;
    public byte BonusStatus => mStatus;
    public byte RollingTime { get => mRollingTime; set => mRollingTime = value; }
    public bool IsSetPrize => mIsSetPrize;
    public int BonusMoney { get => mBonusMoney; set => mBonusMoney = value; }
    public OSanGoSlot Slot { get => mSlot; set => SetSlot(value); }
    

    private void Start()
    {
        mMat_Orgin = new Material[mMaterialMaxCount];
        mBonus_Mat = new Material[2];
        for (int i = 0; i < 2; i++)
        {
            mBonus_Mat[i] = transform.Find("Bonus/Background").GetComponent<Renderer>().materials[i];
        }
        mUI = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
    }

    public void SetMat()
    {
        mMat_Orgin = mSlot.GetSanGoBar().GetMats();
    }
    private void Update()
    {

    }

    public IEnumerator Running()
    {
        SetMat();
        mBonus2Prize = mPrizePic;
        // Eight passes of RandomTexture, each stepping through eight materials at one per frame,
        // give 64 frames of flicker before the prize is shown.
        for (int i = 0; i < MeshString.Length; i++)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(RandomTexture(), null);
          
        }
        mBonus_Mat[1] = mMat_Orgin[mPrizePic];
        transform.Find("Bonus/Background").GetComponent<Renderer>().materials = mBonus_Mat;
        yield return new WaitForSeconds(1);
        // Status 1 means this is the first reveal since InitBonus, so the slot is told to begin
        // its first roll; later reveals restart through Bonus2KeepStart instead.
        if (mStatus == 1)
        {
            Slot.SetBonus2FirstRollint();
            mRollingTime = 1;
        }
        else
        {
            GameInfo.CoroutineMgr.StartCoroutine(Slot.Bonus2KeepStart(), null);
            mRollingTime = 0;
        }
        Debug.Log(mPrizePic + "   " + InString[mPrizePic] + "   " + mBonusMoney);
        // Checked before mStatus is overwritten, so only a repeat reveal puts the slot in
        // BONUS2IDLE.
        if (mStatus == 2)
            Slot.SanGoStatus = eSanGoStatus.BONUS2IDLE;
        mStatus = 2;
    }

    private IEnumerator RandomTexture()
    {
        for (int i = 0; i < MeshString.Length; i++)
        {
            mBonus_Mat[1] = mMat_Orgin[i];
            transform.Find("Bonus/Background").GetComponent<Renderer>().materials = mBonus_Mat;
            yield return new WaitForEndOfFrame();
        }
    }

    public void InitBonus(byte vValue)
    {
        // Status 1 and a cleared mIsSetPrize let the next SetBonus2Prize start a reveal that
        // Running treats as the first one.
        mStatus = 1;
        mBonusTimes = 0;
        mBonusMoney = 0;
        mIsSetPrize = false;
        // A value of 1 skips the round: the slot goes straight back to IDLE and no start request
        // is sent.
        if (vValue == 1)
        {
            Slot.SanGoStatus = eSanGoStatus.IDLE;
            mStatus = 2;
            return;
        }
        Slot.Send_Start();

    }

    public void SetBonus2Prize(byte vLottory, int vGetMoney)
    {
        byte prizePic = 0;
        // Converts the 1-based lottery value to a material index; for example, 3 gives picture 2,
        // and 0 also maps to 0.
        if (vLottory >= 1)
        {
            prizePic = (byte)(vLottory - 1);
        }
        // Only the first prize after the flag was cleared starts Running; the flag stays set until
        // BonusSuccess or BonusFail, so duplicate results are ignored.
        if (!mIsSetPrize)
        {
            mPrizePic = prizePic;
            mBonusMoney = 0;
            mBonusMoney = vGetMoney;
            Debug.Log("Bonus2 Runnint");
            StartCoroutine(Running());
        }
        mIsSetPrize = true;
    }

    public IEnumerator BonusSuccess()
    {
        Debug.Log("懸賞成功");
        Slot.BonusGetMoneyWord(0, mBonusMoney);
        // Counts the point display up from 0 to the bonus money over 2 seconds; the money word
        // stays up for 6 seconds before it is hidden.
        mUI.GetPoint.NumJumper(0, mBonusMoney, 2f);
        yield return new WaitForSeconds(6);
        Slot.BonusGetMoneyWord(1, 0);
        mIsSetPrize = false;
        BonusOver();
    }
    public IEnumerator BonusFail()
    {
        Debug.Log("懸賞失敗");
        yield return new WaitForSeconds(1.5f);
        mIsSetPrize = false;
        Slot.SetBarStatus();
        Slot.SanGoStatus = eSanGoStatus.IDLE;
        Slot.SetAutoDelayTime();
    }

    private void BonusOver()
    {
        Slot.SanGoStatus = eSanGoStatus.END;
        Slot.PlayAnimations(4);
        Slot.SetBarStatus();

    }
    private void SetSlot(OSanGoSlot vSlot)
    {
        mSlot = vSlot;
    }
}
