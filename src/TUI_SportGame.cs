/*
 * Builds and runs the sports-betting screen. BuildUI loads the panel bundle, caches its child
 * widgets, copies the team table, attaches the OSportGame and OUISportGameBuy components, and
 * wires the tab, enter, save and exit clicks. ChangeSheet and Button_Save share mLastSheet: a
 * value from 0 upward is the shown table tab, and -1 means the save list is shown. Each of these
 * two handlers first undoes whichever view was shown last, then shows its own. Rcv_Data parses a
 * server message into round records and passes them to OSportGame, either as a full load or as a
 * rate update.
 */
using UnityEngine;
using System.Collections;
using LanmeLor;
using LanmeLor.Memory;
using System;
using Newtonsoft.Json;

public class TUI_SportGame:TUI_Base
{
	/// <summary>
	/// Set to true only as the last step of BuildUI, after OSportGame reports IsInitFinish, so
	/// callers can poll InitFinish before using the widgets.
	/// </summary>
	private bool									mInitFinish;
	/// <summary>
	/// Index of the shown table tab, or -1 while the save list is shown. It is never set in the
	/// constructor, so it starts at 0, which matches BuildUI leaving only Table0 active.
	/// </summary>
	private int										mLastSheet;

	private GameObject								mPanel_SportGame;
	/// <summary>
	/// Holds the SelectItem children Item0 up to Max_SheetCount-1. mSelcetSheet and mPanel_Table
	/// hold only the first SheetCount tabs, the ones that switch tables.
	/// </summary>
	private GameObject[]							mPanel_Sheet;
	private GameObject[]							mPanel_Table;
	private GameObject[]							mBtn_Score;
	private GameObject								mPlayerCoin;
	private GameObject								mGameItem;
	private GameObject								mScoreItem;
	private GameObject								mSaveItem;
	private GameObject								mBtn_Enter;
	private GameObject								mPanel_Buy;
	private GameObject								mPanel_ScoreButton;
	private GameObject								mPanel_Save;
	private GameObject								mPanel_SaveBG;
	private GameObject								mLoading;
	private GameObject								mNoGame;
	private UIPanel									mPanel_GameTable;

	private OSportGame								mSportGame;
	private OUISportGameBuy							mSportGameBuy;
	private OUISportGameSaveList					mSaveList;
	private UISprite[]								mSelcetSheet;
	/// <summary>
	/// Background sprite of tab Item5, which opens the save list. It is switched on and off
	/// opposite the table tab highlights.
	/// </summary>
	private UISprite								mBtn_Save;
	private UILabel[]								mScoreButtonName;
	private UILabel									mLbl_PlayerCoin;
	private rSportGameTeam[]						mTeamData;			//隊伍資料

	#region get/set
	public bool InitFinish	{ get{ return mInitFinish; } }
	public OSportGame SportGame						{ get{ return mSportGame; } }
	public OUISportGameBuy SportGameBuy				{ get{ return mSportGameBuy; } }
	public GameObject GameItem						{ get{ return mGameItem; } }
	public GameObject ScoreItem						{ get{ return mScoreItem; } }
	public GameObject SaveItem						{ get{ return mSaveItem; } }
	public GameObject Panel_Buy						{ get{ return mPanel_Buy; } }
	public GameObject[] Panel_Sheet					{ get{ return mPanel_Sheet; } }
	
	public rSportGameTeam[] TeamData				{ get{ return mTeamData; } }
	public GameObject[] Btn_Score					{ get{ return mBtn_Score; } }
	public GameObject Loading						{ get{ return mLoading; } }
	public GameObject NoGame						{ get{ return mNoGame; } }	
	public UILabel[] ScoreButtonName				{ get{ return mScoreButtonName; } }	
	public UILabel Lbl_PlayerMoney					{ get{ return mLbl_PlayerCoin; } }
	#endregion

	public TUI_SportGame( TUIMgr vUIMgr , eUI vUI , string vUIName , eCamera vCameraKind , int vDepth , int vRank ) 
		:base( vUIMgr , vUI , vUIName , vCameraKind , vDepth , vRank )
	{
		mPanel_SportGame							= null;
		mSportGame									= null;
		mGameItem									= null;
		mTeamData									= null;
		mSelcetSheet								= null;
		mPanel_Table								= null;
		mPanel_GameTable							= null;
		mPanel_Buy									= null;
		mSportGameBuy								= null;
		mBtn_Enter									= null;
		mScoreItem									= null;
		mBtn_Score									= null;
		mPanel_ScoreButton							= null;
		mScoreButtonName							= null;
		mPanel_Save									= null;
		mSaveItem									= null;
		mSaveList									= null;
		mBtn_Save									= null;
		mLoading									= null;
		mPanel_SaveBG								= null;
		mPlayerCoin									= null;
		mNoGame										= null;
		mLbl_PlayerCoin								= null;
	}

	/// <summary>
	/// Drops the cached widget and component references before the base cleanup. mTeamData and
	/// mPanel_Sheet are not cleared here; a later BuildUI allocates both again.
	/// </summary>
	public override void CloseUI()
	{
		mPanel_SportGame							= null;
		mSportGame									= null;
		mGameItem									= null;
		mSelcetSheet								= null;
		mPanel_Table								= null;
		mPanel_GameTable							= null;
		mPanel_Buy									= null;
		mSportGameBuy								= null;
		mBtn_Enter									= null;
		mScoreItem									= null;
		mPanel_ScoreButton							= null;
		mBtn_Score									= null;
		mScoreButtonName							= null;
		mPanel_Save									= null;
		mSaveItem									= null;
		mSaveList									= null;
		mBtn_Save									= null;
		mLoading									= null;
		mPanel_SaveBG								= null;
		mPlayerCoin									= null;
		mNoGame										= null;
		mLbl_PlayerCoin								= null;

		base.CloseUI();
	}

	public override IEnumerator BuildUI<T>( TShell vShell , T vValue )
	{
		mShell										= vShell;

		TResObject vObject 							= new TResObject();
		yield return GameInfo.CoroutineMgr.StartCoroutine( CreateMask() );
		string vPath								= string.Empty;
		
		// The loading indicator stays up until HideLoading near the end, which also covers the
		// wait for OSportGame to finish its init.
		mUIMgr.ShowLoading( mShell , true );
		// The bundle is read from the persistent data folder, under the current language path.
		vPath										= ( Application.persistentDataPath+"/Resources/"+GameInfo.LangPath+"Games/SportGame/UIs/Panels/" );
		yield return GameInfo.CoroutineMgr.StartCoroutine( GameInfo.DataMgr.LoadBundle( vPath , "Panel_SportGame" , vObject ) );
		mPanel_SportGame							= vObject.Obj as GameObject;
		if( mPanel_SportGame != null )
		{
			AddToBone( mPanel_SportGame );
			mPanel_SportGame.transform.localPosition= new Vector3( -20 , 0 , 0 );
			
			mSelcetSheet							= new UISprite[Const_SportGame.SheetCount];
			mPanel_Table							= new GameObject[Const_SportGame.SheetCount];
			mPanel_Sheet							= new GameObject[Const_SportGame.Max_SheetCount];
			mBtn_Score								= new GameObject[Const_SportGame.ScoreTableCount];
			mScoreButtonName						= new UILabel[Const_SportGame.ScoreTableCount];
			mPanel_Buy								= FindChild( "Panel_SportGame/GameContainer/Panel_Buy" );
			mPanel_Save								= FindChild( "Panel_SportGame/GameContainer/Panel_Save" );
			mBtn_Enter								= FindChild( "Panel_SportGame/GameContainer/Button_Enter" );
			mBtn_Save								= FindChild( "Panel_SportGame/InfoContainer/SelectItem/Item5/Background" ).GetComponent<UISprite>();
			mPanel_ScoreButton						= FindChild( "Panel_SportGame/InfoContainer/ScoreButton" );
			mLoading								= FindChild( "Panel_SportGame/GameContainer/GameTable/Table3/Loading" );
			mNoGame									= FindChild( "Panel_SportGame/GameContainer/GameTable/Table3/NoGame" );
			mPanel_SaveBG							= FindChild( "Panel_SportGame/GameContainer/SaveBG" );
			mPlayerCoin								= FindChild( "Panel_SportGame/InfoContainer/PlayerCoin" );
			mPanel_GameTable						= FindChild( "Panel_SportGame/GameContainer/GameTable").GetComponent<UIPanel>();
			
			mGameItem								= FindChild( "Panel_SportGame/ItemContainer/GameItem" );
			mScoreItem								= FindChild( "Panel_SportGame/ItemContainer/ScoreItem" );
			// The save list component is attached to Panel_Save and gets the SaveItem template as
			// its row item.
			mSaveList								= FindChild( "Panel_SportGame/GameContainer/Panel_Save" ).AddComponent<OUISportGameSaveList>();
			mSaveList.Item							= FindChild( "Panel_SportGame/ItemContainer/SaveItem" );

			mLbl_PlayerCoin							= FindChild( "Panel_SportGame/InfoContainer/PlayerCoin/Money" ).GetComponent<UILabel>();

			for( int i = 0 ; i < Const_SportGame.Max_SheetCount ; i++ )
			{
				mPanel_Sheet[i]						= FindChild( "Panel_SportGame/InfoContainer/SelectItem/Item"+i.ToString() );
			}
			
			// Every score button starts hidden, with its Label cached so ScoreButtonName can
			// rename it.
			for( int i = 0 ; i < Const_SportGame.ScoreTableCount ; i++ )
			{
				mBtn_Score[i]						= FindChild( "Panel_SportGame/InfoContainer/ScoreButton/Button"+i.ToString() );
				mScoreButtonName[i]					= mBtn_Score[i].transform.Find( "Label" ).GetComponent<UILabel>();
				mBtn_Score[i].SetActive( false );
			}
			
			// Copies every row of Data_SportGameTeam by index, so TeamData keeps the table's
			// order.
			mTeamData								= new rSportGameTeam[GameInfo.DataMgr.Data_SportGameTeam.GetCount()];
			for( int i = 0 ; i < GameInfo.DataMgr.Data_SportGameTeam.GetCount() ; i++ )
			{
				mTeamData[i]						= GameInfo.DataMgr.Data_SportGameTeam.GetDataByIndex(i);
			}
			
			mSportGame								= FindChild( "Panel_SportGame" ).AddComponent<OSportGame>();
			mSportGameBuy							= mPanel_Buy.AddComponent<OUISportGameBuy>();
			// Each table tab gets a highlight sprite, a click that passes its index to
			// ChangeSheet, and its table. Only Table0 stays active, in line with mLastSheet
			// starting at 0.
			for( int i = 0 ; i < mSelcetSheet.Length ; i++ )
			{
				mSelcetSheet[i]						= FindChild( "Panel_SportGame/InfoContainer/SelectItem/Item"+i.ToString()+"/Background" ).GetComponent<UISprite>();
				OnUIClick( "Panel_SportGame/InfoContainer/SelectItem/Item"+i.ToString() , ChangeSheet , i );
				mPanel_Table[i]						= FindChild( "Panel_SportGame/GameContainer/GameTable/Table"+i.ToString() );
				if( i != 0 )
					mPanel_Table[i].SetActive( false );
			}
			
			// SetRule fills the rule text on Table4, so it has to run after the panel is in place.
			SetRule();
			
			mPanel_Buy.SetActive( false );
			mPanel_ScoreButton.SetActive( false );

			// Panel_Save is hidden by moving it to x 2000 rather than deactivating it. ChangeSheet
			// and Button_Save show and hide it the same way.
			mPanel_Save.transform.localPosition		= new Vector3( 2000 , 0 , 0 );
			mLoading.SetActive( false );
			mNoGame.SetActive( false );
			mPanel_SaveBG.SetActive( false );
			
			// Button_Exit sets GameKind back to 1 when the screen closes.
			GameInfo.RoleMgr.GameKind				= 19;
			
			//Event
			OnUIClick( mBtn_Enter , Button_Enter );
			OnUIClick( "Panel_SportGame/InfoContainer/SelectItem/Item5" , Button_Save );
			OnUIClick( "Panel_SportGame/InfoContainer/Button_Exit" , Button_Exit );
		}
		
		SetDepth( mShell );
		// Waits on mSportGame, which is only created when the panel loaded, so a failed load skips
		// this loop.
		while( mSportGame != null && !mSportGame.IsInitFinish )
			yield return new WaitForEndOfFrame();
		// The event mask is set only when the panel loaded.
		if( mPanel_SportGame != null )
			SetEventMask( mPanel_SportGame );
		
		mUIMgr.HideLoading( mShell );
		vObject.Dispose();
		
		mInitFinish									= true;
	}

	/// <summary>
	/// Handles a click on table tab i. It moves the highlight, hides the previous view, centres
	/// table i, then sets up the Enter button, coin display and score buttons by index. Example:
	/// from the save view (mLastSheet -1), tab 3 turns the save tab off, moves Panel_Save to x
	/// 2000, hides its buttons, hides Enter and the coin, and shows the score buttons starting at
	/// score table 0.
	/// </summary>
	public void ChangeSheet( object vObject )
	{
		int i 										= (int)vObject;
		// A second click on the current tab does nothing, so no extra rate request is sent and the
		// selection is not reset.
		if( mLastSheet == i )
			return;

		// -1 means the save tab, not a table tab, holds the highlight.
		if( mLastSheet != -1 )
			mSelcetSheet[mLastSheet].spriteName		= "tabs_00_off";
		else
			mBtn_Save.spriteName					= "tabs_00_off";
		mSelcetSheet[i].spriteName					= "tabs_00_on";

		if( mLastSheet != -1 )
		{
			// The previous table is parked at TableMovePos and deactivated before the new one is
			// centred.
			mPanel_Table[mLastSheet].transform.localPosition = Const_SportGame.TableMovePos;
			mPanel_Table[mLastSheet].SetActive( false );
		}
		else
		{
			mPanel_Save.transform.localPosition		= new Vector3( 2000 , 0 , 0 );
			mSaveList.Panel_SaveButton.SetActive( false );
		}

		mPanel_Table[i].transform.localPosition		= Const_SportGame.TableCenterPos;
		mPanel_Table[i].SetActive( true );

		mLastSheet									= i;
		
		// Tabs 0 to 2 are the betting tabs. They tell OSportGame which sheet is shown, bring Enter
		// on screen at y -258, send a rate refresh at once, and restart the refresh timer.
		if( i >= 0 && i <= 2 )
		{
			SportGame.ResetSelect();		//讓選盤變成都沒選開始的樣子
			SportGame.Sheet								= i;
			mBtn_Enter.transform.localPosition			= new Vector3( 0 , -258 , 0 );
			mSportGame.Send_UpdateTeamRate();
			mSportGame.UpdateRateTimer					= Const_SportGame.UpdateRateTime;
			mPlayerCoin.SetActive( true );
		}
		else
		{
			// All other tabs hide Enter by moving it to x 2000 and hide the coin display.
			mBtn_Enter.transform.localPosition			= new Vector3( 2000 , -258 , 0 );
			mPlayerCoin.SetActive( false );
		}

		// Tab 3 is the only tab that shows the score buttons, and it always opens on score table
		// 0.
		if( i != 3 )
			mPanel_ScoreButton.SetActive( false );
		else
		{
			mPanel_ScoreButton.SetActive( true );
			mSportGame.ChangeScoreTable( 0 );
		}

		// Clears the dimming background that Button_Save turns on, for when the user leaves the
		// save view.
		if( mPanel_SaveBG.activeSelf )
			mPanel_SaveBG.SetActive( false );

		ResetPanelPos();
	}
	
	/// <summary>
	/// Returns the shared GameTable scroll view to its start. It resets the UIScrollView, then sets
	/// the panel's local position (0, -140) and clip offset (0, 4) as a pair.
	/// </summary>
	public void ResetPanelPos()
	{
		mPanel_GameTable.gameObject.GetComponent<UIScrollView>().ResetPosition();
		mPanel_GameTable.gameObject.transform.localPosition = new Vector3( 0 , -140 );
		mPanel_GameTable.clipOffset					= new Vector2( 0 , 4 );
	}

	/// <summary>
	/// Opens the buy panel for the selected round. A round must be selected and PlayerMoney must
	/// cover one Unit. SetBuyData runs before the panel state is checked, so a click while the
	/// panel is open only refreshes the buy data.
	/// </summary>
	private void Button_Enter( object vObject )
	{
		if( !mSportGame.BuyInfo.Select )
		{
			GameInfo.BubbleMsgMgr.AddMsg( "尚未點選場次" , "[FFFF00]" , 1 );
			return;
		}
		if( mSportGame.PlayerMoney < mSportGame.Unit )
		{
			GameInfo.BubbleMsgMgr.AddMsg( "金額不足" , "[FFFF00]" , 1 );
			return;
		}

		mSportGame.SetBuyData();

		// On opening, the buy count is reset, Bet is cleared, the rate timer is restarted and the
		// buy timer is set to 10.
		if( !mPanel_Buy.activeSelf )
		{
			if( SportGame.PlayerCoin < SportGame.Unit )	//金額不足
			{
				GameInfo.BubbleMsgMgr.AddMsg( "金額不足" , "[FFFF00]" , 1 );
				return;
			}
			mPanel_Buy.SetActive( true );
			mSportGameBuy.ResetBuyCount();
			mSportGameBuy.Bet							= false;
			mSportGame.UpdateRateTimer					= Const_SportGame.UpdateRateTime;
			mSportGame.UpdateBuyTimer					= 10f;
		}
	}

	/// <summary>
	/// Switches to the save list view. It hides the current table and its highlight, moves Enter
	/// off screen, brings Panel_Save to x 25, shows its background and buttons, clears the
	/// selection, and starts loading save data from 0.
	/// </summary>
	private void Button_Save( object vObject )
	{
		// Refuses with a loading message only while both the save list and the role's save data
		// report that loading is not finished.
		if( !mSaveList.AllLoadEnd && !GameInfo.RoleMgr.SportSaveData.LoadEnd )
		{
			GameInfo.BubbleMsgMgr.AddMsg( "資料讀取中" , "[FFFF00]" , 1 );
			return;
		}
		// An active SaveBG means the save view is already shown, so the data is not fetched again.
		if( mPanel_SaveBG.activeSelf )
			return;

		if( mLastSheet != -1 )
		{
			mPanel_Table[mLastSheet].transform.localPosition = Const_SportGame.TableMovePos;
			mPanel_Table[mLastSheet].SetActive( false );
			mSelcetSheet[mLastSheet].spriteName		= "tabs_00_off";
		}
		mBtn_Save.spriteName						= "tabs_00_on";

		mBtn_Enter.transform.localPosition			= new Vector3( 2000 , -258 , 0 );
		mPanel_Save.transform.localPosition			= new Vector3( 25 , 0 , 0 );
		mPanel_SaveBG.SetActive( true );
		mPlayerCoin.SetActive( false );
		mPanel_ScoreButton.SetActive( false );
		mSaveList.Panel_SaveButton.SetActive( true );
		
		SportGame.ResetSelect();		//讓選盤變成都沒選開始的樣子

		GameInfo.CoroutineMgr.StartCoroutine( mSaveList.GetWebSaveData( 0 ) );
		// Setting -1 here tells ChangeSheet to undo the save view, not a table, on the next tab
		// click.
		mLastSheet									= -1;
	}

	/// <summary>
	/// Fills Table4's rule label from the string resource and sizes its BoxCollider to the label's
	/// width and height.
	/// </summary>
	private void SetRule()
	{
		UILabel vLbl_Rule							= FindChild( "Panel_SportGame/GameContainer/GameTable/Table4/Rule" ).GetComponent<UILabel>();
		BoxCollider vBox							= FindChild( "Panel_SportGame/GameContainer/GameTable/Table4/Rule" ).GetComponent<BoxCollider>();
		
		vLbl_Rule.text 								= Const_Common.GetDataString(Const_SportGame.RuleStringIndex);
		vBox.size 									= new Vector3( vLbl_Rule.width , vLbl_Rule.height );
		
		// The collider centre is the label's x made non-negative and minus half its height. For
		// example, a label at x -30 with height 400 gives the centre (30, -200).
		float vPosX 								= vLbl_Rule.gameObject.transform.localPosition.x;
		float vPosY 								= vLbl_Rule.height/2;
		if( vPosX < 0 ) 			vPosX			= -vPosX;	//加不了負號 所以只能這樣
		if( vPosY > 0 ) 			vPosY			= -vPosY;
		vBox.center 								= new Vector3( vPosX , vPosY );
	}

	//收到遊戲開始時的資料
	public void Rcv_Data( ByteArrayBuffer vMsg , bool vUpdate = false )
	{
		int 						vCoin 			= vMsg.ReadInt();	//個人現金
		byte 						vTableCount 	= vMsg.ReadByte();	//table數量
		// Reads have to follow the message's field order exactly. Each table record is: an int id,
		// a status byte, a ball-kind byte, a start time, two team bytes, an int bet unit, then
		// three bet kinds.
		rSendRoundDataToGS[] 		vSendData 		= new rSendRoundDataToGS[(int)vTableCount];
		
		int							vID				= 0;
		int							vUnit			= 0;
		byte						vStatus			= 0;
		byte						vBallKind		= 0;
		double						vRate			= 0;
		DateTime					vTime			= DateTime.Now;
		byte						vHTeam			= 0;
		byte						vVTeam			= 0;
		for( int i = 0 ; i < vTableCount ; i++ )
		{
			vSendData[i]							= new rSendRoundDataToGS();
			vID										= vMsg.ReadInt();		//本期遊戲的 GameID
			vStatus									= vMsg.ReadByte();		//本期遊戲的狀態
			vBallKind								= vMsg.ReadByte();		//本期遊戲的球類
			vTime									= vMsg.ReadDateTime();	//本期遊戲開始時間

			vHTeam									= vMsg.ReadByte();		//本期遊戲的隊伍
			vVTeam									= vMsg.ReadByte();
			vUnit									= vMsg.ReadInt();		//押注單位
			
			rBetKindAry vBetKindAry					= new rBetKindAry();	//本期遊戲的盤口資訊
			// Each bet kind is: a no-bet flag, a play kind, one int that is read and thrown away,
			// a handicap double, then two team entries, each an int, a rate double and a win
			// double.
			for( int j = 0 ; j < 3 ; j++ )
			{
				bool vIsNoBet						= vMsg.ReadBool();		//是否能押注
				byte vPlayKind						= vMsg.ReadByte();		//押注種類
				vMsg.ReadInt();												//未知
				vBetKindAry.BetKind[j]				= new rBetKind();
				vBetKindAry.BetKind[j].PlayKind		= vPlayKind;
				vBetKindAry.BetKind[j].IsNoBet		= vIsNoBet;
				vBetKindAry.BetKind[j].Let			= vMsg.ReadDouble();	//讓分
				for( int z = 0 ; z < 2 ; z++ )
				{
					vBetKindAry.BetKind[j].TeamData[z].Source	= vMsg.ReadInt();	//未知
					vRate										= vMsg.ReadDouble();//賠率
					// Cuts the rate down to three decimals. For example, 1.8567 × 1000 = 1856.7,
					// floor gives 1856, and the stored rate is 1.856.
					vRate										= Math.Floor( vRate*1000 )/1000;
					vBetKindAry.BetKind[j].TeamData[z].Rate		= vRate;
					vBetKindAry.BetKind[j].TeamData[z].WinMoney	= vMsg.ReadDouble();//贏後獲得
				}
			}
			
			vSendData[i].ActID						= vID;
			vSendData[i].BetUnit					= vUnit;
			vSendData[i].StatusKind					= vStatus;
			vSendData[i].BallKind					= vBallKind;
			vSendData[i].StartTime					= vTime;
			vSendData[i].HTeam						= vHTeam;
			vSendData[i].VTeam						= vVTeam;
			vSendData[i].BetKind					= vBetKindAry;
		}

		// In update mode only the rates are refreshed, and the coin read at the start is dropped.
		// Otherwise the full round data is loaded and PlayerCoin is set.
		if( vUpdate )
		{
			SportGame.Rcv_UpdateTeamRate( vSendData );
			return;
		}
		SportGame.Rcv_SportGameData( vSendData );
		SportGame.PlayerCoin						= vCoin;
	}
	
	private void Button_Exit( object vObject )		//離開
	{
		GameInfo.UIMgr.CloseUI( eUI.SportGame );
		GameInfo.RoleMgr.GameKind					= 1;
	}
}
