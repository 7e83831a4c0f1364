/*
 * Shows the contract screen behind a mask. With the loading indicator up, it loads Panel_Contract
 * from the lobby bundle, then attaches an OUIDraw to the mask's texture so drawing goes through
 * the main camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TUI_Contract : TUI_Base
{

	GameObject mPanel_Contract;
	GameObject mPanel_Mask;

	public TUI_Contract(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		mPanel_Contract = null;
		mPanel_Mask = null;
	}

	public override void CloseUI()
	{
		mPanel_Contract = null;
		mPanel_Mask = null;

		base.CloseUI();
	}

	public override IEnumerator BuildUI(TShell vShell)
	{
		mShell = vShell;
		mUIMgr.ShowLoading(mShell, true);

		TResObject vObject = new TResObject();

		yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());
		string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Contract", vObject));

		mPanel_Contract = vObject.Obj as GameObject;
		if (mPanel_Contract != null)
		{
			AddToBone(mPanel_Contract, "", eBone.Orginal);
			
			var vDraw = FindChild("Panel_Contract/Mask/Texture").AddComponent<OUIDraw>();
			vDraw.DrawCamera = GameInfo.GameMgr.MainCamera;
			vDraw.Mask = FindChild("Panel_Contract/Mask").transform;
			// The draw area is a fixed 702 by 324 rectangle starting at (0, 0), set alongside the
			// mask transform the draw component is bound to.
			vDraw.Rect = new Rect(0.0f, 0.0f, 702.0f, 324.0f);
		}

		// 設定Depth值
		SetDepth(mShell);
		mUIMgr.HideLoading(mShell);

		vObject.Dispose();
	}
}
