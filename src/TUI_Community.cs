/*
 * Runs the community screen: a friend list with three tabs (friends, pending confirmations,
 * invites) plus an invite panel. BuildUI shows the loading indicator, creates the mask and loads
 * the panel. It then caches labels, sprites and containers by path, sets the counters to 0/99,
 * wires the buttons and ends by selecting the friends tab. Tab handlers switch the OUIFriendList
 * kind and restyle the three tab buttons. List actions are forwarded to that list component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TUI_Community : TUI_Base
{
	GameObject mPanel_Community;
	GameObject mPanel_List;
	GameObject mPanel_Invite;
	GameObject mContainer_Friends;
	GameObject mContainer_Invites;
	GameObject[] mFlagAry;

	UILabel mFCount;
	UILabel mICount;

	UILabel mWFriends;
	UILabel mWConfirms;
	UILabel mWInvites;

	UISprite mPFriends;
	UISprite mPConfirms;
	UISprite mPInvites;

	OUIFriendList mFriendList;

	/// <summary>
	/// Current and total counts behind the two counter labels. The setters below keep the label
	/// text in step with these fields.
	/// </summary>
	int mFrientNCount;
	int mFrientTCount;
	int mInviteNCount;
	int mInviteTCount;

	#region 屬性
	public GameObject Panel_Invite
	{
		get { return mPanel_Invite; }
	}

	public GameObject[] FlagAry
	{
		get { return mFlagAry; }
	}

	/// <summary>
	/// Until BuildUI has found the label, setting only stores the value. Later sets also redraw the
	/// label.
	/// </summary>
	public int FriendNCount
	{
		get
		{
			return mFrientNCount;
		}

		set
		{
			SetFriendNCount(value);
		}
	}

	public int FriendTCount
	{
		get
		{
			return mFrientTCount;
		}

		set
		{
			SetFriendTCount(value);
		}
	}

	public int InviteNCount
	{
		get
		{
			return mInviteNCount;
		}

		set
		{
			SetInviteNCount(value);
		}
	}

	public int InviteTCount
	{
		get
		{
			return mInviteTCount;
		}

		set
		{
			SetInviteTCount(value);
		}
	}
	#endregion

	public TUI_Community(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		mPanel_Community = null;
		mPanel_List = null;
		mPanel_Invite = null;
		mContainer_Friends = null;
		mContainer_Invites = null;
		mFlagAry = null;

		mFCount = null;
		mICount = null;

		mWFriends = null;
		mWConfirms = null;
		mWInvites = null;

		mPFriends = null;
		mPConfirms = null;
		mPInvites = null;

		mFriendList = null;
	}

	public override void CloseUI()
	{
		mPanel_Community = null;
		mPanel_List = null;
		mPanel_Invite = null;
		mContainer_Friends = null;
		mContainer_Invites = null;
		mFlagAry = null;

		mFCount = null;
		mICount = null;

		mWFriends = null;
		mWConfirms = null;
		mWInvites = null;

		mPFriends = null;
		mPConfirms = null;
		mPInvites = null;

		mFriendList = null;

		base.CloseUI();
	}

	public override IEnumerator BuildUI(TShell vShell)
	{
		mShell = vShell;

		mUIMgr.ShowLoading(mShell, true);

		TResObject vObject = new TResObject();

		yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

		string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Community", vObject));
		mPanel_Community = vObject.Obj as GameObject;

		if (mPanel_Community)
		{
			AddToBone(mPanel_Community, "", eBone.Orginal);

			// Children are resolved by their full path below Panel_Community, so renaming a node
			// in the prefab means changing the matching string here.
			mPanel_List = FindChild("Panel_Community/Panel_List");
			mPanel_Invite = FindChild("Panel_Community/Panel_Invite");
			mContainer_Friends = FindChild("Panel_Community/Container_Friends");
			mContainer_Invites = FindChild("Panel_Community/Container_Invites");

			mFlagAry = new GameObject[3];
			// Builds the paths Target1 to Target3 and hides each flag at start. For example, i1 =
			// 0 gives "Panel_Community/Panel_Invite/Target1/Flag".
			for (int i1 = 0; i1 < mFlagAry.Length; i1++)
			{
				mFlagAry[i1] = FindChild("Panel_Community/Panel_Invite/Target" + (i1 + 1) + "/Flag"); mFlagAry[i1].SetActive(false);
			}

			mFCount = FindChild("Panel_Community/Container_Friends/Count/Value").GetComponent<UILabel>();
			mICount = FindChild("Panel_Community/Panel_Invite/Count").GetComponent<UILabel>();

			mWFriends = FindChild("Panel_Community/Button_Friends/Label").GetComponent<UILabel>();
			mWConfirms = FindChild("Panel_Community/Button_Confirms/Label").GetComponent<UILabel>();
			mWInvites = FindChild("Panel_Community/Button_Invites/Label").GetComponent<UILabel>();

			mPFriends = FindChild("Panel_Community/Button_Friends/Background").GetComponent<UISprite>();
			mPConfirms = FindChild("Panel_Community/Button_Confirms/Background").GetComponent<UISprite>();
			mPInvites = FindChild("Panel_Community/Button_Invites/Background").GetComponent<UISprite>();

			// Lets the search input label process NGUI color and markup codes.
			FindChild("Panel_Community/Container_Invites/Search/Input/Label").GetComponent<UILabel>().supportEncoding = true;

			// This runs after mFCount and mICount are assigned, so both labels show 0/99 right
			// away. N is set before T, so each first redraw uses the T value held at that moment.
			FriendNCount = 0;
			FriendTCount = 99;
			InviteNCount = 0;
			InviteTCount = 99;

			// The list component lives on Panel_List and is given the Item node found under
			// Panel_Community.
			mFriendList = mPanel_List.AddComponent<OUIFriendList>();
			mFriendList.Item = FindChild("Panel_Community/Item");

            OnUIClick("Panel_Community/Button_Back", Button_Back);
			OnUIClick("Panel_Community/Button_Friends", Button_Friends);
			OnUIClick("Panel_Community/Button_Confirms", Button_Confirms);
			OnUIClick("Panel_Community/Button_Invites", Button_Invites);

			OnUIClick("Panel_Community/Button_Invite", Button_FBInvite);
			OnUIClick("Panel_Community/Panel_Invite/Button_Back", Button_FBBack);
			OnUIClick("Panel_Community/Panel_Invite/Button_FB", Button_FB);

			OnUIClick("Panel_Community/Container_Friends/Button_GetAll", Button_GetAll);
			OnUIClick("Panel_Community/Container_Invites/Button_Search", Button_Search);
			OnUIClick("Panel_Community/Container_Invites/Button_More", Button_More);
		}

		SetEventMask(mPanel_Community);
		SetEventMask(mPanel_Invite);

		// 設定Depth值
		SetDepth(mShell);

        mUIMgr.HideLoading(mShell);
		mShell.Transform.localPosition = new Vector3(0.0f, 0.0f, 200.0f);

		vObject.Dispose();

		// Selecting the friends tab last puts the containers, label colors and sprites into a
		// consistent first state. Passing null is fine because the handler never reads its
		// argument.
		Button_Friends(null);
	}

	void SetFriendNCount(int vFriendNCount)
	{
		mFrientNCount = vFriendNCount;
		if (mFCount != null)
		{
			// Both friend setters redraw from both fields. For example, N = 3 with T = 99 gives
			// "3/99".
			mFCount.text = string.Format("{0}/{1}", mFrientNCount, mFrientTCount);
		}
	}

	void SetFriendTCount(int vFriendTCount)
	{
		mFrientTCount = vFriendTCount;
		if (mFCount != null)
		{
			mFCount.text = string.Format("{0}/{1}", mFrientNCount, mFrientTCount);
		}
	}

	void SetInviteNCount(int vInviteNCount)
	{
		mInviteNCount = vInviteNCount;
		if (mICount != null)
		{
			// The invite setters use the same "N/T" scheme with a fixed prefix in front of the
			// numbers.
			mICount.text = string.Format("目前邀請 {0}/{1}", mInviteNCount, mInviteTCount);
		}
	}

	void SetInviteTCount(int vInviteTCount)
	{
		mInviteTCount = vInviteTCount;
		if (mICount != null)
		{
			mICount.text = string.Format("目前邀請 {0}/{1}", mInviteNCount, mInviteTCount);
		}
	}

	void Button_Back(object vObject)
	{
		mUIMgr.CloseUI(mUI);
	}

	/// <summary>
	/// Shows Container_Friends at x = 0 and moves Container_Invites out to x = 1000. The chosen
	/// tab's label gets the [FF0000] red color code and a white outline effect, and its sprite
	/// becomes item_btn_on. Its depth of 4 draws it above the other tabs at depth 2.
	/// </summary>
	void Button_Friends(object vObject)
	{
		if (mFriendList != null)
		{
			mFriendList.Kind = eFriend.FRIEND;
		}

		mContainer_Friends.transform.localPosition = new Vector3(0.0f, -190.0f, 0.0f);
		mContainer_Invites.transform.localPosition = new Vector3(1000.0f, -190.0f, 0.0f);

		mWFriends.text = "[FF0000]好友";
		mWConfirms.text = "[FFFFFF]等待確認";
		mWInvites.text = "[FFFFFF]邀請好友";

		mWFriends.effectColor = Color.white;
		mWConfirms.effectColor = Color.black;
		mWInvites.effectColor = Color.black;

		mPFriends.spriteName = "item_btn_on";
		mPConfirms.spriteName = "item_btn_out";
		mPInvites.spriteName = "item_btn_out";

		mPFriends.depth = 4;
		mPConfirms.depth = 2;
		mPInvites.depth = 2;
	}

	void Button_Confirms(object vObject)
	{
		if (mFriendList != null)
		{
			mFriendList.Kind = eFriend.CONFIRM;
		}

		// The confirmations tab moves both containers to x = 1000, so neither of them stays at x =
		// 0 while this tab is shown.
		mContainer_Friends.transform.localPosition = new Vector3(1000.0f, -190.0f, 0.0f);
		mContainer_Invites.transform.localPosition = new Vector3(1000.0f, -190.0f, 0.0f);

		mWFriends.text = "[FFFFFF]好友";
		mWConfirms.text = "[FF0000]等待確認";
		mWInvites.text = "[FFFFFF]邀請好友";

		mWFriends.effectColor = Color.black;
		mWConfirms.effectColor = Color.white;
		mWInvites.effectColor = Color.black;

		mPFriends.spriteName = "item_btn_out";
		mPConfirms.spriteName = "item_btn_on";
		mPInvites.spriteName = "item_btn_out";

		mPFriends.depth = 2;
		mPConfirms.depth = 4;
		mPInvites.depth = 2;
	}

	/// <summary>
	/// Mirrors Button_Friends, but places the invites container at x = 0 and highlights the invites
	/// tab.
	/// </summary>
	void Button_Invites(object vObject)
	{
		if (mFriendList != null)
		{
			mFriendList.Kind = eFriend.INVITE;
		}

		mContainer_Friends.transform.localPosition = new Vector3(1000.0f, -190.0f, 0.0f);
		mContainer_Invites.transform.localPosition = new Vector3(0.0f, -190.0f, 0.0f);

		mWFriends.text = "[FFFFFF]好友";
		mWConfirms.text = "[FFFFFF]等待確認";
		mWInvites.text = "[FF0000]邀請好友";

		mWFriends.effectColor = Color.black;
		mWConfirms.effectColor = Color.black;
		mWInvites.effectColor = Color.white;

		mPFriends.spriteName = "item_btn_out";
		mPConfirms.spriteName = "item_btn_out";
		mPInvites.spriteName = "item_btn_on";

		mPFriends.depth = 2;
		mPConfirms.depth = 2;
		mPInvites.depth = 4;
	}

	void Button_FBInvite(object vObject)
	{
	}

	void Button_FBBack(object vObject)
	{
		// Slides the invite panel to x = -1500 instead of deactivating it.
		mPanel_Invite.transform.localPosition = new Vector3(-1500, 0f, 0f);
	}

	void Button_FB(object vObject)
	{

	}

	/// <summary>
	/// List actions run only once the list component exists. Clicks before then do nothing.
	/// </summary>
	void Button_GetAll(object vObject)
	{
		if (mFriendList != null)
		{
			mFriendList.Button_GetAll(vObject);
		}
	}

	void Button_Search(object vObject)
	{
		if (mFriendList != null)
		{
			// The search button is forwarded to the list's Button_Add handler.
			mFriendList.Button_Add(vObject);
		}
	}

	void Button_More(object vObject)
	{
		if (mFriendList != null)
		{
			mFriendList.Button_More(vObject);
		}
	}
}
