/*
 * Builds pop-up message boxes and drives their timers. BuildUI looks up the shell's name in the
 * Const_UI.BoxName table to get a bundle path, an asset name and a box kind, then optionally
 * creates a mask and loads the bundle. It then runs a fixed setup chain: event mask, bone
 * attachment, click handlers, scripts, payload settings, rescaling, depth and the open event.
 * SetUISetting chooses one Set* method by the exact runtime type of the payload, and each Set*
 * method does nothing unless the box kind matches it. Three timers share state with the setup
 * methods: auto-close (SetCloseEvent), countdown (SetCountDownEvent) and a matching wait
 * (SetWaitMatchingTableMsg). Update ticks these timers every frame, and expiry fires the stored
 * callbacks. The box closes through the UI manager, either from MsgBox_Close or when a slide
 * animation ends.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One instance holds the state of the box last built by BuildUI: its shell, payload, timers and
/// callbacks. Every timer field below is read by UpdateClose once per frame.
/// </summary>
public class TUI_MsgBox : TUI_Base
{
	/// <summary>
	/// Payload handed to BuildUI. It is exposed through Value and passed again to the path lookup
	/// in CloseUI.
	/// </summary>
	private object mValue;

	/// <summary>
	/// Optional per-frame hook that Update runs before the timers. The Download kind's close event
	/// clears it.
	/// </summary>
	private EVT_Update mEVT_Update;

	/// <summary>
	/// Becomes true at the end of any BuildUI run that passes the three lookups, even when the
	/// bundle gives no GameObject. It stays false when BuildUI exits early.
	/// </summary>
	private bool mIsFinish;

	/// <summary>
	/// Seconds left on the auto-close timer. It only counts down while above zero, so zero or a
	/// negative start value disables it.
	/// </summary>
	private float mCloseTime;

	/// <summary>
	/// Fired with null when either the auto-close or the countdown timer expires. Both setters
	/// overwrite it, so the later call decides the target, and a null argument becomes
	/// MsgBox_Close.
	/// </summary>
	private OnUIClickEvent mCloseEvent;

	/// <summary>
	/// Label rewritten every frame while a timer runs. Like mCloseEvent, it is shared by both
	/// timers.
	/// </summary>
	private UILabel mCloseLabelTemp;

	/// <summary>
	/// Label text captured when a timer is set. It becomes the first argument of the auto-close
	/// format string.
	/// </summary>
	private string mCloseText = string.Empty;

	/// <summary>
	/// Seconds left on the countdown set by SetCountDownEvent. It is ticked independently of
	/// mCloseTime.
	/// </summary>
	private float mCountDownTime;

	/// <summary>
	/// Button disabled when the countdown expires. SetCountDownEvent must set it before
	/// mCountDownTime becomes positive.
	/// </summary>
	private UIButton mCountDownButton;

	/// <summary>
	/// Seconds left on the matching wait. They are only counted while mIsWaiting is true.
	/// </summary>
	private float mWaitingTime;

	/// <summary>
	/// Base text that the wait fragment is appended to each frame.
	/// </summary>
	private string mWaitingText = string.Empty;

	/// <summary>
	/// Gate for the wait timer. It is set during setup and cleared on expiry, so one setup gives
	/// one expiry callback.
	/// </summary>
	private bool mIsWaiting;

	/// <summary>
	/// Called with null when the wait expires. No button is bound to it.
	/// </summary>
	private OnUIClickEvent mWaitTableAction;

	/// <summary>
	/// Label showing the wait text. It is nulled on expiry, which stops further text updates.
	/// </summary>
	private UILabel mWaitingLabelTemp;

	/// <summary>
	/// Fragment appended once for each whole second still remaining.
	/// </summary>
	private string mWaitAnim = string.Empty;

	public object Value => mValue;

	public bool IsFinish => mIsFinish;

	/// <summary>
	/// Forwards every setting to TUI_Base and starts with no payload and no per-frame hook. The box
	/// shows nothing until BuildUI runs.
	/// </summary>
	public TUI_MsgBox(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		mValue = null;
		mEVT_Update = null;
	}

	/// <summary>
	/// Repeats the three table lookups on the shell name. It runs the kind's close event and
	/// base.CloseUI only when the path, the name and the kind all resolve; if any lookup fails it
	/// returns without calling base.CloseUI.
	/// </summary>
	public override void CloseUI()
	{
		string text = FindBoxPath(mShell.Name, mValue);
		string text2 = FindBoxName(mShell.Name);
		eBoxUI eBoxUI = FindBoxKind(mShell.Name);
		if (!(text == ""))
		{
			if (!(text2 == ""))
			{
				if (eBoxUI != 0)
				{
					CloseEvent(mShell, eBoxUI);
					base.CloseUI();
					return;
				}
				return;
			}
			return;
		}
		return;
	}

	/// <summary>
	/// Coroutine run by the UI manager to build the box. Every step that waits is started through
	/// GameInfo.CoroutineMgr, so the steps finish in order before setup begins.
	/// </summary>
	public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
	{
		// A null shell ends the coroutine before any field changes, so mIsFinish stays false.
		if (vShell == null)
		{
			yield break;
		}
		// Stored before the lookups so that Update, FindChild and CloseUI see the new shell even
		// if a lookup fails below.
		mShell = vShell;
		mValue = vValue;
		string vPath = FindBoxPath(vShell.Name, vValue);
		string vName = FindBoxName(vShell.Name);
		eBoxUI vKind = FindBoxKind(vShell.Name);
		// An empty path, an empty name or a None kind means the shell name has no row in
		// Const_UI.BoxName. Nothing is loaded in that case, and mIsFinish stays false.
		if (vPath == "")
		{
			yield break;
		}
		if (vName == "")
		{
			yield break;
		}
		if (vKind == eBoxUI.None)
		{
			yield break;
		}
		TResObject vObject = new TResObject();
		// Net, BubbleUp, TopMsg, AchiveMsg and BuyMsg get no mask. Every other eUI waits here
		// until its mask has been created.
		if (CheckNeedCreateMask(mUI))
		{

			IEnumerator Enumerator_CreateMask = CreateMask();
			yield return GameInfo.CoroutineMgr.StartCoroutine(Enumerator_CreateMask);
		}

		// Loads the prefab from the bundle at the looked-up path. The coroutine waits for the load
		// before touching vObject.
		IEnumerator Enumerator_vObject = GameInfo.DataMgr.LoadBundle(vPath, vName, vObject, false, true);
		yield return GameInfo.CoroutineMgr.StartCoroutine(Enumerator_vObject);

		GameObject vGameObject;
		// A load that gives no GameObject skips the whole setup chain, but the box is still marked
		// finished.
		if ((vGameObject = (vObject.Obj as GameObject)) != null)
		{
			if (CheckNeedEventMask(mUI))
			{
				SetEventMask(vGameObject);
			}
			// The order of these calls matters. Handlers and scripts need the attached object, and
			// SetBoxScale measures the text that SetUISetting has just written. The open event
			// runs only after the box is fully set up.
			AddToBone(vGameObject, "", eBone.Orginal);
			AddBoxEvent(vShell, vKind);
			AddScript(vShell, vKind);
			SetUISetting(vShell, vKind, vValue);
			SetBoxScale(vShell, vKind);
			SetDepth(vShell);
			OpenEvent(vShell, vKind);
		}
		// Marked finished even when the load failed. The resource holder is disposed once its
		// object has been attached or found missing.
		mIsFinish = true;
		vObject.Dispose();
	}

	/// <summary>
	/// Runs the base update first. The hook and the timers only run once a shell exists, so a box
	/// that was never built ticks nothing.
	/// </summary>
	public override void Update()
	{
		base.Update();
		if (mShell != null)
		{
			if (mEVT_Update != null)
			{
				mEVT_Update();
			}
			UpdateClose();
		}
	}

	/// <summary>
	/// Advances the three timers by Time.deltaTime. Each timer fires once, on the frame its value
	/// drops below zero; it is then clamped to zero and stops ticking because every check needs a
	/// positive value.
	/// </summary>
	private void UpdateClose()
	{
		if (mCloseTime > 0f)
		{
			// Example: with 0.05 s left and a 0.1 s frame, the value becomes -0.05, is clamped to
			// 0 and fires mCloseEvent, and the label then shows 0.
			mCloseTime -= Time.deltaTime;
			if (mCloseTime < 0f)
			{
				mCloseTime = 0f;
				if (mCloseEvent != null)
				{
					mCloseEvent(null);
				}
			}
			if (mCloseLabelTemp != null)
			{
				// The string-table entry is used as a format with the captured text as argument 0
				// and the rounded seconds as argument 1. Math.Round rounds halves to even, so 2.5
				// s shows 2 and 3.5 s shows 4.
				mCloseLabelTemp.text = string.Format(Const_Common.GetDataString(40068), mCloseText, Math.Round(mCloseTime));
			}
		}
		// The countdown shares mCloseEvent and mCloseLabelTemp with the auto-close timer. If both
		// run, they write the same label on the same frame and the countdown text is written last.
		if (mCountDownTime > 0f)
		{
			mCountDownTime -= Time.deltaTime;
			if (mCountDownTime < 0f)
			{
				mCountDownTime = 0f;
				// Disables the button before the callback runs, so the button is already inactive
				// when the callback sees the box.
				mCountDownButton.isEnabled = false;
				if (mCloseEvent != null)
				{
					mCloseEvent(null);
				}
			}
			if (mCloseLabelTemp != null)
			{
				// Writes a fixed text around the rounded remaining seconds instead of the captured
				// label text.
				mCloseLabelTemp.text = $"倒數結束時間 [ffff00] {Math.Round(mCountDownTime)} 秒";
			}
		}
		// The wait only runs while both the flag is set and time remains.
		if (!mIsWaiting || !(mWaitingTime > 0f))
		{
			return;
		}
		mWaitingTime -= Time.deltaTime;
		// On expiry, all wait state is cleared before mWaitTableAction is called. A callback that
		// starts a new wait therefore starts from clean fields.
		if (mWaitingTime < 0f)
		{
			mWaitingTime = 0f;
			mWaitingText = string.Empty;
			mWaitingLabelTemp = null;
			mIsWaiting = false;
			if (mWaitTableAction != null)
			{
				mWaitTableAction(null);
			}
		}
		if (mWaitingLabelTemp != null)
		{
			string text = mWaitingText;
			// Appends the fragment once for each whole second still remaining, rounding up.
			// Example: base "Wait", fragment "." and 2.3 s left give ceil 3, which shows
			// "Wait...". At 0.4 s the text shows "Wait.".
			for (double num = Math.Ceiling(mWaitingTime); num > 0.0; num -= 1.0)
			{
				text = string.Format(text + "{0}", mWaitAnim);
			}
			mWaitingLabelTemp.text = text;
		}
	}

	/// <summary>
	/// Scans the table from row 1, so row 0 never matches. It returns column 2 of the first row
	/// whose column 1 equals the shell name, or an empty string when no row matches.
	/// </summary>
	private string FindBoxName(string vName)
	{
		for (int i = 1; i < Const_UI.BoxName.GetLength(0); i++)
		{
			if (vName == Const_UI.BoxName[i, 1])
			{
				return Const_UI.BoxName[i, 2];
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Builds a path from the first matching row. Column 0 picks the root: "Streaming" gives the
	/// streaming-assets folder and "Documents" gives the persistent-data Resources folder, each
	/// followed by the language path. Any other column 0 value leaves the prefix empty. Column 3 is
	/// appended last. vValue does not affect the result.
	/// </summary>
	private string FindBoxPath(string vName, object vValue)
	{
		string empty = string.Empty;
		for (int i = 1; i < Const_UI.BoxName.GetLength(0); i++)
		{
			if (vName == Const_UI.BoxName[i, 1])
			{
				if (Const_UI.BoxName[i, 0] == "Streaming")
				{
					empty = Application.streamingAssetsPath + "/" + GameInfo.LangPath;
				}
				if (Const_UI.BoxName[i, 0] == "Documents")
				{
					empty = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath;
				}
				empty += Const_UI.BoxName[i, 3];
				return empty;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Returns the matching row index cast to eBoxUI, so the enum values must follow the table's
	/// row order. A row move silently changes which Set* method accepts the box.
	/// </summary>
	private eBoxUI FindBoxKind(string vName)
	{
		for (int i = 1; i < Const_UI.BoxName.GetLength(0); i++)
		{
			if (vName == Const_UI.BoxName[i, 1])
			{
				return (eBoxUI)i;
			}
		}
		return eBoxUI.None;
	}

	/// <summary>
	/// Kinds that answer false here skip the mask coroutine in BuildUI.
	/// </summary>
	private bool CheckNeedCreateMask(eUI vKind)
	{
		if (vKind == eUI.Net)
		{
			return false;
		}
		if (vKind == eUI.BubbleUp)
		{
			return false;
		}
		if (vKind == eUI.TopMsg)
		{
			return false;
		}
		if (vKind == eUI.AchiveMsg)
		{
			return false;
		}
		if (vKind == eUI.BuyMsg)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// A narrower list than CheckNeedCreateMask. Net and BuyMsg get an event mask on the loaded
	/// object even though no mask is created for them.
	/// </summary>
	private bool CheckNeedEventMask(eUI vKind)
	{
		if (vKind == eUI.BubbleUp)
		{
			return false;
		}
		if (vKind == eUI.TopMsg)
		{
			return false;
		}
		if (vKind == eUI.AchiveMsg)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// A Net box hides the manager's own net indicator once it opens.
	/// </summary>
	private void OpenEvent(TShell vShell, eBoxUI vKind)
	{
		if (vKind == eBoxUI.Net)
		{
			mUIMgr.HideNet();
		}
	}

	/// <summary>
	/// Closing a Download box drops the per-frame hook so Update stops calling it. Other kinds
	/// leave the hook in place.
	/// </summary>
	private void CloseEvent(TShell vShell, eBoxUI vKind)
	{
		if (vKind == eBoxUI.Download)
		{
			mEVT_Update = null;
		}
	}

	/// <summary>
	/// Binds close-on-click for the two kinds that need a default dismiss. Other kinds bind their
	/// buttons in their own Set* method.
	/// </summary>
	private void AddBoxEvent(TShell vShell, eBoxUI vKind)
	{
		switch (vKind)
		{
		case eBoxUI.Msg:
			OnUIClick("Panel_MessageBox/Button_Back", MsgBox_Close);
			break;
		case eBoxUI.SlotInfo:
			OnUIClick("Panel_Info", MsgBox_Close);
			break;
		}
	}

	/// <summary>
	/// Attaches the behaviour component that the Loading and Net prefabs expect on their child
	/// objects. No other kind gets a script here.
	/// </summary>
	private void AddScript(TShell vShell, eBoxUI vKind)
	{
		switch (vKind)
		{
		case eBoxUI.Loading:
			vShell.Object.transform.Find("Panel_Loading/Loading").gameObject.AddComponent<OUITalretecLoading>();
			break;
		case eBoxUI.Net:
			vShell.Object.transform.Find("Panel_Net/Container").gameObject.AddComponent<OUINet>();
			break;
		}
	}

	/// <summary>
	/// Dispatch compares exact runtime types, so a subclass of a payload type matches nothing and
	/// is silently ignored. A null payload makes GetType throw. Each branch unpacks the fields and
	/// forwards them, and the chosen Set* method still checks that the box kind matches.
	/// </summary>
	private void SetUISetting(TShell vShell, eBoxUI vKind, object vValue)
	{
		Type type = vValue.GetType();
		if (type == typeof(rUI_Msg))
		{
			SetMsg(vShell, vKind, ((rUI_Msg)vValue).Title, ((rUI_Msg)vValue).Text);
			return;
		}
		if (type == typeof(rUI_BubbleUp))
		{
			SetBubbleUp(vShell, vKind, ((rUI_BubbleUp)vValue).Text, ((rUI_BubbleUp)vValue).Scale, ((rUI_BubbleUp)vValue).CallBack);
			return;
		}
		if (type == typeof(rUI_TopMsg))
		{
			SetTopMsg(vShell, vKind, ((rUI_TopMsg)vValue).Title, ((rUI_TopMsg)vValue).Text);
			return;
		}
		if (type == typeof(rUI_AchiveMsg))
		{
			SetAchiveMsg(vShell, vKind, ((rUI_AchiveMsg)vValue).Index, ((rUI_AchiveMsg)vValue).Value);
			return;
		}
		if (type == typeof(rUI_Download))
		{
			SetDownload(vShell, vKind, ((rUI_Download)vValue).Title, ((rUI_Download)vValue).Text, ((rUI_Download)vValue).GameKind, ((rUI_Download)vValue).BTN_Confirm, ((rUI_Download)vValue).BTN_Cancel);
			return;
		}
		if (type == typeof(rUI_Remove))
		{
			SetRemove(vShell, vKind, ((rUI_Remove)vValue).Title, ((rUI_Remove)vValue).Text, ((rUI_Remove)vValue).GameKind, ((rUI_Remove)vValue).BTN_Confirm, ((rUI_Remove)vValue).BTN_Cancel);
			return;
		}
		if (type == typeof(rUI_HaveBtnMsg))
		{
			SetHaveBtnMsg(vShell, vKind, ((rUI_HaveBtnMsg)vValue).Title, ((rUI_HaveBtnMsg)vValue).Text, ((rUI_HaveBtnMsg)vValue).Value, ((rUI_HaveBtnMsg)vValue).BTN_Confirm, ((rUI_HaveBtnMsg)vValue).BTN_Cancel, ((rUI_HaveBtnMsg)vValue).ConfirmTitle, ((rUI_HaveBtnMsg)vValue).CancelTitle, ((rUI_HaveBtnMsg)vValue).ExitBtn, ((rUI_HaveBtnMsg)vValue).fCloseTime, ((rUI_HaveBtnMsg)vValue).CloseEvent);
			return;
		}
		if (type == typeof(rUI_ThreeBtnMsg))
		{
			SetThreeBtnMsg(vShell, vKind, ((rUI_ThreeBtnMsg)vValue).Title, ((rUI_ThreeBtnMsg)vValue).Text, ((rUI_ThreeBtnMsg)vValue).Value, ((rUI_ThreeBtnMsg)vValue).BTN_Confirm, ((rUI_ThreeBtnMsg)vValue).BTN_Confirm2, ((rUI_ThreeBtnMsg)vValue).BTN_Cancel, ((rUI_ThreeBtnMsg)vValue).ConfirmTitle, ((rUI_ThreeBtnMsg)vValue).ConfirmTitle2, ((rUI_ThreeBtnMsg)vValue).CancelTitle, ((rUI_ThreeBtnMsg)vValue).ExitBtn);
			return;
		}
		if (type == typeof(rUI_QuitTip))
		{
			SetQuitTip(vShell, vKind, ((rUI_QuitTip)vValue).Title, ((rUI_QuitTip)vValue).Text, ((rUI_QuitTip)vValue).BTN_Confirm, ((rUI_QuitTip)vValue).BTN_Cancel, ((rUI_QuitTip)vValue).BTN_Back);
			return;
		}
		if (type == typeof(rUI_UseItem))
		{
			SetUseItem(vShell, vKind, ((rUI_UseItem)vValue).Icon, ((rUI_UseItem)vValue).Name, ((rUI_UseItem)vValue).BTN_Confirm, ((rUI_UseItem)vValue).BTN_Cancel);
			return;
		}
		if (type == typeof(rUI_Purchase))
		{
			SetPurchase(vShell, vKind, ((rUI_Purchase)vValue).Title, ((rUI_Purchase)vValue).Text, ((rUI_Purchase)vValue).BTN_Confirm, ((rUI_Purchase)vValue).BTN_Cancel);
			return;
		}
		if (type == typeof(rUI_WelcomeMsg))
		{
			SetWelcomeMsg(vShell, vKind, ((rUI_WelcomeMsg)vValue).Title, ((rUI_WelcomeMsg)vValue).Text, ((rUI_WelcomeMsg)vValue).BTN_Confirm);
			return;
		}
		if (type == typeof(rUI_WaitMatchingTableMsg))
		{
			SetWaitMatchingTableMsg(vShell, vKind, ((rUI_WaitMatchingTableMsg)vValue).WaitSecond, ((rUI_WaitMatchingTableMsg)vValue).Text, ((rUI_WaitMatchingTableMsg)vValue).AnimText, ((rUI_WaitMatchingTableMsg)vValue).BTN_Match, ((rUI_WaitMatchingTableMsg)vValue).ExitWaitMatch, ((rUI_WaitMatchingTableMsg)vValue).BTN_Exit);
			return;
		}
		if (type == typeof(rUI_OneBtnMsg))
		{
			SetOneBtnMsg(vShell, vKind, ((rUI_OneBtnMsg)vValue).Title, ((rUI_OneBtnMsg)vValue).Text, ((rUI_OneBtnMsg)vValue).ButtnText, ((rUI_OneBtnMsg)vValue).BTN_Confirm, ((rUI_OneBtnMsg)vValue).IsShowClose, ((rUI_OneBtnMsg)vValue).fCloseTime, ((rUI_OneBtnMsg)vValue).CloseEvent);
			return;
		}
		if (type == typeof(rUI_SlotSetting))
		{
			SetSlotSetting(vShell, vKind, ((rUI_SlotSetting)vValue).Text, ((rUI_SlotSetting)vValue).BTN_SlotIntroduce, ((rUI_SlotSetting)vValue).BTN_Info, ((rUI_SlotSetting)vValue).BTN_Close, ((rUI_SlotSetting)vValue).RedPoint);
			return;
		}
		if (type == typeof(rUI_SlotClearing))
		{
			SetSlotClearing(vShell, vKind, ((rUI_SlotClearing)vValue).UI, ((rUI_SlotClearing)vValue).Kind, ((rUI_SlotClearing)vValue).Exp, ((rUI_SlotClearing)vValue).PreMoney, ((rUI_SlotClearing)vValue).AddMoney, ((rUI_SlotClearing)vValue).ObjMoney, ((rUI_SlotClearing)vValue).ViewProduct, ((rUI_SlotClearing)vValue).KeepStartTime, ((rUI_SlotClearing)vValue).KeepEndTime, ((rUI_SlotClearing)vValue).BTN_Confirm);
			return;
		}
		if (type == typeof(rUI_SlotDataInfo))
		{
			SetSlotDataInfo(vShell, vKind, ((rUI_SlotDataInfo)vValue).GameType, ((rUI_SlotDataInfo)vValue).BTN_Close, ((rUI_SlotDataInfo)vValue).Num);
			return;
		}
		if (type == typeof(rUI_GetAchPrize))
		{
			SetGetAchPrize(vShell, vKind, ((rUI_GetAchPrize)vValue).AchID, ((rUI_GetAchPrize)vValue).NowValue, ((rUI_GetAchPrize)vValue).TotalValue, ((rUI_GetAchPrize)vValue).Prize, ((rUI_GetAchPrize)vValue).IsEffect);
			return;
		}
		if (type == typeof(rUI_ChangeName))
		{
			SetChangeName(vShell, vKind, ((rUI_ChangeName)vValue).Title, ((rUI_ChangeName)vValue).GameName, ((rUI_ChangeName)vValue).BTN_Confirm);
			return;
		}
		if (type == typeof(rUI_Watch))
		{
			SetWatch(vShell, vKind, ((rUI_Watch)vValue).PlayerID, ((rUI_Watch)vValue).Name, ((rUI_Watch)vValue).BTN_Watch, ((rUI_Watch)vValue).BTN_Talk, ((rUI_Watch)vValue).BTN_Add, ((rUI_Watch)vValue).BTN_Transfer);
			return;
		}
		if (type == typeof(rUI_BoardGameClearing))
		{
			SetBoardGameClearing(vShell, vKind, ((rUI_BoardGameClearing)vValue).UI, ((rUI_BoardGameClearing)vValue).Exp, ((rUI_BoardGameClearing)vValue).JoinMoney, ((rUI_BoardGameClearing)vValue).AfterMoney, ((rUI_BoardGameClearing)vValue).BTN_Confirm);
			return;
		}
		if (type == typeof(rUI_GetLucky))
		{
			// Runs as its own coroutine because setting up the luck box waits for an effect and a
			// delay. BuildUI does not wait for it.
			GameInfo.CoroutineMgr.StartCoroutine(SetGetluck(vShell, vKind, ((rUI_GetLucky)vValue).Prize));
		}
		else if (type == typeof(rUI_AbandonGame))
		{
			SetAskAbandonGame(vShell, vKind, ((rUI_AbandonGame)vValue).Index, ((rUI_AbandonGame)vValue).GameOne, ((rUI_AbandonGame)vValue).GameSec, ((rUI_AbandonGame)vValue).BTN_GameChoice, ((rUI_AbandonGame)vValue).BTN_Confirm);
		}
		else if (type == typeof(rUI_BuyMsg))
		{
			// Receives the whole payload because the buy panel reads many fields from it.
			SetLuckyCardBuyPanel(vShell, vKind, vValue);
		}
		else if (type == typeof(rUI_Verification))
		{
			SetTransfer(vShell, vKind, ((rUI_Verification)vValue).Text, ((rUI_Verification)vValue).BTN_Transfer, ((rUI_Verification)vValue).BTN_Cancel, ((rUI_Verification)vValue).BTN_Close, ((rUI_Verification)vValue).Txt_Fee, ((rUI_Verification)vValue).Txt_FeeNum);
		}
	}

	/// <summary>
	/// Hides the confirm and cancel buttons and fills the title and text with a white colour
	/// prefix. It also pushes the shell to z -250.
	/// </summary>
	private void SetMsg(TShell vShell, eBoxUI vKind, string vTitle, string vText)
	{
		if (vKind != eBoxUI.Msg)
		{
			return;
		}
		FindChild("Panel_MessageBox/Button_Confirm").gameObject.SetActive(value: false);
		FindChild("Panel_MessageBox/Button_Cancel").gameObject.SetActive(value: false);
		UILabel component = FindChild("Panel_MessageBox/Title").GetComponent<UILabel>();
		if (component != null)
		{
			component.text = "[FFFFFF]" + vTitle;
		}
		UILabel component2 = FindChild("Panel_MessageBox/Text").GetComponent<UILabel>();
		if (component2 != null)
		{
			component2.text = "[FFFFFF]" + vText;
		}
		mShell.Transform.localPosition = new Vector3(0f, 0f, -250f);
	}

	/// <summary>
	/// Public twin of the private overload without the shell parameter, so callers can rewrite an
	/// open Msg box. It changes nothing unless the kind is Msg.
	/// </summary>
	public void SetMsg(eBoxUI vKind, string vTitle, string vText)
	{
		if (vKind != eBoxUI.Msg)
		{
			return;
		}
		FindChild("Panel_MessageBox/Button_Confirm").gameObject.SetActive(value: false);
		FindChild("Panel_MessageBox/Button_Cancel").gameObject.SetActive(value: false);
		UILabel component = FindChild("Panel_MessageBox/Title").GetComponent<UILabel>();
		if (component != null)
		{
			component.text = "[FFFFFF]" + vTitle;
		}
		UILabel component2 = FindChild("Panel_MessageBox/Text").GetComponent<UILabel>();
		if (component2 != null)
		{
			component2.text = "[FFFFFF]" + vText;
		}
		mShell.Transform.localPosition = new Vector3(0f, 0f, -250f);
	}

	/// <summary>
	/// Sizes the background from the text and then animates the label away.
	/// </summary>
	private void SetBubbleUp(TShell vShell, eBoxUI vKind, string vText, float vScale, EVT_Update vCallBack)
	{
		if (vKind != eBoxUI.BubbleUp)
		{
			return;
		}
		UILabel component = FindChild("Panel_BubbleUp/Value").GetComponent<UILabel>();
		component.text = vText;
		// The width is computed in integers as (length + 7) times the font size, divided by 2.
		// Example: length 10 and font size 24 give 17*24/2 = 204.
		int width = (Tools.GetStringLength(vText) + 7) * component.fontSize / 2;
		FindChild("Panel_BubbleUp/Value/Background").GetComponent<UIWidget>().width = width;
		// Holds at the origin for 0.9 s, then rises to y 100 and fades to alpha 0 over 0.5 s. The
		// box closes about 1.0 s after that and then runs vCallBack.
		GameInfo.CoroutineMgr.StartCoroutine(MoveMsg(component.gameObject, new Vector3(0f, 0f, 0f), new Vector3(0f, 100f, 0f), 0.9f, 0.5f, vScale, 0f, vCallBack));
	}

	private void SetTopMsg(TShell vShell, eBoxUI vKind, string vTitle, string vText)
	{
		if (vKind != eBoxUI.TopMsg)
		{
			return;
		}
		// Text is set before the slide starts. The container sits at y 250 for 2 s, then moves to
		// y 450 over 0.1 s with default alpha 1, so it stays opaque.
		FindChild("Panel_TopMessage/Container/Title").GetComponent<UILabel>().text = "[FFFFFF]" + vTitle;
		FindChild("Panel_TopMessage/Container/Text").GetComponent<UILabel>().text = "[FFFFFF]" + vText;
		GameObject vContainer = FindChild("Panel_TopMessage/Container");
		GameInfo.CoroutineMgr.StartCoroutine(MoveMsg(vContainer, new Vector3(0f, 250f, 0f), new Vector3(0f, 450f, 0f), 2f, 0.1f));
	}

	private void SetAchiveMsg(TShell vShell, eBoxUI vKind, int vIndex, string vValue)
	{
		if (vKind != eBoxUI.AchiveMsg)
		{
			return;
		}
		UISprite component = FindChild("Panel_AchiveMessage/Container/Icon").GetComponent<UISprite>();
		// Indices 1 to 9 choose one of three sprites in groups of three. Any other index hides the
		// icon.
		switch (vIndex)
		{
		case 1:
		case 2:
		case 3:
			component.spriteName = "icon_g";
			break;
		case 4:
		case 5:
		case 6:
			component.spriteName = "icon_s";
			break;
		case 7:
		case 8:
		case 9:
			component.spriteName = "icon_c";
			break;
		default:
			component.gameObject.SetActive(value: false);
			break;
		}
		UILabel component2 = FindChild("Panel_AchiveMessage/Container/Value").GetComponent<UILabel>();
		component2.text = vValue;
		// The start x is pushed left by the label's width plus 180, so the box slides in from
		// off-screen. Example: width 200 gives -380, sliding to 0 at y 265.
		int num = 100 + component2.width + 80;
		GameObject vContainer = FindChild("Panel_AchiveMessage/Container");
		GameInfo.CoroutineMgr.StartCoroutine(MoveMsg(vContainer, new Vector3(-num, 265f, 0f), new Vector3(0f, 265f, 0f), 2f, 0.1f));
	}

	/// <summary>
	/// Confirm and cancel labels come from the string table. The confirm handler receives vGameKind
	/// as its argument, and the back button is hidden.
	/// </summary>
	private void SetDownload(TShell vShell, eBoxUI vKind, string vTitle, string vText, eResData vGameKind, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel)
	{
		if (vKind != eBoxUI.Download)
		{
			return;
		}
		FindChild("Panel_MessageBox/Button_Back").gameObject.SetActive(value: false);
		FindChild("Panel_MessageBox/Button_Confirm/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(40001);
		FindChild("Panel_MessageBox/Button_Cancel/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(40000);
		FindChild("Panel_MessageBox/Title").GetComponent<UILabel>().text = "[FFFFFF]" + vTitle;
		FindChild("Panel_MessageBox/Text").GetComponent<UILabel>().text = "[FFFFFF]" + vText;
		OnUIClick("Panel_MessageBox/Button_Confirm", vBTN_Confirm, vGameKind);
		OnUIClick("Panel_MessageBox/Button_Cancel", vBTN_Cancel);
	}

	/// <summary>
	/// Same layout and bindings as SetDownload, guarded by the Remove kind.
	/// </summary>
	private void SetRemove(TShell vShell, eBoxUI vKind, string vTitle, string vText, eResData vGameKind, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel)
	{
		if (vKind != eBoxUI.Remove)
		{
			return;
		}
		FindChild("Panel_MessageBox/Button_Back").gameObject.SetActive(value: false);
		FindChild("Panel_MessageBox/Button_Confirm/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(40001);
		FindChild("Panel_MessageBox/Button_Cancel/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(40000);
		FindChild("Panel_MessageBox/Title").GetComponent<UILabel>().text = "[FFFFFF]" + vTitle;
		FindChild("Panel_MessageBox/Text").GetComponent<UILabel>().text = "[FFFFFF]" + vText;
		OnUIClick("Panel_MessageBox/Button_Confirm", vBTN_Confirm, vGameKind);
		OnUIClick("Panel_MessageBox/Button_Cancel", vBTN_Cancel);
	}

	/// <summary>
	/// Two-button box with an optional back button and an optional auto-close timer.
	/// </summary>
	private void SetHaveBtnMsg(TShell vShell, eBoxUI vKind, string vTitle, string vText, int vValue, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel, string vConfirmTitle, string vCanceltitle, bool vExitBtn, float iCloseTime, OnUIClickEvent iCloseEvent)
	{
		if (vKind != eBoxUI.HaveBtnMsg)
		{
			return;
		}
		FindChild("Panel_MessageBox/Button_Confirm/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(40001);
		FindChild("Panel_MessageBox/Button_Cancel/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(40000);
		// The back button is bound to MsgBox_Close below whether or not it is shown here.
		if (vExitBtn)
		{
			FindChild("Panel_MessageBox/Button_Back").gameObject.SetActive(value: true);
		}
		else
		{
			FindChild("Panel_MessageBox/Button_Back").gameObject.SetActive(value: false);
		}
		UILabel component = FindChild("Panel_MessageBox/Title").GetComponent<UILabel>();
		// The title gets no colour prefix; its colour and outline come from the tab colour table
		// instead.
		component.text = vTitle;
		component.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
		component.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
		UILabel component2 = FindChild("Panel_MessageBox/Text").GetComponent<UILabel>();
		component2.text = "[FFFFFF]" + vText;
		// An empty custom title keeps the string-table label set above; a non-empty one replaces
		// it with a white prefix.
		if (vConfirmTitle != "")
		{
			FindChild("Panel_MessageBox/Button_Confirm/Label").GetComponent<UILabel>().text = "[FFFFFF]" + vConfirmTitle;
		}
		if (vCanceltitle != "")
		{
			FindChild("Panel_MessageBox/Button_Cancel/Label").GetComponent<UILabel>().text = "[FFFFFF]" + vCanceltitle;
		}
		// The confirm handler and a custom cancel handler both receive vValue. Without a cancel
		// handler, cancel just closes the box.
		OnUIClick("Panel_MessageBox/Button_Confirm", vBTN_Confirm, vValue);
		if (vBTN_Cancel != null)
		{
			OnUIClick("Panel_MessageBox/Button_Cancel", vBTN_Cancel, vValue);
		}
		else
		{
			OnUIClick("Panel_MessageBox/Button_Cancel", MsgBox_Close);
		}
		OnUIClick("Panel_MessageBox/Button_Back", MsgBox_Close);
		// Must follow the text assignment, because SetCloseEvent captures the label's current text
		// as the format prefix. A close time of zero or less never starts the timer.
		SetCloseEvent(iCloseTime, iCloseEvent, component2);
	}

	/// <summary>
	/// Like SetHaveBtnMsg, but it also shows the second confirm button and has no auto-close.
	/// Cancel receives no argument.
	/// </summary>
	private void SetThreeBtnMsg(TShell vShell, eBoxUI vKind, string vTitle, string vText, int vValue, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Confirm2, OnUIClickEvent vBTN_Cancel, string vConfirmTitle, string vConfirmTitle2, string vCanceltitle, bool vExitBtn)
	{
		if (vKind != eBoxUI.ThreeBtnMsg)
		{
			return;
		}
		FindChild("Panel_MessageBox/Button_Confirm2").gameObject.SetActive(value: true);
		if (vExitBtn)
		{
			FindChild("Panel_MessageBox/Button_Back").gameObject.SetActive(value: true);
		}
		else
		{
			FindChild("Panel_MessageBox/Button_Back").gameObject.SetActive(value: false);
		}
		FindChild("Panel_MessageBox/Title").GetComponent<UILabel>().text = "[FFFFFF]" + vTitle;
		FindChild("Panel_MessageBox/Text").GetComponent<UILabel>().text = "[FFFFFF]" + vText;
		if (vConfirmTitle != "")
		{
			FindChild("Panel_MessageBox/Button_Confirm/Label").GetComponent<UILabel>().text = "[FFFFFF]" + vConfirmTitle;
		}
		if (vConfirmTitle2 != "")
		{
			FindChild("Panel_MessageBox/Button_Confirm2/Label").GetComponent<UILabel>().text = "[FFFFFF]" + vConfirmTitle2;
		}
		if (vCanceltitle != "")
		{
			FindChild("Panel_MessageBox/Button_Cancel/Label").GetComponent<UILabel>().text = "[FFFFFF]" + vCanceltitle;
		}
		OnUIClick("Panel_MessageBox/Button_Confirm", vBTN_Confirm, vValue);
		OnUIClick("Panel_MessageBox/Button_Confirm2", vBTN_Confirm2, vValue);
		if (vBTN_Cancel != null)
		{
			OnUIClick("Panel_MessageBox/Button_Cancel", vBTN_Cancel);
		}
		else
		{
			OnUIClick("Panel_MessageBox/Button_Cancel", MsgBox_Close);
		}
		OnUIClick("Panel_MessageBox/Button_Back", MsgBox_Close);
	}

	private void SetQuitTip(TShell vShell, eBoxUI vKind, string vTitle, string vText, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel, OnUIClickEvent vBTN_Back)
	{
		if (vKind != eBoxUI.QuitTip)
		{
			return;
		}
		// FindChild returns a GameObject here, so SetActive is called on it directly.
		FindChild("Panel_MessageBox/Button_Back").SetActive(value: true);
		FindChild("Panel_MessageBox/Title").GetComponent<UILabel>().text = "[FFFFFF]" + vTitle;
		FindChild("Panel_MessageBox/Text").GetComponent<UILabel>().text = "[FFFFFF]" + vText;
		FindChild("Panel_MessageBox/Button_Confirm/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(40028);
		FindChild("Panel_MessageBox/Button_Cancel/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(40029);
		OnUIClick("Panel_MessageBox/Button_Confirm", vBTN_Confirm);
		OnUIClick("Panel_MessageBox/Button_Cancel", vBTN_Cancel);
		// A missing back handler falls back to closing the box.
		if (vBTN_Back != null)
		{
			OnUIClick("Panel_MessageBox/Button_Back", vBTN_Back);
		}
		else
		{
			OnUIClick("Panel_MessageBox/Button_Back", MsgBox_Close);
		}
	}

	private void SetUseItem(TShell vShell, eBoxUI vKind, string vIcon, string vName, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel)
	{
		if (vKind != eBoxUI.UseItem)
		{
			return;
		}
		// Icons load from the Lobby/Mats folder under the persistent Resources path for the
		// current language.
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
		UITexture component = FindChild("Panel_UseItem/Icon").GetComponent<UITexture>();
		FindChild("Panel_UseItem/Name").GetComponent<UILabel>().text = vName;
		// A null, empty or "None" icon name falls back to "slot_00000" before loading.
		if (vIcon == null || vIcon == "" || vIcon == "None")
		{
			vIcon = "slot_00000";
		}
		// Runs as a separate coroutine, so the dialog is usable before the texture arrives.
		GameInfo.CoroutineMgr.StartCoroutine(LoadIcon(component, vPath, "Mat_Object", vIcon));
		OnUIClick("Panel_UseItem/Button_Confirm", vBTN_Confirm);
		OnUIClick("Panel_UseItem/Button_Cancel", vBTN_Cancel);
	}

	private void SetPurchase(TShell vShell, eBoxUI vKind, string vTitle, string vText, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel)
	{
		if (vKind != eBoxUI.Purchase)
		{
			return;
		}
		// Hides the back button, so the box can only be left through confirm or cancel.
		FindChild("Panel_MessageBox/Button_Back").gameObject.SetActive(value: false);
		FindChild("Panel_MessageBox/Title").GetComponent<UILabel>().text = "[FFFFFF]" + vTitle;
		FindChild("Panel_MessageBox/Text").GetComponent<UILabel>().text = "[FFFFFF]" + vText;
		OnUIClick("Panel_MessageBox/Button_Confirm", vBTN_Confirm);
		OnUIClick("Panel_MessageBox/Button_Cancel", vBTN_Cancel);
	}

	private void SetWelcomeMsg(TShell vShell, eBoxUI vKind, string vTitle, string vText, OnUIClickEvent vBTN_Confirm)
	{
		if (vKind != eBoxUI.WelcomeMsg)
		{
			return;
		}
		// Single-button greeting. The back button is hidden and the confirm label comes from the
		// string table.
		FindChild("Panel_MessageBox/Button_Back").gameObject.SetActive(value: false);
		FindChild("Panel_MessageBox/Title").GetComponent<UILabel>().text = "[FFFFFF]" + vTitle;
		FindChild("Panel_MessageBox/Text").GetComponent<UILabel>().text = "[FFFFFF]" + vText;
		FindChild("Panel_MessageBox/Button_Confirm/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(40015);
		OnUIClick("Panel_MessageBox/Button_Confirm", vBTN_Confirm);
	}

	/// <summary>
	/// Sets up a matching wait whose animation and expiry run from UpdateClose rather than from a
	/// tween.
	/// </summary>
	private void SetWaitMatchingTableMsg(TShell vShell, eBoxUI vKind, int vWaitSec, string vText, string vAnimText, OnUIClickEvent vBTN_Match, bool vExitMatch, OnUIClickEvent vBTN_Exit)
	{
		if (vKind != eBoxUI.WaitMatchingTable)
		{
			return;
		}
		_ = (TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack);
		UILabel component = FindChild("Panel_MessageBox/Text").GetComponent<UILabel>();
		FindChild("Panel_MessageBox/Title").GetComponent<UILabel>();
		// Both answer buttons are hidden. The back button either runs the exit handler or is
		// hidden too.
		FindChild("Panel_MessageBox/Button_Confirm").gameObject.SetActive(value: false);
		FindChild("Panel_MessageBox/Button_Cancel").gameObject.SetActive(value: false);
		if (vExitMatch)
		{
			OnUIClick("Panel_MessageBox/Button_Back", vBTN_Exit);
		}
		else
		{
			FindChild("Panel_MessageBox/Button_Back").gameObject.SetActive(value: false);
		}
		UITexture component2 = FindChild("Panel_MessageBox/Background").GetComponent<UITexture>();
		// Fixed background size for this kind. SetBoxScale runs later and may tween its height
		// further.
		component2.width = 700;
		component2.height = 462;
		mWaitingText = vText;
		// The integer seconds become the float timer; zero or less means the wait never ticks and
		// vBTN_Match is never called.
		mWaitingTime = vWaitSec;
		mWaitingLabelTemp = component;
		mWaitAnim = vAnimText;
		mIsWaiting = true;
		// vBTN_Match runs on timeout, not on a click.
		mWaitTableAction = vBTN_Match;
	}

	/// <summary>
	/// Single-button box. The back button is hidden unless vIsShowClose is true, but it is bound to
	/// close either way.
	/// </summary>
	private void SetOneBtnMsg(TShell vShell, eBoxUI vKind, string vTitle, string vText, string vButtonText, OnUIClickEvent vBTN_Confirm, bool vIsShowClose, float iCloseTime, OnUIClickEvent iCloseEvent)
	{
		if (vKind != eBoxUI.OneBtnMsg)
		{
			return;
		}
		if (!vIsShowClose)
		{
			FindChild("Panel_MessageBox/Button_Back").gameObject.SetActive(value: false);
		}
		UILabel component = FindChild("Panel_MessageBox/Title").GetComponent<UILabel>();
		component.text = vTitle;
		component.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
		component.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
		UILabel component2 = FindChild("Panel_MessageBox/Text").GetComponent<UILabel>();
		component2.text = "[FFFFFF]" + vText;
		// The button label is always replaced with the caller's text; there is no string-table
		// default here.
		FindChild("Panel_MessageBox/Button_Confirm/Label").GetComponent<UILabel>().text = "[FFFFFF]" + vButtonText;
		if (vBTN_Confirm != null)
		{
			OnUIClick("Panel_MessageBox/Button_Confirm", vBTN_Confirm);
		}
		else
		{
			OnUIClick("Panel_MessageBox/Button_Confirm", MsgBox_Close);
		}
		OnUIClick("Panel_MessageBox/Button_Back", MsgBox_Close);
		// Same ordering rule as in SetHaveBtnMsg: the label text must be final before
		// SetCloseEvent captures it.
		SetCloseEvent(iCloseTime, iCloseEvent, component2);
	}

	private void SetSlotSetting(TShell vShell, eBoxUI vKind, string vText, OnUIClickEvent vBTN_SlotIntroduce, OnUIClickEvent vBTN_Info, OnUIClickEvent vBTN_Close, bool vRedPoint)
	{
		if (vKind != eBoxUI.SlotSetting)
		{
			return;
		}
		FindChild("Panel_SlotSetting/Label").GetComponent<UILabel>().text = "[FFFFFF]" + vText;
		FindChild("Panel_SlotSetting/Title").GetComponent<UILabel>().text = "[FFFFFF]" + Const_Common.GetDataString(40061);
		FindChild("Panel_SlotSetting/Button_Introduce/Label").GetComponent<UILabel>().text = "[FFFFFF]" + Const_Common.GetDataString(40062);
		FindChild("Panel_SlotSetting/Button_Info/Label").GetComponent<UILabel>().text = "[FFFFFF]" + Const_Common.GetDataString(40063);
		OnUIClick("Panel_SlotSetting/Button_Introduce", vBTN_SlotIntroduce);
		OnUIClick("Panel_SlotSetting/Button_Info", vBTN_Info);
		OnUIClick("Panel_SlotSetting/Button_Close", vBTN_Close);
		// The red dot follows vRedPoint directly: shown when true, hidden when false.
		FindChild("Panel_SlotSetting/Dot").SetActive(vRedPoint);
	}

	private void SetSlotClearing(TShell vShell, eBoxUI vKind, eUI vUI, byte vUIKind, int vExp, int vPreMoney, int vAddMoney, int vObjMoney, double vViewProduct, double vKeepStartTime, double vKeepEndTime, OnUIClickEvent vBTN_Confirm)
	{
		if (vKind != eBoxUI.SlotClearing)
		{
			return;
		}
		FindChild("Panel_SlotClearing/Button_Confirm/Label").GetComponent<UILabel>().text = "[FFFFFF]" + Const_Common.GetDataString(40001);
		FindChild("Panel_SlotClearing/Label_LVTitle").GetComponent<UILabel>().text = Const_Common.GetDataString(40002);
		FindChild("Panel_SlotClearing/Label_ViewProductTitle").GetComponent<UILabel>().text = Const_Common.GetDataString(40003);
		FindChild("Panel_SlotClearing/Label_MoneyTitle").GetComponent<UILabel>().text = Const_Common.GetDataString(40004);
		FindChild("Panel_SlotClearing/Label_KeepTitle").GetComponent<UILabel>().text = Const_Common.GetDataString(40005);
		FindChild("Panel_SlotClearing/Label_KeepInfo").GetComponent<UILabel>().text = Const_Common.GetDataString(40006);
		FindChild("Panel_SlotClearing/Title").GetComponent<UILabel>().text = Const_Common.GetDataString(40007);
		FindChild("Panel_SlotClearing/Label_LV").GetComponent<UILabel>().text = "+" + vExp;
		UILabel component = FindChild("Panel_SlotClearing/Label_Money").GetComponent<UILabel>();
		// Compares added plus object money against the previous amount, but displays vAddMoney as
		// the new value. Example: previous 1000, added 800 and object 300 give a total of 1100 and
		// show "1000 -> 800(+100)". With object 100 the total is 900, which shows "1000 ->
		// 800(-100)".
		int num = vAddMoney + vObjMoney;
		string text = "";
		if (num >= vPreMoney)
		{
			component.text = vPreMoney + " -> " + vAddMoney + "(+" + (num - vPreMoney) + ")";
		}
		else
		{
			component.text = vPreMoney + " -> " + vAddMoney + "(-" + (vPreMoney - num) + ")";
		}
		// Kind 1 hides the keep rows and shrinks and shifts the layout to fill the gap. Every
		// other kind shows a keep range of the form month/day time -> month/day time.
		if (vUIKind == 1)
		{
			FindChild("Panel_SlotClearing/Label_KeepTitle").SetActive(value: false);
			FindChild("Panel_SlotClearing/Label_Keep").SetActive(value: false);
			FindChild("Panel_SlotClearing/Label_KeepInfo").SetActive(value: false);
			GameObject gameObject = FindChild("Panel_SlotClearing/Background").gameObject;
			gameObject.GetComponent<UIWidget>().height = 400;
			gameObject.transform.localPosition = new Vector3(0f, 50f, 0f);
			FindChild("Panel_SlotClearing/Button_Confirm").transform.localPosition = new Vector3(0f, -75f, 0f);
			FindChild("Panel_SlotClearing").transform.localPosition = new Vector3(0f, -50f, 0f);
		}
		else
		{
			UILabel component2 = FindChild("Panel_SlotClearing/Label_Keep").GetComponent<UILabel>();
			// ToShortTimeString follows the current culture, so the time format changes with
			// device settings.
			text = text + Extension.ToDateTime(vKeepStartTime).Month + "/" + Extension.ToDateTime(vKeepStartTime).Day + " " + Extension.ToDateTime(vKeepStartTime).ToShortTimeString() + " -> ";
			text = text + Extension.ToDateTime(vKeepEndTime).Month + "/" + Extension.ToDateTime(vKeepEndTime).Day + " " + Extension.ToDateTime(vKeepEndTime).ToShortTimeString();
			component2.text = text;
		}
		// The exact value -1 hides the view-product row; any other value is shown with a plus
		// sign.
		if (vViewProduct == -1.0)
		{
			FindChild("Panel_SlotClearing/Label_ViewProductTitle").SetActive(value: false);
			FindChild("Panel_SlotClearing/Label_ViewProduct").SetActive(value: false);
		}
		else
		{
			FindChild("Panel_SlotClearing/Label_ViewProduct").GetComponent<UILabel>().text = "+" + vViewProduct;
		}
		// The confirm handler receives the eUI from the payload.
		OnUIClick("Panel_SlotClearing/Button_Confirm", vBTN_Confirm, vUI);
	}

	private void SetSlotDataInfo(TShell vShell, eBoxUI vKind, int vGameType, OnUIClickEvent vBTN_Close, string vNum)
	{
		if (vKind != eBoxUI.SlotDataInfo)
		{
			return;
		}
		// A fresh OUIPrizeRecordList is added on every setup. It is given its Item template and
		// game type after the switch.
		OUIPrizeRecordList oUIPrizeRecordList = FindChild("Panel_SlotDataInfo/PrizeRecord/PrizeContent").AddComponent<OUIPrizeRecordList>();
		FindChild("Panel_SlotDataInfo/PrizeRecord/Title/DateTitle").GetComponent<UILabel>().text = Const_Common.GetDataString(40052);
		switch (vGameType)
		{
		// Game type 14 moves the columns, hides the prize column, relabels the titles and passes
		// vNum to the list. Other types only relabel the titles.
		case 14:
			FindChild("Panel_SlotDataInfo/Item/Money").transform.localPosition = new Vector3(240f, 0f, 0f);
			FindChild("Panel_SlotDataInfo/Item/Machine").transform.localPosition = new Vector3(-15f, 0f, 0f);
			FindChild("Panel_SlotDataInfo/Item/Date").transform.localPosition = new Vector3(-270f, 0f, 0f);
			FindChild("Panel_SlotDataInfo/Title").GetComponent<UILabel>().text = Const_Common.GetDataString(40056);
			FindChild("Panel_SlotDataInfo/PrizeRecord/Title/MachineTitle").GetComponent<UILabel>().text = Const_Common.GetDataString(40057);
			FindChild("Panel_SlotDataInfo/PrizeRecord/Title/MachineTitle").transform.localPosition = new Vector3(-15f, 0f, 0f);
			FindChild("Panel_SlotDataInfo/PrizeRecord/Title/PrizeTitle").SetActive(value: false);
			FindChild("Panel_SlotDataInfo/PrizeRecord/Title/MoneyTitle").transform.localPosition = new Vector3(240f, 0f, 0f);
			FindChild("Panel_SlotDataInfo/PrizeRecord/Title/MoneyTitle").GetComponent<UILabel>().text = Const_Common.GetDataString(40058);
			FindChild("Panel_SlotDataInfo/PrizeRecord/Title/DateTitle").transform.localPosition = new Vector3(-270f, 0f, 0f);
			oUIPrizeRecordList.Num = vNum;
			break;
		default:
			FindChild("Panel_SlotDataInfo/Title").GetComponent<UILabel>().text = Const_Common.GetDataString(40051);
			FindChild("Panel_SlotDataInfo/PrizeRecord/Title/MachineTitle").GetComponent<UILabel>().text = Const_Common.GetDataString(40053);
			FindChild("Panel_SlotDataInfo/PrizeRecord/Title/PrizeTitle").GetComponent<UILabel>().text = Const_Common.GetDataString(40054);
			FindChild("Panel_SlotDataInfo/PrizeRecord/Title/MoneyTitle").GetComponent<UILabel>().text = Const_Common.GetDataString(40055);
			break;
		}
		oUIPrizeRecordList.Item = FindChild("Panel_SlotDataInfo/Item");
		oUIPrizeRecordList.GameType = vGameType;
		OnUIClick("Panel_SlotDataInfo/Button_Close", vBTN_Close);
	}

	/// <summary>
	/// Shows an achievement's name, its method with progress, and up to three prize slots.
	/// </summary>
	private void SetGetAchPrize(TShell vShell, eBoxUI vKind, ushort vAchID, uint vNowValue, uint vTotalValue, rAchievement_Prize[] vPrize, bool vIsEffect)
	{
		if (vKind != eBoxUI.GetAchPrize)
		{
			return;
		}
		rAchievementData_Load dataByKey = GameInfo.DataMgr.Data_Achievement.GetDataByKey(vAchID);
		FindChild("Panel_GetAchPrize/AchName/Value").GetComponent<UILabel>().text = "[FFFFFF]" + dataByKey.NAME;
		UILabel component = FindChild("Panel_GetAchPrize/AchMethod/Value").GetComponent<UILabel>();
		// A non-zero mark from Tools.Get_ArrayMark switches to the completed form: the method text
		// without progress and a visible goal sprite.
		byte b = Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.RewardMarK, dataByKey.Effort_Mark);
		if (b > 0)
		{
			component.text = $"[99DD00]{dataByKey.Method}";
		}
		else
		{
			component.text = $"[99DD00]{dataByKey.Method} [FFFFFF]({vNowValue}/{vTotalValue})";
		}
		UISprite component2 = FindChild("Panel_GetAchPrize/goal").GetComponent<UISprite>();
		if (b > 0)
		{
			component2.gameObject.SetActive(value: true);
			if (vIsEffect)
			{
				// Snaps the sprite to scale 10 and then tweens it back to 1 over 0.3 s.
				TweenScale.Begin(component2.gameObject, 0f, new Vector3(10f, 10f, 10f));
				TweenScale.Begin(component2.gameObject, 0.3f, new Vector3(1f, 1f, 1f));
			}
		}
		else
		{
			component2.gameObject.SetActive(value: false);
		}
		GameObject[] array = new GameObject[3];
		UITexture[] array2 = new UITexture[3];
		UILabel[] array3 = new UILabel[3];
		UILabel[] array4 = new UILabel[3];
		OUILoading[] array5 = new OUILoading[3];
		FindChild("Panel_GetAchPrize/Prize/Model").gameObject.SetActive(value: false);
		// Caches the three prize slots and their parts. A loading component is added to each icon
		// on every setup.
		for (int i = 0; i < 3; i++)
		{
			array[i] = FindChild("Panel_GetAchPrize/Prize/Prize0" + (i + 1));
			array2[i] = FindChild("Panel_GetAchPrize/Prize/Prize0" + (i + 1) + "/Icon/Texture").GetComponent<UITexture>();
			array3[i] = FindChild("Panel_GetAchPrize/Prize/Prize0" + (i + 1) + "/Name").GetComponent<UILabel>();
			array4[i] = FindChild("Panel_GetAchPrize/Prize/Prize0" + (i + 1) + "/Value").GetComponent<UILabel>();
			array5[i] = FindChild("Panel_GetAchPrize/Prize/Prize0" + (i + 1) + "/Icon/Loading").AddComponent<OUILoading>();
		}
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
		int num = 0;
		GameInfo.DataMgr.Data_ItemData.GetDataByKey(vPrize[0].ItemID);
		// Index j addresses both vPrize and the three slot arrays, so entries with a valid item
		// must sit at indices 0 to 2. Entries whose item record has ID 0 are skipped and leave
		// their slot as it was.
		for (int j = 0; j < vPrize.Length; j++)
		{
			rItemData dataByKey2 = GameInfo.DataMgr.Data_ItemData.GetDataByKey(vPrize[j].ItemID);
			if (dataByKey2.ID != 0)
			{
				num++;
				array3[j].text = "[FFFF00]" + Const_Common.GetDataGameString(dataByKey2.Name);
				array4[j].text = "[FFFFFF]" + vPrize[j].ItemNum.ToString("D3");
				// Missing icon or material names fall back to "slot_00000" and "Mat_Object" before
				// the texture is loaded.
				if (dataByKey2.Icon == null || dataByKey2.Icon == "" || dataByKey2.Icon == "None")
				{
					dataByKey2.Icon = "slot_00000";
				}
				if (dataByKey2.Mat == null || dataByKey2.Mat == "" || dataByKey2.Mat == "None")
				{
					dataByKey2.Mat = "Mat_Object";
				}
				GameInfo.CoroutineMgr.StartCoroutine(LoadIcon(array2[j], vPath, dataByKey2.Mat, dataByKey2.Icon));
			}
		}
		// One valid prize is centred and two are placed at x ±80, with unused slots hidden. Three
		// valid prizes keep the prefab positions, and so does zero, which leaves every slot
		// visible.
		if (num == 1)
		{
			array[0].transform.localPosition = new Vector3(0f, 0f, 0f);
			array[1].SetActive(value: false);
			array[2].SetActive(value: false);
		}
		else if (num == 2)
		{
			array[0].transform.localPosition = new Vector3(-80f, 0f, 0f);
			array[1].transform.localPosition = new Vector3(80f, 0f, 0f);
			array[2].SetActive(value: false);
		}
		OnUIClick("Panel_GetAchPrize/Button_Confirm", MsgBox_Close);
	}

	private void SetChangeName(TShell vShell, eBoxUI vKind, string vTitle, string vGameName, OnUIClickEvent vBTN_Confirm)
	{
		if (vKind != eBoxUI.ChangeName)
		{
			return;
		}
		// Pre-fills the name input with the current name, binds cancel to close, and pushes the
		// shell to z -250 like SetMsg.
		FindChild("Panel_ChangeName/Title").GetComponent<UILabel>().text = "[FFFFFF]" + vTitle;
		FindChild("Panel_ChangeName/GameName/Input").GetComponent<UIInput>().value = vGameName;
		OnUIClick("Panel_ChangeName/Button_Confirm", vBTN_Confirm);
		OnUIClick("Panel_ChangeName/Button_Cancel", MsgBox_Close);
		mShell.Transform.localPosition = new Vector3(0f, 0f, -250f);
	}

	private void SetWatch(TShell vShell, eBoxUI vKind, int vPlayerID, string vName, OnUIClickEvent vBTN_Watch, OnUIClickEvent vBTN_Talk, OnUIClickEvent vBTN_Add, OnUIClickEvent vBTN_Transfer)
	{
		if (vKind != eBoxUI.Watch)
		{
			return;
		}
		// The texts come from five consecutive string-table IDs starting at this base. The base is
		// the title, base+1 is the text formatted with the name, and base+2 to base+4 are the
		// button labels. The Add button keeps its prefab label.
		int num = 40041;
		FindChild("Panel_Watch/Text").GetComponent<UILabel>().text = string.Format(Const_Common.GetDataString(num + 1), vName);
		FindChild("Panel_Watch/Title").GetComponent<UILabel>().text = Const_Common.GetDataString(num);
		FindChild("Panel_Watch/Button_Watch/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(num + 2);
		FindChild("Panel_Watch/Button_Talk/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(num + 3);
		FindChild("Panel_Watch/Button_Transfer/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(num + 4);
		// Watch, Talk and Add receive the player ID. Transfer receives the name instead.
		OnUIClick("Panel_Watch/Button_Watch", vBTN_Watch, vPlayerID);
		OnUIClick("Panel_Watch/Button_Talk", vBTN_Talk, vPlayerID);
		OnUIClick("Panel_Watch/Button_Add", vBTN_Add, vPlayerID);
		OnUIClick("Panel_Watch/Button_Back", MsgBox_Close);
		OnUIClick("Panel_Watch/Button_Transfer", vBTN_Transfer, vName);
		// When the IOSCheck switch is on, the transfer button is hidden after it has been bound.
		if (GameInfo.ClientSW.IOSCheck)
		{
			FindChild("Panel_Watch/Button_Transfer").SetActive(value: false);
		}
	}

	private void SetBoardGameClearing(TShell vShell, eBoxUI vKind, eUI vUI, int vExp, int vJoinMoney, int vAfterMoney, OnUIClickEvent vBTN_Confirm)
	{
		if (vKind != eBoxUI.BoardGameClearing)
		{
			return;
		}
		FindChild("Panel_BoardGameClearing/Label_LV").GetComponent<UILabel>().text = "+" + vExp;
		FindChild("Panel_BoardGameClearing/Label_Money").GetComponent<UILabel>().text = vJoinMoney + " -> " + vAfterMoney;
		// Shows the difference as a plain number. Example: 500 -> 800 shows "300", and 800 -> 600
		// shows "-200".
		FindChild("Panel_BoardGameClearing/Label_WinMoney").GetComponent<UILabel>().text = (vAfterMoney - vJoinMoney).ToString();
		OnUIClick("Panel_BoardGameClearing/Button_Confirm", vBTN_Confirm, vUI);
	}

	/// <summary>
	/// Coroutine started from SetUISetting. vPrize must hold at least one entry, and only the first
	/// one is used.
	/// </summary>
	private IEnumerator SetGetluck(TShell vShell, eBoxUI vKind, rAchievement_Prize[] vPrize)
	{
		if (vKind != eBoxUI.GetLuck)
		{
			yield break;
		}
		rItemData vItem = GameInfo.DataMgr.Data_ItemData.GetDataByKey(vPrize[0].ItemID);
		OUISymbol mSymbol = FindChild("Panel_GetLuck/Model").AddComponent<OUISymbol>();
		mSymbol.UI = this;
		mSymbol.GameType = GameInfo.RoleMgr.GameKind;

		// Waits for the symbol's effect to finish and then 3 more seconds before loading the model
		// from the item's Value_1.
		IEnumerator Enumerator_SetLuckyEffectDeley = mSymbol.SetLuckyEffectDeley("Effect_GetLluck", 0f);
		yield return GameInfo.CoroutineMgr.StartCoroutine(Enumerator_SetLuckyEffectDeley);

		yield return new WaitForSeconds(3f);
		mSymbol.EffectKind = 1;
		mSymbol.LoadModel(vItem.Value_1);
		// Background dismissal is bound only after the effect and the delay, so the box cannot be
		// closed by tapping the background before then.
		OnUIClick("Panel_GetLuck/Background", MsgBox_Close);
	}

	private void SetAskAbandonGame(TShell vShell, eBoxUI vKind, int vIndex, string vGameOne, string vGameTwo, OnUIClickEvent vBTN_GameChoice, OnUIClickEvent vBTN_Confirm)
	{
		if (vKind != eBoxUI.AbandonGame)
		{
			return;
		}
		FindChild("Panel_AbandonGame/AbandonOne/Label").GetComponent<UILabel>().text = vGameOne;
		FindChild("Panel_AbandonGame/AbandonSec/Label").GetComponent<UILabel>().text = vGameTwo;
		FindChild("Panel_AbandonGame/Button_Confirm/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(40001);
		FindChild("Panel_AbandonGame/Button_Cancel/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(40000);
		FindChild("Panel_AbandonGame/Title").GetComponent<UILabel>().text = Const_Common.GetDataString(40035);
		FindChild("Panel_AbandonGame/Text").GetComponent<UILabel>().text = Const_Common.GetDataString(40069);
		// Both checkboxes share one handler and tell the options apart by the byte 1 or 2. Confirm
		// receives vIndex.
		OnUIClick("Panel_AbandonGame/AbandonOne/CheckBox", vBTN_GameChoice, (byte)1);
		OnUIClick("Panel_AbandonGame/AbandonSec/CheckBox", vBTN_GameChoice, (byte)2);
		OnUIClick("Panel_AbandonGame/Button_Confirm", vBTN_Confirm, vIndex);
		OnUIClick("Panel_AbandonGame/Button_Cancel", MsgBox_Close);
	}

	/// <summary>
	/// Grows the message background to fit tall text and spreads the title and buttons apart by the
	/// same amount.
	/// </summary>
	private void SetBoxScale(TShell vShell, eBoxUI vKind)
	{
		// Only kinds with numeric values from 3 to 11 are rescaled. Subtracting 3 and casting to
		// uint turns anything below 3 into a huge number, so one comparison rejects both ends.
		if ((uint)(vKind - 3) > 8u)
		{
			return;
		}
		UILabel component;
		if ((component = FindChild("Panel_MessageBox/Text").GetComponent<UILabel>()) == null)
		{
			return;
		}
		float y = NGUIMath.CalculateRelativeWidgetBounds(component.transform).size.y;
		UITexture component2;
		if ((component2 = FindChild("Panel_MessageBox/Background").GetComponent<UITexture>()) == null)
		{
			return;
		}
		int num = 32;
		// The growth is the text height beyond 32 units, or zero. Example: a text height of 100
		// gives 68, so the background tweens 68 taller over 0.2 s, the title moves up 34 and the
		// buttons move down 34.
		num = ((!((float)num <= y)) ? 0 : ((int)(y - (float)num)));
		TweenHeight.Begin(component2, 0.2f, component2.height + num);
		GameObject gameObject = FindChild("Panel_MessageBox/Title");
		// Half the growth uses integer division, so an odd growth of 67 moves the title by 33.
		gameObject.transform.localPosition += new Vector3(0f, num / 2);
		GameObject gameObject2 = FindChild("Panel_MessageBox/Button_Confirm");
		GameObject gameObject3 = FindChild("Panel_MessageBox/Button_Cancel");
		FindChild("Panel_MessageBox/Button_Back");
		if (vKind != eBoxUI.ThreeBtnMsg)
		{
			// Kind values 10 and 11 centre the confirm button, because subtracting its own x sets
			// x to 0. They then lower it and hide cancel.
			if ((uint)(vKind - 10) <= 1u)
			{
				gameObject2.transform.localPosition -= new Vector3(gameObject2.transform.localPosition.x, num / 2);
				gameObject3.SetActive(value: false);
				return;
			}
		}
		else
		{
			GameObject gameObject4 = FindChild("Panel_MessageBox/Button_Confirm2");
			// Three buttons: confirm moves 55 left, the second confirm is centred, and cancel
			// moves 55 right. All three are lowered by half the growth and narrowed to 175.
			gameObject2.transform.localPosition -= new Vector3(55f, num / 2);
			gameObject2.transform.Find("Background").GetComponent<UISprite>().width = 175;
			gameObject4.transform.localPosition -= new Vector3(gameObject4.transform.localPosition.x, num / 2);
			gameObject4.transform.Find("Background").GetComponent<UISprite>().width = 175;
			gameObject3.transform.localPosition -= new Vector3(-55f, num / 2);
			gameObject3.transform.Find("Background").GetComponent<UISprite>().width = 175;
			return;
		}
		// Every other kind in range lowers confirm and cancel and keeps their x positions.
		gameObject2.transform.localPosition -= new Vector3(0f, num / 2);
		gameObject3.transform.localPosition -= new Vector3(0f, num / 2);
	}

	/// <summary>
	/// Maps a game-type number to that game's panel folder under the persistent Resources path for
	/// the current language. An unlisted type gives an empty string.
	/// </summary>
	private string GetSlotPath(int vGameType)
	{
		switch (vGameType)
		{
		case 110:
			return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/UIs/Panels/";
		case 111:
			return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/GibowSlot/UIs/Panels/";
		case 112:
			return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/FruitSlot/UIs/Panels/";
		case 10:
			return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/BlackJack/UIs/Panels/";
		case 23:
			return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Baccarat/UIs/Panels/";
		case 12:
			return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SicBo/UIs/Panels/";
		case 113:
			return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/OceanSlot/UIs/Panels/";
		case 13:
			return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/NiuNiu/UIs/Panels/";
		case 114:
			return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/TSGirlsSlot/UIs/Panels/";
		case 115:
			return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/FlowerSlot/UIs/Panels/";
		case 14:
			return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Scratch/UIs/Panels/";
		case 116:
			return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/TreasureSlot/UIs/Panels/";
		case 117:
			return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/MythSlot/UIs/Panels/";
		case 16:
			return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Bingo/UIs/Panels/";
		case 119:
			return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SanGoSlot/UIs/Panels/";
		case 118:
			return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SouthSlot/UIs/Panels/";
		case 120:
			return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/JokerSlot/UIs/Panels/";
		case 18:
			return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Mahjong/UIs/Panels/";
		case 121:
			return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HulaSlot/UIs/Panels/";
		case 19:
			return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SportGame/UIs/Panels/";
		case 122:
			return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SkySonSlot/UIs/Panels/";
		case 24:
			return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/DTFight/UIs/Panels/";
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Scales the object, tweens it to vPos1 in 0.1 s, waits vTime, then tweens the position to
	/// vPos2 and the alpha to vAlpha over vSpeed. Example: the top message lives about 2 + 0.1 +
	/// 0.5 = 2.6 s after the first tween.
	/// </summary>
	private IEnumerator MoveMsg(GameObject vObject, Vector3 vPos1, Vector3 vPos2, float vTime, float vSpeed, float vScale = 1f, float vAlpha = 1f, EVT_Update vCallBack = null)
	{
		vObject.transform.localScale = new Vector3(vScale, vScale, vScale);
		TweenPosition.Begin(vObject, 0.1f, vPos1);
		yield return new WaitForSeconds(vTime);
		TweenPosition.Begin(vObject, vSpeed, vPos2);
		TweenAlpha.Begin(vObject, vSpeed, vAlpha);
		float num = vSpeed + 0.5f;
		yield return new WaitForSeconds(num);
		// Closes through the manager by this box's eUI before running the callback, so the
		// callback sees the box already closed.
		mUIMgr.CloseUI(mUI);
		if (vCallBack != null)
		{
			vCallBack();
		}
	}

	/// <summary>
	/// Loads a texture through the data manager and assigns it only if the result is a Texture. A
	/// failed load leaves the previous texture in place. The holder is disposed either way.
	/// </summary>
	private IEnumerator LoadIcon(UITexture vTex, string vPath, string vName, string vMat)
	{
		TResObject vObject = new TResObject();
		IEnumerator Enumerator_Texture = GameInfo.DataMgr.LoadTexture(vPath, vName, vMat, vObject);
		yield return GameInfo.CoroutineMgr.StartCoroutine(Enumerator_Texture);
		if (vObject.Obj is Texture vColor)
		{
			vTex.mainTexture = vColor;
		}
		vObject.Dispose();
	}

	/// <summary>
	/// Ignores its argument, so it can be bound to any click. It closes this box through the
	/// manager by its eUI.
	/// </summary>
	private void MsgBox_Close(object vObject)
	{
		mUIMgr.CloseUI(mUI);
	}

	private void SetLuckyCardBuyPanel(TShell vShell, eBoxUI vKind, object vValue)
	{
		if (vKind != eBoxUI.BuyMsg)
		{
			return;
		}
		FindChild("Panel_BuyMessage/Button_Confirm/Label").GetComponent<UILabel>().text = ((rUI_BuyMsg)vValue).ConfirmTitle;
		FindChild("Panel_BuyMessage/Button_Cancel/Label").GetComponent<UILabel>().text = ((rUI_BuyMsg)vValue).CancelTitle;
		FindChild("Panel_BuyMessage/Button_Record/Label").GetComponent<UILabel>().text = ((rUI_BuyMsg)vValue).RecordTitle;
		// With a scratch-select UI open, the panel depth becomes that panel's depth plus 3, and
		// the title, text base and text follow at plus 4, 5 and 6. Without one, the panel keeps
		// its depth and the children take 1, 2 and 3.
		int num = 0;
		TUI_ScratchSelect tUI_ScratchSelect = (TUI_ScratchSelect)GameInfo.UIMgr.GetUI(eUI.ScratchSelect);
		if (tUI_ScratchSelect != null)
		{
			num = tUI_ScratchSelect.FindChild("Panel_ScratchSelect").GetComponent<UIPanel>().depth;
			num = (FindChild("Panel_BuyMessage").GetComponent<UIPanel>().depth = num + 3);
		}
		FindChild("Panel_BuyMessage/Title").GetComponent<UILabel>().text = ((rUI_BuyMsg)vValue).Title;
		FindChild("Panel_BuyMessage/Title").GetComponent<UILabel>().depth = num + 1;
		FindChild("Panel_BuyMessage/TextBase").GetComponent<UIPanel>().depth = num + 2;
		// The text is looked up in the game-string table rather than used as given.
		FindChild("Panel_BuyMessage/TextBase/Text").GetComponent<UILabel>().text = Const_Common.GetDataGameString(((rUI_BuyMsg)vValue).Text);
		FindChild("Panel_BuyMessage/TextBase/Text").GetComponent<UILabel>().depth = num + 3;
		// Text shorter than 286 units turns off drag scrolling, so short text stays put.
		if (FindChild("Panel_BuyMessage/TextBase/Text").GetComponent<UILabel>().height < 286)
		{
			FindChild("Panel_BuyMessage/TextBase/Text").GetComponent<UIDragScrollView>().enabled = false;
		}
		OnUIClick(FindChild("Panel_BuyMessage/Button_Confirm"), ((rUI_BuyMsg)vValue).BTN_Confirm);
		OnUIClick(FindChild("Panel_BuyMessage/Button_Cancel"), ((rUI_BuyMsg)vValue).BTN_Cancel);
		OnUIClick(FindChild("Panel_BuyMessage/Button_Record"), ((rUI_BuyMsg)vValue).BTN_Record);
	}

	/// <summary>
	/// The payload's Text is shown as the money amount. The payload's close handler becomes the
	/// countdown callback.
	/// </summary>
	private void SetTransfer(TShell vShell, eBoxUI vKind, string vMoney, OnUIClickEvent vBTN_Transfer, OnUIClickEvent vBTN_Cancel, OnUIClickEvent iCloseEvent, string vTxt_Fee, string vTxt_FeeNum)
	{
		if (vKind != eBoxUI.Verification)
		{
			return;
		}
		UIButton component = FindChild("Panel_Verification/Button_Transfer").GetComponent<UIButton>();
		// Re-enables the button and clears the countdown label before the countdown starts.
		// SetCountDownEvent therefore captures an empty text, and a button disabled by an earlier
		// expiry works again.
		component.isEnabled = true;
		UILabel component2 = FindChild("Panel_Verification/Text_CountDown").GetComponent<UILabel>();
		component2.text = "";
		FindChild("Panel_Verification/Money/Text_Money_Num").GetComponent<UILabel>().text = vMoney;
		FindChild("Panel_Verification/Money/Label_Fee").GetComponent<UILabel>().text = vTxt_Fee;
		FindChild("Panel_Verification/Money/Label_FeeNum").GetComponent<UILabel>().text = vTxt_FeeNum;
		// A fixed 30-second countdown. On expiry UpdateClose disables the transfer button and
		// calls the close handler.
		float iCloseTime = 30f;
		SetCountDownEvent(iCloseTime, iCloseEvent, component2, component);
		OnUIClick("Panel_Verification/Button_Transfer", vBTN_Transfer);
		OnUIClick("Panel_Verification/Button_Cancel", vBTN_Cancel);
	}

	/// <summary>
	/// Starts the auto-close timer. It captures the label's current text, so any later text change
	/// on that label is overwritten by the format once the timer ticks. A null event becomes
	/// MsgBox_Close.
	/// </summary>
	public void SetCloseEvent(float iCloseTime, OnUIClickEvent iCloseEvent, UILabel iLabel)
	{
		mCloseTime = iCloseTime;
		mCloseEvent = iCloseEvent;
		mCloseLabelTemp = iLabel;
		mCloseText = iLabel.text;
		if (iCloseEvent == null)
		{
			mCloseEvent = MsgBox_Close;
		}
	}

	/// <summary>
	/// Starts the countdown timer and records the button it disables on expiry. It shares
	/// mCloseEvent, mCloseLabelTemp and mCloseText with SetCloseEvent, so the later of the two
	/// calls decides the callback and label for both timers.
	/// </summary>
	public void SetCountDownEvent(float iCloseTime, OnUIClickEvent iCloseEvent, UILabel iLabel, UIButton vButton)
	{
		mCountDownTime = iCloseTime;
		mCloseEvent = iCloseEvent;
		mCloseLabelTemp = iLabel;
		mCloseText = iLabel.text;
		mCountDownButton = vButton;
		if (iCloseEvent == null)
		{
			mCloseEvent = MsgBox_Close;
		}
	}
}
