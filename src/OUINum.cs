/*
 * Draws a non-negative integer on a row of child UISprites, one digit per slot, naming each sprite
 * by the prefix plus the digit. Awake collects the slots and takes colour and width from the
 * first; Init lays them out left to right and draws the current value. SetValue zero-pads to the
 * slot count and uses a thousands form with a trailing 'k' when four or more slots overflow. It
 * then hides or dims leading zeros by kind. The jumper coroutines animate between two numbers on
 * GameInfo.CoroutineMgr and share one timer, which StopNumJumper clears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OUINum : MonoBehaviour
{
	private eNumKind mKind;

	private string mName           = string.Empty;
	private Color  mColor          = Color.white;
	private int    mWidth;
	private int    mSpacing        = 0;
	private int    mCount;
	private int    mValue;
	private float  mTimer          = 0;

	protected UISprite[] mNums;

	private bool mShowSigns;


	//  Awake(), Start()
	void Awake ()
	{
		mNums  = GetComponentsInChildren< UISprite >();
		mCount = mNums.Length;
		if ( mCount > 0 )
		{
			mColor = mNums[0].color;
			mWidth = mNums[0].width;
		}
		Init();
	}
	void Start()
	{

	}
	void Update()
	{

	}

	public int  Value
	{
		get { return mValue; }
		set
		{
			SetValue( value );
		}
	}
	public eNumKind Kind
	{
		get { return mKind; }
		set { mKind = value; }
	}
	public int Count
	{
		get { return mCount; }
		set { mCount = value; }
	}
	/// <summary>
	/// Reads or writes the stored number without redrawing, unlike Value, which goes through
	/// SetValue.
	/// </summary>
	public int OValue
	{
		get { return mValue; }
		set { mValue = value; }
	}
	public int Width
	{
		get { return mWidth; }
		set { mWidth = value; }
	}
	public int Spacing
	{
		get { return mSpacing; }
		set { mSpacing = value; }
	}
	public Color OColor
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public string Name
	{
		set { mName = value; }
	}

	public bool ShowSigns
	{
		set { mShowSigns = value; }
	}

	public void Init()
	{
		Init( string.Empty, eNumKind.ALL, 0, 0, mColor );
	}
	public void Init( string vName, eNumKind vKind, int vSpacing = 0, int vValue = 0 )
	{
		Init( vName, vKind, vSpacing, vValue, mColor );
	}

	public void Init( string vName, eNumKind vKind, int vSpacing, int vValue, Color vColor )
	{
		mName    = vName;
		mKind    = vKind;
		mSpacing = vSpacing;
		mValue   = vValue;
		mColor   = vColor;
		for ( int i = 0; i < mNums.Length; i++ )
		{
			mNums[i].color = mColor;
			// Slot i sits at x = i * (width + spacing); e.g. width 20 and spacing 2 put slot 3 at
			// 66.
			mNums[i].transform.localPosition = new Vector3( i * ( mWidth + mSpacing ), 0, 0 );
		}
		Value = mValue;
	}
	protected int GetCount( int vValue )
	{
		return Mathf.Abs( vValue ).ToString().Length;
	}
	string GetValueStr( int vValue, int vCount )
	{
		// A "D" format of width n zero-pads, e.g. 57 at width 4 becomes "0057"; longer numbers are
		// not cut.
		string op = "D" + vCount.ToString();
		return Mathf.Abs( vValue ).ToString( op );
	}

	protected virtual void SetValue( int vValue )
	{
		// Negative values are ignored, leaving the stored value and sprites unchanged.
		if ( vValue < 0 )
			return;
		mValue = vValue;


		int  mDetCount   = GetCount( vValue );
		bool mIsOverFlow = false;
		// Overflow needs at least four slots: 4 slots and 12345 show "012" plus 'k', while 3 slots
		// and 12345 fall through to "999".
		if ( mCount >= 4 && mCount < mDetCount )
		{
			mIsOverFlow = true;
		}

		int    endCount = 0;
		string mStrV    = string.Empty;

		if ( mIsOverFlow )
		{
			endCount = mCount - 1;
			// Zero-padded to the given width; a value that is still wider than the slots is shown
			// as all nines.
			mStrV    = GetValueStr( vValue / 1000, mCount - 1 );

			mNums[mCount - 1].spriteName = mName + 'k';
		}
		else
		{
			// With signs the last slot is kept for the sign, so one fewer digit is drawn.
			endCount = mShowSigns ? mCount - 1 : mCount;
			mStrV    = GetValueStr( vValue, endCount );
		}
		if ( mStrV.Length > endCount )
		{
			mStrV = new string( '9', endCount );
		}

		// Walking right to left leaves endCount at the leftmost non-zero digit; e.g. "0057" gives
		// 2, while an all-zero string keeps the earlier endCount.
		for ( int i = mStrV.Length - 1; i >= 0; i-- )
		{
			int dot = mStrV[i] - '0';
			if(dot != 0){
				endCount = i;
			}
			mNums[i].spriteName = mName + dot.ToString();
		}

		if ( mShowSigns )
		{
			if ( vValue > 0 )
			{
				mNums[mStrV.Length].spriteName = mName + "+";
			}
			else
			{
				mNums[mStrV.Length].spriteName = mName + "-";
			}
		}

		// The rightmost slot is left out, so it keeps showing even for 0; e.g. 0 in four HIDE
		// slots hides slots 0 to 2.
		for ( int i = 0; i < mCount - 1; i++ ) //最後一位不動
		{
			switch ( mKind )
			{
			case eNumKind.HIDE:
				if ( i < endCount )
				{
					mNums[i].gameObject.transform.localScale = Vector3.zero;
				}
				else if ( i == endCount )
				{
					mNums[i].gameObject.transform.localScale = new Vector3( 1f, 1f, 1f );
				}
				else
				{
					mNums[i].gameObject.transform.localScale = new Vector3( 1f, 1f, 1f );
				}
				break;
			case eNumKind.LITE:
				if ( i < endCount )
				{
					mNums[i].color = new Color( mColor.r, mColor.g, mColor.b, 20f / 255f );
				}
				else
				{
					mNums[i].color = mColor;
				}
				break;
			}
		}
	}

	public void StopNumJumper()
	{
		// A running jumper sees its timer at or below zero on its next frame and leaves its loop,
		// finishing as on timeout.
		mTimer = 0;
	}

	/// <summary>
	/// 數字跳動用的功能
	/// </summary>
	public void NumJumper( int vNum1, int vNum2, float vTime = 3f )
	{
		if ( vNum1 == vNum2 )
		{
			Value = vNum2;
			return;
		}
		GameInfo.CoroutineMgr.StartCoroutine( Jumper( vNum1, vNum2, vTime ) );
	}

	IEnumerator Jumper( int vNum1, int vNum2, float vTime )
	{
		// Rate in units per second; e.g. 0 to 300 over 3 s is 100/s, about 1.67 per frame at 60
		// fps, drawn truncated.
		float vDelta = ( vNum2 - vNum1 ) / vTime;
		float vCount = 0;
		mTimer = vTime;
		while ( true )
		{
			vCount += vDelta * Time.deltaTime;

			// mTimer is a field, so StopNumJumper or a later jumper changes when this loop ends.
			mTimer -= Time.deltaTime;
			Value = vNum1 + (int)vCount;
			if ( vDelta > 0 )
			{
				if ( mTimer <= 0 )
				{
					break;
				}
				if ( Value > vNum2 )
				{
					break;
				}
			}
			else
			{
				if ( mTimer <= 0 )
				{
					break;
				}
				if ( Value < vNum2 )
				{
					break;
				}
			}

			yield return null;
		}

		// The loop can stop short of or past the target, so the exact end value is drawn here.
		Value = vNum2;
	}

	public void NumJumper2( int vNum1, int vNum2, float vTime = 3f )
	{
		if ( vNum1 == vNum2 )
		{
			Value = vNum2;
			return;
		}

		if ( vNum1 < vNum2 )
		{
			GameInfo.CoroutineMgr.StartCoroutine( Jumper2( vNum1, vNum2, vTime ) );
		}
		else
		{
			// Counting down takes one second regardless of vTime and ends snapped to the target
			// through vReset.
			GameInfo.CoroutineMgr.StartCoroutine( Jumper2( vNum1, vNum2, 1f, true ) );
		}
	}

	IEnumerator Jumper2( int vNum1, int vNum2, float vTime, bool vReset = false )
	{
		float vDelta = ( vNum2 - vNum1 ) / vTime;
		float vCount = 0;
		mTimer = vTime;
		while ( true )
		{
			vCount += vDelta * Time.deltaTime;

			mTimer -= Time.deltaTime;
			Value = vNum1 + (int)vCount;
			if ( vDelta > 0 )
			{
				if ( mTimer <= 0 )
				{
					break;
				}
				if ( Value > vNum2 )
				{
					break;
				}
			}
			else
			{
				if ( mTimer <= 0 )
				{
					break;
				}
				if ( Value < vNum2 )
				{
					break;
				}
			}

			yield return null;
		}

		// When counting up, the target is drawn only if the count passed it; a loop ended by the
		// timer keeps its last truncated value.
		if ( Value > vNum2 || vReset )
		{
			Value = vNum2;
		}
	}

	public void NumJump3( int vNum1, int vNum2, float vTime = 3f )
	{
		if ( vNum1 == vNum2 )
		{
			Value = vNum2;
			return;
		}

		GameInfo.CoroutineMgr.StartCoroutine( Jumper3( vNum1, vNum2, vTime ) );
	}

	IEnumerator Jumper3( int vNum1, int vNum2, float vTime )
	{
		float vDelta = ( vNum2 - vNum1 ) / vTime;
		float vCount = 0;
		mTimer = vTime;

		for ( int i = 0; i < mNums.Length; i++ )
		{
			mNums[i].gameObject.SetActive( false );
		}
		while ( true )
		{
			vCount += vDelta * Time.deltaTime;

			mTimer -= Time.deltaTime;
			// Bypasses SetValue, so padding, overflow and kind rules don't apply; mValue is still
			// set, so the Value checks below work.
			SetNumValue( vNum1 + (int)vCount );
			if ( vDelta > 0 )
			{
				if ( mTimer <= 0 )
				{
					break;
				}
				if ( Value > vNum2 )
				{
					break;
				}
			}
			else
			{
				if ( mTimer <= 0 )
				{
					break;
				}
				if ( Value < vNum2 )
				{
					break;
				}
			}

			yield return null;
		}


		SetNumValue( vNum2 );
	}

	void SetNumValue( int vValue )
	{
		mValue = vValue;

		string symbol = string.Empty;
		if ( mShowSigns )
		{
			if ( vValue > 0 )
			{
				symbol = mName + "+";
			}
			else
			{
				symbol = mName + "-";
			}
		}


		// Digits are gathered least significant first and written from slot 0 upward; e.g. 305
		// gives 5, 0, 3 in slots 0, 1, 2, and 0 gives no digits.
		var listNum = new List< int >();
		vValue = Mathf.Abs( vValue );
		while ( vValue > 0 )
		{
			int dot = vValue % 10;
			listNum.Add( dot );
			vValue = vValue / 10;
		}
		int length = listNum.Count;
		for ( int i = 0; i < listNum.Count; i++ )
		{
			if ( !mNums[i].gameObject.activeInHierarchy )
			{
				mNums[i].gameObject.SetActive( true );
			}

			mNums[i].spriteName = mName + listNum[i];
		}
		if ( mShowSigns)
		{
			// The sign takes the slot right after the last digit.
			mNums[length].gameObject.SetActive( true );
			mNums[length].spriteName = symbol;

		}
	}
}
