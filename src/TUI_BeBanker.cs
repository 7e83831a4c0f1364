/*
 * Shows the apply-to-be-banker dialog: BuildUI reads an rBeBankerPacket, lists its entries, stores
 * the reservation state and cost, and binds the exit and submit buttons. The reservation value
 * decides whether the submit button offers applying, with its price, or cancelling. Submit sends a
 * one-bool request over the network; both it and the button setup act only when the role's game
 * kind is 21.
 */
using System.Collections;
using LanmeLor.Memory;
using UnityEngine;

public class TUI_BeBanker : TUI_Base
{
	/// <summary>
	/// 0 or 2 shows the apply button, any other value the cancel button; Button_Submit accepts only
	/// 0 and 1.
	/// </summary>
	private byte mReservation;

	private int mBeBankerMoney;

	private GameObject mPanel_BeBanker;

	private UILabel mBeBanker;

	private UILabel mPrice;

	private UILabel mCancelBanker;

	private OUIBeBankerList mBeBankerList;

	public byte Reservation
	{
		get
		{
			return mReservation;
		}
		set
		{
			mReservation = value;
		}
	}

	public OUIBeBankerList BeBankerList => mBeBankerList;

	public TUI_BeBanker(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		mPanel_BeBanker = null;
		mBeBankerList = null;
	}

	public override void CloseUI()
	{
		mPanel_BeBanker = null;
		mBeBankerList = null;
		base.CloseUI();
	}

	/// <summary>
	/// vValue must be an rBeBankerPacket or the unboxing cast throws on the first step. Depths,
	/// hiding the loading screen and disposal run even if the panel failed to load.
	/// </summary>
	public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
	{
		mShell = vShell;
		object obj = vValue;
		rBeBankerPacket data = (rBeBankerPacket)obj;
		mUIMgr.ShowLoading(mShell, true);
		TResObject vObject = new TResObject();
		string vFilePath = Const_Common.GetLobbyBundle(eBundleKind.None);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vFilePath, "Panel_BeBanker", vObject, false, true));
		mPanel_BeBanker = vObject.Obj as GameObject;
		if (mPanel_BeBanker != null)
		{
			AddToBone(mPanel_BeBanker, "", eBone.Orginal);
			mBeBankerList = FindChild("Panel_BeBanker/Container").AddComponent<OUIBeBankerList>();
			mBeBankerList.Item = FindChild("Panel_BeBanker/Item").gameObject;
			mBeBanker = FindChild("Panel_BeBanker/Button_Submit/ButtonName").GetComponent<UILabel>();
			mPrice = FindChild("Panel_BeBanker/Button_Submit/ButtonName/Price").GetComponent<UILabel>();
			mCancelBanker = FindChild("Panel_BeBanker/Button_Submit/Cancel").GetComponent<UILabel>();
			for (int i = 0; i < data.BeBankerPacket.Length; i++)
			{
				mBeBankerList.Add(data.BeBankerPacket[i], true);
			}
			mReservation = data.Reservation;
			// The packet amount is scaled by 25, so 5000 becomes 125000.
			mBeBankerMoney = data.BeBankerMoney * 25;
			SetButtonStatus();
			OnUIClick("Panel_BeBanker/Button_Exit", Button_Exit, null);
			OnUIClick("Panel_BeBanker/Button_Submit", Button_Submit, null);
		}
		SetDepth(mShell);
		mUIMgr.HideLoading(mShell);
		vObject.Dispose();
	}

	private void Button_Exit(object vObject)
	{
		GameInfo.UIMgr.CloseUI(eUI.BeBanker);
	}

	private void Button_Submit(object vObject)
	{
		int gameKind = GameInfo.RoleMgr.GameKind;
		if (gameKind != 21)
		{
			return;
		}
		bool isApply;
		// Reservation 0 applies and 1 cancels; any other value shows a message to retry next round
		// and sends nothing.
		switch (mReservation)
		{
		case 0:
			isApply = true;
			break;
		case 1:
			isApply = false;
			break;
		default:
			GameInfo.BubbleMsgMgr.AddMsg("請下局再操作", "[FFFF00]", 1f);
			return;
		}
		// At this point only an application is checked against the coin balance; a cancel is
		// always sent.
		if ((mReservation == 0 || mReservation == 2) && GameInfo.RoleMgr.GMoney < mBeBankerMoney)
		{
			GameInfo.BubbleMsgMgr.AddMsg("身上金币不足，无法申请上庄", "[FFFF00]", 1f);
		}
		else
		{
			ByteArrayBuffer byteArrayBuffer = new ByteArrayBuffer();
			byteArrayBuffer.WriteBool(isApply);
			GameInfo.NetMgr.SendMessage(44, 6, byteArrayBuffer);
		}
	}

	public void SetButtonStatus()
	{
		int gameKind = GameInfo.RoleMgr.GameKind;
		if (gameKind == 21)
		{
			if (mReservation == 0 || mReservation == 2)
			{
				mCancelBanker.gameObject.SetActive(false);
				mPrice.gameObject.SetActive(true);
				mBeBanker.gameObject.SetActive(true);
				mPrice.text = GetBeBankerMoneyStr();
				mBeBanker.text = "申请上庄";
			}
			else
			{
				mCancelBanker.gameObject.SetActive(true);
				mPrice.gameObject.SetActive(false);
				mBeBanker.gameObject.SetActive(false);
				mCancelBanker.text = "取消上庄";
			}
		}
	}

	/// <summary>
	/// Amounts of 100000 or more are shown as a count of 万 (ten-thousands) with the remainder
	/// appended as is: 125000 gives 12万5000 and 120500 gives 12万500. Smaller amounts are shown in
	/// full, so 75000 gives 75000.
	/// </summary>
	private string GetBeBankerMoneyStr()
	{
		string text = "上庄需要:";
		if (mBeBankerMoney >= 100000)
		{
			int num = mBeBankerMoney % 10000;
			text = text + mBeBankerMoney / 10000 + "万";
			if (num > 0)
			{
				text += num;
			}
		}
		else
		{
			text += mBeBankerMoney;
		}
		return text;
	}
}
