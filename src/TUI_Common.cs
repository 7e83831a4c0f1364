/*
 * Builds the lobby's shared overlay: a chat panel, a top bar showing the player's ID and money,
 * and a VP point panel. Each is loaded in turn from the lobby bundle into one reused TResObject
 * and attached to the original bone together with its controller component. The constructor
 * registers the instance as GameInfo.Common, which is how other screens, such as the CowCow table,
 * reach the top bar. Money only reads or writes a real value after BuildUI has created the top bar
 * component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TUI_Common : TUI_Base
{
	GameObject mPanel_Chat;
	GameObject mPanel_Marquee;
	GameObject mPanel_QuickBar;
	GameObject mPanel_VPPoint;
	GameObject mPanel_TopBar;

	OUITopBar mTopBar;
	OUIChat mChat;
	OUIMarquee mMarquee;
	OUIVPPoint mVPPoint;

	#region 屬性
	public GameObject Panel_TopBar
	{
		get { return mPanel_TopBar; }
	}

	public OUITopBar TopBar
	{
		get { return mTopBar; }
	}

	public OUIChat Chat
	{
		get { return mChat; }
	}

	public OUIMarquee Marquee
	{
		get { return mMarquee; }
	}

	public OUIVPPoint VPPoint
	{
		get { return mVPPoint; }
	}

	/// <summary>
	/// Forwards to the top bar. Reads return 0 and writes are dropped while no top bar exists, for
	/// example before BuildUI has loaded it.
	/// </summary>
	public int Money
	{
		get
		{
			return GetMoney();
		}
		set
		{
			SetMoney(value);
		}
	}

	public string Name
	{
		get
		{
			return GetName();
		}
		set
		{
			SetName(value);
		}
	}
	#endregion

	public TUI_Common(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		GameInfo.Common = this;
		mPanel_Chat = null;
		mPanel_Marquee = null;
		mPanel_QuickBar = null;
		mPanel_VPPoint = null;

		mChat = null;
		mMarquee = null;
		mVPPoint = null;
	}

	public override void CloseUI()
	{
		mPanel_Chat = null;
		mPanel_Marquee = null;
		mPanel_QuickBar = null;
		mPanel_VPPoint = null;

		mChat = null;
		mMarquee = null;
		mVPPoint = null;

		base.CloseUI();
	}

	public override IEnumerator BuildUI(TShell vShell)
	{
		mShell = vShell;

		TResObject vObject = new TResObject();
		string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);

		#region 聊天
		//<-聊天
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Chat", vObject));
		// Obj is read right after the yield because the next LoadBundle call reuses vObject and
		// replaces Obj.
		mPanel_Chat = vObject.Obj as GameObject;
		if (mPanel_Chat != null)
		{
			AddToBone(mPanel_Chat, "", eBone.Orginal);
			// Zero scale keeps the chat panel invisible while it stays in the hierarchy.
			mPanel_Chat.transform.localScale = Vector3.zero;
			mChat = mPanel_Chat.AddComponent<OUIChat>();
			mChat.UI = this;
		}
		#endregion

		#region 玩家資訊 and vp活動資訊列
		//<-TOP BAR 玩家個人資訊
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_TopBar", vObject));
		mPanel_TopBar = vObject.Obj as GameObject;
		if (mPanel_TopBar != null)
		{
			AddToBone(mPanel_TopBar, "", eBone.Orginal);
			mTopBar = mPanel_TopBar.AddComponent<OUITopBar>();
			mTopBar.UI = this;
			mTopBar.GameKind = (int)eGameKind.GAMEKIND_LOBBY;
			mTopBar.ID = GameInfo.RoleMgr.PlayerID;
			// Seeds the top bar from the role manager, so it shows the current ID and balance as
			// soon as it is built.
			mTopBar.Money = GameInfo.RoleMgr.GMoney;
		}

		//<-vp線上活動 
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_VPPoint", vObject));
		mPanel_VPPoint = vObject.Obj as GameObject;
		if (mPanel_VPPoint != null)
		{
			AddToBone(mPanel_VPPoint, "", eBone.Orginal);
			mVPPoint = mPanel_VPPoint.AddComponent<OUIVPPoint>();
			mVPPoint.UI = this;
			mVPPoint.GameKind = (int)eGameKind.GAMEKIND_LOBBY;
		}
		#endregion

		// 設定Depth值
		SetDepth(mShell);
		vObject.Dispose();
	}

	int GetMoney()
	{
		if (mTopBar != null)
		{
			return mTopBar.Money;
		}
		return 0;
	}

	void SetMoney(int vMoney)
	{
		if (mTopBar != null)
		{
			mTopBar.Money = vMoney;
		}
	}

	void SetName(string vName) 
	{
	}

	string GetName()
	{
		return string.Empty;
	}
}
