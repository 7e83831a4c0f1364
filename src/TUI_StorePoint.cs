/*
 * Shows the store top-up panel with a time label and payment buttons. BuildUI takes the open kind
 * from the rUI_OpenWithKind value, loads the panel, wires the buttons, hides Apple and MyCard, and
 * moves Google to y -70. Update rewrites the label every frame from one of two GameMgr strings,
 * picked by that kind. The close button and the Google and MyCard buttons all end in Close, which
 * records the server time before the UI closes.
 */
using UnityEngine;
using System.Collections;
using MyCard;
using Newtonsoft.Json;

public class TUI_StorePoint : TUI_Base 
{
	private GameObject					mPanel;
	private UILabel						mLabel_Time;
	/// <summary>
	/// 1 picks GetStorePointStr; any other value picks GetStorePointStr2.
	/// </summary>
	private byte						mOpenKind;

	public TUI_StorePoint( TUIMgr vUIMgr , eUI vUI , string vUIName , eCamera vCameraKind , int vDepth , int vRank ) 
		:base( vUIMgr , vUI , vUIName , vCameraKind , vDepth , vRank )
	{
		mLabel_Time				= null;
	}
	
	public override void CloseUI()	
	{
		mLabel_Time				= null;
		base.CloseUI();
	}

	public override IEnumerator BuildUI<T>( TShell vShell , T vValue )
	{
		mShell					= vShell;
		            
		TResObject vObject 		= new TResObject();
		// T is generic, so the cast goes through object, and it fails if vValue is not an
		// rUI_OpenWithKind.
		rUI_OpenWithKind zValue	= (rUI_OpenWithKind)(object)vValue;
		mOpenKind				= zValue.Kind;
		string vPath			= string.Empty;
		mUIMgr.ShowLoading( mShell , true );
		vPath					= Const_Common.GetLobbyBundle( eBundleKind.None );
		yield return GameInfo.CoroutineMgr.StartCoroutine( GameInfo.DataMgr.LoadBundle( vPath , "Panel_StorePoint" , vObject ) );
		mPanel					= vObject.Obj as GameObject;
		if( mPanel != null )
		{
			AddToBone( mPanel );
			mLabel_Time			= FindChild( "Panel_StorePoint/Label" ).GetComponent<UILabel>();
			OnUIClick( "Panel_StorePoint/Button_Apple"		, Button_Apple );
			OnUIClick( "Panel_StorePoint/Button_Google"		, Button_Google );
			OnUIClick( "Panel_StorePoint/Button_MyCard"		, Button_MyCard );
			OnUIClick( "Panel_StorePoint/Button_Close"		, Button_Close );
			
			//目前關閉 MyCard
			FindChild( "Panel_StorePoint/Button_MyCard" ).SetActive( false );
			FindChild( "Panel_StorePoint/Button_Google" ).transform.localPosition = new Vector3( 0 , -70 , 0 );
			FindChild( "Panel_StorePoint/Button_Apple" ).SetActive( false );
		}
		SetDepth( mShell );
		mUIMgr.HideLoading( mShell );
		vObject.Dispose();
	}
	
	public override void Update()
	{
		// The label is null until the panel loads and again after CloseUI, so Update writes
		// nothing then.
		if( mLabel_Time != null )
		{
			if( mOpenKind == 1 )
				mLabel_Time.text		= GameInfo.GameMgr.GetStorePointStr();
			else
				mLabel_Time.text		= GameInfo.GameMgr.GetStorePointStr2();
		}
	}
	
	private void Button_Apple( object vObject )		//蘋果儲值
	{
	}
	
	private void Button_Google( object vObject )		//GOOGLE儲值
	{        
		// Buys the product at index 2 of the IAB manager's list, then closes the panel.
		Prime31.GoogleIAB.purchaseProduct( GameInfo.IABMgr.mProducts[2] );
		Close();
	}
	
	private void Button_MyCard( object vObject )		//MyCard儲值
	{
		// With MyCardSW on, a web request returns JSON whose fields build the page that is opened.
		// Otherwise the MyCard SDK coroutine is started with 500.
		if( GameInfo.ClientSW.MyCardSW )
		{
			string vData		= "DalteTix|" + GameInfo.RoleMgr.Base.Account + "|" + GameInfo.RoleMgr.Base.PlayerID;
			using(WWW vWeb = new WWW( string.Format( @"http://billing.example/inappbilling/InGamePurchaseItem?product=CHG&facextra={0}&userid={1}" , vData , GameInfo.RoleMgr.Base.Account )))
			{
				// Loops until the request finishes, so this click handler returns only after the
				// response has arrived.
				do {} while( !vWeb.isDone );
				if( vWeb.error != null )	{ GameInfo.BubbleMsgMgr.AddMsg( Const_Common.GetDataString( 60277 ) , "[FFFF00]" , 1 );	return; }
				rMyCardWeb vMyCardWeb			= JsonConvert.DeserializeObject<rMyCardWeb>( vWeb.text );
				Tools.openWeb( vMyCardWeb.url+"?authCode="+vMyCardWeb.authCode+"&facId="+vMyCardWeb.facId+"&facMemId="+vMyCardWeb.facMemId+"&hash="+vMyCardWeb.hash , null );//開啟新的網頁
			}
		}
		else
		{
			GameInfo.UIMgr.Mono.StartCoroutine(GameInfo.GameMgr.MyCardSDK.BuyMyCard(500));
		}
		Close();
	}
	
	private void Button_Close( object vObject )
	{
		Close();
	}
	
	private void Close()
	{
		// Stores the current server time as an OLE Automation date.
		GameInfo.GameMgr.StorePointTime			= GameInfo.GameMgr.ServerTime.ToOADate();
		mUIMgr.CloseUI( eUI.StorePoint );	
	}
}
