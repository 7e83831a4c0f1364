/*
 * Builds the room-selection screen for one of three game kinds. BuildUI loads the lobby panel
 * bundle, loads the texture set for the game kind from a per-language folder, and fills an
 * OUISelectRoom list with the rooms it was given. It then sets the background and loads the game's
 * Spine animation onto the panel. The texture list, the loaders and the animation step all switch
 * on mGameKind, so it must be set before any of them run. The top bar takes its title and help
 * images from the same list, and its Return button switches back to lobby mode and closes this
 * screen.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class TUI_SelectRoom : TUI_Base
{
	#region UIData
	private GameObject mPanel_SelectRoom;
	private OUISelectRoom mSelectRoom;

	/// <summary>
	/// Textures loaded for the current game kind, looked up by object name through GetTexture; null
	/// until LoadTexturePic runs and again after CloseUI.
	/// </summary>
	private List<Texture> mPicList;
	/// <summary>
	/// eGameKind value stored as int; a value other than PushDots, HorseRace or GrabBankerCow
	/// leaves every bundle name and path empty.
	/// </summary>
	private int mGameKind;
	private int mRoomCount;
	#endregion

	#region Constructor
	public TUI_SelectRoom(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		mPanel_SelectRoom = null;
		mSelectRoom = null;
		mPicList = null;
	}
	#endregion

	#region Interface Implementation
	public override void CloseUI()
	{
		// initialize all the variants
		mPanel_SelectRoom = null;
		mSelectRoom = null;

		// mPicList is only created inside LoadTexturePic, so it may still be null here.
		if (mPicList != null)
			mPicList.Clear();
		mPicList = null;

		base.CloseUI();
	}

	/// <summary>
	/// build UI it call when open UI
	/// </summary>
	/// <param name="vShell"></param>
	/// <param name="vValue"></param>
	/// <returns></returns>
	public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
	{
		mShell = vShell;
		// The generic value is cast through object, so opening this UI with any type other than
		// rSelectRoom throws InvalidCastException here.
		rSelectRoom vIntoData = (rSelectRoom)(object)vValue;

		TResObject vObject = new TResObject();
		mUIMgr.ShowLoading( mShell, true );

		string vMainBundle = Const_Common.GetLobbyBundle( eBundleKind.None );
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vMainBundle, "Panel_SelectRoom", vObject, false, true));
		mPanel_SelectRoom = vObject.Obj as GameObject;

		if (mPanel_SelectRoom != null)
		{
			// Add mPanel_SelectRoom to mBone
			AddToBone(mPanel_SelectRoom, "", eBone.Orginal );

			// component of UI
			mGameKind = vIntoData.GameKind;
			mRoomCount = vIntoData.RoomData.Length;

			// Awaited before SetBackground and the top bar lookups, since both read mPicList.
			yield return GameInfo.CoroutineMgr.StartCoroutine( LoadTexturePic() );

			mSelectRoom = FindChild ("Panel_SelectRoom/RoomList").AddComponent<OUISelectRoom>();
			mSelectRoom.Item = FindChild( "Panel_SelectRoom/Item" ).gameObject;

			// The Item child is assigned to the list component before AddRoom receives the room
			// data.
			mSelectRoom.AddRoom( vIntoData.RoomData );

			SetBackground();

			// Runs inside the null check because the loaded animation is parented to
			// mPanel_SelectRoom.
			yield return GameInfo.CoroutineMgr.StartCoroutine( LoadSpine() );
		}
		SetDepth(mShell);
		vObject.Dispose();

		// This runs even when the panel failed to load; in that case mPicList was never created,
		// so GetTexture returns null.
		GameInfo.Common.TopBar.ChangeSelectTableMode();
		GameInfo.Common.TopBar.HideBottomBar();
		GameInfo.Common.TopBar.GameTitle = GetTexture("RoomTitle");
		GameInfo.Common.TopBar.GameHelp = GetTexture("Help");
		OnUIClick( GameInfo.Common.TopBar.Return, new OnUIClickEvent(Button_Return) );

		// hide Loading UI
		mUIMgr.HideLoading( mShell );
	}
	#endregion
	
	/// <summary>
	/// Creates a fresh list on every build, then adds each loaded object cast with 'as Texture'.
	/// </summary>
	private IEnumerator LoadTexturePic()
	{
		// Start pic schedule

		mPicList = new List<Texture>();
		mPicList.Clear();

		string vBundleName = GetBundleName();
		TResObject vObject = new TResObject();

		string vPath = string.Empty;
		vPath = GetFilePath();

		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadAllTexture(vPath, vBundleName, vObject));

		if(vObject != null)
		{
			for( int i=0; i < vObject.Objs.Length; i++ )
			{
				mPicList.Add( vObject.Objs[i] as Texture );
			}
		}
	}

	/// <summary>
	/// Maps the game kind to its material bundle name, for example HorseRace gives
	/// "Mat_GBHorseRace"; an unknown kind returns an empty string.
	/// </summary>
	private string GetBundleName()
	{
		string vName = string.Empty;
		switch( mGameKind )
		{
			case (int)eGameKind.PushDots:
				vName = "Mat_Room";
				break;
			case (int)eGameKind.HorseRace:
				vName = "Mat_GBHorseRace";
				break;
			case (int)eGameKind.GrabBankerCow:
				vName = "Mat_GBCow";
				break;
		}
		return vName;
	}

	/// <summary>
	/// Builds persistentDataPath + "/Resources/" + LangPath + "Games/&lt;Kind&gt;/Mats/", so
	/// HorseRace resolves under Games/HorseRace/Mats/ in the current language folder.
	/// </summary>
	private string GetFilePath()
	{
		string vPath = string.Empty;
		switch( mGameKind )
		{
			case (int)eGameKind.PushDots:
				vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/PushDots/Mats/";
				break;
			case (int)eGameKind.HorseRace:
				vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HorseRace/Mats/";
				break;
			case (int)eGameKind.GrabBankerCow:
				vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/GrabBankerCow/Mats/";
				break;
		}
		return vPath;
	}

	/// <summary>
	/// Gets the texture.因為這邊放圖會有兩個桌型共用，背景大張圖檔所以不直接寫死路徑
	/// </summary>
	/// <returns>The texture.</returns>
	/// <param name="vTextureName">V texture name.</param>
	public Texture GetTexture (string vTextureName )
	{
		Texture vTexture = null;
		for (int i = 0; mPicList != null && i < mPicList.Count; i++) 
		{
			if (mPicList [i].name == vTextureName) 
			{
				vTexture = mPicList [i];
				break;
			}
		}

		return vTexture;
	}

	/// <summary>
	/// Button_Return
	/// </summary>
	/// <param name="vObject"></param>
	private void Button_Return(object vObject)
	{
		// 改變 topbar 成大廳模式
		GameInfo.Common.TopBar.ChangeLobbyMode();
		GameInfo.UIMgr.CloseUI(eUI.SelectRoom);
	}

	private void SetBackground()
	{
		// An empty list means no textures loaded, so the background keeps its prefab texture; if
		// textures exist but none is named "Background", mainTexture is set to null.
		if( mPicList.Count <= 0 )
			return;

		FindChild ("Panel_SelectRoom/Background").GetComponent<UITexture>().mainTexture = GetTexture("Background");
	}

	private IEnumerator LoadSpine()
	{
		TResObject vObject = new TResObject();
		string vBundle = string.Empty;
		string vName = string.Empty;
		Vector3 vPos = Vector3.zero;
		Vector3 vScale = Vector3.one;

		// PushDots and HorseRace use scale 33 and GrabBankerCow uses 30, all at (-435, -305); any
		// other kind loads with empty bundle and asset names.
		switch( mGameKind )
		{
			case (int)eGameKind.PushDots:
			{
				vBundle = Const_Common.GetGameBundle((int)eGameKind.PushDots, eBundleKind.Spine) + "PushDots/";
				vName = "PushDots";
				vScale = new Vector3(33, 33, 33);
				vPos = new Vector3(-435f, -305f, 0 );
				break;
			}
			case (int)eGameKind.HorseRace:
			{
				vBundle = Const_Common.GetGameBundle((int)eGameKind.HorseRace, eBundleKind.Spine) + "HorseRace/";
				vName = "HorseRace";
				vScale = new Vector3(33, 33, 33);
				vPos = new Vector3(-435f, -305f, 0 );
				break;
			}
			case (int)eGameKind.GrabBankerCow:
			{
				vBundle = Const_Common.GetGameBundle((int)eGameKind.GrabBankerCow, eBundleKind.Spine) + "GrabBankerCow/";
				vName = "GrabBankerCow";
				vScale = new Vector3(30, 30, 30);
				vPos = new Vector3(-435f, -305f, 0 );
				break;
			}
		}

		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundle, vName, vObject, false, true));
		if(vObject.Obj != null)
		{
			GameObject vSpine = vObject.Obj as GameObject;
			// Parented first so the scale and position set next are read in the panel's local
			// space.
			vSpine.transform.parent = mPanel_SelectRoom.transform;
			vSpine.transform.localScale = vScale;
			vSpine.transform.localPosition = vPos;
		}
	}

	#region outside call functions
	public int GameKind
	{
		get
		{
			return mGameKind;
		}
	}

	public int RoomCount
	{
		get
		{
			return mRoomCount;
		}
	}

	public OUISelectRoom SelectRoom
	{
		get
		{
			return mSelectRoom;
		}
	}
	#endregion
}
