/*
 * Drives the community friend list. Setting Kind starts a CommunityMgr request for friends,
 * confirmations or invites. Its callback clears the list, adds each rFriend from the packet and
 * calls Reset. Add and OnUpdateItem copy the same rFriend fields onto new or recycled
 * OUIFriendInfo items, stamping them with the current Kind. Button handlers start coroutines that
 * add or delete by the typed number, reload invites, run GetAll or fetch invite details. The last
 * two post to the web server with an MD5 Hash parameter.
 */
using System.Collections;
using UnityEngine;

public class OUIFriendList : OUIBaseList
{
	private UIInput mText;
	private UILabel mLabel;
	private eFriend mKind;

	public TUI_Community UI
	{
		get
		{
			return GetUI();
		}
	}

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

	protected override void Awake()
	{
		base.Awake();
		mUI = GameInfo.UIMgr.GetUI(eUI.Community);
		Bounds = new Vector4(0f, 20f, 720f, 325f);
		Direction = eDirection.Vertical;
		ItemCount = 3;
		ItemHeight = 106f;
		ItemWidth = 710f;
		FixY = 120f;
		mText = mUI.FindChild("Panel_Community/Container_Invites/Search/Input").GetComponent<UIInput>();
		mText.value = "";
		mLabel = mUI.FindChild("Panel_Community/Container_Invites/Search/Input/Label").GetComponent<UILabel>();
		// supportEncoding lets the NGUI label interpret markup such as colour tags in the typed
		// text.
		mLabel.supportEncoding = true;
	}

	protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
	{
		base.OnUpdateItem(go, wrapIndex, realIndex);
		rFriend info = GetInfo<rFriend>(realIndex);
		OUIFriendInfo component = go.GetComponent<OUIFriendInfo>();
		if (!(component != null))
		{
			return;
		}
		component.Index = realIndex;
		// Recycled items take the list's current Kind, not the Kind in force when the row was
		// added.
		component.Kind = mKind;
		component.Name = info.Name;
		component.Lv = info.Lv;
		component.FBID = info.FBID;
		component.HeadID = info.IconID;
		component.IsSend = info.IsSend;
		component.IsGet = info.IsGet;
		component.PlayerID = info.PlayerID;
	}

	private TUI_Community GetUI()
	{
		return (TUI_Community)(object)mUI;
	}

	private void SetKind(eFriend vKind)
	{
		mKind = vKind;
		switch (mKind)
		{
		case eFriend.FRIEND:
			// The request runs as a coroutine, so the list refills only later, when EVT_Friends is
			// called back.
			GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Friends(EVT_Friends));
			break;
		case eFriend.CONFIRM:
			GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Confirms(EVT_Confirms));
			break;
		case eFriend.INVITE:
			GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Invites(EVT_Invites));
			break;
		}
	}

	public void Add(rFriend vInfo, bool vIsSort = true)
	{
		if (mInfo == null)
		{
			mInfo = new System.Collections.Generic.List<object>();
		}
		mInfo.Add(vInfo);
		if (!CheckNeedAddItem())
		{
			if (!mWrapContent.isRepeat)
			{
				mWrapContent.minIndex = 0;
				mWrapContent.maxIndex = mInfo.Count - 1;
			}
		}
		else
		{
			OUIFriendInfo item = UnityEngine.Object.Instantiate(Item).AddComponent<OUIFriendInfo>();
			item.List = this;
			item.Kind = mKind;
			item.Name = vInfo.Name;
			item.Lv = vInfo.Lv;
			item.FBID = vInfo.FBID;
			item.HeadID = vInfo.IconID;
			item.IsSend = vInfo.IsSend;
			item.IsGet = vInfo.IsGet;
			item.PlayerID = vInfo.PlayerID;
			Add(item, vIsSort);
		}
	}

	public void Button_FBInvite(object vObject)
	{
		GameInfo.CoroutineMgr.StartCoroutine(Request_FBInvite());
	}

	public void Button_GetAll(object vObject)
	{
		GameInfo.CoroutineMgr.StartCoroutine(Request_GetAll());
	}

	public void Button_More(object vObject)
	{
		GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Invites(EVT_Invites));
	}

	public void Button_Add(object vObject)
	{
		// Empty input is ignored, and the text is converted with ToInt to give the target ID.
		if (!(mText.value == ""))
		{
			GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Add(mText.value.ToInt(), "", null));
		}
	}

	public void Button_Del(object vObject)
	{
		if (!(mText.value == ""))
		{
			GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Del(mText.value.ToInt(), "", null));
		}
	}

	private void EVT_Friends(rFriendPacket vPacket)
	{
		// Clear runs before the result check, so a non-zero result leaves the list empty and skips
		// Reset.
		Clear();
		if (vPacket.Result.Result == 0)
		{
			UI.FriendNCount = vPacket.Friends.Length;
			for (int i = 0; i < vPacket.Friends.Length; i++)
			{
				Add(vPacket.Friends[i], false);
			}
			Reset();
		}
	}

	private void EVT_Confirms(rFriendPacket vPacket)
	{
		Clear();
		if (vPacket.Result.Result == 0)
		{
			UI.FriendNCount = vPacket.Friends.Length;
			for (int i = 0; i < vPacket.Friends.Length; i++)
			{
				Add(vPacket.Friends[i], false);
			}
			Reset();
		}
	}

	private void EVT_Invites(rFriendPacket vPacket)
	{
		Clear();
		if (vPacket.Result.Result == 0)
		{
			UI.FriendNCount = vPacket.Friends.Length;
			for (int i = 0; i < vPacket.Friends.Length; i++)
			{
				Add(vPacket.Friends[i], false);
			}
			Reset();
		}
	}

	private IEnumerator Request_GetAll()
	{
		TResObject vObject = new TResObject();
		string webServerIP = GameInfo.GameMgr.GetWebServerIP();
		int playerID = GameInfo.RoleMgr.PlayerID;
		string nickName = GameInfo.RoleMgr.NickName;
		// The hash source joins the player ID, the action and a fixed string with no separators.
		// For example, player 12 gives "12GetAll" followed by the fixed string, and its MD5
		// becomes the Hash parameter.
		string hashSource = string.Format("{0}{1}{2}", playerID, "GetAll", "FRIEND_HASH_SALT_PLACEHOLDER");
		// ToPlayerID is the player's own ID, and the nickname is URL-escaped, with null treated as
		// empty.
		string reqURL = string.Format("http://{0}/DC_Slot/Friend.aspx?PlayerID={1}&ToPlayerID={2}&ToPlayerName={3}&Action={4}&Hash={5}", webServerIP, playerID, playerID, System.Uri.EscapeDataString(nickName ?? string.Empty), "GetAll", hashSource.ToMD5());
		yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(reqURL, vObject));
		if (!vObject.IsErr)
		{
			rFriendPacket vPacket = Tools.DeserializeObject<rFriendPacket>(vObject.Text);
			// The coroutine waits for the friend list to reload before showing the result message,
			// and it does this whatever the result code.
			yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Friends(EVT_Friends));
			// The result code indexes FRIENDMESSAGE, and the entry found is then resolved through
			// GetDataString.
			GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.FRIENDMESSAGE[vPacket.Result.Result]));
		}
		// Dispose runs on both the error and success paths.
		vObject.Dispose();
	}

	private IEnumerator Request_FBInvite()
	{
		TResObject vObject = new TResObject();
		// The player ID appears twice, as sender and as the PlayerIDs list, followed by "Detail"
		// and a fixed string.
		string hashSource = string.Format("{0}{1}{2}{3}", GameInfo.RoleMgr.PlayerID, GameInfo.RoleMgr.PlayerID, "Detail", "INVITE_HASH_SALT_PLACEHOLDER");
		string url = string.Format("http://{0}/DC_Slot/Invited.aspx?PlayerID={1}&PlayerIDs={2}&Action={3}&Hash={4}", GameInfo.GameMgr.GetWebServerIP(), GameInfo.RoleMgr.PlayerID, GameInfo.RoleMgr.PlayerID, "Detail", hashSource.ToMD5());
		yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(url, vObject));
		if (!vObject.IsErr)
		{
			rInvite invite = Tools.DeserializeObject<rInvite>(vObject.Text);
			if (invite.Result.Result == 0)
			{
				UI.InviteNCount = invite.Players.Length;
				// On success, the invite panel is moved to its parent's local origin after its
				// count is set.
				UI.Panel_Invite.transform.localPosition = new Vector3(0f, 0f, 0f);
			}
			// The result code indexes INVITEMESSAGE, which is passed straight to DebugMsg without
			// a GetDataString lookup.
			GameInfo.DebugMsg(Const_Common.INVITEMESSAGE[invite.Result.Result]);
		}
		vObject.Dispose();
	}
}
