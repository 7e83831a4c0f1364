/*
 * Builds the basketball mini-game screen: it loads the game's panel bundle from the language
 * folder under the persistent data path, attaches it to the shell and adds the game and list
 * behaviours to named children. Once the game behaviour reports it has initialised, loading is
 * hidden and a welcome message opens whose confirm button asks the game to change coins. Closing
 * clears the mini-game manager's data before the base teardown.
 */
using System.Collections;
using LanmeLor.Memory;
using UnityEngine;

public class TUI_Basketball : TUI_Base
{
	private GameObject mPanel_Basketball;

	private OBasketball mBasketball;

	private OUIBasketbllPrizeList mPrizeList;

	private OUIBasketballAwardList mAwardList;

	/// <summary>
	/// Copied from the mini-game manager during BuildUI and not refreshed by this class.
	/// </summary>
	private byte mTableID;

	public int BasketballString_Num = 55062;

	public OBasketball Basketball => mBasketball;

	public OUIBasketbllPrizeList PrizeList => mPrizeList;

	public OUIBasketballAwardList AwardList => mAwardList;

	public byte TableID
	{
		get
		{
			return mTableID;
		}
		set
		{
			mTableID = value;
		}
	}

	public TUI_Basketball(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		mPanel_Basketball = null;
		mBasketball = null;
		mPrizeList = null;
		mAwardList = null;
	}

	/// <summary>
	/// Clears the mini-game manager's data first, while the base shell is still attached.
	/// </summary>
	public override void CloseUI()
	{
		mPanel_Basketball = null;
		mBasketball = null;
		mPrizeList = null;
		mAwardList = null;
		GameInfo.LittleGameMgr.DoClearData();
		base.CloseUI();
	}

	public override IEnumerator BuildUI(TShell vShell)
	{
		mShell = vShell;
		string vFilePath = string.Empty;
		mUIMgr.ShowLoading(mShell, true);
		TResObject vObject = new TResObject();
		vFilePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Basketball/UIs/Panels/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vFilePath, "Panel_Basketball", vObject, false, true));
		// Game kind 203 is set on the role manager before the load result is checked, so it is set
		// even when the panel is missing; the mini-game manager only gets it after a successful
		// load.
		GameInfo.RoleMgr.GameKind = 203;
		mPanel_Basketball = vObject.Obj as GameObject;
		if (mPanel_Basketball != null)
		{
			AddToBone(mPanel_Basketball, "", eBone.Orginal);
			GameInfo.LittleGameMgr.GameKind = 203;
			mTableID = GameInfo.LittleGameMgr.TableID;
			mBasketball = FindChild("Panel_Basketball/UI_01").AddComponent<OBasketball>();
			mPrizeList = FindChild("Panel_Basketball/LotteryPrize/PrizeList").AddComponent<OUIBasketbllPrizeList>();
			mPrizeList.Item = FindChild("Panel_Basketball/LotteryItem");
			mAwardList = FindChild("Panel_Basketball/AwardComment/AwardList").AddComponent<OUIBasketballAwardList>();
			mAwardList.Item = FindChild("Panel_Basketball/AwardCommentItem");
		}
		if (mPanel_Basketball == null)
		{
			mUIMgr.HideLoading(mShell);
			vObject.Dispose();
			yield break;
		}
		// Sequential depths come first so the fixed values set afterwards, 10 for the prize list
		// and 2 for the play content, override them.
		SetDepth(mShell);
		SetDepth();
		// mBasketball is only assigned when the panel loaded; a failed load has already returned
		// above.
		while (!mBasketball.IsInitFinish)
		{
			yield return new WaitForEndOfFrame();
		}
		mUIMgr.HideLoading(mShell);
		vObject.Dispose();
		mBasketball.Button_PlayComment(null);
		FindChild("Panel_Basketball/PlayContent").GetComponent<UIPanel>().depth = 2;
		Const_Common.SetGameExit(Button_Exit);
		string vWelcomeMsg = Const_Common.GetDataString(55122);
		GameInfo.UIMgr.OpenUI(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), vWelcomeMsg, Button_WelcomeMsg));
	}

	private void Button_Exit(object vObject)
	{
		if (mBasketball != null)
		{
			mBasketball.DoQuit();
		}
	}

	private void Button_WelcomeMsg(object vObject)
	{
		if (mBasketball != null)
		{
			mBasketball.Send_ChangeCoin();
		}
		GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
	}

	private void SetDepth()
	{
		FindChild("Panel_Basketball/LotteryPrize/PrizeList").GetComponent<UIPanel>().depth = 10;
	}
}
