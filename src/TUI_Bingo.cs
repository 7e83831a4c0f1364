/*
 * Builds the bingo screen from two bundles loaded in turn through one resource holder: the panel,
 * which gets a quit button and number displays, and the item model, which gets the OBingo game
 * behaviour. After setting the table number from the rUI_Bingo value and fixing depths, it waits
 * for OBingo to initialise, opens a welcome message and hands the same value to OBingo.DoInTo.
 * Button handlers forward to OBingo and do nothing if the model failed to load.
 */
using System.Collections;
using UnityEngine;

public class TUI_Bingo : TUI_Base
{
	private GameObject mModel_Bingo;

	private GameObject mPanel_Bingo;

	private GameObject mInfoContainer;

	private GameObject mBingoContainer;

	private OBingo mBingo;

	private OUINum mRegID;

	private OUINum2 mTableID;

	private OUINum2 mPeople;

	private OUINum2 mBall;

	private OUINum2 mPrize;

	private OUINum2 mBonus;

	public int String_Num = 50901;

	public OBingo Bingo => mBingo;

	public OUINum RegID => mRegID;

	public OUINum2 TableID => mTableID;

	public OUINum2 People => mPeople;

	public OUINum2 Ball => mBall;

	public OUINum2 Prize => mPrize;

	public OUINum2 Bonus => mBonus;

	public TUI_Bingo(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		mModel_Bingo = null;
		mPanel_Bingo = null;
		mInfoContainer = null;
		mBingoContainer = null;
		mBingo = null;
		mRegID = null;
		mTableID = null;
		mPeople = null;
		mBall = null;
		mPrize = null;
		mBonus = null;
	}

	public override void CloseUI()
	{
		mRegID = null;
		mTableID = null;
		mBall = null;
		mPrize = null;
		mModel_Bingo = null;
		mPanel_Bingo = null;
		mInfoContainer = null;
		mBingoContainer = null;
		mBingo = null;
		mBonus = null;
		base.CloseUI();
	}

	/// <summary>
	/// vValue is held as object so it can be cast to rUI_Bingo; any other type throws at that cast.
	/// </summary>
	public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
	{
		mShell = vShell;
		object zValue = vValue;
		string vFilePath = string.Empty;
		mUIMgr.ShowLoading(mShell, true);
		TResObject vObject = new TResObject();
		vFilePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Bingo/UIs/Panels/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vFilePath, "Panel_Bingo", vObject, false, true));
		// Game kind 16 is set whatever the panel load result.
		GameInfo.RoleMgr.GameKind = 16;
		mPanel_Bingo = vObject.Obj as GameObject;
		if (mPanel_Bingo != null)
		{
			AddToBone(mPanel_Bingo, "", eBone.Orginal);
			mInfoContainer = FindChild("Panel_Bingo/InfoContainer");
			mBingoContainer = FindChild("Panel_Bingo/BingoContainer");
			OnUIClick("Panel_Bingo/InfoContainer/Button_Quit", Button_Quit, null);
			mTableID = FindChild("Panel_Bingo/InfoContainer/UI_N/N_02/01/TableID").AddComponent<OUINum2>();
			mPeople = FindChild("Panel_Bingo/InfoContainer/UI_N/N_02/02").AddComponent<OUINum2>();
			mBall = FindChild("Panel_Bingo/InfoContainer/UI_N/N_02/03").AddComponent<OUINum2>();
			mPrize = FindChild("Panel_Bingo/InfoContainer/UI_N/N_02/04").AddComponent<OUINum2>();
			mBonus = FindChild("Panel_Bingo/InfoContainer/UI_N/N_02/05").AddComponent<OUINum2>();
			// Only the table number is set up with eNumKind.ALL; the other four displays use HIDE.
			mTableID.Init("UI_B_O_N_", eNumKind.ALL, 2, 0, eNumAligh.Center);
			People.Init("UI_B_O_N_", eNumKind.HIDE, 2, 0, eNumAligh.Center);
			Ball.Init("UI_B_O_N_", eNumKind.HIDE, 2, 0, eNumAligh.Center);
			Prize.Init("UI_B_O_N_", eNumKind.HIDE, -1, 0, eNumAligh.Center);
			Bonus.Init("UI_B_O_N_", eNumKind.HIDE, -1, 0, eNumAligh.Center);
			Const_Common.SetGameExit(Button_Quit);
		}
		// The second load reuses vObject, so the panel's holder is not disposed separately; a
		// single Dispose runs at the end.
		vFilePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Bingo/UIs/Items/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vFilePath, "Item_Bingo", vObject, false, true));
		mModel_Bingo = vObject.Obj as GameObject;
		if (mModel_Bingo != null)
		{
			AddToBone(mModel_Bingo);
			mBingo = mModel_Bingo.AddComponent<OBingo>();
			mModel_Bingo.transform.localPosition = Vector3.zero;
		}
		TableID.Value = ((rUI_Bingo)zValue).TableID;
		SetDepth(mShell);
		// Overrides the depth SetDepth gave the root panel with 2.
		mPanel_Bingo.GetComponent<UIPanel>().depth = 2;
		// Skips waiting when the model failed to load, so the welcome message still opens.
		while (mBingo != null && !mBingo.IsInitFinish)
		{
			yield return new WaitForEndOfFrame();
		}
		mUIMgr.HideLoading(mShell);
		string vWelcomeMsg = Const_Common.GetDataString(String_Num);
		GameInfo.UIMgr.OpenUI(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), vWelcomeMsg, Button_WelcomeMsg));
		// DoInTo runs after the welcome message has been requested and receives the same value the
		// table number was read from.
		if (mBingo != null)
		{
			mBingo.DoInTo((rUI_Bingo)zValue);
		}
		vObject.Dispose();
	}

	private void Button_WelcomeMsg(object vObject)
	{
		if (mBingo != null)
		{
			mBingo.DoChangeCoin(null);
		}
		GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
	}

	private void Button_Quit(object vObject)
	{
		if (mBingo != null)
		{
			mBingo.DoQuit();
		}
	}

	public void Button_Setting(object vObject)
	{
		if (mBingo != null)
		{
			mBingo.DoOpenUI_Setting();
		}
	}
}
