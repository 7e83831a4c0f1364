/*
 * A Unity panel that shows one slot machine's details across four swipeable pages: cycle figures,
 * this month's and last month's figures, and a payout table. Awake caches the title label, the
 * four page-dot sprites and the centering container, and wires the close button. Callers must set
 * Slot before CycleArray and BetCount, because both read the slot, and CycleArray before either
 * month array, because SetCycle caches the first page those setters write into. Each frame, Update
 * turns the centered page's name into an index from 1 to 4, which swaps the title and highlights
 * the matching dot.
 */
using UnityEngine;

public class OJumboWinInfo : MonoBehaviour
{
	
	private OJumboWinSlot mSlot = null;

	private int[] mCycleArray = null;

	private int[] mNowMonthArray = null;

	private int[] mPreMonethArray = null;

	private int mBetCount = 0;

	private GameObject mItemA;

	private GameObject mItemC;

	private UILabel mTitle;

	private UICenterOnChild mOnChild;

	/// <summary>
	/// Highest OddList row shown; SetBetCount walks from row 11 down, so i = 0 reads row 11 and i =
	/// 10 reads row 1.
	/// </summary>
	private int mRateKind = 11;

	private string[] mTitleString = new string[]{
		"",
		"機台資訊",
		"遊戲說明",
		"賠率表",
		"遊戲玩法"
	};

	private string[] mSpriteStirng = new string[]{
		"CycleA",
		"CycleB"
	};

	private int mCenterIndex;

	/// <summary>
	/// Starts at 1, so centering on the first page at startup changes nothing and the prefab's own
	/// title and dots stay until another page is centered.
	/// </summary>
	private int PreIndex = 1;

	private UISprite[] mPageSprite;

	public OJumboWinSlot Slot
	{
		set
		{
			SetSlot ( value );
		}
	}

	public int[] CycleArray
	{
		set
		{
			SetCycle ( value );
		}
	}

	public int[] NowMonthArray
	{
		set
		{
			SetNowMonthArray ( value );
		}
	}

	public int[] PreMonethArray
	{
		set
		{
			SetPreMonethArray ( value );
		}
	}

	public int BetCount
	{
		set
		{
			SetBetCount ( value );
		}
	}

	public int CenterIndex
	{
		set
		{
			SetCenetIndex ( value );
		}
	}

	private void Update ()
	{
		// Page names map in order "Item", "ItemB", "ItemC", "ItemD" to indexes 1 to 4; any other
		// name leaves the current index as it is.
		string name = mOnChild.centeredObject.name;
		if ( name != null )
		{
			if ( name != "Item" )
			{
				if ( name != "ItemB" )
				{
					if ( name != "ItemC" )
					{
						if ( name != "ItemD" )
						{
							return;
						}
						CenterIndex = 4;
					}
					else
					{
						CenterIndex = 3;
					}
				}
				else
				{
					CenterIndex = 2;
				}
			}
			else
			{
				CenterIndex = 1;
			}
		}
	}

	private void SetCenetIndex ( int iIndex )
	{
		// Acts only on a change of page and only after Awake has found the title label.
		if ( mTitle != null && PreIndex != iIndex )
		{
			PreIndex = iIndex;
			mTitle.text = mTitleString [iIndex];
			for ( int i = 0 ; i < mPageSprite.Length ; i++ )
			{
				mPageSprite [i].spriteName = mSpriteStirng [1];
			}
			// Indexes are 1-based but the dots are 0-based, so index 3 highlights Button_Page/2.
			// Title entry 0 is never reached from Update.
			mPageSprite [iIndex - 1].spriteName = mSpriteStirng [0];
		}
	}

	private void Awake ()
	{
		if ( mCycleArray == null )
		{
			mCycleArray = new int[ 4 ];
		}
		if ( mNowMonthArray == null )
		{
			mNowMonthArray = new int[ 4 ];
		}
		if ( mPreMonethArray == null )
		{
			mPreMonethArray = new int[ 4 ];
		}
		mTitle = base.transform.Find ( "Title/Label" ).gameObject.GetComponent < UILabel > ();
		mPageSprite = new UISprite[ 4 ];
		for ( int i = 0 ; i < mPageSprite.Length ; i++ )
		{
			// The dots are the children named "0" to "3" under Button_Page.
			mPageSprite [i] = base.transform.Find ( "Button_Page/" + i ).GetComponent < UISprite > ();
		}
		base.transform.Find ( "Button_Close" ).gameObject.AddComponent < OUIClick > ().EVT_Click = CloseUI;
		mOnChild = base.transform.Find ( "Container" ).GetComponent < UICenterOnChild > ();
	}

	private void CloseUI ( object vObject )
	{
		// Closing goes through the slot UI's CloseSlotData and does nothing if that UI isn't
		// registered.
		TUI_JumboWinSlot uI = GameInfo.UIMgr.GetUI ( eUI.JumboWinSlot ) as TUI_JumboWinSlot;
		if ( uI != null )
		{
			uI.CloseSlotData ();
		}
	}

	private void SetSlot ( OJumboWinSlot iSlot )
	{
		mSlot = iSlot;
	}

	private void SetCycle ( int[] iCycleArray )
	{
		mCycleArray = iCycleArray;
		mItemA = base.transform.Find ( "Container/Item" ).gameObject;
		mItemA.transform.Find ( "ItemA/ItemA1/ItemB" ).GetComponent < UILabel > ().text = iCycleArray [0].ToString ();
		mItemA.transform.Find ( "ItemA/ItemA2/ItemB" ).GetComponent < UILabel > ().text = iCycleArray [1].ToString ();
		mItemA.transform.Find ( "ItemA/ItemA3/ItemB" ).GetComponent < UILabel > ().text = iCycleArray [2].ToString ();
		mItemA.transform.Find ( "ItemA/ItemA4/ItemB" ).GetComponent < UILabel > ().text = iCycleArray [3].ToString ();
		// RegID is padded to two digits and TableID to three, so RegID 3 and TableID 7 give
		// "NO.03-007".
		mItemA.transform.Find ( "Slot" ).GetComponent < UILabel > ().text = string.Format ( "賭場派對   {0}  NO.{1}-{2}  機台" , Const_Common.GetRegName ( mSlot.RegID ) , mSlot.RegID.ToString ( "D2" ) , mSlot.TableID.ToString ( "D3" ) );
	}

	private void SetNowMonthArray ( int[] iNowMonthArray )
	{
		mNowMonthArray = iNowMonthArray;
		// The array fills the rows in reverse: element 3 goes to ItemB1 and element 0 to ItemB4.
		mItemA.transform.Find ( "ItemB/ItemB1/ItemB" ).GetComponent < UILabel > ().text = iNowMonthArray [3].ToString ();
		mItemA.transform.Find ( "ItemB/ItemB2/ItemB" ).GetComponent < UILabel > ().text = iNowMonthArray [2].ToString ();
		mItemA.transform.Find ( "ItemB/ItemB3/ItemB" ).GetComponent < UILabel > ().text = iNowMonthArray [1].ToString ();
		mItemA.transform.Find ( "ItemB/ItemB4/ItemB" ).GetComponent < UILabel > ().text = iNowMonthArray [0].ToString ();
	}

	private void SetPreMonethArray ( int[] iPreMonethArray )
	{
		mPreMonethArray = iPreMonethArray;
		// Last month's values use the same reversed order, in the ItemC column beside this
		// month's.
		mItemA.transform.Find ( "ItemB/ItemB1/ItemC" ).GetComponent < UILabel > ().text = iPreMonethArray [3].ToString ();
		mItemA.transform.Find ( "ItemB/ItemB2/ItemC" ).GetComponent < UILabel > ().text = iPreMonethArray [2].ToString ();
		mItemA.transform.Find ( "ItemB/ItemB3/ItemC" ).GetComponent < UILabel > ().text = iPreMonethArray [1].ToString ();
		mItemA.transform.Find ( "ItemB/ItemB4/ItemC" ).GetComponent < UILabel > ().text = iPreMonethArray [0].ToString ();
	}

	private void SetBetCount ( int iBetCount )
	{
		mBetCount = iBetCount;
		mItemC = base.transform.Find ( "Container/ItemC/Item" ).gameObject;
		// Eleven rows of four cells each; num2 counts 5 down to 2, so cell 1 shows the 5-symbol
		// prize and cell 4 the 2-symbol prize.
		for ( int i = 0 ; i < 11 ; i++ )
		{
			GameObject gameObject = mItemC.transform.Find ( "Item" + ( i + 1 ) ).gameObject;
			int num = 0;
			int num2 = 5;
			while ( num < 4 )
			{
				string text = string.Empty;
				// Zero odds for this row and symbol count leave the cell blank; otherwise the
				// count is shown, then the prize for the current bet inside an NGUI color tag.
				if ( mSlot.OddList [mRateKind - i] [num2 - 1] == 0 )
				{
					gameObject.transform.Find ( "Item" + ( num + 1 ) ).GetComponent < UILabel > ().text = text;
				}
				else
				{
					text = mSlot.CalcuPrize ( 1 , mRateKind - i , num2 , mBetCount , OJumboWinSlot.eGameStauts.normal ).ToString ();
					gameObject.transform.Find ( "Item" + ( num + 1 ) ).GetComponent < UILabel > ().text = string.Format ( "{0}-[FFFF33]{1}" , num2 , text );
				}
				num2--;
				num++;
			}
		}
	}
}
