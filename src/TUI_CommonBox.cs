/*
 * Builds a common overlay with two parts: a chat bubble panel, loaded from the streaming-assets UI
 * panel data rather than the lobby bundle, and a gold coin display whose GameObject is created in
 * code. Both are attached to the original bone, and their controllers are exposed through
 * read-only properties.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TUI_CommonBox : TUI_Base
{
	GameObject mPanel_BubbleMsg;
	OUIBubble mBubbleMsg;
	GameObject mGoldCoinObj;
	OUIGoldCoins mGoldCoinMsg;

	public OUIBubble BubbleMsg
	{
		get { return mBubbleMsg; }
	}

	public OUIGoldCoins GoldCoinMsg
	{
		get { return mGoldCoinMsg; }
	}

	public TUI_CommonBox(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		mPanel_BubbleMsg = null;
		mBubbleMsg = null;
		mGoldCoinObj = null;
		mGoldCoinMsg = null;
	}

	public override void CloseUI()
	{
		mPanel_BubbleMsg = null;
		mBubbleMsg = null;
		mGoldCoinObj = null;
		mGoldCoinMsg = null;

		base.CloseUI();
	}

	public override IEnumerator BuildUI(TShell vShell)
	{
		mShell = vShell;
		TResObject vObject = new TResObject();

		string vDataPath = Const_Common.GetStreamAssetsData(rStreamingKind.UIPanel);

		#region 聊天泡泡
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vDataPath, "Panel_BubbleUp", vObject));
		mPanel_BubbleMsg = vObject.Obj as GameObject;
		if (mPanel_BubbleMsg != null)
		{
			AddToBone(mPanel_BubbleMsg, "", eBone.Orginal);
			mBubbleMsg = mPanel_BubbleMsg.AddComponent<OUIBubble>();
			mBubbleMsg.UI = this;
			mBubbleMsg.GameKind = (int)eGameKind.GAMEKIND_LOBBY;
		}
		#endregion

		#region 盾幣GoldCoin
		// This object is created empty in code instead of being loaded. It sits outside the
		// bubble's null check, so the gold coin controller is set up even when the bubble panel
		// fails to load.
		mGoldCoinObj = new GameObject();
		mGoldCoinObj.name = "GoldCoin";
		AddToBone(mGoldCoinObj, "", eBone.Orginal);

		mGoldCoinMsg = mGoldCoinObj.AddComponent<OUIGoldCoins>();
		mGoldCoinMsg.UI = this;
		#endregion

		// 設定Depth值
		SetDepth(mShell);
		vObject.Dispose();
	}
}
