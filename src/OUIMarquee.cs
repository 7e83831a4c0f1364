/*
 * Scrolls queued marquee messages from right to left across a clipped panel, and places and sizes
 * the bar for each game kind. Each frame, Update copies the game kind from the role manager, which
 * rebuilds the layout through SetGameKind. Recover then clears labels that have scrolled past the
 * left edge, and ContentMove pulls the next message from the marquee manager into a free label and
 * starts a TweenPosition on it. A label with non-empty text is in use, and mLastIdx tracks the
 * latest one so that CheckSpace can hold back the next message until that one has passed the panel
 * center.
 */
using UnityEngine;

public class OUIMarquee : MonoBehaviour
{
	private TUI_Base mUI			=	null;
	
	private GameObject mBackground	=	null;
	private GameObject mPanelList	=	null;
	private UISprite mBGTexture		=	null;
	private UIPanel mListPanel		=	null;
	
	/// <summary>
	/// Labels Content01 and Content02 under Panel_List/Item_Content; empty text marks a free slot.
	/// </summary>
	private UILabel[] mContent		=	null;
	
	/// <summary>
	/// Index of the last label started, or -1 when none is scrolling.
	/// </summary>
	private int mLastIdx			=	-1;
	
	private int mGameKind			=	0;
	
	private Vector3	mMarqueePos		=	Vector3.zero;
	
	/// <summary>
	/// Base scroll time in seconds; ContentMove adds 0.01 s for each pixel of label width.
	/// </summary>
	private float mSpeed			=	5f;
	private float mOffSet			=	100f;
	
	private int[]	m_sortOderLobby	=	new int[]{4,5};
	private int[]	m_sortOderSlot	=	new int[2];
	
	private const int MaxContent	=	2;
	private const int mBGOffSet		=	20;
	
	public TUI_Base UI
	{
		set{ SetUI( value ); }
		get{ return mUI; }
	}
	
	public int GameKind
	{
		set{ SetGameKind( value ); }
		get{ return mGameKind; }
	}
	
	void Awake()
	{
		mBackground 		=	transform.Find( "Background" ).gameObject;
		mPanelList 			=	transform.Find( "Panel_List" ).gameObject;
		mBGTexture			=	mBackground.transform.GetComponent<UISprite>();
		mListPanel			=	mPanelList.transform.GetComponent<UIPanel>();
		
		mContent			=	new UILabel[ MaxContent ];
		
		for( int i = 0; i < mContent.Length; i++ )
		{
			string nPath	=	"Panel_List/Item_Content/Content0" + (i+1).ToString();
			mContent[i]		=	transform.Find( nPath ).GetComponent<UILabel>();
			mContent[i].bitmapFont = GameInfo.GameMgr.Word_Chinese01;
			mContent[i].effectStyle = UILabel.Effect.Outline;
			mContent[i].fontSize = 24;
			mContent[i].maxLineCount = 1;
			mContent[i].text	=	"";
		}
		
		// Registers with the marquee manager so it can reach this bar; OnDestroy removes the
		// registration.
		if( GameInfo.MarqueeMgr != null )
			GameInfo.MarqueeMgr.OUIMarquee = this;
	}
	
	public void Clear()
	{
		for( int i = 0; i < mContent.Length; i++ )
		{
			mContent[i].text	=	"";
		}
		mLastIdx				=	-1;
	}
	
	void Start()
	{
		
	}
	
	void Update()
	{
		// Assigning through the property runs SetGameKind, so the layout is rebuilt only when the
		// kind changes.
		if( GameInfo.RoleMgr.GameKind != GameKind )
			GameKind			=	GameInfo.RoleMgr.GameKind;
		
		if( GameInfo.MarqueeMgr.ListCount > 0 )
			MarqueeShow();
		
		// Recover runs before ContentMove so that a label which has just finished is freed and can
		// take the next message in the same frame.
		Recover();
		ContentMove();
		
		if( IsRunFinish() )
			MaqrqueeHide();
	}
	
	void ContentMove()
	{
		if( GameInfo.MarqueeMgr == null )
			return;
		if( GameInfo.MarqueeMgr.ListCount == 0 )
			return;
		
		// Half the panel width, which is the distance from the panel center to either clipped
		// edge.
		float rScreenWidth	=	mListPanel.width / 2f;
		
		if( !CheckSpace() ) //空間是否足夠塞進文字
			return;
	
		int rIdx			=	FindEmpty();
		if( rIdx == -1 )
			return;

		mLastIdx			=	rIdx;
		
		mContent[rIdx].text	=	GameInfo.MarqueeMgr.GetMsg();

		// Width is an int, so this uses integer division; a 301 px label gives 150.
		float imgWidth		=	mContent[rIdx].width / 2;
		
		// Starts the label just past the right edge: a 420 px panel and a 300 px label give x =
		// 210 + 150 = 360.
		mContent[rIdx].transform.localPosition	=	new Vector3( rScreenWidth + imgWidth, 0f, 0f );
		
		// Longer text scrolls for longer: a 300 px label takes 5 + 3 = 8 s and ends at x = -(210 +
		// 150 + 20) = -380.
		float rTimeCount	=	mSpeed + ( mContent[rIdx].width * 0.01f );
		
		TweenPosition.Begin(mContent[rIdx].gameObject,rTimeCount,new Vector3(-( rScreenWidth + imgWidth + mBGOffSet ),0,0));
	}
	
	/// <summary>
	/// The next message may start only once the last label's right edge, x plus half its width, is
	/// at or left of the panel center.
	/// </summary>
	bool CheckSpace()
	{
		if( mLastIdx == -1 )
			return true;
			
		//前面的文字是還在螢幕中
		if( ( mContent[mLastIdx].transform.localPosition.x  + mContent[mLastIdx].width / 2 ) > 0f )
			return false;

		return true;
	}
	
	void Recover()
	{
		for( int i = 0; i < mContent.Length; i++ )
		{
			if ( mContent[i].text != "" )
			{
				if( isArrive( i ) )
				{
				// Clearing the text frees the slot for FindEmpty and IsRunFinish, and the label
				// waits at the origin until ContentMove places it again.
				mContent[i].text	=	"";
				mContent[i].transform.localPosition	=	new Vector3( 0f, 0f, 0f );
				if( mLastIdx == i )
					mLastIdx	=	-1;
				}
			}
		}
	}
	
	bool isArrive( int vIdx )
	{
		if( isEmpty( vIdx ) )
			return true;
		float rWidth	=	-(mListPanel.width / 2f);
		// A label has arrived once its right edge plus 20 reaches the left clip edge; with a 420
		// px panel and a 300 px label that is x <= -380, the tween's end point.
		if( ( mContent[vIdx].transform.localPosition.x + mContent[vIdx].width / 2 + mBGOffSet ) <= rWidth )
		{
			return true;
		}
		return false;
	}
	
	bool isEmpty( int vIdx )
	{
		if( mContent[vIdx].text == "" )
			return true;
		return false;	
	}
	
	int FindEmpty()
	{
		// Only slot 0 is checked, so a new message waits until Recover has emptied that slot.
		if( mContent[0].text == "" )
			return 0;
		return -1;
	}
	
	bool IsRunFinish()
	{
		for( int i = 0; i < mContent.Length; i++ )
		{
			if( !isEmpty(i ) )
				return false;
		}
		return true;
	}
	
	void OnDestroy()
	{
		if( GameInfo.MarqueeMgr != null )
			GameInfo.MarqueeMgr.OUIMarquee = null;
	}
	
	void SetUI( TUI_Base vUI )
	{
		mUI				=	vUI;
		GameInfo.MarqueeMgr.OUIMarquee	=	this;	
	}
	
	void SetBackgroundWidth( int vWidth )
	{
		mBGTexture.width			=	vWidth;
		// The clip is fixed at 30 high and is 20 narrower than the background.
		mListPanel.baseClipRegion	=	new Vector4( 0f, 0f, vWidth - mBGOffSet, 30f );
		mOffSet						=	( vWidth - mBGOffSet ) / 2;
		
		for( int i = 0; i < mContent.Length; i++ )
		{
			if( mContent[i].text != "" ) 
			{
				float rScreenWidth	=	mListPanel.width / 2f;
				float imgWidth		=	mContent[i].width / 2;
				
				// Remaining distance to the end point; its share of panel width + half label width
				// + 20 scales the full duration. For example, 380 left out of 590 with an 8 s base
				// gives about 5.2 s.
				float rRemainDistance 	= Mathf.Abs((-(rScreenWidth + imgWidth + mBGOffSet)) - mContent[i].transform.localPosition.x);
				
				float rTimeCount	=	rRemainDistance / ( mListPanel.width + imgWidth + mBGOffSet );
				
				rTimeCount	*=	mSpeed + ( mContent[i].width * 0.01f );
				
				TweenPosition.Begin(mContent[i].gameObject,rTimeCount,new Vector3(-( rScreenWidth + imgWidth + mBGOffSet ),0,0));
			}
		}
	}
	
	void MarqueeShow()
	{
		// Restores the per-kind position whenever messages are queued; MaqrqueeHide moves the bar
		// once all labels are empty.
		transform.localPosition = mMarqueePos;
	}
	
	void MaqrqueeHide()
	{
		// Kinds 1, 10, 13, 15, 20 and 23 move to y 900 at their usual x; every other kind keeps
		// its configured position.
		switch (mGameKind) {
		case 1:
			transform.localPosition = new Vector3 (mMarqueePos.x, 900, 0);
			break;
		case 10:
			transform.localPosition = new Vector3 (mMarqueePos.x, 900, 0);
			break;
		case 13:
			transform.localPosition = new Vector3 (mMarqueePos.x, 900, 0);
			break;
		case 15:
			transform.localPosition = new Vector3 (mMarqueePos.x, 900, 0);
			break;
		case 20:
			transform.localPosition = new Vector3 (mMarqueePos.x, 900, 0);
			break;
		case 23:
			transform.localPosition = new Vector3 (mMarqueePos.x, 900, 0);
			break;
		default:
			transform.localPosition = new Vector3 (mMarqueePos.x, mMarqueePos.y, 0);
			break;
		}
	}
	
	void SetGameKind( int vValue )
	{
		mGameKind				=	vValue;
		// Reset to "Run" first, so that only kind 1 ends up with "Lobby_BG".
		mBGTexture.spriteName	=	"Run";
		
		setSortOder( mGameKind );
		
		switch( mGameKind )
		{
		case 1:
			mMarqueePos	=	new Vector3( 230f, 225f, 0f );
			transform.localPosition = mMarqueePos;
			SetBackgroundWidth( 440 );
			mBGTexture.spriteName	=	"Lobby_BG";
			break;
			
		case 110:
			mMarqueePos	=	new Vector3( 63f, 260f, 0f );
			transform.localPosition = mMarqueePos;
			SetBackgroundWidth( 550 );	
			break;
			
		case 114:
			mMarqueePos	=	new Vector3( 63f, 304f, 0f );
			transform.localPosition = mMarqueePos;
			SetBackgroundWidth( 550 );	
			break;
			
		case 122:
			mMarqueePos	=	new Vector3( -347f, 290f, 0f );
			transform.localPosition = mMarqueePos;
			SetBackgroundWidth( 210 );	
			break;
			
		case 111:
		case 112:
		case 113:
		case 115:
		case 116:
		case 118:
		case 119:
		case 120:
		case 121:
		case 123:
			mMarqueePos	=	new Vector3( -367f, 290f, 0f );
			transform.localPosition = mMarqueePos;
			SetBackgroundWidth( 210 );	
			break;

		case 117:
			mMarqueePos	=	new Vector3( 63f, 304f, 0f );
			transform.localPosition = mMarqueePos;
			SetBackgroundWidth( 550 );	
			break;
		
		case 18:
			mMarqueePos	=	new Vector3( 10000f, 30000f, 0f );
			transform.localPosition = mMarqueePos;
			SetBackgroundWidth( 440 );
			break;
			
		case 202:
			mMarqueePos	  = new Vector3( 315f, 145f, 0f );
			transform.localPosition = mMarqueePos;
			SetBackgroundWidth(300);
			break;

		case 125:
			mMarqueePos	  = new Vector3( 1000f, 1005f, 0f );
			transform.localPosition = mMarqueePos;
			SetBackgroundWidth(300);
			break;
		// Unlisted kinds share kind 18's position and keep their previous background width.
		default:
			mMarqueePos	=	new Vector3( 10000f, 30000f, 0f );
			transform.localPosition = mMarqueePos;
			break;
		}
	}
	
	/// <summary>
	/// The parameter shadows the mGameKind field. Kind 1 gives the root panel and the Item_Content
	/// panel the lobby orders 4 and 5; every other kind uses the m_sortOderSlot pair.
	/// </summary>
	void setSortOder( int mGameKind )
	{
		if( mGameKind == 1 )
		{
			GetComponent<UIPanel>().sortingOrder	=	m_sortOderLobby[0];
			mPanelList.transform.Find("Item_Content").GetComponent<UIPanel>().sortingOrder = m_sortOderLobby[1];
		}
		else
		{
			GetComponent<UIPanel>().sortingOrder	=	m_sortOderSlot[0];
			mPanelList.transform.Find("Item_Content").GetComponent<UIPanel>().sortingOrder = m_sortOderSlot[1];
		}
	}
}
