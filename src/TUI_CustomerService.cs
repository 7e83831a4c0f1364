/*
 * Shows the customer service panel from the lobby bundle on top of a mask, with the loading
 * indicator up while it loads. Its exit button closes this UI through the manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TUI_CustomerService : TUI_Base
{
	GameObject mPanel_CustomerService;

	public TUI_CustomerService(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		mPanel_CustomerService = null;
	}

	public override void CloseUI()
	{
		mPanel_CustomerService = null;

		base.CloseUI();
	}

	public override IEnumerator BuildUI(TShell vShell)
	{
		mShell = vShell;
		mUIMgr.ShowLoading(mShell, true);

		TResObject vObject = new TResObject();

		yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());
		string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_CustomerService", vObject));

		mPanel_CustomerService = vObject.Obj as GameObject;
		if (mPanel_CustomerService != null)
		{
			AddToBone(mPanel_CustomerService, "", eBone.Orginal);
			OnUIClick("Panel_CustomerService/Button_Exit", Button_Close);
		}

		// The mask is applied after the exit click is wired and before the depth is set, the same
		// order the community screen uses.
		SetEventMask(mPanel_CustomerService);

		// 設定Depth值
		SetDepth(mShell);
		mUIMgr.HideLoading(mShell);

		vObject.Dispose();
	}

	void Button_Close(object vObject)
	{
		mUIMgr.CloseUI(mUI);
	}
}
