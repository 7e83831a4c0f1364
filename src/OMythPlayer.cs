/*
 * Drives one seat of a multiplayer slot scene. The local player's seat shows coin, total, score
 * and bet counters, while other seats show a name, head picture and total, and animate a particle
 * ball toward a per-seat target. InitSet must run first, because it adds the counter components
 * and finds the child objects that the other methods use. AttackBoss stores the hit values and,
 * for other seats, starts a state machine that Update advances each frame once the slot is
 * initialized. The ball's landing triggers JumpNumGO and SetBomb, and after a short wait
 * JumpNumStop commits the new total and ReSetAll idles the machine.
 */
using UnityEngine;
using static Const_Myth;

public class OMythPlayer : MonoBehaviour
{
	private PrizeState mState;

	/// <summary>
	/// Serves as an angle in degrees while the ball flies (0 up to 90 and back) and as a countdown
	/// in seconds in EP_HideBall.
	/// </summary>
	private float mKegTime;

	/// <summary>
	/// Flight phase: 1 rising half of the arc, 2 falling half, 3 landed, 0 idle.
	/// </summary>
	private byte mBallFlag;

	private Vector3 mFlyLoc = Vector3.zero;

	/// <summary>
	/// Point moving in a straight line toward mFlyLoc; the arc offset is added on top of it.
	/// </summary>
	private Vector3 mMidLoc = Vector3.zero;

	/// <summary>
	/// Arc height; its sign chooses whether the arc bulges up or down.
	/// </summary>
	private float mJumpY;

	protected TUI_Base mUI;

	private OUISymbol mPlayerIcon;

	private ParticleSystem mLightBall;

	private string mNickName = "";

	private int mHaveCoin;

	private int mATKValue;

	private int mOriBossHP;

	/// <summary>
	/// When positive, JumpNumStop uses it as the final total instead of total plus attack, then
	/// clears it.
	/// </summary>
	private int mTempTotal;

	private byte mSeat;

	private byte mIndex;

	private bool bIsSelf;

	private int mPlayerID;

	private UILabel mlbNickName;

	private int mTotalValue;

	private int mScoreValue;

	private int mBetNOValue;

	private OUINum2 mMoneyCoin;

	private OUINum mPointTotal;

	private OUINum mGetScore;

	private OUINum mBetNum;

	private UISprite mLeaderIcon;

	private UILabel mRankNum;

	public OUISymbol PlayerIcon => mPlayerIcon;

	public ParticleSystem LightBall => mLightBall;

	public byte Seat => mSeat;

	public bool IsSelf => bIsSelf;

	public int PlayerID => mPlayerID;

	public string NickName => mNickName;

	public int TotalValue
	{
		get
		{
			return mTotalValue;
		}
		set
		{
			SetPointTotal(value);
		}
	}

	public int ScoreValue
	{
		get
		{
			return mScoreValue;
		}
		set
		{
			SetScore(value);
		}
	}

	public int BetNOValue
	{
		get
		{
			return mBetNOValue;
		}
		set
		{
			SetBetNum(value);
		}
	}

	public int HaveCoin
	{
		get
		{
			return mHaveCoin;
		}
		set
		{
			SetHaveCoin(value);
		}
	}

	public TUI_MythSlot BaseUI => (TUI_MythSlot)mUI;

	private void Awake()
	{
		mUI = GameInfo.UIMgr.GetUI(eUI.MythSlot);
	}

	private void Start()
	{
	}

	public void InitSet(byte vSeat, bool vIsSelf, int vPlayerID)
	{
		mSeat = vSeat;
		// The components are added rather than looked up, so each call to InitSet adds another
		// set.
		mPlayerIcon = base.transform.Find("Icon").gameObject.AddComponent<OUISymbol>();
		mPlayerIcon.UI = BaseUI;
		mPlayerIcon.GameType = 117;
		mPlayerIcon.Reset();
		bIsSelf = vIsSelf;
		mNickName = "";
		if (vIsSelf)
		{
			mPlayerID = vPlayerID;
			mPlayerIcon.LoadHeadPic(mPlayerID);
			mPlayerIcon.OnUIClick(Button_Info);
			mMoneyCoin = base.transform.Find("Coin").gameObject.AddComponent<OUINum2>();
			mMoneyCoin.Init("N2_", eNumKind.HIDE, 0, 0, eNumAligh.Center);
			mTotalValue = 0;
			mPointTotal = base.transform.Find("Total").gameObject.AddComponent<OUINum>();
			mPointTotal.Init("N2_", eNumKind.HIDE, 0, mTotalValue);
			mScoreValue = 0;
			mGetScore = base.transform.Find("Score").gameObject.AddComponent<OUINum>();
			mGetScore.Init("N2_", eNumKind.HIDE, 0, mScoreValue);
			mBetNOValue = 0;
			mBetNum = base.transform.Find("Bet").gameObject.AddComponent<OUINum>();
			mBetNum.Init("N2_", eNumKind.HIDE, 0, mBetNOValue);
			mLeaderIcon = base.transform.Find("Ranking").GetComponent<UISprite>();
			mLeaderIcon.enabled = false;
			mRankNum = base.transform.Find("Ranking/Num").GetComponent<UILabel>();
			mRankNum.text = "";
			mIndex = 0;
		}
		else
		{
			mPlayerIcon.OnUIClick(Button_Info2, 0);
			mPlayerIcon.gameObject.SetActive(false);
			mlbNickName = base.transform.Find("Name").GetComponent<UILabel>();
			mlbNickName.text = "";
			mTotalValue = 0;
			mPointTotal = base.transform.Find("N").gameObject.AddComponent<OUINum>();
			mPointTotal.Init("N_", eNumKind.HIDE, 0, mTotalValue);
			mPointTotal.gameObject.SetActive(false);
			// Example: vPlayerID 3 selects ".../ATKBossOther/03/P01" and sets mIndex to 2 for the
			// Other_FlyToBoss lookup.
			string key = "Panel_MythSlot/EffectContainer/ATKBossOther/" + vPlayerID.ToString("00") + "/P01";
			mLightBall = mUI.FindChild(key).GetComponent<ParticleSystem>();
			mIndex = (byte)(vPlayerID - 1);
			mLeaderIcon = base.transform.Find("Ranking").GetComponent<UISprite>();
			mLeaderIcon.enabled = false;
			mRankNum = base.transform.Find("Ranking/Num").GetComponent<UILabel>();
			mRankNum.text = "";
		}
	}

	private void Update()
	{
		// Effects are held back until the slot reports that it has finished initializing.
		if (BaseUI != null && !(BaseUI.Slot == null) && BaseUI.Slot.IsInitFinish)
		{
			TickEffect(Time.deltaTime);
		}
	}

	private void TickEffect(float deltaTime)
	{
		if (mState == PrizeState.EP_None)
		{
			return;
		}
		// Only EP_HideBall uses this as a countdown; the other states reset mKegTime or reuse it
		// as an angle.
		mKegTime -= deltaTime;
		switch (mState)
		{
		// EP_FireLight and EP_ShowBall each last one frame: first show the ball at the origin,
		// then pick its target.
		case PrizeState.EP_FireLight:
			mKegTime = 0f;
			mLightBall.transform.localPosition = Vector3.zero;
			mLightBall.gameObject.SetActive(value: true);
			mState = PrizeState.EP_ShowBall;
			break;
		case PrizeState.EP_ShowBall:
		{
			mKegTime = 0f;
			mState = PrizeState.EP_FlyBall;
			mBallFlag = 1;
			// The target is jittered by up to 30 units on x and y around this seat's table entry.
			float x = Const_Myth.Other_FlyToBoss[mIndex].x + Random.Range(-30f, 30f);
			float y = Const_Myth.Other_FlyToBoss[mIndex].y + Random.Range(-30f, 30f);
			float z = Const_Myth.Other_FlyToBoss[mIndex].z;
			mFlyLoc = new Vector3(x, y, z);
			mMidLoc = Vector3.zero;
			mJumpY = Random.Range(60f, 80f);
			// The parity of the truncated x chooses the arc side. Example: x = 212.7 truncates to
			// 212, which is even, so mJumpY becomes negative.
			if ((int)x % 2 == 0)
			{
				mJumpY = 0f - mJumpY;
			}
			break;
		}
		case PrizeState.EP_FlyBall:
		{
			Vector3 localPosition = Vector3.zero;
			localPosition = mLightBall.transform.localPosition;
			if (mBallFlag == 1)
			{
				// At 450 degrees per second the angle climbs from 0 to 90 in 0.2 s, then falls
				// back in another 0.2 s.
				mKegTime += 450f * deltaTime;
				if (mKegTime >= 90f)
				{
					mKegTime = 90f;
					mBallFlag = 2;
				}
				double num = (double)mKegTime * System.Math.PI / 180.0;
				float num2 = mJumpY * (float)System.Math.Sin(num);
				// Each frame mMidLoc advances by half of mFlyLoc per 0.2 s. Over both phases it
				// reaches about mFlyLoc; for example, mFlyLoc.x = 300 moves 750 units per second.
				// The sine term peaks at mJumpY when the angle is 90.
				float num3 = mMidLoc.y + mFlyLoc.y / 2f / 0.2f * deltaTime;
				float num4 = mMidLoc.x + mFlyLoc.x / 2f / 0.2f * deltaTime;
				mMidLoc = new Vector3(num4, num3, 0f);
				localPosition = mMidLoc + new Vector3(0f, num2, 0f);
			}
			else if (mBallFlag == 2)
			{
				mKegTime -= 450f * deltaTime;
				if (mKegTime <= 0f)
				{
					mBallFlag = 3;
				}
				double num5 = (double)mKegTime * System.Math.PI / 180.0;
				float num6 = mJumpY * (float)System.Math.Sin(num5);
				float num7 = mMidLoc.y + mFlyLoc.y / 2f / 0.2f * deltaTime;
				float num8 = mMidLoc.x + mFlyLoc.x / 2f / 0.2f * deltaTime;
				mMidLoc = new Vector3(num8, num7, 0f);
				localPosition = mMidLoc + new Vector3(0f, num6, 0f);
			}
			mLightBall.transform.localPosition = localPosition;
			// On landing, snap to mFlyLoc to remove drift from frame timing, then animate the
			// total and report the hit.
			if (mBallFlag == 3)
			{
				mLightBall.transform.localPosition = mFlyLoc;
				JumpNumGO();
				SetBomb();
				// Keeps the seat in EP_HideBall for 0.4 s before the total is committed.
				mKegTime = 0.4f;
				mBallFlag = 0;
				mState = PrizeState.EP_HideBall;
			}
			break;
		}
		case PrizeState.EP_HideBall:
			if (mKegTime <= 0f)
			{
				JumpNumStop();
				ReSetAll();
			}
			break;
		}
	}

	/// <summary>
	/// The self seat only refreshes its name and bet. Other seats also get a total, a head picture,
	/// and a click handler carrying the player ID.
	/// </summary>
	public void SetNewPlayer(string vName, int vPlayerID, int vScore)
	{
		if (bIsSelf)
		{
			mNickName = vName;
			mPlayerIcon.OnUIClick(Button_Info);
			BetNOValue = BaseUI.Slot.BetRate;
			return;
		}
		mNickName = vName;
		mlbNickName.text = vName;
		mTotalValue = vScore;
		mPointTotal.Init("N_", eNumKind.HIDE, 0, mTotalValue);
		mPointTotal.gameObject.SetActive(value: true);
		mPlayerID = vPlayerID;
		mPlayerIcon.gameObject.SetActive(value: true);
		mPlayerIcon.LoadHeadPic(mPlayerID);
		mPlayerIcon.OnUIClick(Button_Info2, mPlayerID);
	}

	/// <summary>
	/// mlbNickName is only found for other seats in InitSet, so this targets those seats.
	/// </summary>
	public void ClearPlayer()
	{
		mPlayerID = 0;
		mNickName = "";
		mlbNickName.text = "";
		mTotalValue = 0;
		mPointTotal.Init("N_", eNumKind.HIDE, 0, mTotalValue);
		mPointTotal.gameObject.SetActive(value: false);
		mPlayerIcon.Reset();
		mPlayerIcon.gameObject.SetActive(value: false);
	}

	public void AttackBoss(int vHP, int vATK, int vTot)
	{
		mOriBossHP = vHP;
		mATKValue = vATK;
		mTempTotal = vTot;
		// For the self seat the values are stored, but no flight starts here.
		if (!bIsSelf)
		{
			mState = PrizeState.EP_FireLight;
		}
	}

	public void SetBomb()
	{
		int originHP = mOriBossHP;
		// The first BossBomb argument is 1 for the self seat and 0 for other seats.
		if (bIsSelf)
		{
			BaseUI.Slot.BossBomb(1, originHP, mATKValue);
		}
		else
		{
			BaseUI.Slot.BossBomb(0, originHP, mATKValue);
		}
		if (!bIsSelf)
		{
			mLightBall.transform.localPosition = Vector3.zero;
			if (mLightBall.gameObject.activeSelf)
			{
				mLightBall.gameObject.SetActive(value: false);
			}
		}
	}

	/// <summary>
	/// vKind 0 counts the total up by mATKValue. Kind 1 counts the score up by PrizeRate. Kind 2
	/// counts the score down to zero and the coins to PlayerHaveChip. Durations are 0.28 s for
	/// other seats, 0.77 s for self, and 0.8 s for self with kind 2.
	/// </summary>
	public void JumpNumGO(byte vKind = 0)
	{
		float time = 0.28f;
		if (bIsSelf)
		{
			time = 0.77f;
			if (vKind == 2)
			{
				time = 0.8f;
			}
		}
		if (vKind == 0)
		{
			mPointTotal.NumJumper(mTotalValue, mTotalValue + mATKValue, time);
			return;
		}
		if (vKind == 1)
		{
			int res = mGetScore.Value;
			int inputValue = mGetScore.Value + BaseUI.Slot.PrizeRate;
			mGetScore.NumJumper(res, inputValue, time);
			return;
		}
		if (vKind == 2)
		{
			// The score counter starts from PrizeRate, not from its current value.
			mGetScore.NumJumper(BaseUI.Slot.PrizeRate, 0, time);
			mMoneyCoin.NumJumper(mHaveCoin, BaseUI.Slot.PlayerHaveChip, time);
			BaseUI.Slot.mAud_GetMoney.PlayOneShot();
		}
	}

	/// <summary>
	/// Stops the matching counter and writes the final value through the property, so the stored
	/// and displayed numbers agree.
	/// </summary>
	public void JumpNumStop(byte vKind = 0)
	{
		if (vKind == 0)
		{
			mPointTotal.StopNumJumper();
			TotalValue = mTotalValue + mATKValue;
			// Example: total 1000 and attack 50 give 1050, but an mTempTotal of 1200 overrides it
			// to 1200.
			if (mTempTotal > 0)
			{
				TotalValue = mTempTotal;
				mTempTotal = 0;
			}
			// Totals have changed, so the slot re-sorts the ranking.
			BaseUI.Slot.SortRanking(0);
		}
		else if (vKind == 1)
		{
			mGetScore.StopNumJumper();
			ScoreValue += BaseUI.Slot.PrizeRate;
		}
		else if (vKind == 2)
		{
			mGetScore.StopNumJumper();
			ScoreValue = 0;
			mMoneyCoin.StopNumJumper();
			HaveCoin = BaseUI.Slot.PlayerHaveChip;
			BaseUI.Slot.mAud_GetMoney.Stop();
		}
	}

	public void ReSetAll()
	{
		mState = PrizeState.EP_None;
		mKegTime = 0f;
		mBallFlag = 0;
	}

	public void RankingSet(int vRank)
	{
		// Only ranks 1 and 2 show the leader sprite; any other value hides it and clears the
		// label.
		if (vRank == 1)
		{
			mLeaderIcon.enabled = true;
			mLeaderIcon.spriteName = "L_7";
			mLeaderIcon.width = 46;
			mLeaderIcon.height = 38;
			mRankNum.text = "1";
		}
		else if (vRank == 2)
		{
			mLeaderIcon.enabled = true;
			mLeaderIcon.spriteName = "L_8";
			mLeaderIcon.width = 40;
			mLeaderIcon.height = 34;
			mRankNum.text = "2";
		}
		else
		{
			mLeaderIcon.enabled = false;
			mRankNum.text = "";
		}
	}

	private void Button_Info(object vObject)
	{
		if (bIsSelf && BaseUI != null)
		{
			BaseUI.Slot.Open_Info();
		}
	}

	protected void Button_Info2(object vObject)
	{
		// vObject is the ID given to OnUIClick; zero marks an empty seat, so no request is sent.
		int num = (int)vObject;
		if (num != 0)
		{
			GameInfo.CommunityMgr.Send_GetPlayerInfo(num);
		}
	}

	/// <summary>
	/// The null checks matter because mGetScore, mBetNum and mMoneyCoin are only created for the
	/// self seat.
	/// </summary>
	private void SetPointTotal(int vValue)
	{
		mTotalValue = vValue;
		if (mPointTotal != null)
		{
			mPointTotal.Value = vValue;
		}
	}

	private void SetScore(int vValue)
	{
		mScoreValue = vValue;
		if (mGetScore != null)
		{
			mGetScore.Value = vValue;
		}
	}

	private void SetBetNum(int vValue)
	{
		mBetNOValue = vValue;
		if (mBetNum != null)
		{
			mBetNum.Value = vValue;
		}
	}

	private void SetHaveCoin(int vValue)
	{
		mHaveCoin = vValue;
		if (mMoneyCoin != null)
		{
			mMoneyCoin.Value = mHaveCoin;
		}
	}
}
