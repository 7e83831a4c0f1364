/*
 * Controls the flower slot machine's cabinet lighting under Const_Flower.PATH_UI. Awake finds and
 * hides the bet flower lamps, prize flower, eighteen top lights, score count labels and bonus
 * effects, and wires the F05 click to OnStart. Update only blinks the prize flower while
 * IsFlowerFlash is set. The other effects come from public methods and coroutines called by other
 * code. SetBet, DoFlicking and the IEnumerator methods run over time: SetBet and DoFlicking start
 * their coroutines through GameInfo.CoroutineMgr, and callers must start SetBetNum and
 * PlayPrizeFlashLight themselves. PlayPrizeFlashLight keeps running while IsFlash stays true.
 */
using UnityEngine;
using System.Collections;

public class OUIFlowerMachine : MonoBehaviour 
{
	TUI_FlowerSlot		mUI;
	OFlowerSlot			mSlot;
	
	//기체 조명.
	GameObject			mUIEffect;
	GameObject[]		mUI_BetFlower;							// 베팅 기체 조명.
	
	//G형
	GameObject			mUI_PrizeFlower;						// 기당첨 조명.
	float				mFlowerFlashTime = 0.3f;				// 깜박임 시간.
	bool				mIsFlowerFlash = false;					// 기당첨 조명 on off.
	
	// 상부
	GameObject[]		mTopFalshLight;
	
	GameObject			mUI_BetNumnberOne;						// 득점 장수.
	GameObject[]		mUI_BetNumnberTwo;						// 득점 장수.
	GameObject[]		mUI_BetNumnberThree;					// 득점 장수.
	
	GameObject[]		mFlashBetNum;							// 번갈아 하다가 끝낼 득점의 횟수. 꽉참, B형 번갈음.
	// B형
	GameObject[]		mBonusEffect;							// 보너스 효과중.
	GameObject			mBonusPrize;							// 보너스 당첨중 .	
	
	Animation			mBetSlotAni;
	
	bool				mIsBonus = false;
	bool				mIsFlash = false;
	
	public bool IsFlowerFlash
	{
		get {return mIsFlowerFlash;}
		set {mIsFlowerFlash = value;}
	}
	
	public bool IsBonus
	{
		get {return mIsBonus;}
		set { SetIsBonus( value );}
	}
	
	public bool IsFlash
	{
		get { return mIsFlash; }
		set { mIsFlash = value; }
	}
	
	public OFlowerSlot Slot
	{
		get{ return mSlot; }
		set { SetSlot( value ); }
	}
	void Awake()
	{		
		mUI = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI( eUI.FlowerSlot );

		
		mUIEffect = mUI.FindChild( Const_Flower.PATH_UI ).gameObject;

		
		#region B, G형 켤레 혹은 득점 기체
		
		// Three lamps found as F03/F03_1 to F03_3, indexed 0 to 2 here.
		mUI_BetFlower = new GameObject[3];
		
		for( int i = 0; i < 3; ++i )
		{
			mUI_BetFlower[i] = mUIEffect.transform.Find( "F03/F03_" + (i+1).ToString() ).gameObject;
			mUI_BetFlower[i].SetActive( false );
		}

		#endregion
		
		#region G형 기체당첨
		mUI_PrizeFlower = mUIEffect.transform.Find( "F10/F10_1" ).gameObject;
		mUI_PrizeFlower.SetActive( false);
		#endregion
		
		#region 상부 조명 초기화
		mTopFalshLight = new GameObject[18];
		
		for( int i = 0; i < mTopFalshLight.Length; ++i )
		{
			// The "D2" format pads the number, so the children are found as F04/01 through F04/18.
			mTopFalshLight[i] = mUIEffect.transform.Find("F04/" + (i+1).ToString( "D2" ) ).gameObject;
			mTopFalshLight[i].SetActive( false );
		}
		#endregion
		
		#region 현재 득점 장수
		mUI_BetNumnberOne = mUIEffect.transform.Find( "F11/1" ).gameObject;
		mUI_BetNumnberOne.SetActive( false );

		mUI_BetNumnberTwo = new GameObject[2];
		for( int i = 0; i < 2; ++i )
		{
			mUI_BetNumnberTwo[i] = mUIEffect.transform.Find( "F11/2_" + (i+1) ).gameObject;
			mUI_BetNumnberTwo[i].SetActive( false );
		}
		
		mUI_BetNumnberThree = new GameObject[2];
		for( int i = 0; i < 2; ++i )
		{
			mUI_BetNumnberThree[i] = mUIEffect.transform.Find( "F11/3_" + (i+1) ).gameObject;
			mUI_BetNumnberThree[i].SetActive( false );
		}
		
		mBetSlotAni = mUIEffect.transform.Find( "F05" ).GetComponent<Animation>();
		// Clicking the F05 object calls OnStart.
		mUI.OnUIClick( Const_Flower.PATH_UI + "/F05", OnStart, null );
		
		#region B형 변수
		// Two slots, filled by PlayPrizeFlashLight with the labels it should flash.
		mFlashBetNum = new GameObject[2];
		
		mBonusEffect = new GameObject[2];
		mBonusEffect[0] = mUIEffect.transform.Find("F13").gameObject;
		mBonusEffect[0].SetActive( false );
		
		mBonusEffect[1] = mUIEffect.transform.Find("F14").gameObject;
		mBonusEffect[1].SetActive( false );
				
		// F12 is not hidden here, unlike the other effects. Flicking leaves it off when it
		// finishes.
		mBonusPrize = mUIEffect.transform.Find("F12").gameObject;
		#endregion
		
		mIsFlash = false;
		
		#endregion
	}
	
	void Start () 
	{
	}
	
	void Update ()
	{
		OnUpdateLight();
	}
	
	void OnStart( object vObject )
	{
		// The click acts as button 0 only when the slot is in the SELLECT_MAX or BET state. In any
		// other state it is ignored.
		if( Slot.Status == eFlowerStatus.SELLECT_MAX ||
			Slot.Status == eFlowerStatus.BET )
			Slot.DoButton( 0 );
	}
	
	void OnUpdateLight()
	{
		if( mIsFlowerFlash == true )
		{
			// Toggles the prize flower every 0.3 s while flashing. When flashing stops, the flower
			// is forced off on the next frame.
			mFlowerFlashTime -= Time.deltaTime;
			if( mFlowerFlashTime <= 0f )
			{
				mUI_PrizeFlower.SetActive( !mUI_PrizeFlower.activeSelf );
				mFlowerFlashTime = 0.3f;
			} 
		}
		else
		{
			mUI_PrizeFlower.SetActive( false );
		}
	}
	
	
		public void DoFlicking()
	{
		GameInfo.CoroutineMgr.StartCoroutine( Flicking(), null );
	}
	
	public IEnumerator Flicking()
	{
		// 16 on/off cycles give 32 waits of SEC_FLICKER and end with the prize off.
		for( int i = 0; i < 16; ++i )
		{
			mBonusPrize.SetActive(true);
			yield return new WaitForSeconds(Const_Flower.SEC_FLICKER);
			mBonusPrize.SetActive(false);
			yield return new WaitForSeconds(Const_Flower.SEC_FLICKER);
	
		}
	}
	
	public void PlayBetAnimation()
	{
		if(mBetSlotAni != null)
			mBetSlotAni.Play("F05_A");
	}
	
	public void SetBet()
	{
		GameInfo.CoroutineMgr.StartCoroutine( SetBetLight(), null );
	}
	
	public IEnumerator SetBetLight()
	{
		// Lights the three lamps 0.1 s apart. They stay lit until SetBetLightOff or Reset.
		for( int i = 0; i < 3; ++i )
		{
			mUI_BetFlower[i].SetActive( true );
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	public void SetBetLightOff( int vIndex )
	{
		// Takes a 1-based index, so valid values are 1 to 3.
		mUI_BetFlower[vIndex-1].SetActive(false);
	}
	
	void SetIsBonus( bool vBool )
	{
		mIsBonus = vBool;
		// Only F13 follows the bonus flag. F14 is hidden in Awake and not touched here.
		mBonusEffect[0].SetActive( vBool );
	}
	
	#region Set GetMethod
	void SetSlot( OFlowerSlot vSlot)
	{
		mSlot = vSlot;
	}
	
	public IEnumerator SetBetNum( int vIndex = 1) // 득점 장수 레이블
	{
		// An index of 1 shows only the single label. Any other value adds the two "2_" labels
		// after 0.2 s and the two "3_" labels 0.2 s later.
		mUI_BetNumnberOne.SetActive( true );
		yield return new WaitForSeconds( 0.2f );
		
		if( vIndex != 1 )
		{
			for( int i = 0; i < 2; ++i )
			{
				mUI_BetNumnberTwo[i].SetActive( true );
			}
			yield return new WaitForSeconds( 0.2f );
			
			for( int i = 0; i < 2; ++i )
			{
				mUI_BetNumnberThree[i].SetActive( true );
			}			
		}
		
		
		yield return new WaitForSeconds( 0.2f );
		mUI_BetNumnberOne.SetActive( true );
		
		if( vIndex != 1)
		{
			for( int i = 0; i < 2; ++i )
			{
				mUI_BetNumnberTwo[i].SetActive( true );
				mUI_BetNumnberThree[i].SetActive( true );
			}
		}

		
	}
	
	public void Reset()
	{
		// Turns off only the bet lamps and score labels. Top lights, the prize flower and the
		// bonus effects keep their state.
		for( int i = 0; i < 3; ++i )
		{
			mUI_BetFlower[i].SetActive(false);
		}
		
		mUI_BetNumnberOne.SetActive( false );
		for( int i = 0; i < 2; ++i )
		{
			mUI_BetNumnberTwo[i].SetActive( false );
			mUI_BetNumnberThree[i].SetActive( false );
		}


	}
	
	public IEnumerator PlayPrizeFlashLight( int vIndex, int zIndex = 0 )
	{	
		// Maps a score position to its label: 1 to 2_1, 2 to 1, 3 to 2_2, 4 to 3_1, 5 to 3_2. Any
		// other value means no label.
		switch( vIndex )
		{
		case 1 : mFlashBetNum[0] = mUI_BetNumnberTwo[0];		break;
		case 2 : mFlashBetNum[0] = mUI_BetNumnberOne;			break;
		case 3 : mFlashBetNum[0] = mUI_BetNumnberTwo[1];		break;
		case 4 : mFlashBetNum[0] = mUI_BetNumnberThree[0];		break;
		case 5 : mFlashBetNum[0] = mUI_BetNumnberThree[1];		break;
		default : mFlashBetNum[0] = null;						break;
		}
		// With the default zIndex of 0, the second slot is null and only one label flashes.
		switch( zIndex )
		{
		case 1 : mFlashBetNum[1] = mUI_BetNumnberTwo[0];		break;
		case 2 : mFlashBetNum[1] = mUI_BetNumnberOne;			break;
		case 3 : mFlashBetNum[1] = mUI_BetNumnberTwo[1];		break;
		case 4 : mFlashBetNum[1] = mUI_BetNumnberThree[0];		break;
		case 5 : mFlashBetNum[1] = mUI_BetNumnberThree[1];		break;
		default : mFlashBetNum[1] = null;						break;
		}
		
		// IsFlash must be true before this starts, or nothing flashes. The flag is checked once
		// per 0.4 s cycle, so clearing it ends the loop after the current cycle, leaving the top
		// lights and chosen labels off.
		while( mIsFlash )
		{
			for( int i = 0; i < mTopFalshLight.Length; ++i )
			{
				mTopFalshLight[i].gameObject.SetActive( true );
			}

			if( mFlashBetNum[0] != null ) mFlashBetNum[0].SetActive( true ); 
			if( mFlashBetNum[1] != null ) mFlashBetNum[1].SetActive( true ); 

			yield return new WaitForSeconds( 0.2f );
			
			
			for( int i = 0; i < mTopFalshLight.Length; ++i )
			{
				mTopFalshLight[i].gameObject.SetActive( false );
			}		
			
			if( mFlashBetNum[0] != null ) mFlashBetNum[0].SetActive( false ); 			
			if( mFlashBetNum[1] != null ) mFlashBetNum[1].SetActive( false ); 
		
			yield return new WaitForSeconds( 0.2f );
		}
	}
	#endregion
}
