/*
 * Shows a list of stores given by the caller. BuildUI casts the open value to rStore[], loads the
 * Panel_SubMap bundle, and hands the Item template and the store array to an OUISubMapList
 * attached to Panel_List. Button_Back closes this UI.
 */
using UnityEngine;
using System.Collections;

public class TUI_SubMap:TUI_Base
{
	private GameObject						mPanel_SubMap;		//模組
	private GameObject						mPanel_List;		//模組
	private OUISubMapList					mSubMapList;

	#region get/set
	public GameObject Panel_SubMap			{ get{ return mPanel_SubMap; } }
	public OUISubMapList SubMapList			{ get{ return mSubMapList; } }
	#endregion

	public TUI_SubMap( TUIMgr vUIMgr , eUI vUI , string vUIName , eCamera vCameraKind , int vDepth , int vRank ) 
		:base( vUIMgr , vUI , vUIName , vCameraKind , vDepth , vRank )
	{
		mPanel_SubMap							= null;
		mPanel_List								= null;
		mSubMapList								= null;
	}

	public override void CloseUI()
	{
		mPanel_SubMap							= null;
		mPanel_List								= null;
		mSubMapList 							= null;

		base.CloseUI();
	}

	public override IEnumerator BuildUI<T>( TShell vShell , T vValue )
	{
		mShell									= vShell;	
		object zValue							= vValue;

		mUIMgr.ShowLoading( mShell , true );

		TResObject vObject						= new TResObject();		
		yield return GameInfo.CoroutineMgr.StartCoroutine( CreateMask() );

		string vPath							= Const_Common.GetLobbyBundle( eBundleKind.None );
		yield return GameInfo.CoroutineMgr.StartCoroutine( GameInfo.DataMgr.LoadBundle( vPath , "Panel_SubMap" , vObject ) );
		mPanel_SubMap							= vObject.Obj as GameObject;
		if( mPanel_SubMap != null )
		{		
			AddToBone( mPanel_SubMap );
			mPanel_List							= FindChild( "Panel_SubMap/Panel_List" );
			mSubMapList							= mPanel_List.AddComponent<OUISubMapList>();
			mSubMapList.Item					= FindChild( "Panel_SubMap/Item" );
			// The open value has to be an rStore[]; any other type makes this cast throw.
			mSubMapList.StoreAry				= (rStore[])zValue;

			OnUIClick( "Panel_SubMap/Button_Back" , Button_Back );
		}
		// The event mask and depth are set even when the panel failed to load.
		SetEventMask( mPanel_SubMap );
		SetDepth( mShell );

		mUIMgr.HideLoading( mShell );
		vObject.Dispose();
	}

	private void Button_Back( object vObject )
	{
		mUIMgr.CloseUI( mUI );
	}
}
