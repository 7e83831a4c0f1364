/*
 * Drives the flower slot's nine-lamp LED strip and its blinking number display, once per frame
 * from Update. Other code supplies Slot and LEDStatus, which holds a lamp index, a play time and a
 * power flag. Each frame, the power flag may toggle loop mode, and the PlayTime countdown sets
 * IsFinish. Loop mode then rewrites the status index, and OnUpdateChangeLED replays the lamp
 * through PlayAnimation when the game mode allows. PlayAnimation clears every lamp before lighting
 * one, so each call leaves at most one lamp of the strip lit.
 */
using UnityEngine;

public class OUIFlowerLed : MonoBehaviour
{
	TUI_FlowerSlot	mUI;
	OFlowerSlot		mSlot;
	
	OUIFlowerMachine	mMachine;
	
	eFlowerLED			mFlowerLed;
	rFlowerLEDStatus	mLEDStatus;
	
	UISprite		mLEDNum;
	int				mLEDIdx = -1;
	/// <summary>
	/// Size of mLEDObj. Lamps are looked up as LED1 to LED9, so valid lamp indices are 0 to 8.
	/// </summary>
	readonly byte	MAX_LEDNUM = (byte)9;
	GameObject[]	mLEDObj;
	/// <summary>
	/// Lamp chosen by PlayAnimation (index 0 or 1) that OnUpdateLED blinks on and off; null means
	/// no lamp blinks.
	/// </summary>
	GameObject		mActionObj = null;
	GameObject		mLEDnumObj;
	
	int 							NowLEDIdx;
	/// <summary>
	/// Lower threshold of the action lamp cycle. The lamp shows while mLedActionTIme falls from 0.8
	/// to 0, and stays hidden until the value passes -0.25. That gives about 0.8 s on and 0.25 s
	/// off.
	/// </summary>
	float					mLEDTIME = - 0.25f;
	float					mWaitTime = 0.5f;
	float					mLedActionTIme = 0.8f;
	/// <summary>
	/// Cycles through 0, 1 and 2 in loop mode and selects the big bonus lamps 6 to 8.
	/// </summary>
	byte 					mLoopIndex = 0;
	string					SpriteName = "A01";
	string					SpriteName2 = "A02";
	float						mPlayTime = 0f;
	
	bool					mIsLoop = false;
	bool					mIsPowerSet = false;
	
	bool					mIsFinish = false;
	
	//Slot
	public OFlowerSlot	Slot{
		get { return mSlot; }
		set { SetSlot( value ); }
	}
	
	public eFlowerLED FlowerLed
	{
		get{ return mFlowerLed; }
		set { mFlowerLed = value; }
	}
	
	public rFlowerLEDStatus LEDStatus
	{
		get{ return mLEDStatus;}
		set { SetLEDStatus( value );}
	}
	
	public int LEDIdx
	{
		get { return mLEDIdx; }
		set { mLEDIdx = value; }
	}
	
	public bool IsFinish
	{
		get { return mIsFinish; }
		set { mIsFinish = value; }
	}
	
	public float	LedActionTIme
	{
		get{ return mLedActionTIme; }
		set { mLedActionTIme = value; }
	}
	
	public float LEDTIME
	{
		get { return mLEDTIME; }
		set { mLEDTIME = value; }
	}
	
	public float PlayTime
	{
		get{ return mPlayTime;}
		set{ mPlayTime = value;}
	}
	
	public bool IsLoop
	{
		get{ return mIsLoop;}
		set{ SetLoop( value );}

	}
	
	public byte LoopIndex
	{
		get{ return mLoopIndex;}
		set{ mLoopIndex = value;}
	}
	
	public bool IsPowerSet
	{
		get{ return mIsPowerSet;}
		set{ mIsPowerSet = value;}
	}
	void Awake()
	{
		mUI = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI( eUI.FlowerSlot );

		#region LED 관련초기화
		mLEDObj = new GameObject[MAX_LEDNUM];

		for( int i = 0; i < MAX_LEDNUM; ++i )
		{
			mLEDObj[i] = mUI.FindChild("Panel_FlowerSlot/UI/F_L/LED" + (i+1).ToString() ).gameObject;
			mLEDObj[i].SetActive( false );
		}

		mLEDNum = mUI.FindChild("Panel_FlowerSlot/UI/F_L/LEDNUM/A01").gameObject.GetComponent<UISprite>();
		mLEDnumObj = mUI.FindChild("Panel_FlowerSlot/UI/F_L/LEDNUM").gameObject;
		mLEDnumObj.SetActive( false );
		#endregion
	}
	
	void Start () 
	{
		mIsFinish = true;
	
		// Index 99 is the value PlayAnimation treats as no lamp, so the strip starts dark.
		mLEDStatus = new rFlowerLEDStatus( 99, 0.0f, false );

	}
	
	void Update ()
	{
		// The status toggle runs first and the loop update runs before OnUpdateChangeLED, so an
		// index changed in this frame is played in the same frame.
		OnUpdateStatus();
		
		// IsFinish turns true once PlayTime reaches 0 or below, which lets OnUpdateChangeLED start
		// the next animation.
		if( mPlayTime > 0f )
		{
			mIsFinish = false;
			mPlayTime -= Time.deltaTime;
		}
		else
		{
			mIsFinish = true;
		}
		
		if( IsLoop == true )
			OnUpdataLoopLED();
		
		OnUpdateLED();
		OnUpdateChangeLED();

	}
	
	void OnUpdateStatus()
	{


		// The power flag acts as a toggle. With loop on, it turns the loop off, which also clears
		// the lamps through SetLoop. With loop off, it consumes the flag and starts loop mode.
		if( mLEDStatus.IsPowerSet == true )
		{
			if( IsLoop == true ) 
			{
				IsLoop = false;
				mIsFinish = true;
			}
			else
			{
				mLEDStatus.IsPowerSet = false;
				IsLoop = true;
			}
		}
	}
	
	void OnUpdataLoopLED()
	{
		// Uses the value before the increment. For example, mLoopIndex 2 gives lamp 2 + 6 = 8 and
		// wraps the index to 0 for the next frame.
		byte vLoopIndex = mLoopIndex;
		mLoopIndex++;
		if( mLoopIndex > 2 ) mLoopIndex = 0;

			if( Slot.NowMode != eFlowerGameKind.FGMKind_BigBonus )
			{
				// 일반 보너스일때
				mLEDStatus.Index = 8;
			}
			else
			{
				// 빅보너스일때
				mLEDStatus.Index = (byte)(vLoopIndex + 6);
			}

			// Play time is read from a table indexed by lamp index. Clearing the power flag makes
			// OnUpdateChangeLED wait for IsFinish instead of restarting.
			mLEDStatus.PlayerTime = Const_Flower.mLEDPlayTime[ mLEDStatus.Index ];
			mLEDStatus.IsPowerSet = false;
	}
	
	
	void OnUpdateChangeLED()
	{
		// Lamps change only for lamp 5 or a game mode other than General or None. While the power
		// flag is set, the animation and PlayTime restart every frame. Otherwise a new run starts
		// only after the previous play time has run out.
		if( mLEDStatus.Index == 5 || ( mSlot.GameMode != eFlowerGameKind.FGMKind_General && mSlot.GameMode != eFlowerGameKind.FGMKind_None ))
		{
			if( mLEDStatus.IsPowerSet == true )
			{
				NowLEDIdx = mLEDStatus.Index;
				PlayTime = mLEDStatus.PlayerTime;
				PlayAnimation( NowLEDIdx );
				return;
			}
			else if( mIsFinish == true )
			{
				NowLEDIdx = mLEDStatus.Index;
				PlayTime = mLEDStatus.PlayerTime;
				mIsFinish = false;
				PlayAnimation( NowLEDIdx );
			}
		
		}

	}
	
	void OnUpdateLED()
	{
		// 0.5초 간격으로 깜빡임.
		mWaitTime -= Time.deltaTime;
		if( mWaitTime <= 0f )
		{
			// The sprite swaps only while the number display is visible, but the half-second timer
			// restarts either way.
			if( mLEDnumObj.activeSelf == true )
			{
				if( mLEDNum.spriteName == SpriteName )
					mLEDNum.spriteName = SpriteName2;
				else
					mLEDNum.spriteName = SpriteName;
			}
			
			mWaitTime = 0.5f;
		}
		
		if( mActionObj != null )
		{
			mLedActionTIme -= Time.deltaTime;
			if( mLedActionTIme >= 0f )
				mActionObj.SetActive( true );
			else
			{
				mActionObj.SetActive( false );
				if( mLedActionTIme < mLEDTIME )
					mLedActionTIme = 0.8f;
			}		
		}
	}
	
	#region Set GetMethod
	//Slot
	void SetSlot( OFlowerSlot vSlot)
	{
		mSlot = vSlot;
	}

	void SetLoop( bool vIsLoop )
	{
		mIsLoop = vIsLoop;
		
		// The number display is visible only while loop mode is on, and turning loop off clears
		// all lamps.
		mLEDnumObj.SetActive( mIsLoop );
		
		if( !mIsLoop ) SetLEDInit();
	}
	
	public void SetLEDInit()
	{
		for( int i = 0; i < MAX_LEDNUM; ++i )
		{
			mLEDObj[i].SetActive(false);
		}
	}
	void SetLEDStatus( rFlowerLEDStatus vStatus )
	{
		mLEDStatus.Index		= vStatus.Index;
		mLEDStatus.PlayerTime	= vStatus.PlayerTime;
		mLEDStatus.IsPowerSet   = vStatus.IsPowerSet;
		
		// Plays at once, without waiting for IsFinish.
		PlayAnimation( mLEDStatus.Index );
	}
	
	public void PlayAnimation( int vIdx)
	{
		SetLEDInit();
		
		mActionObj = null;
		// A negative index or 99 leaves every lamp off and nothing blinking.
		if( vIdx < 0 || vIdx == 99 ) return;

		mLEDObj[vIdx].SetActive( true );
		// Lamps 0 and 1 become the blinking action lamp. Lamps 7 and 8 jump to the right and slide
		// left: 170 to -180 over 3 s, and 536 to -540 over 6 s.
		switch( vIdx )
		{
		case 0 : // signal on
			mActionObj = mLEDObj[vIdx];	
		break;
		case 1 : // using on
			mActionObj = mLEDObj[vIdx];	
		break;
		case 7 : // bonus on
			mLEDObj[vIdx].transform.localPosition = new Vector3(170,38);
			TweenPosition.Begin( mLEDObj[vIdx], 3f, new Vector3(-180,38));
		break;
		case 8 : // big bonus on
			mLEDObj[vIdx].transform.localPosition = new Vector3(536,38);
			TweenPosition.Begin( mLEDObj[vIdx], 6f, new Vector3(-540,38));
		break;
		default :
		break;
		}
		
	}
	
	
	
	#endregion
	
}
