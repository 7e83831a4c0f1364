/*
 * Adds alignment to OUINum for the HIDE kind. After each redraw and after Init it moves the
 * visible digit slots so the number is centred on x = 0, starts there, or ends there. Other kinds
 * keep the base left-to-right layout.
 */
using UnityEngine;


public class OUINum2 : OUINum
{
	private eNumAligh mAligh;

	public eNumAligh Aligh
	{
		get { return mAligh; }
		set { mAligh = value; }
	}
    
	public void Init( string vName, eNumKind vKind, int vSpacing, int vValue, eNumAligh vAligh )
	{
		mAligh = vAligh;
		base.Init( vName, vKind, vSpacing, vValue, OColor );
		HandleAligh();
	}

	protected override void SetValue( int vValue )
	{
		base.SetValue( vValue );
		HandleAligh();
	}

	//對齊
	private void HandleAligh()
	{
		switch ( mAligh )
		{
		case eNumAligh.Center:
			HandleHideAndCenter();
			break;
		case eNumAligh.Left:
			HandleHideAndLeft();
			break;
		case eNumAligh.Right:
			HandleHideAndRight();
			break;
		default:
			break;
		}
	}

	//===============
	//置中，超過範圍
	private void HandleHideAndCenter()
	{
		if(Kind != eNumKind.HIDE)return;		

		int   val  = GetCount( OValue );
		// Integer arithmetic; e.g. 3 digits with width 20 and spacing 0 give nPos 20, so the last
		// three slots land at 20, 0 and -20.
		float nPos = ( val - 1 ) * ( Width + Spacing ) / 2;
		int   ivc  = 0;
		for ( int i = mNums.Length - 1; i >= 0; i-- )
		{
			mNums[i].transform.localPosition = new Vector3( nPos - ( Width + Spacing ) * ivc, 0, 0 );
			ivc++;
			if ( ivc == val )
			{
				break;
			}
		}
	}

	//置左，超過範圍
	private void HandleHideAndLeft()
	{
		if(Kind != eNumKind.HIDE)return;		
		
		int val = GetCount( OValue );
		int ivc = 0;
		// The last val slots hold the visible digits and are laid rightward from x = 0.
		for ( int i = mNums.Length - val; i < mNums.Length; i++ )
		{
			mNums[i].transform.localPosition = new Vector3( ivc * ( Width + Spacing ), 0, 0 );
			ivc++;
		}
	}

	//置右，超過範圍
	private void HandleHideAndRight()
	{
		if(Kind != eNumKind.HIDE)return;		

		int ivc = 0;
		for ( int i = mNums.Length - 1; i >= 0; i-- )
		{
			mNums[i].transform.localPosition = new Vector3( 0 - ( Width + Spacing ) * ivc, 0, 0 );
			ivc++;
		}
	}
}
