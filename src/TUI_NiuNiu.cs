/*
 * Builds the NiuNiu table screen with three bundle loads in sequence: the game panel, the lobby
 * poker bet panel with its chip list, and the table model carrying ONiuNiu. ONiuNiu gets its seat
 * and table data from the rUI_BoardGameData argument. Once ONiuNiu reports IsInitFinish, the
 * loading screen is hidden, the enter message with the table and seat is sent, and a welcome
 * message opens whose button triggers the coin change. The game exit is routed to Button_Quit,
 * which asks ONiuNiu to quit.
 */
using System.Collections;
using System.Collections.Generic;
using System;

public class TUI_NiuNiu : TUI_Base
{
	/// <summary>
	/// String id for the welcome text; players at VIP level 0 also get string 40013 appended.
	/// </summary>
	public int String_Num = 50751;
	private UnityEngine.GameObject mModel_Niu;
	private UnityEngine.GameObject mPanel_Niu;
	private UnityEngine.GameObject mPanel_PokerBet;
	private UnityEngine.GameObject mCommandContainer;
	private UnityEngine.GameObject mBetContainer;
	private ONiuNiu mNiuNiu;
	private OUIPokerBet mOUIPokerBet;
	private OUIBetChipList mBetList;
	/// <summary>
	/// Copied from the request's SeatIdx and given unchanged to ONiuNiu.MineSeatIdx.
	/// </summary>
	private byte mRealSeatIndex;

	public ONiuNiu NiuNiuBase {
		get{ return mNiuNiu; }
	}
	public OUIBetChipList BetList {
		get{ return mBetList; }
	}
	public OUIPokerBet OUIPokerBet {
		get{ return mOUIPokerBet; }
	}
	public UnityEngine.GameObject PokerBet {
		get{ return mPanel_PokerBet; }
	}
	public UnityEngine.GameObject CommandContainer {
		get{ return mCommandContainer; }
	}
	public UnityEngine.GameObject BetContainer {
		get{ return mBetContainer; }
	}
	public byte RealSeatIndex {
		get{ return mRealSeatIndex; }
	}

	public TUI_NiuNiu (TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		: base (vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
		mModel_Niu = null;
		mPanel_Niu = null;
		mPanel_PokerBet = null;
		mCommandContainer = null;
		mBetContainer = null;
		mNiuNiu = null;
		mOUIPokerBet = null;
		mBetList = null;
	}
	public override void CloseUI ()
    {
		mModel_Niu = null;
		mPanel_Niu = null;
		mPanel_PokerBet = null;
		mCommandContainer = null;
		mBetContainer = null;
		mNiuNiu = null;
		mOUIPokerBet = null;
		mBetList = null;
		base.CloseUI ();
	}

	/// <summary>
	/// vValue must be an rUI_BoardGameData. One TResObject is reused for all three loads, so each
	/// result is read before the next load.
	/// </summary>
	public override IEnumerator BuildUI<T> (TShell vShell, T vValue)
    {
		mShell = vShell;
		object zValue = vValue;
		TResObject zObject = new TResObject ();
		string zPath = string.Empty;
		mUIMgr.ShowLoading (mShell, true);
		//载入主面板
		zPath = UnityEngine.Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/NiuNiu/UIs/Panels/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zPath, "Panel_NiuNiu", zObject, false, true));
		// The game kind is set right after the first load, whether or not the panel loaded.
		GameInfo.RoleMgr.GameKind = (byte)GameKind.NiuNiu;

		mPanel_Niu = zObject.Obj as UnityEngine.GameObject;
		if (mPanel_Niu != null) 
        {
			AddToBone (mPanel_Niu, "", eBone.Orginal);
			mCommandContainer = FindChild ("Panel_NiuNiu/Container/CommandContainer");
			// The bet container path ends with the player's language string.
			mBetContainer = FindChild (Const_NiuNiu.BetContainer + GameInfo.RoleMgr.LanguageString);
			mBetContainer.transform.localScale = UnityEngine.Vector3.one;
			
			// The shared game exit action is routed to Button_Quit through Const_Common.
			Const_Common.SetGameExit(Button_Quit);
		}

		//载入赌注
		zPath = Const_Common.GetLobbyBundle(eBundleKind.None);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zPath, "Panel_PokerBet", zObject, false, true));
		mPanel_PokerBet = zObject.Obj as UnityEngine.GameObject;
		if (mPanel_PokerBet != null)
        {
			AddToBone (mPanel_PokerBet, "", eBone.Orginal);
			// The bet panel is placed at a fixed offset of (30, 5, 0).
			mPanel_PokerBet.transform.localPosition = new UnityEngine.Vector3(30.0f, 5.0f, 0.0f);
			// The chip list is built on ButtonContent and uses the panel's Item child as its
			// template.
			mBetList = mPanel_PokerBet.transform.Find ("Container_ChipButton/ButtonContent").gameObject.AddComponent<OUIBetChipList> ();
			mBetList.UI = this;
			mBetList.Item = mPanel_PokerBet.transform.Find ("Item").gameObject;
			mBetList.GameKind = (byte)GameKind.NiuNiu;
			mOUIPokerBet = mPanel_PokerBet.AddComponent<OUIPokerBet> ();
			mOUIPokerBet.UI = this;
		}

		//载入模块
		zPath = UnityEngine.Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/NiuNiu/UIs/Items/";
		yield return GameInfo.CoroutineMgr.StartCoroutine (GameInfo.DataMgr.LoadBundle (zPath, "Item_NiuNiu", zObject, false, true));
		mModel_Niu = zObject.Obj as UnityEngine.GameObject;
		if (mModel_Niu != null)
        {
			AddToBone (mModel_Niu, "", eBone.Common);
			mRealSeatIndex = ((rUI_BoardGameData)zValue).SeatIdx;
			mNiuNiu = mModel_Niu.AddComponent<ONiuNiu> ();
			mNiuNiu.MineSeatIdx = mRealSeatIndex;
			mNiuNiu.TableID = ((rUI_BoardGameData)zValue).TableID;
			mNiuNiu.GameKind = (byte)GameKind.NiuNiu;
			mNiuNiu.BoardGameInfo = (rUI_BoardGameData)zValue;
			// SetBetInfo runs after BoardGameInfo is assigned, so it can read the request data.
			mNiuNiu.SetBetInfo ();
			// A table id of 0 hides the table label; any other id is shown as its number.
			if (mNiuNiu.TableID == 0) 
            {
				FindChild("Panel_NiuNiu/InfoContainer/Table/TableID").SetActive(false);
			}
            else
            {
				UILabel zLabel = FindChild("Panel_NiuNiu/InfoContainer/Table/TableID").GetComponent<UILabel>() ;
				if (zLabel != null)
                {
					zLabel.text = mNiuNiu.TableID.ToString() ;
				}
			}

		}

		SetDepth (mShell);
		// Waits until the table finishes init; if the model failed to load, mNiuNiu is null and
		// there is nothing to wait for.
		while (mNiuNiu != null && !mNiuNiu.IsInitFinish) 
        {
			yield return new UnityEngine.WaitForEndOfFrame () ;
		}

		mUIMgr.HideLoading (mShell);
		// The enter message reads the table and seat from NiuNiuBase, so it is sent only when the
		// model loaded.
		if (mNiuNiu != null)
			Send_IntoScene () ;
		zObject.Dispose ();

        string zMsg = Const_Common.GetDataString(String_Num);
        if(GameInfo.RoleMgr.VIPLevel == 0)      //試玩提醒
        {
            zMsg += Const_Common.GetDataString(40013);
        }
        GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg,
            new rUI_WelcomeMsg(Const_Common.GetDataString(40010), zMsg, Button_WelcomeMsg));
	}

	/***
	 * 送出遊戲訊息
	 */
	public void Send_IntoScene ()
    {
		// The body is two bytes, the table id then the seat index, sent as message 22/5; nothing
		// is sent when the player is not logged in.
		if (GameInfo.RoleMgr.IsLogin == true) 
        {
			LanmeLor.Memory.ByteArrayBuffer zBuffer = new LanmeLor.Memory.ByteArrayBuffer () ;
			zBuffer.WriteByte (NiuNiuBase.TableID) ;
			zBuffer.WriteByte (NiuNiuBase.MineSeatIdx) ;
			GameInfo.NetMgr.SendMessage (22, 5, zBuffer);
		}
	}
    //歡迎介面浮水印
	private void Button_WelcomeMsg(object vObject)
    {
        // Triggers the coin change with a null argument before the welcome window closes.
        if (NiuNiuBase != null)
        {
            NiuNiuBase.DoChangeCoin(null);
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }
	private void Button_Quit(object vObject)
    {
		if (mNiuNiu != null)
        {
			mNiuNiu.DoQuit ();
		}
	}
}
