/*
 * A list row for one community entry. Awake finds the child widgets by path and registers their
 * clicks through the Community UI, and each property setter stores its value and refreshes the
 * matching widget. SetKind picks the action buttons for a friend, a pending request or an invite
 * target, then reapplies the Gift and Get flags. Each button handler starts a CommunityMgr request
 * coroutine. On a zero result, each EVT_ callback either removes this row from mList and resets
 * the list, or clears a flag both in the list's stored rFriend and on this row.
 */
using UnityEngine;


public class OUIFriendInfo : OUIBaseInfo
{
	private GameObject mButton_Del;
	private GameObject mButton_Gift;
	private GameObject mButton_Get;
	private GameObject mButton_Invite;
	private GameObject mButton_Refuse;
	private GameObject mButton_Confirm;
	private OUILoading mLoading;
	private UITexture mIcon;
	private UILabel mUIName;
	private UILabel mUILv;
	private eFriend mKind;
	private int mPlayerID;
	private int mLv;
	private ushort mHeadID;
	private bool mIsSend;
	private bool mIsGet;

	private string mName = string.Empty;

	private string mFBID = string.Empty;

	public eFriend Kind
	{
		get
		{
			return mKind;
		}
		set
		{
			SetKind(value);
		}
	}

	public int PlayerID
	{
		get
		{
			return mPlayerID;
		}
		set
		{
			SetPlayerID(value);
		}
	}

	public string Name
	{
		get
		{
			return mName;
		}
		set
		{
			SetName(value);
		}
	}

	public int Lv
	{
		get
		{
			return mLv;
		}
		set
		{
			SetLv(value);
		}
	}

	public string FBID
	{
		get
		{
			return mFBID;
		}
		set
		{
			SetFBID(value);
		}
	}

	public ushort HeadID
	{
		get
		{
			return mHeadID;
		}
		set
		{
			SetHeadID(value);
		}
	}

	public bool IsSend
	{
		get
		{
			return mIsSend;
		}
		set
		{
			SetIsSend(value);
		}
	}

	public bool IsGet
	{
		get
		{
			return mIsGet;
		}
		set
		{
			SetIsGet(value);
		}
	}

	protected override void Awake()
	{
		base.Awake();
		// mUI must be set before the OnUIClick calls below, since clicks are registered on the
		// Community UI rather than on this row.
		mUI = GameInfo.UIMgr.GetUI(eUI.Community);
		mIcon = base.transform.Find("Icon/Texture").GetComponent<UITexture>();
		mUIName = base.transform.Find("Name").GetComponent<UILabel>();
		mUILv = base.transform.Find("LV").GetComponent<UILabel>();
		mLoading = base.transform.Find("Icon/Loading").gameObject.AddComponent<OUILoading>();
		mButton_Del = base.transform.Find("Button_Del").gameObject;
		mButton_Gift = base.transform.Find("Button_Gift").gameObject;
		mButton_Get = base.transform.Find("Button_Get").gameObject;
		mButton_Invite = base.transform.Find("Button_Invite").gameObject;
		mButton_Refuse = base.transform.Find("Button_Refuse").gameObject;
		mButton_Confirm = base.transform.Find("Button_Confirm").gameObject;
		mUI.OnUIClick(mButton_Del, Button_Del);
		mUI.OnUIClick(mButton_Gift, Button_Gift);
		mUI.OnUIClick(mButton_Get, Button_Get);
		mUI.OnUIClick(mButton_Invite, Button_Invite);
		mUI.OnUIClick(mButton_Refuse, Button_Refuse);
		mUI.OnUIClick(mButton_Confirm, Button_Confirm);
		// Tapping the head icon opens the player view through Button_Look.
		mUI.OnUIClick(mIcon.gameObject, Button_Look);
	}

	private void OnEnable()
	{
		// mIcon is null before Awake. Re-enabling the row reloads the icon, because LoadIcon skips
		// its coroutine while the object is inactive.
		if (mIcon != null)
		{
			LoadIcon(mHeadID, SetIcon);
		}
	}

	private void SetKind(eFriend vKind)
	{
		mKind = vKind;
		// Any other eFriend value leaves the Del, Invite, Refuse and Confirm buttons as they were.
		switch (mKind)
		{
		case eFriend.FRIEND:
			mButton_Del.SetActive(true);
			mButton_Invite.SetActive(false);
			mButton_Refuse.SetActive(false);
			mButton_Confirm.SetActive(false);
			break;
		case eFriend.CONFIRM:
			mButton_Del.SetActive(false);
			mButton_Invite.SetActive(false);
			mButton_Refuse.SetActive(true);
			mButton_Confirm.SetActive(true);
			break;
		case eFriend.INVITE:
			mButton_Del.SetActive(false);
			mButton_Invite.SetActive(true);
			mButton_Refuse.SetActive(false);
			mButton_Confirm.SetActive(false);
			break;
		}
		// Get and Gift follow the stored flags as they are here, without SetIsSend's rule of
		// hiding Gift while Get is shown.
		mButton_Get.SetActive(mIsGet);
		mButton_Gift.SetActive(mIsSend);
	}

	private void SetPlayerID(int vPlayerID)
	{
		mPlayerID = vPlayerID;
		// The icon reloads from mHeadID, so HeadID must be assigned before PlayerID for a new head
		// to appear.
		if (mIcon != null)
		{
			LoadIcon(mHeadID, SetIcon);
		}
	}

	private void SetName(string vName)
	{
		mName = vName;
		if (mUIName != null)
		{
			mUIName.text = vName;
		}
	}

	private void SetLv(int vLv)
	{
		mLv = vLv;
		if (mUILv != null)
		{
			// For example, a level of 12 displays as "LV 12".
			mUILv.text = string.Format("LV {0}", vLv);
		}
	}

	private void SetFBID(string vFBID)
	{
		mFBID = vFBID;
	}

	private void SetIcon(Texture vTex)
	{
		if (mIcon != null)
		{
			mIcon.mainTexture = vTex;
		}
		// The spinner is cleared even when mIcon is null.
		mLoading.IsLoading = false;
	}

	private void SetHeadID(ushort vHeadID)
	{
		// Storing the head id does not reload the icon; that only happens in SetPlayerID or
		// OnEnable.
		mHeadID = vHeadID;
	}

	private void SetIsSend(bool vIsSend)
	{
		mIsSend = vIsSend;
		if (mButton_Gift != null)
		{
			// While a gift is waiting to be collected, Gift stays hidden whatever vIsSend is.
			if (mIsGet)
			{
				mButton_Gift.SetActive(false);
			}
			else
			{
				mButton_Gift.SetActive(mIsSend);
			}
		}
	}

	private void SetIsGet(bool vIsGet)
	{
		mIsGet = vIsGet;
		if (mButton_Get != null)
		{
			mButton_Get.SetActive(mIsGet);
			// Showing Get hides Gift, but clearing IsGet does not bring Gift back, so IsSend must
			// be set again to show it.
			if (mIsGet)
			{
				mButton_Gift.SetActive(false);
			}
		}
	}

	private void Button_Del(object vObject)
	{
		// The request carries this row's id and name, and its result comes back through EVT_Del.
		GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Del(mPlayerID, mName, EVT_Del));
	}

	private void Button_Gift(object vObject)
	{
		GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Send(mPlayerID, mName, EVT_Send));
	}

	private void Button_Get(object vObject)
	{
		GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Get(mPlayerID, mName, EVT_Get));
	}

	private void Button_Invite(object vObject)
	{
		GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Add(mPlayerID, mName, EVT_Add));
		// Button_Invite is also passed to the Watch popup, so it closes that popup after sending.
		GameInfo.UIMgr.CloseUI(eUI.Watch);
	}

	private void Button_Refuse(object vObject)
	{
		GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Refuse(mPlayerID, mName, EVT_Refuse));
	}

	private void Button_Confirm(object vObject)
	{
		GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Confirm(mPlayerID, mName, EVT_Confirm));
	}

	private void Button_Watch(object vObject)
	{
		// vObject is cast to int, so the Watch popup must pass a player id here.
		GameInfo.CommunityMgr.Send_GetPlayerInfo((int)vObject);
		GameInfo.UIMgr.CloseUI(eUI.Watch);
	}

	private void Button_Talk(object vObject)
	{
		GameInfo.ChatMgr.SetPrivateData(mPlayerID, mName);
		GameInfo.UIMgr.CloseUI(eUI.Watch);
	}

	private void Button_Transfer(object vObject)
	{
		// The user info view opens only when no phone authorisation is required.
		bool needsAuth = Const_Common.CheckAskPhoneAuth();
		if (!needsAuth)
		{
			rAllRecordType vData = default(rAllRecordType);
			vData.PlayerID = GameInfo.RoleMgr.PlayerID;
			// vObject must be a string nickname. The record takes the local player's own id, not
			// this row's.
			vData.NickName = (WideChar16)(string)vObject;
			GameInfo.UIMgr.OpenUI(eUI.UserInfo, vData);
			GameInfo.UIMgr.CloseUI(eUI.Watch);
		}
	}

	private void Button_Look(object vObject)
	{
		// Tapping your own icon does nothing. Test players get a direct info request instead of
		// the Watch popup.
		if (GameInfo.RoleMgr.PlayerID != mPlayerID)
		{
			if (!Const_Common.CheckIsTestPlayer())
			{
				GameInfo.UIMgr.OpenUI(eUI.Watch, new rUI_Watch(mPlayerID, mName, Button_Watch, Button_Talk, Button_Invite, Button_Transfer));
			}
			else
			{
				GameInfo.CommunityMgr.Send_GetPlayerInfo(mPlayerID);
			}
		}
	}

	/// <summary>
	/// This overload only clears the texture and shows the spinner for a non-empty id. It starts no
	/// load and never calls vCallback.
	/// </summary>
	private void LoadIcon(string vFBID, EVT_SetTex1 vCallback)
	{
		mIcon.mainTexture = null;
		if (vFBID != null && !(vFBID == ""))
		{
			mLoading.IsLoading = true;
		}
	}

	private void LoadIcon(ushort vHeadID, EVT_SetTex1 vCallback)
	{
		mIcon.mainTexture = null;
		// A HeadID of 0 leaves the texture empty with no spinner.
		if (vHeadID != 0)
		{
			mLoading.IsLoading = true;
			string path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
			rLuckEffect luckEffect = GameInfo.DataMgr.Data_LuckEffect.GetDataByKey(vHeadID);
			// When the row is inactive, the spinner stays on until OnEnable reloads the icon.
			if (base.gameObject.activeSelf)
			{
				GameInfo.CoroutineMgr.StartCoroutine(LoadTexture(path, "Mat_Luck", luckEffect.Icon, vCallback));
			}
		}
	}

	private void EVT_Add(rFriendPacket vPacket)
	{
		// A result of 0 means success. Add, Del, Confirm and Refuse all remove this row at Index
		// and reset the list.
		if (vPacket.Result.Result == 0)
		{
			mList.Del(Index);
			mList.Reset();
		}
	}

	private void EVT_Del(rFriendPacket vPacket)
	{
		if (vPacket.Result.Result == 0)
		{
			mList.Del(Index);
			mList.Reset();
		}
	}

	private void EVT_Send(rFriendPacket vPacket)
	{
		if (vPacket.Result.Result == 0)
		{
			// The entry is read, changed and stored back at Index so the list data matches the
			// row; IsSend then hides the Gift button.
			rFriend friend = (rFriend)mList.Info[Index];
			friend.IsSend = false;
			mList.Info[Index] = friend;
			IsSend = false;
		}
	}

	private void EVT_Get(rFriendPacket vPacket)
	{
		if (vPacket.Result.Result == 0)
		{
			rFriend friend = (rFriend)mList.Info[Index];
			friend.IsGet = false;
			mList.Info[Index] = friend;
			IsGet = false;
		}
	}

	private void EVT_Confirm(rFriendPacket vPacket)
	{
		if (vPacket.Result.Result == 0)
		{
			mList.Del(Index);
			mList.Reset();
		}
	}

	private void EVT_Refuse(rFriendPacket vPacket)
	{
		if (vPacket.Result.Result == 0)
		{
			mList.Del(Index);
			mList.Reset();
		}
	}
}
