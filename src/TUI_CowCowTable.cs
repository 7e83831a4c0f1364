/*
 * Opens a CowCow game table. BuildUI loads the table from the game bundle and the coin selector
 * from the lobby bundle, links the two and hides the shared top bar. It then waits for the table
 * to finish initialising and applies the server's table snapshot. SetTableStatus decodes that
 * snapshot in a fixed field order and pushes it into the table, clock, coin selector and fly-coin
 * components. CloseUI shows the top bar again, and Button_Exit is registered as the game exit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LanmeLor.Memory;

public class TUI_CowCowTable : TUI_Base
{
	GameObject mPanel_CowCowTable;
	GameObject mPanel_CoinSelect;

	OUICowCowTable mCowCowTable;
	OUICoinSelect mCoinSelectInfo;

	#region 屬性
	public OUICowCowTable CowCowTable
	{
		get { return mCowCowTable; }
	}

	public OUICoinSelect CoinSelectInfo
	{
		get { return mCoinSelectInfo; }
	}
	#endregion

	public TUI_CowCowTable(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		mPanel_CowCowTable = null;
		mCowCowTable = null;
		mCoinSelectInfo = null;
		mPanel_CoinSelect = null;
	}

	public override void CloseUI()
	{
		mPanel_CowCowTable = null;
		mCowCowTable = null;
		mCoinSelectInfo = null;
		mPanel_CoinSelect = null;
		SetTopBar(false);

		base.CloseUI();
	}

	public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
	{
		mShell = vShell;
		// Boxing through object lets the generic value be cast. Any type other than
		// rCowCowTableIntoInfo throws InvalidCastException here.
		rCowCowTableIntoInfo vIntoData = (rCowCowTableIntoInfo)(object)vValue;

		TResObject vObject = new TResObject();
		
		string vPath = string.Empty;
		mUIMgr.ShowLoading(mShell, true);

		vPath = Const_Common.GetGameBundle((int)eGameKind.COWCOW, eBundleKind.None);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_CowCowTable", vObject));
		mPanel_CowCowTable = vObject.Obj as GameObject;

		if (mPanel_CowCowTable != null)
		{
			AddToBone(mPanel_CowCowTable, "", eBone.Orginal);
			mCowCowTable = FindChild("Panel_CowCowTable/CowCowContainer").AddComponent<OUICowCowTable>();
			GameInfo.RoleMgr.GameKind = (int)eGameKind.COWCOW;
		}
		
		vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_CoinSelect", vObject));
		mPanel_CoinSelect = vObject.Obj as GameObject;

		if (mPanel_CoinSelect != null)
		{
			AddToBone(mPanel_CoinSelect, "", eBone.Orginal);
			mCoinSelectInfo = mPanel_CoinSelect.AddComponent<OUICoinSelect>();

            mCoinSelectInfo.GameKind = (int)eGameKind.COWCOW;
			mCoinSelectInfo.UI = this;
			mCoinSelectInfo.SetButton_CancelBanker(false);
			mCoinSelectInfo.Init(true);

			mPanel_CoinSelect.transform.localPosition = new Vector3(0f, -315f, 0f);
			mCowCowTable.Mark = FindChild("Panel_CoinSelect/PlayerInfo/Mark").GetComponent<UISprite>();
			// The bet chip sprite takes the atlas of the coin selector's Button_Again, so both are
			// drawn from the same atlas.
			mCowCowTable.Item_Bet.GetComponent<UISprite>().atlas = mCoinSelectInfo.transform.Find("ButtonContainer/Button_Again").GetComponent<UISprite>().atlas;
			
			mCowCowTable.FlyCoin.CoinItem = mCowCowTable.Item_Bet;
			// Waits for FlyCoin.SetCoinNum(800) to finish before the top bar is hidden.
			yield return GameInfo.CoroutineMgr.StartCoroutine(mCowCowTable.FlyCoin.SetCoinNum(800));
			// Passing true hides the shared top bar. CloseUI passes false to show it again.
			SetTopBar(true);
		}

		// 設定Depth值
		SetDepth(mShell);

		// Polls once per frame until the table reports that its init is done, because
		// SetTableStatus writes into its components.
		while (!mCowCowTable.IsInitFinish)
		{
			yield return new WaitForEndOfFrame();
		}

		Const_Common.SetGameExit(Button_Exit);
		SetTableStatus(vIntoData.Msg);
		mUIMgr.HideLoading(mShell);

		vObject.Dispose();
	}
    
	/// <summary>
	/// Reads the snapshot strictly in this order: status byte, time in ms, max bet, 5 coin values,
	/// 4 max-bet values, a 4 x 5 table of ushort area bets, 12 x 4 win/lose flags, a player count
	/// with one entry per player, then the banker. Any change to this layout must match the sender
	/// exactly.
	/// </summary>
	void SetTableStatus(ByteArrayBuffer vMsg)
	{
		byte nowStatus = vMsg.ReadByte();
		// Converts milliseconds to whole seconds with integer division. For example, 15999 becomes
		// 15.
		uint theTime = vMsg.ReadUInt(); theTime = theTime / 1000;
		int vMaxBetValue = vMsg.ReadInt();

		int[] vValueAry = new int[5];
		int[] vMaxBetAry = new int[4];
		ushort[][] vTableArray = new ushort[4][];
		bool[][] vWLArray;

		for (int i1 = 0; i1 < vValueAry.Length; i1++)
		{
			vValueAry[i1] = vMsg.ReadInt();
		}

		for (int i2 = 0; i2 < vMaxBetAry.Length; i2++)
		{
			vMaxBetAry[i2] = vMsg.ReadInt();
		}

		for (int i3 = 0; i3 < vTableArray.Length; i3++)
		{
			vTableArray[i3] = new ushort[5];
			for (int i4 = 0; i4 < vTableArray[i3].Length; i4++)
			{
				vTableArray[i3][i4] = vMsg.ReadUShort();
			}
		}

		vWLArray = new bool[12][];
		for (int i5 = 0; i5 < vWLArray.Length; i5++)
		{
			vWLArray[i5] = new bool[4];
			for (int i6 = 0; i6 < vWLArray[i5].Length; i6++)
			{
				vWLArray[i5][i6] = vMsg.ReadBool();
			}
		}

		byte vPlayerCount = vMsg.ReadByte();
		List<rCowCowPlayerInfo> vPlayerInfoAry = new List<rCowCowPlayerInfo>();
		for (int i7 = 0; i7 < vPlayerCount; i7++)
		{
			byte vPicID = vMsg.ReadByte();
			byte vDirection = vMsg.ReadByte();
			byte vStrCount = vMsg.ReadByte();
			// The length passed to ReadString comes from a single byte, so it is at most 255.
			string vName = vMsg.ReadString(vStrCount);
			int vMoney = vMsg.ReadInt();

			vPlayerInfoAry.Add(new rCowCowPlayerInfo(vPicID, vDirection, vName, vMoney, 0));
		}

		rCowCowBankerInfo vBankerInfo = new rCowCowBankerInfo();
		vBankerInfo.BeBankerCount = vMsg.ReadByte();
		vBankerInfo.PicID = vMsg.ReadByte();
		byte vBankerNameCount = vMsg.ReadByte();
		vBankerInfo.Name = vMsg.ReadString(vBankerNameCount);
		vBankerInfo.Money = vMsg.ReadInt();

		mCowCowTable.BankerInfo = vBankerInfo;

		mCowCowTable.SetBankerInfo(vBankerInfo);
		mCowCowTable.SetTopPlayerInfo(vPlayerInfoAry);
		mCowCowTable.SetServerStatus(nowStatus);
		
		// The countdown starts only for the FREE status. Other states set the server status but
		// start no clock.
		if (nowStatus == (byte)eGameStatus.FREE)
		{
			mCowCowTable.Clock.Timer = theTime;
			mCowCowTable.Clock.StartClock();
		}
		
		//區域籌碼
		mCoinSelectInfo.SetCoinValue(vValueAry);
		mCowCowTable.FlyCoin.SetCoinValue(vValueAry);
		mCowCowTable.FlyCoin.SetTableCoin(vTableArray);
		mCowCowTable.SetServerTableAreaBetValue(vTableArray);

		//詳細表路圖
		mCowCowTable.WinLoseTable.SetDetailTable(vWLArray);

		// Only the first of the four max-bet values is applied here. All four are still read, so
		// the buffer position is right for the fields that follow them.
		mCowCowTable.MaxBetMoney = vMaxBetAry[0];

		//最大下注值
		mCowCowTable.MaxBetValue = vMaxBetValue;
	}

	public void Button_Exit(object vObject)
	{
		if (mCowCowTable != null)
		{
			if (GameInfo.ChatMgr.Chat != null)
			{
				GameInfo.ChatMgr.Chat.Clear();
			}

			mCowCowTable.DoQuit();
		}
	}

	void SetTopBar(bool vHide)
	{
		if (vHide)
		{
			GameInfo.Common.TopBar.HideTopBar();
		}
		else
		{
			GameInfo.Common.TopBar.ShowTopBar();
		}
	}
}
