/*
 * Drives the ocean slot game screen: an asynchronous build loads the game panel, the lobby item
 * bar, the slot model and an exit button in that order, then waits for the slot model to finish
 * initialising before it enters the scene. The info rows, counters and settings button found on
 * the panel are exposed as read-only properties, while the buttons forward to the OOceanSlot
 * component, which does the game work. Luck HP is the only value written back through a property,
 * and it refreshes its label and energy bar as it is set. CloseUI drops every reference and shows
 * the top bar again, which the build hid.
 */
using LanmeLor;
using LanmeLor.Memory;
using System.Collections;
using UnityEngine;

public class TUI_OceanSlot : TUI_Base
{
	public TUI_OceanSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		this.mModel_Slot = null;
		this.mPanel_Slot = null;
		this.mPanel_ItemBar = null;
		this.mAuthObj = null;
		this.mSlot = null;
		this.mSymbol = null;
		this.mChat = null;
		this.mItemBar = null;
		this.mEnergyBar = null;
		this.mLuckyPet = null;
		this.mID = null;
		this.mRegID = null;
		this.mTableID = null;
		this.mCoin = null;
		this.mTotalCycle = null;
		this.mCycle = null;
		this.mGet = null;
		this.mBet = null;
		this.mInfoList = null;
		this.mSettingInfo = null;
	}

	public OOceanSlot Slot
	{
		get
		{
			return this.mSlot;
		}
	}

	public OUISymbol Symbol
	{
		get
		{
			return this.mSymbol;
		}
	}

	public OUIChat Chat
	{
		get
		{
			return this.mChat;
		}
	}

	public OUIItemBar ItemBar
	{
		get
		{
			return this.mItemBar;
		}
	}

	public UILabel LuckyPet
	{
		get
		{
			return this.mLuckyPet;
		}
	}

	public UILabel ID
	{
		get
		{
			return this.mID;
		}
	}

	public OUINum RegID
	{
		get
		{
			return this.mRegID;
		}
	}

	public OUINum TableID
	{
		get
		{
			return this.mTableID;
		}
	}

	public OUINum TotalCycle
	{
		get
		{
			return this.mTotalCycle;
		}
	}

	public OUINum Cycle
	{
		get
		{
			return this.mCycle;
		}
	}

	public OUINum Coin
	{
		get
		{
			return this.mCoin;
		}
	}

	public OUINum Get
	{
		get
		{
			return this.mGet;
		}
	}

	public OUINum Bet
	{
		get
		{
			return this.mBet;
		}
	}

	public GameObject[] InfoList
	{
		get
		{
			return this.mInfoList;
		}
	}

	/// <summary>
	/// Setting this goes through SetLuckHp, so the stored value, label and energy bar stay in step.
	/// </summary>
	public ushort LuckHp
	{
		get
		{
			return this.mLuckHp;
		}
		set
		{
			this.SetLuckHp(value);
		}
	}

	public byte GameType { get; private set; }

	public override void CloseUI()
	{
		this.mModel_Slot = null;
		this.mPanel_Slot = null;
		this.mPanel_ItemBar = null;
		this.mAuthObj = null;
		this.mSlot = null;
		this.mSymbol = null;
		this.mChat = null;
		this.mItemBar = null;
		this.mEnergyBar = null;
		this.mLuckyPet = null;
		this.mID = null;
		this.mRegID = null;
		this.mTableID = null;
		this.mCoin = null;
		this.mTotalCycle = null;
		this.mCycle = null;
		this.mGet = null;
		this.mBet = null;
		this.mInfoList = null;
		this.mSettingInfo = null;
		// The top bar is hidden once the slot model loads, so it is restored here before base
		// teardown.
		GameInfo.Common.TopBar.ShowTopBar();
		base.CloseUI();
	}

	public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
	{
		this.mShell = vShell;
		// The generic value is boxed so it can be cast to rUI_SlotData; passing any other type
		// throws InvalidCastException at that cast.
		object zValue = vValue;
		// One holder is reused for all four bundle loads, and each load replaces its Obj; it is
		// disposed only at the end.
		TResObject vObject = new TResObject();
		this.mUIMgr.ShowLoading(this.mShell, true);
		this.GameType = ((rUI_SlotData)zValue).GameType;
		string vFileName = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.None);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vFileName, "Panel_OceanSlot", vObject, false, true), null);
		this.mPanel_Slot = (vObject.Obj as GameObject);
		if (this.mPanel_Slot != null)
		{
			base.AddToBone(this.mPanel_Slot, "", eBone.Orginal);
			this.mID = this.FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/ID/Value").GetComponent<UILabel>();
			this.mRegID = this.FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
			this.mTableID = this.FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();
			this.mCoin = this.FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
			this.mTotalCycle = this.FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();
			this.mCycle = this.FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();
			this.mGet = this.FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/Get/Num").AddComponent<OUINum>();
			this.mBet = this.FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/Bet/Num").AddComponent<OUINum>();
			this.mSettingInfo = this.FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/Button_Info").AddComponent<OUISettingInfo>();
			this.mAuthObj = this.FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/Auth/Value").GetComponent<UILabel>();
			string[] array = new string[]
			{
				"InfoBGs",
				"Auth",
				"Coin",
				"Get",
				"Bet"
			};
			// mInfoList is allocated on the first row that exists, so it stays null if none are
			// found, and a missing row leaves a null slot at its index.
			for (int i = 0; i < array.Length; i++)
			{
				if (this.FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/" + array[i]) != null)
				{
					if (this.mInfoList == null)
					{
						this.mInfoList = new GameObject[array.Length];
					}
					this.mInfoList[i] = this.FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/" + array[i]).gameObject;
				}
			}
			// The Cycle and TotalCycle rows are hidden, and TotalCycle is rebound to the
			// TotalCycle1 node, so the TotalCycle property and the Init below target that node;
			// mCycle stays on the hidden row.
			this.mCycle.transform.parent.gameObject.SetActive(false);
			this.mTotalCycle.transform.parent.gameObject.SetActive(false);
			this.mTotalCycle = this.FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/TotalCycle1/Num").AddComponent<OUINum>();
			this.mRegID.Init("", eNumKind.ALL, 2, 0);
			this.mTableID.Init("", eNumKind.ALL, 2, 0);
			this.mCoin.Init("", eNumKind.LITE, 2, 0);
			this.mTotalCycle.Init("", eNumKind.LITE, 2, 0);
			this.mCycle.Init("", eNumKind.LITE, 2, 0);
			this.mGet.Init("", eNumKind.LITE, 2, 0);
			this.mBet.Init("", eNumKind.LITE, 2, 0);
			// The same quit handler is bound to the game exit hook here and to the exit button
			// below.
			this.mSettingInfo.Init(new OnUIClickEvent(this.Button_Setting), this);
			Const_Common.SetGameExit(new OnUIClickEvent(this.Button_Quit));
			base.OnUIClick("Panel_OceanSlot/InfoContainer/Button_Auto", new OnUIClickEvent(this.Button_Auto), null);
		}
		vFileName = Const_Common.GetLobbyBundle(eBundleKind.None);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vFileName, "Panel_ItemBar", vObject, false, true), null);
		this.mPanel_ItemBar = (vObject.Obj as GameObject);
		if (this.mPanel_ItemBar != null)
		{
			base.AddToBone(this.mPanel_ItemBar, "", eBone.Orginal);
			this.mItemBar = this.mPanel_ItemBar.AddComponent<OUIItemBar>();
			this.mItemBar.UI = this;
			this.mItemBar.IsActivity = ((rUI_SlotData)zValue).IsActivity;
			this.mItemBar.GameKind = ((rUI_SlotData)zValue).GameType;
			this.mItemBar.AchKind = 8;
		}
		vFileName = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.Items);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vFileName, "Item_OceanSlot", vObject, false, true), null);
		this.mModel_Slot = (vObject.Obj as GameObject);
		if (this.mModel_Slot != null)
		{
			// The slot model sits on the Common bone, while the panels use Orginal.
			base.AddToBone(this.mModel_Slot, "", eBone.Common);
			this.mSlot = this.mModel_Slot.AddComponent<OOceanSlot>();
			this.mSlot.IsActivity = ((rUI_SlotData)zValue).IsActivity;
			this.mSlot.RegID = ((rUI_SlotData)zValue).RegID;
			this.mSlot.TableID = ((rUI_SlotData)zValue).TableID;
			this.mSlot.ExchengRate = ((rUI_SlotData)zValue).ExchengRate;
			this.mSlot.CoinRate = ((rUI_SlotData)zValue).CoinRate;
			this.mSlot.LimitMoney = ((rUI_SlotData)zValue).SmallMoney;
			this.mSlot.ShopIntroduction = ((rUI_SlotData)zValue).Introduction;
			this.SetWords();
			// VIP level 0 gets a fixed highlighted label; otherwise the exchange rate is shown as
			// a ratio, so a rate of 10 reads "10:1".
			if (GameInfo.RoleMgr.VIPLevel == 0)
			{
				this.mAuthObj.text = "[FFFF00]試玩機台[-]";
			}
			else
			{
				this.mAuthObj.text = this.mSlot.ExchengRate + ":1";
			}
			GameInfo.Common.TopBar.HideTopBar();
		}
		vFileName = Const_Common.GetLobbyBundle(eBundleKind.None);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vFileName, "Panel_SlotExit", vObject, false, true), null);
		GameObject btnExit = vObject.Obj as GameObject;
		if (btnExit != null)
		{
			base.AddToBone(btnExit, "", eBone.Orginal);
			btnExit.transform.localPosition = new Vector3(460f, 275f, 0f);
			base.OnUIClick("Panel_SlotExit/Button_Back", new OnUIClickEvent(this.Button_Quit), null);
		}
		// This must run after the panel is built, because it moves only the rows that are active
		// at this point.
		this.SetInfoListPosition(this.mInfoList);
		base.SetDepth(this.mShell);
		// If the slot model failed to load, Slot is null and the wait is skipped; otherwise the
		// loading screen stays up frame by frame until IsInitFinish.
		while (this.Slot != null && !this.Slot.IsInitFinish)
		{
			yield return new WaitForEndOfFrame();
		}
		this.mUIMgr.HideLoading(this.mShell);
		GameInfo.RoleMgr.GameKind = ((rUI_SlotData)zValue).GameType;
		GameInfo.SlotMgr.LoadHistoryRecord();
		this.Send_IntoScene();
		if (this.mSlot != null)
		{
			// Closing the welcome message through its button also starts the coin change on the
			// slot.
			GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), this.mSlot.ShopIntroduction + Const_Common.GetDataString(50007), new OnUIClickEvent(this.Button_WelcomeMsg)));
		}
		vObject.Dispose();
		yield break;
	}

	private void SetWords()
	{
		// The four labels take consecutive data string ids starting at Ocean_Num; with 50051, ID,
		// Coin, Get and Bet read ids 50051 to 50054.
		this.FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/ID/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(this.Ocean_Num);
		this.FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/Coin/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(this.Ocean_Num + 1);
		this.FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/Get/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(this.Ocean_Num + 2);
		this.FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/Bet/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(this.Ocean_Num + 3);
	}

	public void SetLuckHp(ushort vHp)
	{
		this.mLuckHp = vHp;
		if (this.mLuckyPet != null)
		{
			this.mLuckyPet.text = vHp.ToString() + "/" + GameInfo.RoleMgr.ExtreLuckHp.ToString();
		}
		// Both the text and the fill are relative to RoleMgr.ExtreLuckHp; with 30 of 120 the label
		// reads "30/120" and the fill is 0.25.
		float num = (float)vHp / (float)GameInfo.RoleMgr.ExtreLuckHp;
		if (this.mEnergyBar != null)
		{
			this.mEnergyBar.fillAmount = num;
		}
	}

	public void Send_IntoScene()
	{
		// Nothing is sent when not logged in; otherwise an empty packet goes out with ids 21 and
		// 10.
		if (!GameInfo.RoleMgr.IsLogin)
		{
			return;
		}
		ByteArrayBuffer vPacket = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage(21, 10, vPacket);
	}

	private void Button_Info(object vObject)
	{
		if (this.mSlot != null)
		{
			this.mSlot.Open_Info();
		}
	}

	public void Button_Setting(object vObject)
	{
		if (this.mSlot != null)
		{
			this.mSlot.DoOpenUI_Setting(this.mSettingInfo);
		}
	}

	private void Button_Auto(object vObject)
	{
		// Clicks are ignored until the slot allows auto play; a running auto spin is stopped,
		// otherwise the auto stop dialog opens.
		if (!this.mSlot.IsOpenAuto)
		{
			return;
		}
		if (this.mSlot != null && this.mSlot.IsAuto)
		{
			this.mSlot.IsAuto = false;
		}
		else
		{
			GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(113));
		}
	}

	private void Button_Quit(object vObject)
	{
		// Quitting happens only when the slot exists and CheckCanQuit agrees.
		if (this.mSlot != null && this.mSlot.CheckCanQuit())
		{
			this.mSlot.DoQuit();
		}
	}

	private void Button_WelcomeMsg(object vObject)
	{
		if (this.mSlot != null)
		{
			this.mSlot.DoChangeCoin();
		}
		GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
	}

	/// <summary>
	/// Stacks the active info rows after index 0 downward in 40-unit steps from 140 above the first
	/// row's y, keeping each row's x and z. With the first row at y 0 and all rows active, Auth,
	/// Coin, Get and Bet land at 140, 100, 60 and 20; an inactive row is skipped and the rows after
	/// it close the gap. The first row itself is not moved.
	/// </summary>
	private void SetInfoListPosition(GameObject[] m_InfoList)
	{
		if (m_InfoList == null || m_InfoList[0] == null)
			return;
		Vector3 localPosition = m_InfoList[0].transform.localPosition;
		int num = 0;
		for (int i = 0; i < m_InfoList.Length; i++)
		{
			if (m_InfoList[i] == null)
				continue;
			Vector3 localPosition2 = m_InfoList[i].transform.localPosition;
			if (i != 0 && m_InfoList[i].activeSelf)
			{
				m_InfoList[i].transform.localPosition = new Vector3(localPosition2.x, localPosition.y + 140f - (float)num * 40f, localPosition2.z);
				num++;
			}
		}
	}

	private GameObject mModel_Slot;

	private GameObject mPanel_Slot;

	private GameObject mPanel_ItemBar;

	private UILabel mAuthObj;

	private OOceanSlot mSlot;

	private OUISymbol mSymbol;

	private OUIChat mChat;

	private OUIItemBar mItemBar;

	private UISprite mEnergyBar;

	private UILabel mLuckyPet;

	private UILabel mID;

	private OUINum mRegID;

	private OUINum mTableID;

	private OUINum mCoin;

	private OUINum mGet;

	private OUINum mBet;

	private OUINum mTotalCycle;

	private OUINum mCycle;

	private ushort mLuckHp;

	private GameObject[] mInfoList;

	private OUISettingInfo mSettingInfo;

	public int Ocean_Num = 50051;
}
