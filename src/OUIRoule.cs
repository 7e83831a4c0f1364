/*
 * Runs an eight-slot prize roulette wheel. A drag on the board asks the server to spin for an
 * item, and SetPrizeIcon lays out the slot icons from the server's answer and finds the winning
 * slot. Update then turns the board through the eTurnStatus states until it rests on that slot,
 * and SendStop reports the result. The shared state is mWheelStart together with the timers
 * mKeepTime and mSpeedTime, which different states reuse. ShowGetPrizePic and SettingInit display
 * the prize and return the wheel to idle so StartRoule can run again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LanmeLor;
using LanmeLor.Memory;

public class OUIRoule : MonoBehaviour
{
	/// <summary>
	/// Each row is one slot's band of board z-angles in degrees: 35° wide with a 10° gap, one per
	/// 45° sector. The row index matches the slot order filled by SetPrizeIcon and stored in
	/// mPrizeIndex.
	/// </summary>
	public float[][] PrizeRange = {	new float[] { 5f, 40f },
									new float[] { 50f, 85f },
									new float[] { 95f, 130f },
									new float[] { 140f, 175f },
									new float[] { 185f, 220f },
									new float[] { 230f, 265f },
									new float[] { 275f, 310f },
									new float[] { 320f, 355f }};

	/// <summary>
	/// Update treats every value from End upward as "do not rotate", so a new state that should
	/// spin must be numbered below End.
	/// </summary>
	public enum eTurnStatus : int
	{
		None = 0,
		TurnRun = 1,
		ReadyDown = 2,
		GoStop = 3,
		GoBack = 4,
		End = 5,
		ShowGet = 6,
		SendAgain = 7
	};

	private TUI_Roule mUI = null;
	public TUI_Roule BaseUI
	{
		get { return mUI; }
	}

	private GameObject mBaseBoard = null;
	private UISprite mArrow = null;
	private Animation mPrizeEffect = null;
	private UILabel mEffectName = null;
	private UISprite mGetPrizePic = null;
	private UISprite[] mPrizeIcon = null;
	private UILabel[] mIconName = null;
	private Animation mFingerSider = null;
	private GameObject mFireEffect = null;
	/// <summary>
	/// Sizes the icon arrays and caps how many slots are filled; PrizeRange and the wrap to 7 or 0
	/// in CheckWheelLoc assume eight.
	/// </summary>
	private int mMaxNumber = 8;
	/// <summary>
	/// Slot of the won gift, -1 until SetPrizeIcon finds a match; SetDown will not begin slowing
	/// while this is outside 0..7.
	/// </summary>
	private int mPrizeIndex = -1;
	private ushort mUseItemID = 0;
	private ushort mGiftItemID = 0;
	private Int32 mGiftQuantity = 0;
	private List<string> mPrizeName = null;
	private bool mIsGetServerInfo = false;
	public bool IsGetServerInfo
	{
		get { return mIsGetServerInfo; }
		set { mIsGetServerInfo = value; }
	}
	private bool mIsGetPrize = false;
	public bool IsGetPrize
	{
		get { return mIsGetPrize; }
		set { mIsGetPrize = value; }
	}
	private bool mIsNewStart = false;
	public ushort UseItemID
	{
		get { return mUseItemID; }
	}
	public ushort GiftItemID
	{
		get { return mGiftItemID; }
	}
	public Int32 GiftQuantity
	{
		get { return mGiftQuantity; }
	}
	public List<string> PrizeName
	{
		get { return mPrizeName; }
	}
	public GameObject BaseBoard
	{
		get { return mBaseBoard; }
	}

	eTurnStatus mWheelStart = eTurnStatus.None;
	/// <summary>
	/// Counts down in TurnRun and ReadyDown, and counts up as elapsed time in ShowGet.
	/// </summary>
	public float mKeepTime = 2.0f;
	/// <summary>
	/// The wheel's speed scales with the natural log of this value, so 1 would mean standing still.
	/// </summary>
	public double mSpeedTime = 2.0f;
	/// <summary>
	/// Amount trimmed from the slot's upper bound in stop pattern 1.
	/// </summary>
	float mPrizeRange = 0.0f;
	/// <summary>
	/// Stop pattern 0..4 chosen in SetDown; CheckWheelLoc and SendStop branch on it.
	/// </summary>
	int mPercent = 0;
	public float mRandomTime = 0.0f;
	
	public int Percent
	{
		get { return mPercent; }
	}
	
	float mMoveTotal = 0.0f;

	// Use this for initialization
	void Awake()
	{
		// Caches the UI pieces once; mUI must be fetched first because every other lookup goes
		// through it.
		mUI = (TUI_Roule)GameInfo.UIMgr.GetUI(eUI.Roule);

		mPrizeIcon = new UISprite[mMaxNumber];
		mIconName = new UILabel[mMaxNumber];

		mBaseBoard = mUI.FindChild("Panel_Roule/BaseBoard");
		// Dragging over the board is the player's way to call StartRoule.
		UIEventListener.Get(mBaseBoard).onDragOver = OnStartGO;

		mArrow = mUI.FindChild("Panel_Roule/Arrow").GetComponent<UISprite>();

		mPrizeEffect = mUI.FindChild("Panel_Roule/PrizeJump").GetComponent<Animation>();
		mPrizeEffect.wrapMode = WrapMode.Once;
		mPrizeEffect.gameObject.SetActive(false);
		mGetPrizePic = mUI.FindChild("Panel_Roule/PrizeJump/01/Prize01").GetComponent<UISprite>();
		mEffectName = mUI.FindChild("Panel_Roule/PrizeJump/01/Prize01/PrizeName").GetComponent<UILabel>();
		mEffectName.text = "";

        mFireEffect = mUI.FindChild("Panel_Roule/FireEffect");
		mFireEffect.SetActive(false);

		for (int i = 0; i < mMaxNumber; ++i)
		{
			// Child names run Prize01..Prize08; icons stay hidden until SetPrizeIcon fills them.
			mPrizeIcon[i] = mUI.FindChild("Panel_Roule/BaseBoard/Prize/Prize" + (i + 1).ToString("00")).GetComponent<UISprite>();
			mPrizeIcon[i].enabled = false;
			mIconName[i] = mUI.FindChild("Panel_Roule/BaseBoard/Prize/Prize" + (i + 1).ToString("00") + "/PrizeName").GetComponent<UILabel>();
			mIconName[i].text = "";
		}

		mFingerSider = mUI.FindChild("Panel_Roule/Finger").GetComponent<Animation>();
		mFingerSider.wrapMode = WrapMode.Loop;
	}

	void Start () 
	{
	}

	/// <summary>
	/// Per-frame state machine: rotate, then check timers or angle to advance the state.
	/// </summary>
	void Update()
	{
		if (mWheelStart == eTurnStatus.None)
			return;

		if (mWheelStart == eTurnStatus.ShowGet)
		{
			mKeepTime += Time.deltaTime;
			// The prize pop-up stays for two seconds before the wheel resets.
			if (mKeepTime >= 2.0f)
			{
				SettingInit();
			}
			return;
		}
		else if (mWheelStart >= eTurnStatus.End)
			return;

		// Base speed is 450°/s times ln(mSpeedTime): at 2 that is about 312°/s, at the 1.02 floor
		// about 8.9°/s, and at the 1.01 floor about 4.5°/s.
		float mMove = 360f * (Time.deltaTime / 0.8f);
		Quaternion mRotation = mBaseBoard.transform.localRotation;
		// The floors keep the log positive, so the decelerating wheel keeps creeping until it
		// reaches its target band instead of stalling.
		if (mWheelStart == eTurnStatus.GoBack)
		{
			if (mSpeedTime < 1.01)
				mSpeedTime = 1.01;
		}
		else
		{
			if (mSpeedTime < 1.02)
				mSpeedTime = 1.02;
		}

		float mLogValue = (float)(Math.Log(mSpeedTime));
		mMove *= mLogValue;

		// GoBack turns the board the other way, raising z instead of lowering it.
		if (mWheelStart == eTurnStatus.GoBack)
			mRotation.eulerAngles = new Vector3(0, 0, mRotation.eulerAngles.z + mMove);
		else
			mRotation.eulerAngles = new Vector3(0, 0, mRotation.eulerAngles.z - mMove);
		mBaseBoard.transform.localRotation = mRotation;

		// The spin holds full speed until both a short random minimum time has passed and the
		// server's prize data has arrived.
		if (mWheelStart == eTurnStatus.TurnRun)
		{
			mKeepTime -= Time.deltaTime;
			if (mIsGetServerInfo && mKeepTime < 0)
			{
				SetDown();
			}
		}
		else if (mWheelStart == eTurnStatus.ReadyDown)
		{
			mKeepTime -= Time.deltaTime;
			if (mKeepTime < 0)
			{
				// Tests the angle 185° (192° for patterns 0 and 1) behind the real one. Since z
				// falls while spinning, GoStop starts about half a turn before the target, leaving
				// room to decelerate.
				float Value = mRotation.eulerAngles.z - 185;
				if (mPercent == 0 || mPercent == 1)
					Value = mRotation.eulerAngles.z - 192;
				if (Value > 360)
					Value -= 360;
				if (Value < 0)
					Value = 360 + Value;

				if (CheckWheelLoc(Value) == true)
				{
					mWheelStart = eTurnStatus.GoStop;
				}
			}
		}
		else if (mWheelStart == eTurnStatus.GoStop || mWheelStart == eTurnStatus.GoBack)
		{
			// mSpeedTime only falls in these states, so it drops from 2 to the floor in about one
			// second.
			mRandomTime += Time.deltaTime;
			mSpeedTime -= Time.deltaTime;

			if (mSpeedTime < 1.5 && mFireEffect.activeSelf)
				mFireEffect.SetActive(false);

			// Here the real angle is tested; reaching the pattern's band ends, reverses or re-aims
			// the spin via SendStop.
			if (CheckWheelLoc(mRotation.eulerAngles.z) == true)
			{
				SendStop();
			}
		}
	}

	/// <summary>
	/// Stores the used and won items, builds the slot layout from the Data_TrunSlot rows whose
	/// OBJID matches the used item, and locates the won gift's slot.
	/// </summary>
	public void SetPrizeIcon(ushort vObjID, ushort vGiftID, Int32 vQuantity, bool vNew)
	{
		mUseItemID = vObjID;
		mGiftItemID = vGiftID;
		mGiftQuantity = vQuantity;

		if (mPrizeName != null)
		{
			mPrizeName.Clear();
			mPrizeName = null;
		}
		mPrizeName = new List<string>();

		// Gift IDs 41002 and 41004 are shown as a quantity label rather than a sprite named after
		// the ID.
		if (vGiftID == 41002 || mGiftItemID == 41004)
		{
			mEffectName.text = vQuantity.ToString() + "\n" + Const_Common.GetDataString(45023);
		}
		else
		{
			mGetPrizePic.spriteName = vGiftID.ToString();
			mEffectName.text = "";
		}

		int mMaxData = GameInfo.DataMgr.Data_TrunSlot.Count;
		int mIndex = 0;
		for (int i = 0; i < mMaxData; ++i)
		{
			rTrunSlot mData = GameInfo.DataMgr.Data_TrunSlot.GetDataByIndex(i);

			if (mUseItemID == mData.OBJID)
			{
				if (mData.GIFTID == 41002 || mData.GIFTID == 41004)
				{
					// These names act as match keys: the quantity with a prefix and suffix, so
					// equal quantities compare equal below.
					mPrizeName.Add("S" + mData.Quantity.ToString() + GameInfo.RoleMgr.LanguageString);

					if (mIndex < mMaxNumber)
					{
						mIconName[mIndex].text = mData.Quantity.ToString() + "\n" + Const_Common.GetDataString(45023);
					}
				}
				else
				{
					mPrizeName.Add(mData.GIFTID.ToString());

					if (mIndex < mMaxNumber)
					{
						mPrizeIcon[mIndex].spriteName = mData.GIFTID.ToString();
					}
				}

				// Only the first eight matching rows get icons and can become mPrizeIndex; if
				// several rows match the won gift, the last one wins.
				if (mIndex < mMaxNumber)
				{
					mPrizeIcon[mIndex].enabled = true;

					if (mGiftItemID == 41002 || mGiftItemID == 41004)
					{
						string mPrizeValue = "S" + mGiftQuantity.ToString() + GameInfo.RoleMgr.LanguageString;
						if (mPrizeName[mIndex] == mPrizeValue)
						{
							mPrizeIndex = mIndex;
						}
					}
					else
					{
						if (mPrizeName[mIndex] == mGiftItemID.ToString())
						{
							mPrizeIndex = mIndex;
						}
					}
					++mIndex;
				}
			}
		}

		// With vNew true the spin is left for StartRoule to begin on the next drag.
		mIsGetServerInfo = true;
		mIsGetPrize = false;
		mIsNewStart = vNew;
		if (vNew == false)
		{
			SetStartGO();
		}
	}

	public void SetStartGO()
	{
		mWheelStart = eTurnStatus.TurnRun;
		mSpeedTime = 2.0f;
		// The full-speed phase lasts at least 0.2–0.4 s before SetDown can be called.
		mKeepTime = UnityEngine.Random.Range(0.2f, 0.4f);
		mFingerSider.gameObject.SetActive(false);
		mFireEffect.SetActive(true);
	}

	public void SetDown()
	{
		if (mPrizeIndex >= 0 && mPrizeIndex < mMaxNumber)
		{
			mWheelStart = eTurnStatus.ReadyDown;
			mKeepTime = UnityEngine.Random.Range(0.3f, 0.6f);
			mRandomTime = 0;
			// The int overload of Random.Range gives 10..24, and 0..99 modulo 5 gives each pattern
			// 0..4 twenty times.
			mPrizeRange = UnityEngine.Random.Range(10, 25);
			int vValue = UnityEngine.Random.Range(0, 100);
			mPercent = vValue % 5;
		}
	}

	/// <summary>
	/// Pattern 2 stops one slot early, then reverses into the prize slot as pattern 0. Pattern 4
	/// passes the prize, reverses into the next slot, then turns forward into the prize slot. Any
	/// other pattern ends the spin.
	/// </summary>
	public void SendStop()
	{
		if (mPercent == 2)
		{
			mPercent = 0;
			mWheelStart = eTurnStatus.GoBack;
		}
		else if (mPercent == 4)
		{
			if (mWheelStart == eTurnStatus.GoStop)
			{
				mWheelStart = eTurnStatus.GoBack;
			}
			else if (mWheelStart == eTurnStatus.GoBack)
			{
				mPercent = 0;
				mWheelStart = eTurnStatus.GoStop;
			}
		}
		else
		{
			mWheelStart = eTurnStatus.End;

			ByteArrayBuffer BufferWriter = new ByteArrayBuffer();
			// The result request carries an empty payload.
			GameInfo.NetMgr.SendMessage((byte)eChatChannel.Server, (byte)eQueryCode.ROULETTE_RESULT, BufferWriter);
		}
		
		if (mFireEffect.activeSelf)
		{
			mFireEffect.SetActive(false);
		}
	}

	public void ShowGetPrizePic(byte vResult = 0)
	{
		mWheelStart = eTurnStatus.ShowGet;
		// Restarts mKeepTime as the elapsed counter for the two-second display in Update.
		mKeepTime = 0;
		mPrizeEffect.gameObject.SetActive(true);

		if (vResult == 1)
		{
			string mMessage = Const_Common.GetDataString(45751);
			GameInfo.BubbleMsgMgr.AddMsg(mMessage, "[FFFF00]", 1.5f);
		}
	}

	/// <summary>
	/// Returns to idle; mIsGetPrize true makes the next StartRoule request a new spin, and the
	/// finger hint shows only while the used item is still held.
	/// </summary>
	public void SettingInit()
	{
		mWheelStart = eTurnStatus.None;
		mPrizeEffect.gameObject.SetActive(false);
		mIsGetServerInfo = false;

		mIsGetPrize = true;
		if (GameInfo.RoleMgr.Find_Obj(mUseItemID) >= 0)
		{
			mFingerSider.gameObject.SetActive(true);
		}
	}

	void OnStartGO(GameObject go)
	{
		StartRoule();
	}

	/// <summary>
	/// Does nothing unless idle. It starts immediately if prize data for a new start is already
	/// waiting, refuses if the item is not owned, and otherwise requests a spin.
	/// </summary>
	public void StartRoule()
	{
		if (mWheelStart != eTurnStatus.None)
			return;

		if (mIsNewStart && mIsGetServerInfo)
		{
			SetStartGO();
			return;
		}

		if (GameInfo.RoleMgr.Find_Obj(mUseItemID) < 0)
		{
			string mMessage = Const_Common.GetDataString(45752);
			GameInfo.BubbleMsgMgr.AddMsg(mMessage, "[FFFF00]", 1f);
			return;
		}

		if (mIsGetServerInfo == false || mIsGetPrize == true)
		{
			ByteArrayBuffer BufferWriter = new ByteArrayBuffer();
			BufferWriter.WriteUShort(mUseItemID);
			GameInfo.NetMgr.SendMessage((byte) eChatChannel.Server, (byte) eQueryCode.ROULETTE_START, BufferWriter);
			// SendAgain keeps Update still and blocks further starts until the server's reply
			// moves the state on.
			mWheelStart = eTurnStatus.SendAgain;
		}
	}

	/// <summary>
	/// Tells whether vLocZ lies in the current pattern's band; for example, with slot 2 (95–130),
	/// pattern 1 and mPrizeRange 15 accept 95 &lt; z &lt; 115.
	/// </summary>
	public bool CheckWheelLoc(float vLocZ)
	{
		if (mWheelStart == eTurnStatus.ReadyDown)
		{
			if (mPercent == 0)
			{
				if (PrizeRange[mPrizeIndex][0] < vLocZ && PrizeRange[mPrizeIndex][1] > vLocZ)
				{
					return true;
				}
			}
			else if (mPercent == 1)
			{
				if (PrizeRange[mPrizeIndex][0] < vLocZ && PrizeRange[mPrizeIndex][1] - mPrizeRange > vLocZ)
				{
					return true;
				}
			}
			else if (mPercent == 2)
			{
				// The slot before 0 wraps to 7, so pattern 2 aims at the neighbour whose lower
				// angles the falling z reaches after passing the prize.
				int mNext = mPrizeIndex - 1;
				if (mPrizeIndex == 0)
					mNext = 7;

				if ((PrizeRange[mNext][1] + 5) > vLocZ && PrizeRange[mNext][0] < vLocZ)
				{
					return true;
				}
			}
			else if (mPercent == 3)
			{
				// For slot 2 this band is 90–100 here and 90–95 in GoStop: a narrow strip at the
				// slot's lower edge, partly in the gap.
				if ((PrizeRange[mPrizeIndex][0] - 5) < vLocZ && (PrizeRange[mPrizeIndex][1] - 30) > vLocZ)
				{
					return true;
				}
			}
			else if (mPercent == 4)
			{
				if (PrizeRange[mPrizeIndex][1] > vLocZ && PrizeRange[mPrizeIndex][0] < vLocZ)
				{
					return true;
				}
			}
		}
		else if (mWheelStart == eTurnStatus.GoStop || mWheelStart == eTurnStatus.GoBack)
		{
			if (mPercent == 0)
			{
				if (PrizeRange[mPrizeIndex][0] < vLocZ && PrizeRange[mPrizeIndex][1] > vLocZ)
				{
					return true;
				}
			}
			else if (mPercent == 1)
			{
				if (PrizeRange[mPrizeIndex][0] < vLocZ && PrizeRange[mPrizeIndex][1] - mPrizeRange > vLocZ)
				{
					return true;
				}
			}
			else if (mPercent == 2)
			{
				int mNext = mPrizeIndex - 1;
				if (mPrizeIndex == 0)
					mNext = 7;

				if (PrizeRange[mNext][0] < vLocZ && PrizeRange[mNext][1] > vLocZ)
				{
					return true;
				}
			}
			else if (mPercent == 3)
			{
				if ((PrizeRange[mPrizeIndex][0] - 5) < vLocZ && (PrizeRange[mPrizeIndex][1] - 35) > vLocZ)
				{
					return true;
				}
			}
			else if (mPercent == 4)
			{
				if (mWheelStart == eTurnStatus.GoStop)
				{
					if (PrizeRange[mPrizeIndex][1] > vLocZ && PrizeRange[mPrizeIndex][0] < vLocZ)
					{
						return true;
					}
				}
				else if (mWheelStart == eTurnStatus.GoBack)
				{
					// While reversing, pattern 4 overshoots into the following slot, with 7
					// wrapping to 0, before SendStop turns it forward again.
					int mNext = mPrizeIndex + 1;
					if (mPrizeIndex == 7)
						mNext = 0;
					if (PrizeRange[mNext][0] < vLocZ && PrizeRange[mNext][1] > vLocZ)
					{
						return true;
					}
				}
			}
		}

		return false;
	}
}
