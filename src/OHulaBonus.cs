/*
 * Runs a bonus round in which one of 26 ring slots is lit at a time. The lit slot advances on a
 * sine-shaped timer through speed-up, full-speed and slow-down phases. It waits for four
 * sub-wheels to stop, then lands on the nearest slot holding the result's prize kind. Update calls
 * Running, MovePrizeLoc and ShowPrize each frame once the slot UI is initialised. mRunStep drives
 * the ring, mShowStep drives the payout sequence, and both share mKegTime as their timer.
 * FirstInSet prepares entry, SetGameStart begins a spin, SetGoalPrize starts the payout, and
 * ReNewRound resets for the next spin.
 */
using System.Collections;

using UnityEngine;

public class OHulaBonus : MonoBehaviour {

    /// <summary>
    /// Number of slots on the ring; it must equal the length of IndexPrize, because InitSet reads
    /// one entry per slot.
    /// </summary>
    public const byte PrizeNUM = 26;
    public const float RightAngle = 90f;

    /// <summary>
    /// Maps each ring position to a prize kind. Kinds 0 and 4 appear four times and the others at
    /// most three, which fits the four-entry rows of mAllPrizeLoc; a fifth slot of one kind would
    /// index past that row in InitSet. Kind 1 has no slot here.
    /// </summary>
    public static byte[] IndexPrize = new byte[] { 0, 5, 2, 6, 4, 9, 3, 7, 0, 4, 6, 8, 9, 0, 2, 3, 4, 5, 8, 6, 9, 0, 2, 7, 3, 4 };

    protected TUI_Base mUI;

    private GameObject mWheelBase;
    private OHulaWheel[] mSlotWheel;
    private GameObject mPrizeBase;            //獎金顯示用父物件
    private UISpriteAnimation[][] mPrizePic;  //[輪][獎品圖]
    private GameObject[] mTasselMat;          //流蘇
    private GameObject[] mPrizeFrame;         //獎金框
    private UISprite[] mPrizeBG;              //獎金背景
    private OUINum mTotalWin;
    private OUINum mBetNum;
    private OUINum mTimes;

    /// <summary>
    /// Indexed by prize kind 0..10 and filled by InitSet; it counts how many ring slots hold each
    /// kind.
    /// </summary>
    private byte[] mAllPrizeNum;       //各種獎品數量
    /// <summary>
    /// Row per prize kind listing the ring positions of that kind, for example kind 0 gives {0, 8,
    /// 13, 21}. Entries beyond the count stay 255.
    /// </summary>
    private byte[][] mAllPrizeLoc;     //各種獎品的位置
    private byte mDesPrizeIndex;     //目前要停的獎品位置
    private byte mNowPrizeIndex;      //目前的獎品位置
    private byte mRunStep;      //0:沒在轉  1:加速轉  2:等速  3:減速  4:決定停點  5:慢速  6:快停  7:正常停
    /// <summary>
    /// Running adds to it until a step interval is reached; ShowPrize subtracts frame time from it
    /// as a countdown.
    /// </summary>
    private float mKegTime;      //計時器
    /// <summary>
    /// Angle in degrees whose sine sets the ring speed. It rises from 0 to 90 while speeding up and
    /// falls to a floor of 30 while slowing down.
    /// </summary>
    private float mCHGTime;
    private byte mPreStopNum;    //這是要滾幾個才停的參數   current-index
    private byte mPreStopR1;     //第一次減速要走幾格
    private byte mPreStopR2;     //第二次減速要走幾格
    private byte mPreStopIndex;  //第二快停的目標Index
    private float mSlowRate1;    //第一次停的減速數值
    private float mSlowRate2;    //第二次停的減速數值
    private float mSlowOnce1;    //第一次停的每次減速度
    private float mSlowOnce2;    //第二次停的每次減速度
    private byte mShowStep;      //結算時分數慢慢加上去
    private bool mSSTimesRunning;

    private int mBonusTotal;
    private int mOneceTotal;

    public TUI_HulaSlot BaseUI {
        get { return (TUI_HulaSlot)mUI; }
    }

    public byte ShowStep {
        get { return mShowStep; }
    }

    protected void Awake() {
        mUI = GameInfo.UIMgr.GetUI (eUI.HulaSlot);
    }

    // Use this for initialization
    protected void Start() {
        InitSet ();
    }

    /// <summary>
    /// Builds the prize lookup tables and finds the per-slot frame and background objects. Slots
    /// are found as "Prize/1".."Prize/26" and their "/1" child. It then attaches number displays
    /// for total win, bet and remaining count.
    /// </summary>
    public void InitSet() {
        InitWheel ();

        mAllPrizeNum = new byte[11];
        mAllPrizeLoc = new byte[11][];
        for (int j = 0; j < 11; j++) {
            mAllPrizeNum[j] = 0;
            mAllPrizeLoc[j] = new byte[4]; //初始4個
            for (int k = 0; k < 4; k++) {
                mAllPrizeLoc[j][k] = 255;
            }
        }

        mPrizeFrame = new GameObject[OHulaBonus.PrizeNUM];
        mPrizeBG = new UISprite[OHulaBonus.PrizeNUM];
        byte bTemp;
        byte bIndexTemp;
        // Appends each position to the row of its kind, using the running count as the write
        // index. Position 9 (kind 4) lands in mAllPrizeLoc[4][1], because position 4 already took
        // [4][0].
        for (byte i = 0; i < OHulaBonus.PrizeNUM; i++) {
            mPrizeFrame[i] = base.transform.Find ("Prize/" + (i + 1).ToString ()).gameObject;
            mPrizeBG[i] = base.transform.Find ("Prize/" + (i + 1).ToString () + "/1").GetComponent<UISprite> ();
            bIndexTemp = OHulaBonus.IndexPrize[i];
            bTemp = mAllPrizeNum[bIndexTemp];
            mAllPrizeLoc[bIndexTemp][bTemp] = i; //i是獎物位置
            mAllPrizeNum[bIndexTemp]++;
        }

        mTotalWin = ((GameObject)base.transform.Find ("InfoNum/01").gameObject).AddComponent<OUINum> ();
        mBetNum = ((GameObject)base.transform.Find ("InfoNum/02").gameObject).AddComponent<OUINum> ();
        mTimes = ((GameObject)base.transform.Find ("InfoNum/03").gameObject).AddComponent<OUINum> ();

        mTotalWin.Init ("UIN2_0", eNumKind.LITE, -2, 0);
        mBetNum.Init ("UIN2_0", eNumKind.LITE, -2, 0);
        mTimes.Init ("UIN2_0", eNumKind.HIDE, -2, 0);

    }

    /// <summary>
    /// Hides the wheel container at zero scale and attaches an OHulaWheel to each of its four
    /// children "01".."04". It caches the 4x10 prize pictures and the four tassels, all inactive.
    /// </summary>
    private void InitWheel() {

        mWheelBase = mUI.FindChild ("Item_HulaSlot/BonusWheel"); //輪子群容器
        mWheelBase.transform.localScale = Vector3.zero;

        mSlotWheel = new OHulaWheel[4];
        for (int k = 0; k < 4; k++) {
            string tURL = "Item_HulaSlot/BonusWheel/" + (k + 1).ToString ("00"); //輪子本體
            //轉輪
            mSlotWheel[k] = ((GameObject)mUI.FindChild (tURL).gameObject).AddComponent<OHulaWheel> ();
            mSlotWheel[k].InitSet (k);
        }

        mPrizeBase = base.transform.Find ("PrizePic").gameObject;

        // The picture table is built only once, so a repeated InitSet reuses the cached
        // references.
        if (mPrizePic == null) {
            mPrizePic = new UISpriteAnimation[4][];
            for (int l = 0; l < 4; l++) {
                mPrizePic[l] = new UISpriteAnimation[10];
                for (int j = 0; j < 10; j++) {
                    //找到所有圖,都先關掉來
                    string tURL = "PrizePic/" + (l + 1).ToString ("D2");
                    tURL = tURL + "/" + (j + 1).ToString ();
                    mPrizePic[l][j] = base.transform.Find (tURL).GetComponent<UISpriteAnimation> ();
                    mPrizePic[l][j].gameObject.SetActive (false);
                }
            }
        }

        mTasselMat = new GameObject[4];
        for (int n = 0; n < 4; n++) {
            mTasselMat[n] = base.transform.Find ("Tassel/" + (n + 1).ToString ()).gameObject;
            mTasselMat[n].SetActive (false);
        }
    }

    // Update is called once per frame
    protected void Update() {
        // Nothing runs until the slot UI reports that initialisation is finished. The order
        // matters: Running moves the index first, so MovePrizeLoc paints the new position in the
        // same frame.
        if (this.BaseUI != null && this.BaseUI.Slot != null && this.BaseUI.Slot.IsInitFinish) {
            Running ();
            MovePrizeLoc ();
            ShowPrize ();
        }
    }

    /// <summary>
    /// Paints the current slot red at 1.1 scale and every other slot black at normal scale. The
    /// colour checks skip slots that are already correct. It does nothing once mRunStep is 0, which
    /// is why step 8 of Running repaints one last time before idling.
    /// </summary>
    public void MovePrizeLoc() {
        if (mRunStep == 0) {
            return;
        }

        for (byte i = 0; i < OHulaBonus.PrizeNUM; i++) {
            if (mNowPrizeIndex == i) {
                if (mPrizeBG[i].color != Color.red) {
                    mPrizeBG[i].color = Color.red;
                    mPrizeFrame[i].transform.localScale = new Vector3 (1.1f, 1.1f, 1.1f);
                }
            } else {
                if (mPrizeBG[i].color != Color.black) {
                    mPrizeBG[i].color = Color.black;
                    mPrizeFrame[i].transform.localScale = Vector3.one;
                }
            }
        }
    }

    /// <summary>
    /// The modulo wraps position 25 back to 0. Each advance plays one tick sound, so the sound rate
    /// follows the ring speed.
    /// </summary>
    private void MoveOne() {
        //下個位置
        mNowPrizeIndex = (byte)((mNowPrizeIndex + 1) % OHulaBonus.PrizeNUM);

        BaseUI.Slot.mAud_BonusRun.PlayOneShot ();
    }

    /// <summary>
    /// Advances the lit slot whenever mKegTime, fed by 3*sin(mCHGTime)*deltaTime, reaches the step
    /// interval. At 90 degrees with the 0.15 interval, that is one slot every 0.05 s. At the
    /// 30-degree floor with the 0.2 interval, it is one slot about every 0.13 s.
    /// </summary>
    public void Running() {
        if (mRunStep == 0) {
            return;
        }

        float tKegRate = 0.15f; //需要停的間隔 ex:一秒一跳 0.2f...etc
        float tAmplitudeZ = 3.0f; //振幅
        float tMaxSpeed = 0.5f;   //最大速度

        // Slow-down phases get longer intervals: 0.175 for steps 5 and 6, and 0.2 for step 7
        // onward.
        if (mRunStep > 4) {
            tKegRate = 0.175f;
        }
        if (mRunStep > 6) {
            tKegRate = 0.2f;
        }

        //加速
        if (mRunStep == 1) {
            // The angle rises by 90/0.5 = 180 degrees per second, so full speed at 90 degrees
            // arrives about 0.5 s after the start. The switch to step 2 at 45 degrees is checked
            // only right after an advance.
            mCHGTime += OHulaBonus.RightAngle / (tMaxSpeed) * Time.deltaTime;
            float tZ = (float)(mCHGTime * System.Math.PI / 180);
            mKegTime += tAmplitudeZ * (float)System.Math.Sin (tZ) * Time.deltaTime;
            if (mKegTime >= tKegRate) {
                this.MoveOne ();
                mKegTime = 0;
                if (mCHGTime >= (OHulaBonus.RightAngle / 2.0f)) {
                    mRunStep = 2;
                }
            }
            //等速
        } else if (mRunStep == 2) {
            mCHGTime += OHulaBonus.RightAngle / tMaxSpeed * Time.deltaTime;
            float tZ = (float)(mCHGTime * System.Math.PI / 180);
            mKegTime += tAmplitudeZ * (float)System.Math.Sin (tZ) * Time.deltaTime;
            if (mKegTime >= tKegRate) {
                this.MoveOne ();
                mKegTime = 0;
                // The angle is clamped to exactly 90, because step 3 holds it fixed while waiting.
                if (mCHGTime >= OHulaBonus.RightAngle) {
                    mCHGTime = OHulaBonus.RightAngle;
                    mRunStep = 3;
                }
            }
            //減速
        } else if (mRunStep == 3) {
            float tZ = (float)(mCHGTime * System.Math.PI / 180);
            mKegTime += tAmplitudeZ * (float)System.Math.Sin (tZ) * Time.deltaTime;
            if (mKegTime >= tKegRate) {
                this.MoveOne ();
                mKegTime = 0;
                // Stays at full speed until all four sub-wheels report stage 0; the check runs
                // only after an advance.
                if (this.GetWheelEnd ()) {
                    mPreStopNum = 0;
                    mPreStopIndex = 0;
                    mRunStep = 4;
                }
            }
            //計算停輪位置
        } else if (mRunStep == 4) {
            //取得獎品代碼
            byte PKind = this.BaseUI.Slot.PrizeResult.PrizeKind;
            //此獎品總數不可為0
            if (mAllPrizeNum[PKind] <= 0) {
                Debug.Log ("Hula Bonus Prize Error!!!!");
                return;
            }
            //獎品位置-目前位置=差額(絕對正值)
            int nTemp = mAllPrizeLoc[PKind][0] - mNowPrizeIndex;
            mDesPrizeIndex = mAllPrizeLoc[PKind][0];
            if (nTemp <= 0) {
                nTemp += OHulaBonus.PrizeNUM;
            }
            mPreStopNum = (byte)nTemp;
            //比對其他Loc是否有更短的
            for (int i = 1; i < mAllPrizeNum[PKind]; i++) {
                nTemp = mAllPrizeLoc[PKind][i] - mNowPrizeIndex;
                if (nTemp <= 0) {
                    nTemp += OHulaBonus.PrizeNUM;
                }
                if (mPreStopNum > nTemp) {
                    mPreStopNum = (byte)nTemp;
                    mDesPrizeIndex = mAllPrizeLoc[PKind][i];
                }
            }
            //設定差額 然後間隔停頓
            mPreStopR1 = 4;
            mSlowRate1 = OHulaBonus.RightAngle;
            mSlowOnce1 = mSlowRate1 / (float)mPreStopR1;
            //設好參數可以開始慢停
            mKegTime = 0;
            mRunStep = 6;
            //慢速 兩個判斷異曲同工
        } else if (mRunStep == 5) {
            float tZ = (float)(mCHGTime * System.Math.PI / 180);
            mKegTime += tAmplitudeZ * (float)System.Math.Sin (tZ) * Time.deltaTime;
            if (mKegTime >= tKegRate) {
                this.MoveOne ();
                mKegTime = 0;
                // mPreStopIndex is reset to 0 on entering step 4, so this branch would leave at
                // position 0.
                if (mPreStopIndex == mNowPrizeIndex) {
                    mKegTime = 0;
                    mRunStep = 6;
                }
            }
            //第一階段減速
        } else if (mRunStep == 6) {
            float tZ = (float)(mCHGTime * System.Math.PI / 180);
            mKegTime += tAmplitudeZ * (float)System.Math.Sin (tZ) * Time.deltaTime;
            // Makes exactly four advances whatever the target distance. The angle goes 90, 67.5,
            // 45, then is floored to 30 because 45-22.5 would drop below 30.
            if (mKegTime >= tKegRate) {
                this.MoveOne ();
                if (mPreStopR1 > 0) {
                    mPreStopR1--;
                }
                if ((mCHGTime - mSlowOnce1) <= 30f) {
                    mCHGTime = 30f;
                } else {
                    mCHGTime -= mSlowOnce1;
                }
                mKegTime = 0;
                if (mPreStopR1 == 0) {
                    mRunStep = 7;
                }
            }
            //第二階段 停在目標獎品上
        } else if (mRunStep == 7) {
            // Keeps advancing at the 30-degree floor until it reaches the chosen target or any
            // slot of the same kind. This matters when the target was within four slots and step 6
            // already passed it. Example: from position 8 with kind 4, step 6 ends at 12, and step
            // 7 goes on to 16.
            float tZ = (float)(mCHGTime * System.Math.PI / 180);
            mKegTime += tAmplitudeZ * (float)System.Math.Sin (tZ) * Time.deltaTime;
            if (mKegTime >= tKegRate) {
                this.MoveOne ();
                if ((mCHGTime - mSlowOnce1) <= 30f) {
                    mCHGTime = 30f;
                } else {
                    mCHGTime -= mSlowOnce1;
                }
                mKegTime = 0;
                if (mNowPrizeIndex == mDesPrizeIndex) {
                    mRunStep = 8;
                } else {
                    // Checks every position of the kind, so the ring always stops on the result's
                    // prize kind, even if it is not the slot chosen in step 4.
                    byte PKind = this.BaseUI.Slot.PrizeResult.PrizeKind;
                    for (int i = 0; i < mAllPrizeNum[PKind]; i++) {
                        if (mNowPrizeIndex == mAllPrizeLoc[PKind][i]) {
                            mRunStep = 8;
                        }
                    }
                }
            }
            //停下前最後BG整理
        } else if (mRunStep == 8) {
            // Final repaint so the landing slot shows as lit after MovePrizeLoc stops updating at
            // step 0.
            for (byte i = 0; i < OHulaBonus.PrizeNUM; i++) {
                if (mNowPrizeIndex == i) {
                    if (mPrizeBG[i].color != Color.red) {
                        mPrizeBG[i].color = Color.red;
                        mPrizeFrame[i].transform.localScale = new Vector3 (1.1f, 1.1f, 1.1f);
                    }
                } else {
                    if (mPrizeBG[i].color != Color.black) {
                        mPrizeBG[i].color = Color.black;
                        mPrizeFrame[i].transform.localScale = Vector3.one;
                    }
                }
            }
            mRunStep = 0;
        }
    }

    /// <summary>
    /// Swaps the wheel display for the prize pictures and shows each wheel's drawn picture in its
    /// stopped state. Lottery values outside 1..10 show nothing, and value n selects picture index
    /// n-1. Setting mShowStep to 1 starts the payout sequence in ShowPrize.
    /// </summary>
    public void SetGoalPrize() {
        mWheelBase.transform.localScale = Vector3.zero;
        mPrizeBase.transform.localScale = Vector3.one;

        for (int i = 0; i < 4; i++) {
            byte LookNum = this.BaseUI.Slot.PrizeResult.Lottery[i];
            if (LookNum > 0 && LookNum <= 10) {
                mPrizePic[i][LookNum - 1].ResetToStop ();
                mPrizePic[i][LookNum - 1].gameObject.SetActive (true);
            }
        }//end for
        mShowStep = 1;
    }

    /// <summary>
    /// Payout state machine timed by counting mKegTime down. The win path is steps 1, 2, 3, then 5;
    /// a no-win goes 1, 4, then 5. Step 5 either ends the bonus through 6 and 7, or waits in 255
    /// and calls ReNewRound.
    /// </summary>
    public void ShowPrize() {
        if (mShowStep == 0) {
            return;
        }

        mKegTime -= Time.deltaTime;
        //播動畫與音效
        if (mShowStep == 1) {
            // A rate of zero or less skips the animations and counters and goes straight to the
            // no-win handling in step 4.
            if (this.BaseUI.Slot.PrizeRate <= 0) {
                mShowStep = 4;
                return; //沒中獎就不用
            }
            //開始播放中獎動畫
            for (int i = 0; i < 4; i++) {
                byte LookNum = this.BaseUI.Slot.PrizeResult.Lottery[i];
                // Only wheels whose drawn value equals the prize kind animate and light their
                // tassel.
                if (LookNum == this.BaseUI.Slot.PrizeResult.PrizeKind) {
                    if (LookNum > 0 && LookNum <= 10) { //有中
                        mPrizePic[i][LookNum - 1].ResetToBeginning ();
                        mTasselMat[i].SetActive (true);
                    }
                }
            }
            // The spin's win is rate times bet, so a rate of 5 at bet 20 gives 100. The total
            // counter rolls from the running bonus total to that total plus 100 over 0.8 s, and
            // there is a 1 s wait before step 2.
            mOneceTotal = this.BaseUI.Slot.PrizeRate * this.BaseUI.Slot.BetNum;
            int nNow = mBonusTotal;
            int nEnd = mBonusTotal + mOneceTotal;

            mTotalWin.NumJumper (nNow, nEnd, 0.8f); //累積
            this.BaseUI.Slot.GetNum.NumJumper (0, mOneceTotal, 0.8f); //該次得獎金額

            mKegTime = 1f;
            mShowStep = 2;

        } else if (mShowStep == 2) {
            if (mKegTime < 0) { //時間到就揭曉
                // The win is added to the total only here, after the counters have rolled. The
                // 999999 cap applies only to the display, not to mBonusTotal.
                mBonusTotal += mOneceTotal; //整段獎金 = 這個round的獎金+這次的獎金
                mTotalWin.StopNumJumper ();
                if (mBonusTotal > 999999) {
                    mTotalWin.Value = 999999;
                } else {
                    mTotalWin.Value = (int)mBonusTotal;
                }

                this.BaseUI.Slot.GetNum.StopNumJumper ();
                this.BaseUI.Slot.GetNum.Value = mOneceTotal; //該次得獎金額

                mKegTime = 0.2f;
                mShowStep = 3;
            }
        } else if (mShowStep == 3) {
            if (mKegTime < 0) {
                //收尾才會解散 停止
                for (int i = 0; i < 4; i++) {
                    byte LookNum = this.BaseUI.Slot.PrizeResult.Lottery[i];
                    if (LookNum > 0 && LookNum <= 10) {
                        mPrizePic[i][LookNum - 1].ResetToStop ();
                        if (mTasselMat[i].activeSelf) {
                            mTasselMat[i].SetActive (false);
                        }
                    }
                }
                // Step 5 does not read this timer; it acts on its next frame.
                mKegTime = 0.1f;
                mShowStep = 5;
            }
        } else {

            if (mShowStep == 4) {
                // Only prize kind 0 blinks the remaining count. The flag makes sure one coroutine
                // starts while step 4 repeats each frame, and the coroutine itself moves to step 5
                // when done.
                if (this.BaseUI.Slot.PrizeResult.PrizeKind == 0) {
                    if (!mSSTimesRunning) {
                        mSSTimesRunning = true;
                        base.StartCoroutine (SetSSTimes ());
                    }
                } else {
                    mShowStep = 5;
                }
            } else if (mShowStep == 5) {
                // When the bonus is not over, the spin's win counts back down to 0 while the
                // player's coins roll up to their held chips. After 0.95 s, step 255 resets for
                // the next spin.
                if (this.BaseUI.Slot.CheckIsBonusOver (null)) {
                    mShowStep = 6;
                } else {
                    this.BaseUI.Slot.GetNum.NumJumper (mOneceTotal, 0, 0.8f);
                    //We add coin immediately
                    int nNow = this.BaseUI.Slot.PlayerCoin.Value;
                    int nEnd = this.BaseUI.Slot.PlayerHaveChip;
                    this.BaseUI.Slot.PlayerCoin.NumJumper (nNow, nEnd, 0.8f);

                    mKegTime = 1.0f - 0.05f;
                    mShowStep = 255;
                }
            } else if (mShowStep == 6) {
                this.BaseUI.Slot.BonusMoneyTitle.gameObject.SetActive (true);
                this.BaseUI.Slot.BonusMoney.gameObject.SetActive (true);

                this.BaseUI.Slot.BonusMoney.Value = 0; //整段獎金增加效果
                // The whole bonus total rolls from 0 over 2.3 s, with a 2.5 s coin effect. Step 7
                // waits the same 2.5 s before settling the figure.
                this.BaseUI.Slot.BonusMoney.NumJumper (0, mBonusTotal, 2.3f);

                this.BaseUI.Slot.DoEffect ("Effect_Coin", 1.5f + 1f);
                mKegTime = 2.5f;
                mShowStep = 7;
            } else if (mShowStep == 7) {
                if (mKegTime < 0) {
                    this.BaseUI.Slot.BonusMoney.StopNumJumper ();
                    this.BaseUI.Slot.BonusMoney.Value = mBonusTotal; //整體獎金揭曉

                    this.BaseUI.Slot.GetNum.NumJumper (mOneceTotal, 0, 0.8f);
                    this.BaseUI.Slot.mAud_GetCoin.PlayOneShot (); //聽到投幣聲

                    int nNow = this.BaseUI.Slot.PlayerCoin.Value;
                    int nEnd = this.BaseUI.Slot.PlayerHaveChip;
                    this.BaseUI.Slot.PlayerCoin.NumJumper (nNow, nEnd, 0.8f); //所有錢都揭曉

                    mKegTime = 1.0f - 0.05f;
                    mShowStep = 255;
                }
            } else if (mShowStep == 255) {
                if (mKegTime < 0) {
                    ReNewRound ();
                }
            }
        }

    }
    /// <summary>
    /// Sets the remaining count, then blinks it off and on twice at 0.2 s intervals, about 0.8 s in
    /// all, before releasing the flag and moving the payout to step 5.
    /// </summary>
    private IEnumerator SetSSTimes() {
        mTimes.Value = this.BaseUI.Slot.GameCount;
        yield return new WaitForSeconds (0.2f);
        mTimes.gameObject.SetActive (false);
        yield return new WaitForSeconds (0.2f);
        mTimes.gameObject.SetActive (true);
        yield return new WaitForSeconds (0.2f);
        mTimes.gameObject.SetActive (false);
        yield return new WaitForSeconds (0.2f);
        mTimes.gameObject.SetActive (true);
        mSSTimesRunning = false;
        mShowStep = 5;
    }

    /// <summary>
    /// If the blink coroutine is cut short, for example because deactivating the GameObject stops
    /// its coroutines, clearing the flag lets step 4 start a new one instead of waiting on a
    /// coroutine that will never finish.
    /// </summary>
    private void OnDisable() {
        mSSTimesRunning = false;
    }

    /// <summary>
    /// Returns both state machines to idle and restores the wheel display for the next spin. The
    /// running total is zeroed only when the bonus is over, so it carries across spins within one
    /// bonus. mNowPrizeIndex is kept, so the next spin starts from the last landing slot.
    /// </summary>
    public void ReNewRound() {
        mShowStep = 0;

        if (mTimes.gameObject.activeSelf == false) {
            mTimes.gameObject.SetActive (true);
        }
        mTimes.Value = this.BaseUI.Slot.GameCount;
        if (this.BaseUI.Slot.CheckIsBonusOver (null)) {
            mTotalWin.StopNumJumper ();
            mTotalWin.Value = 0;
        }

        this.BaseUI.Slot.GetNum.StopNumJumper ();
        this.BaseUI.Slot.GetNum.Value = 0;
        this.BaseUI.Slot.PlayerCoin.StopNumJumper ();
        this.BaseUI.Slot.PlayerCoin.Value = this.BaseUI.Slot.PlayerHaveChip;

        mWheelBase.transform.localScale = Vector3.one;

        // Uses the same drawn values as SetGoalPrize, so exactly the pictures and tassels it
        // turned on are switched off.
        for (int j = 0; j < 4; j++) { //we have 4 wheels
            byte LookNum = this.BaseUI.Slot.PrizeResult.Lottery[j];
            if (LookNum > 0 && LookNum <= 10) { //合法獎勵的話
                if (mPrizePic[j][LookNum - 1].gameObject.activeSelf) {
                    mPrizePic[j][LookNum - 1].gameObject.SetActive (false);
                }
                if (mTasselMat[j].activeSelf) {
                    mTasselMat[j].SetActive (false);
                }
            }
        }

        mPrizeBase.transform.localScale = Vector3.zero;
        if (this.BaseUI.Slot.BonusMoneyTitle.gameObject.activeSelf) {
            this.BaseUI.Slot.BonusMoneyTitle.gameObject.SetActive (false);
        }
        if (this.BaseUI.Slot.BonusMoney.gameObject.activeSelf) {
            this.BaseUI.Slot.BonusMoney.gameObject.SetActive (false);
        }

        mDesPrizeIndex = 0;
        mRunStep = 0; //重新開始
        mKegTime = 0;
        mCHGTime = 0;

        mPreStopNum = 0;
        mPreStopR1 = 0;
        mPreStopR2 = 0;
        mPreStopIndex = 0;
        mSlowRate1 = 0;
        mSlowRate2 = 0;

        mOneceTotal = 0;
    }

    /// <summary>
    /// Puts all four sub-wheels in stage 1 and starts the ring speeding up. Step 3 later waits for
    /// those wheels to return to stage 0.
    /// </summary>
    public void SetGameStart() {
        for (int i = 0; i < 4; i++) {
            mSlotWheel[i].WheelStage = 1;
        }//Make the wheel start running
        mRunStep = 1; //開始加速
    }

    /// <summary>
    /// True only when every sub-wheel is at stage 0.
    /// </summary>
    public bool GetWheelEnd() {
        for (int i = 0; i < 4; i++) {
            if (mSlotWheel[i].WheelStage != 0) {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// True when the ring is idle (mRunStep 0), including after a landing has been fully processed.
    /// </summary>
    public bool GetGameStage() {
        if (mRunStep == 0) {
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// Resets the ring to slot 0 lit and runs ReNewRound before carrying over the normal game's
    /// round total. That order matters: ReNewRound may zero the total-win display, and the carried
    /// value must be set after it.
    /// </summary>
    public void FirstInSet() {
        for (byte i = 0; i < OHulaBonus.PrizeNUM; i++) {
            mPrizeFrame[i].transform.localScale = Vector3.one;
            mPrizeBG[i].color = Color.black;
        }
        mPrizeBG[0].color = Color.red;
        mNowPrizeIndex = 0;

        ReNewRound();

        mTotalWin.Value = this.BaseUI.Slot.mSlotNormal.RoundTotal;
        mBonusTotal = this.BaseUI.Slot.mSlotNormal.RoundTotal;
        mBetNum.Value = this.BaseUI.Slot.BetNum;
        mTimes.Value = this.BaseUI.Slot.GameCount;

        //我收到bonus所以把一般獎項全部歸零
        this.BaseUI.Slot.mSlotNormal.RoundTotal = 0;
    }

    /// <summary>
    /// Zero scale hides the object. The wheel container is found through mUI rather than this
    /// transform, so it is scaled separately as well.
    /// </summary>
    public void SetObjHide(bool vHide) {
        if (vHide) {
            base.transform.localScale = Vector3.zero;
            mWheelBase.transform.localScale = Vector3.zero;
        } else {
            base.transform.localScale = Vector3.one;
            mWheelBase.transform.localScale = Vector3.one;
        }
    }

}
