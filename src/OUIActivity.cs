/*
 * Drives an activity calendar covering three weeks (previous, current and next) around the server
 * time. On Start, SetDataInfo finds each week's Monday and keeps the activities that overlap the
 * 21-day window. SetWeekButton then labels the 3×7 day buttons, and SetActButton lists the
 * selected day's activities in up to mActMaxNum detail buttons before a coroutine fills in their
 * textures. The week changes through the arrow buttons or a horizontal swipe: the drag handlers
 * record the largest horizontal delta in mDelta, and the press handlers act on it when the finger
 * lifts. Tapping a detail button shows that activity's text in the DetailInfo panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OUIActivity : MonoBehaviour
{
	TUI_Activity	mUI;

	UIScrollBar		mScrollBar;

	GameObject		mDetailInfo;
	UIButton[]		mButton_ActDetail;
	UILabel			mLabel_DetailInfo;
	UIImageButton	mButton_DetailConfirm;

	//change week
	UIButton 		mButton_Left;
	UIButton 		mButton_Right;
	UIButton[] 		mButton_aWeek0;
	UIButton[] 		mButton_aWeek1;
	UIButton[] 		mButton_aWeek2;

	/// <summary>
	/// Monday of each of the three weeks (index 0 = previous, 1 = current, 2 = next), still
	/// carrying the server's time of day; set by SetDataInfo.
	/// </summary>
	System.DateTime[] 	mActTime3Weeks;

	/// <summary>
	/// Activities overlapping the whole three-week window; mActivityNow is the subset for the
	/// selected day, and its indices match mButton_ActDetail.
	/// </summary>
	List<rActivity> 	mActivity;

	//now activity
	List<rActivity> 	mActivityNow;

	//activity tex
	public int			mActMaxNum;
	/// <summary>
	/// Loaded on the first LoadAllTex call and reused after that.
	/// </summary>
	Texture[] 			mActTexture;

	/// <summary>
	/// 0..2, indexing mActTime3Weeks and the Button_aWeek rows.
	/// </summary>
	int mWeek;
	/// <summary>
	/// Uses DayOfWeek numbering (Sunday = 0); -1 until SetDataInfo sets it to today.
	/// </summary>
	int mDay = -1;

	int mActIndex;
	
	/// <summary>
	/// The drag delta with the largest |x| since the last accepted swipe.
	/// </summary>
	Vector2 mDelta = Vector2.zero;

	/// <summary>
	/// Assignment goes through SetWeek, which ignores values outside 0..2, so Week++ while on week
	/// 2 leaves it unchanged.
	/// </summary>
	public int Week
	{
		set
		{
			SetWeek( value );
		}
		
		get
		{
			return mWeek;
		}
	}
	
	// Awake
	void Awake()
	{
		mUI = (TUI_Activity)GameInfo.UIMgr.GetUI( eUI.Activity );

		//scroll bar-----------------------------
		mScrollBar = mUI.FindChild("Panel_Activity/Scroll Bar").GetComponent<UIScrollBar>();

		// The scroll view is added at runtime; the scrollbar is linked only after ResetPosition.
		UIScrollView scroll = mUI.FindChild("Panel_Activity/Panel_Content").AddComponent<UIScrollView>();
		scroll.dragEffect 			= UIScrollView.DragEffect.None;
		scroll.movement 			= UIScrollView.Movement.Vertical;
		scroll.ResetPosition();
		scroll.verticalScrollBar 	= mScrollBar;

		//DetailInfo-----------------------------
		mUI.FindChild("Panel_Activity/Panel_Content/ActDetail").AddComponent<UIDragScrollView>();

		mDetailInfo				= mUI.FindChild("Panel_Activity/DetailInfo");
		mLabel_DetailInfo 		= mDetailInfo.transform.Find("DetailText").GetComponent<UILabel>();
		mButton_DetailConfirm 	= mDetailInfo.transform.Find("Button_Confirm").GetComponent<UIImageButton>();

		mUI.OnUIClick("Panel_Activity/DetailInfo/Button_Confirm", new OnUIClickEvent(Button_ActConfirm), 0 );

		//Button_ActDetail-----------------------------
		mActMaxNum = 10;

		// Button_Act1 is the template; clearing its texture before cloning means every clone also
		// starts with no picture. The loop adds mActMaxNum-1 copies named Button_Act2 onward under
		// the same parent.
		GameObject button_act1 = mUI.FindChild("Panel_Activity/Panel_Content/ActDetail/Button_Act1").gameObject;
		button_act1.transform.Find("Background").GetComponent<UITexture>().mainTexture = null;
		for( int i = 0 ; i < mActMaxNum-1 ; ++i )
		{
			GameObject act = (GameObject)GameObject.Instantiate( button_act1 );
			act.name = "Button_Act" + (i+2).ToString();
			act.transform.parent 		 = button_act1.transform.parent;
			act.transform.localPosition  = new Vector3(0, 0, 0);
			act.transform.localEulerAngles = new Vector3(0, 0, 0);
			act.transform.localScale    = new Vector3(1, 1, 1);
		}

		// Positions below are set by this array's order, while click handlers are bound by child
		// name.
		mButton_ActDetail = mUI.FindChild("Panel_Activity/Panel_Content/ActDetail").GetComponentsInChildren<UIButton>();
		for( int i = 0 ; i < mActMaxNum ; ++i )
		{
			// Each button is parked at x = -640, with rows 240 apart (i = 2 gives y = 185 - 480 =
			// -295); SetActButton moves the used ones to x = -15.
			mButton_ActDetail[i].transform.localPosition = new Vector3( -640,  185-i*240 , 0);

			mUI.FindChild("Panel_Activity/Panel_Content/ActDetail/Button_Act" + (i+1).ToString()).AddComponent<UIDragScrollView>();

			// The click argument is 1-based; Button_SeeActivity subtracts one to index
			// mActivityNow.
			mUI.OnUIClick(@"Panel_Activity/Panel_Content/ActDetail/Button_Act"
			                            + (i+1).ToString(), new OnUIClickEvent(Button_SeeActivity), i+1 );

			// Drags and presses that start on a detail button feed the same swipe logic, so
			// swiping over a button still changes the week.
			UIEventListener.Get(mButton_ActDetail[i].gameObject).onDrag 	= OnDrag2;
			UIEventListener.Get(mButton_ActDetail[i].gameObject).onPress 	= OnPress2;
		}
					
		//BoxCollider-----------------------------
		BoxCollider collider	= gameObject.AddComponent<BoxCollider>();
		collider.center  		= new Vector3(0, 0, 0);
		collider.size    		= new Vector3(560, 610, 0);

		gameObject.AddComponent<UIDragScrollView>();
	}
	
	// Start is called before the first frame update
	void Start()
	{
		Init();
	}

	// Update is called once per frame
	void Update()
	{
	}

	// On Destory
	void OnDestroy()
	{
		mScrollBar = null;

		mDetailInfo = null;   mButton_ActDetail = null;
		mLabel_DetailInfo = null; mButton_DetailConfirm = null;
		
		mButton_aWeek0 = null; mButton_aWeek1 = null; mButton_aWeek2 = null;
		mButton_Left = null; mButton_Right = null;

		mActTime3Weeks = null;
		if(mActivity != null)
		{
			mActivity.Clear();
			mActivity = null;
		}

		if(mActivityNow != null)
		{
			mActivityNow.Clear();
			mActivityNow = null;
		}

		mActTexture = null;
	}

	void Init()
	{
		// Order matters: SetDataInfo builds mActTime3Weeks and mActivity, which SetWeekButton's
		// labels and SetActButton's filtering read; SetWeekButton fills the week button arrays
		// that SetActButton recolors.
		SetDataInfo();
		SetWeekButton();

		SetActButton( Week, mDay );
	}

	// All View--------------------------------------------------------
	void OnPress(bool vIsPress)
	{
		// Swipes are judged only on release.
		if( vIsPress == true)
		{
			return;
		}

		// Mostly vertical drags are left to the scroll view.
		if( Mathf.Abs(mDelta.x) < Mathf.Abs(mDelta.y) )
		{
			return;
		}

		// A move of more than 20 to the right goes to the earlier week, and one to the left goes
		// to the later week.
		if(mDelta.x > 20f )
		{
			Week --;
			mDelta = Vector2.zero;
			return;
		}
		else if( mDelta.x < -20f )
		{
			Week ++;
			mDelta = Vector2.zero;
			return;
		}
	}

	/// <summary>
	/// Same swipe decision as OnPress, reached through UIEventListener on the detail buttons.
	/// </summary>
	void OnPress2(GameObject go, bool vIsPress)
	{
		if( vIsPress == true)
		{
			return;
		}
		
		if( Mathf.Abs(mDelta.x) < Mathf.Abs(mDelta.y) )
		{
			return;
		}
		
		if(mDelta.x > 20f )
		{
			Week --;
			mDelta = Vector2.zero;
			return;
		}
		else if( mDelta.x < -20f )
		{
			Week ++;
			mDelta = Vector2.zero;
			return;
		}
	}
	
	/// <summary>
	/// Keeps the single drag step with the largest |x|, not a running sum: steps (5,1), (12,3),
	/// (4,0) leave (12,3).
	/// </summary>
	void OnDrag(Vector2 vDelta)
	{
		float x1 = Mathf.Abs( vDelta.x );
		float x2 = Mathf.Abs( mDelta.x );

		if(x1 > x2 )
		{
			mDelta = vDelta;
		}
	}

	void OnDrag2(GameObject go, Vector2 vDelta)
	{
		float x1 = Mathf.Abs( vDelta.x );
		float x2 = Mathf.Abs( mDelta.x );
		
		if(x1 > x2 )
		{
			mDelta = vDelta;
		}
	}

	// SetWeek-------------------------------------------------------
	bool CheckWeek(int vWeek)
	{
		// Valid weeks are 0, 1 and 2 only.
		if(vWeek < 0 )
		{
			return false;
		}

		if(vWeek > 2 )
		{
			return false;
		}

		return true;
	}

	void SetWeek(int vNowWeek)
	{
		if( CheckWeek( vNowWeek ) == false )
		{
			return;
		}

		int iPreWeek = mWeek;

		mWeek = vNowWeek;

		// The left arrow is hidden on week 0 and the right arrow on week 2; both are shown on week
		// 1.
		if(vNowWeek == 0 )
		{
			mButton_Left.enabled = false;
			mButton_Left.transform.Find("Background").GetComponent<UISprite>().enabled = false;
		}
		else if(vNowWeek == 2 )
		{
			mButton_Right.enabled = false;
			mButton_Right.transform.Find("Background").GetComponent<UISprite>().enabled = false;
		}
		else
		{
			mButton_Left.enabled = true;
			mButton_Right.enabled = true;

			mButton_Left.transform.Find("Background").GetComponent<UISprite>().enabled = true;
			mButton_Right.transform.Find("Background").GetComponent<UISprite>().enabled = true;
		}

		GameObject preGameObject = mUI.FindChild("Panel_Activity/ChangeWeek/Button_aWeek" + iPreWeek.ToString());
		if( preGameObject != null )
		{
			// Going to an earlier week slides the old row out to the right and brings the new one
			// in from the left; for example, 1→0 sends row 1 to x = 640 and starts row 0 at -640
			// before tweening it to 0.
			if(iPreWeek-vNowWeek > 0)
			{
				TweenPosition.Begin(preGameObject,0.1f,new Vector3(640,0,0));
			}
			else
			{
				TweenPosition.Begin(preGameObject,0.1f,new Vector3(-640,0,0));
			}
		}

		GameObject nowGameObject = mUI.FindChild("Panel_Activity/ChangeWeek/Button_aWeek" + vNowWeek.ToString());
		if( nowGameObject != null )
		{
			if(iPreWeek-vNowWeek > 0)
			{
				nowGameObject.transform.localPosition = new Vector3(-640,0,0);
				TweenPosition.Begin(nowGameObject,0.1f,new Vector3(0,0,0));
			}
			else
			{
				nowGameObject.transform.localPosition = new Vector3(640,0,0);
				TweenPosition.Begin(nowGameObject, 0.1f,new Vector3(0,0,0));
			}
		}
	}

	// Set Info-------------------------------------------------------
	void SetDataInfo()
	{
		mActivity     = new List<rActivity>();
		mActivityNow  = new List<rActivity>();
		mActTime3Weeks = new DateTime[3];

		// Server time shifted by ±7 days gives a point in each neighboring week.
		DateTime dServerTime = GameInfo.GameMgr.ServerTime;
		mActTime3Weeks[0] = dServerTime.AddDays(-7);
		mActTime3Weeks[1] = dServerTime;
		mActTime3Weeks[2] = dServerTime.AddDays(7);

		// DayOfWeek runs Sunday = 0 to Saturday = 6, and 1 - daytmp steps back to Monday
		// (Wednesday 3 gives -2). Sunday is forced to -6 so that weeks run Monday to Sunday.
		int daytmp 		  = (int)(mActTime3Weeks[1].DayOfWeek);
		int weekIndex     = (0-daytmp+1);
		if(daytmp == 0 )
		{
			weekIndex = -6;
		}

		//set other days
		for(int i = 0 ; i < 3 ; ++i)
		{
			mActTime3Weeks[i] = mActTime3Weeks[i].AddDays( weekIndex );
		}

		// Starts on the current week with today selected.
		mWeek = 1;
		mDay  = (int)daytmp;

		//start time and end time
		DateTime Week0Time = mActTime3Weeks[0];
		DateTime Week2Time = mActTime3Weeks[2].AddDays(6);

		Week0Time = new DateTime(Week0Time.Year, Week0Time.Month, Week0Time.Day, 0, 0, 0);
		Week2Time = new DateTime(Week2Time.Year, Week2Time.Month, Week2Time.Day, 23, 59, 59);

		//Get Now Activity
		int count = GameInfo.DataMgr.Data_Activity.GetCount();
		// StartTime and EndTime are compared against ToOADate values, so they are in OLE
		// Automation date units (fractional days).
		for(int i = 0 ; i < count ; ++i)
		{
			rActivity data = GameInfo.DataMgr.Data_Activity.GetDataByIndex(i);
			// An activity is kept if it covers the window's first or last instant, or starts
			// inside the window.
			if(Week0Time.ToOADate() >= data.StartTime  &&  Week0Time.ToOADate() <=  data.EndTime)
			{
				mActivity.Add( data );
			}
			else if(Week2Time.ToOADate() >= data.StartTime  &&  Week2Time.ToOADate() <=  data.EndTime)
			{
				mActivity.Add( data );
			}
			else if(data.StartTime >= Week0Time.ToOADate()  &&  data.StartTime <= Week2Time.ToOADate())
			{
				mActivity.Add( data );
			}
		}
	}

	void SetWeekButton()
	{
		mButton_Left  = mUI.FindChild("Panel_Activity/ChangeWeek/Button_LR/Button_Left").GetComponent<UIButton>();
		mButton_Right = mUI.FindChild("Panel_Activity/ChangeWeek/Button_LR/Button_Right").GetComponent<UIButton>();

		// Each row's UIButton children are taken in hierarchy order; button i is labeled with the
		// date Monday + i below.
		mButton_aWeek0   = mUI.FindChild("Panel_Activity/ChangeWeek/Button_aWeek0").GetComponentsInChildren<UIButton>();
		mButton_aWeek1   = mUI.FindChild("Panel_Activity/ChangeWeek/Button_aWeek1").GetComponentsInChildren<UIButton>();
		mButton_aWeek2   = mUI.FindChild("Panel_Activity/ChangeWeek/Button_aWeek2").GetComponentsInChildren<UIButton>();

		mUI.OnUIClick("Panel_Activity/ChangeWeek/Button_LR/Button_Left",  new OnUIClickEvent(Button_LaR), 0 );
		mUI.OnUIClick("Panel_Activity/ChangeWeek/Button_LR/Button_Right", new OnUIClickEvent(Button_LaR), 1 );
	
		// The three rows pass the same argument 1..7 for Button_Day1..7; the week comes from Week,
		// not from the button.
		for(int i = 1 ; i <= 7 ; ++i)
		{
			mUI.OnUIClick("Panel_Activity/ChangeWeek/Button_aWeek0/Button_Day" + i.ToString(), new OnUIClickEvent(Button_SelectDay), i );
			mUI.OnUIClick("Panel_Activity/ChangeWeek/Button_aWeek1/Button_Day" + i.ToString(), new OnUIClickEvent(Button_SelectDay), i );
			mUI.OnUIClick("Panel_Activity/ChangeWeek/Button_aWeek2/Button_Day" + i.ToString(), new OnUIClickEvent(Button_SelectDay), i );
		}

		//Text
		DateTime[] tTime = new DateTime[3];
		for(int i = 0 ; i < 3 ; ++i)
		{
			tTime[i] = mActTime3Weeks[i];
		}

		string[] dayString = new string[7];
		for(int i = 0 ; i < 7 ; ++i)
		{
			// Seven consecutive string ids, looked up below by DayOfWeek.
			dayString[i] = Const_Common.GetDataString( 45605+i );
		}

		for(int i = 0 ; i < 7 ; ++i)
		{
			for(int k = 0 ; k < 3 ; ++k)
			{
				int month = (int)tTime[k].Month;
				int day   = (int)tTime[k].Day;
				int dayDay = (int)tTime[k].DayOfWeek;
				// The label shows month/day followed by the day name in parentheses.
				string showString = month.ToString() + "/" + day.ToString() + "(" + dayString[dayDay] + ")";

				UILabel label = null;
				if(k == 0)
				{
					label = mButton_aWeek0[i].transform.Find("Value").GetComponent<UILabel>();
				}
				else if(k == 1)
				{
					label = mButton_aWeek1[i].transform.Find("Value").GetComponent<UILabel>();
				}
				else if(k == 2)
				{
					label = mButton_aWeek2[i].transform.Find("Value").GetComponent<UILabel>();
				}

				if(label != null)
				{
					label.text = showString;
				}

				// Each row's date advances one day per outer pass, so column i shows Monday + i.
				tTime[k] = tTime[k].AddDays(1);
			}

		}
		tTime = null;
	}

	// On Click--------------------------------------------------------
	private void Button_LaR( object vObject )
	{
		// 0 is the left arrow (earlier week); any other value moves later. SetWeek rejects
		// out-of-range results.
		int iType = (int)vObject;
		if(iType == 0)
		{
			Week -- ;
		}
		else
		{
			Week ++ ;
		}
	}

	private void Button_SelectDay( object vObject )
	{
		//Day-----
		int iType = (int)vObject;
		// Maps buttons 1..7 (Monday..Sunday) to DayOfWeek: button 1 → 1, button 7 → 0.
		int[] iD = {1,2,3,4,5,6,0};
		mDay = iD[iType-1];
		
		SetActButton( Week, mDay );
	}

	private void Button_SeeActivity( object vObject )
	{
		int iType = (int)vObject;

		// Measures the label's height with empty text, so the growth after setting the detail can
		// be computed.
		mLabel_DetailInfo.text = "";
		float allHeight = mLabel_DetailInfo.height;

		// Indices with no activity in mActivityNow are ignored.
		if(iType >0 && iType <=mActivityNow.Count )
		{
			string strDetail = "\n\n" + mActivityNow[iType-1].Detail;

			//日期
			System.DateTime dServerTime = GameInfo.GameMgr.ServerTime;

			// Only activities with GameKind > 0 that are running at the current server time get
			// their text and the confirm button. Otherwise the label stays empty and the button is
			// moved off to x = -640.
			if( mActivityNow[iType-1].GameKind > 0 && dServerTime.ToOADate() >= mActivityNow[iType-1].StartTime && dServerTime.ToOADate() <= mActivityNow[iType-1].EndTime )
			{
				mActIndex = iType;
				mLabel_DetailInfo.text = strDetail;

				// The confirm button moves down by as much as the label grew: growth from 30 to
				// 130 gives y = 135 - 100 = 35.
				float addHeightAll = mLabel_DetailInfo.height - allHeight;

				mButton_DetailConfirm.transform.localPosition = new Vector3(0, 135 - addHeightAll, 0);
				mButton_DetailConfirm.transform.Find("Label").GetComponent<UILabel>().text = Const_Common.GetDataString( 45612 );
			}
			else
			{
				mButton_DetailConfirm.transform.localPosition = new Vector3(-640, 135, 0);
			}

			// The panel is moved into view in both branches.
			mDetailInfo.transform.localPosition = new Vector3(0, -40, 0);
		}
	}

	private void Button_ActConfirm( object vObject )
	{
	}
	
	// Set Act -----------------------------------------------------------------
	void SetActButton(int vWeek,int vDay)
	{
		// Scrolls the list back to the top.
		mScrollBar.value = 0;

		// Maps DayOfWeek to a column (Monday = 0 … Sunday = 6): Sunday 0 → 6, Wednesday 3 → 2.
		// Only the selected week's matching label is yellow; every other label is white.
		int[] intType = {6,0,1,2,3,4,5};
		//Set Text State-----
		for(int i = 0 ; i < 7 ; ++i)
		{
			UILabel label0 = mButton_aWeek0[i].transform.Find("Value").GetComponent<UILabel>();
			if(label0 != null)
			{
				if(vWeek == 0 && intType[vDay] == i)
				{
					label0.color = Color.yellow;
				}
				else
				{
					label0.color = Color.white;
				}
			}

			UILabel label1 = mButton_aWeek1[i].transform.Find("Value").GetComponent<UILabel>();
			if(label1 != null)
			{
				if(vWeek == 1 && intType[vDay] == i)
				{
					label1.color = Color.yellow;
				}
				else
				{
					label1.color = Color.white;
				}
			}

			UILabel label2 = mButton_aWeek2[i].transform.Find("Value").GetComponent<UILabel>();
			if(label2 != null)
			{
				if(vWeek == 2 && intType[vDay] == i)
				{
					label2.color = Color.yellow;
				}
				else
				{
					label2.color = Color.white;
				}
			}
		}

		//Set Act State Date-----
		mActivityNow.Clear();

		int[] day ={6,0,1,2,3,4,5};
		// The same mapping gives the day's offset from that week's Monday.
		DateTime dNow = mActTime3Weeks[vWeek].AddDays(day[vDay]);
		DateTime dStart = new DateTime(dNow.Year, dNow.Month, dNow.Day, 0,0,0);
		DateTime dEnd   = new DateTime(dNow.Year, dNow.Month, dNow.Day,23,59,59);
		// Filters mActivity rather than the full table, so only activities already inside the
		// three-week window can appear.
		for(int i = 0 ; i < mActivity.Count ; ++i)
		{
			// Like SetDataInfo, an activity shows if it covers the day's 00:00:00 or
			// 23:59:59, or starts within the day.
			if(dStart.ToOADate() >= mActivity[i].StartTime  &&  dStart.ToOADate() <=  mActivity[i].EndTime)
			{
				mActivityNow.Add( mActivity[i] );
			}
			else if(dEnd.ToOADate() >= mActivity[i].StartTime  &&  dEnd.ToOADate() <=  mActivity[i].EndTime)
			{
				mActivityNow.Add( mActivity[i] );
			}
			else if(mActivity[i].StartTime >= dStart.ToOADate()  &&  mActivity[i].StartTime <= dEnd.ToOADate())
			{
				mActivityNow.Add( mActivity[i] );
			}

		}

		// The first min(count, mActMaxNum) buttons are shown at x = -15 with their textures
		// cleared; the rest are hidden and parked.
		for(int i = 0 ; i < mActMaxNum ; ++i)
		{
			if(mActivityNow.Count > i)
			{
				mButton_ActDetail[i].transform.localPosition = new Vector3( -15,  185-i*240 , 0);
				mButton_ActDetail[i].gameObject.SetActive(true);
				mButton_ActDetail[i].transform.Find("Background").GetComponent<UITexture>().mainTexture = null;
			}
			else
			{
				mButton_ActDetail[i].transform.localPosition = new Vector3( -640,  185-i*240 , 0);
				mButton_ActDetail[i].gameObject.SetActive(false);
			}
		}

		// Textures are assigned later by the coroutine, after this method returns.
		GameInfo.CoroutineMgr.StartCoroutine( LoadAllTex() );
	}

	IEnumerator LoadAllTex()
	{
		// The atlas is loaded only when no textures are cached yet.
		if(mActTexture == null)
		{
			TResObject tObject = new TResObject();
			string sPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
			yield return GameInfo.CoroutineMgr.StartCoroutine( GameInfo.DataMgr.LoadAllTexture( sPath, "Mat_Activity", tObject ) );
			if( tObject.Objs.Length != 0) 
			{
				mActTexture = new Texture[ tObject.Objs.Length ];
				for(int i = 0 ; i < tObject.Objs.Length ; ++i)
				{
					Texture tex = tObject.Objs[i] as Texture;
					mActTexture[i] = tex;
				}
			}
			tObject.Dispose();
			tObject = null;
		}
		
		// Each activity's PicName is matched against texture names, and the first match goes to
		// the button with the same index; a button with no match keeps the null texture set by
		// SetActButton.
		for(int i = 0 ; i < mActivityNow.Count ; ++i)
		{
			for(int k = 0 ; k < mActTexture.Length ; ++k)
			{
				if(mActivityNow[i].PicName == mActTexture[k].name)
				{
					UITexture uiTex = mButton_ActDetail[i].transform.Find("Background").GetComponent<UITexture>();
					if( uiTex != null )
					{
						uiTex.mainTexture = mActTexture[k];
					}
					break;
				}
			}
		}
	}

	//Load Tex
	IEnumerator LoadActTex(string vName,int Index)
	{
		TResObject tObject = new TResObject();
		string sPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
		yield return GameInfo.CoroutineMgr.StartCoroutine( GameInfo.DataMgr.LoadTexture( sPath,"Mat_Activity", vName, tObject ) );

		Texture tex = tObject.Obj as Texture;
		if( tex != null )
		{
			UITexture uiTex = mButton_ActDetail[Index].transform.Find("Background").GetComponent<UITexture>();
			if( uiTex )
			{
				uiTex.mainTexture = tex;
			}
		}
		
		tObject.Dispose();
	}
}
