/*
 * Shows incoming chat messages in a set of small line slots. AddCommon and AddPrivate queue
 * messages in a list, and each frame Update takes at most one from the front of that list. Common
 * messages go into one of three line slots, and private ones go into a separate private line.
 * Active lines still at position 0 are moved along with Move before a new message enters, and
 * slots at position 2 are recovered to free room. The chat icon is turned on only when every line
 * is idle, and clicking a line, the icon or the private line opens chat windows through
 * GameInfo.ChatMgr. UI must be set after Awake and before Start, because SetUI and Start both
 * register clicks through it.
 */
using System.Collections.Generic;
using UnityEngine;

public class OUIChat : MonoBehaviour
{
	private const int mConst_MaxItem = 500;

	private TUI_Base mUI;

	/// <summary>
	/// Three line slots: index 0 is the Line1 object itself, and indexes 1 and 2 are its clones.
	/// </summary>
	private OBaseChatInfo[] mChatInfo;

	/// <summary>
	/// First-in, first-out queue of pending messages; UpdateAdd only ever consumes index 0.
	/// </summary>
	private List<rUIChatItem> mList;

	private GameObject mChatIcon;

	private int mGameKind;

	public Transform Container;

	private Transform mChat;

	/// <summary>
	/// Sender of the latest private message, used when the private line is clicked.
	/// </summary>
	private int mPlayerID;

	private GameObject mPrivateLine;

	private bool bIsPrivate;

	private OBaseChatInfo mPrivateInfo;

	/// <summary>
	/// Once true, AddCommon and AddPrivate skip the check that opens the chat windows UI; Clear
	/// sets it back to false.
	/// </summary>
	private bool bOpenChatWindow;

	private string mPlayerName = string.Empty;

	public bool OpenChatWindow
	{
		get
		{
			return this.bOpenChatWindow;
		}
		set
		{
			this.bOpenChatWindow = value;
		}
	}

	public TUI_Base UI
	{
		get
		{
			return this.mUI;
		}
		set
		{
			this.SetUI(value);
		}
	}

	public int GameKind
	{
		get
		{
			return this.mGameKind;
		}
		set
		{
			this.SetGameKind(value);
		}
	}

	private void Awake()
	{
		if (this.mList == null)
		{
			this.mList = new List<rUIChatItem>();
		}
		this.Container = base.transform.Find("Container");
		// Anchors Container to the grandparent transform, so this object needs a parent two levels
		// up.
		this.Container.GetComponent<UIWidget>().SetAnchor(base.transform.parent.parent);
		this.mChat = base.transform.Find("Container/Chat");
		this.mChatInfo = new OBaseChatInfo[3];
		GameObject gameObject = base.transform.Find("Container/Chat/Line1").gameObject;
		// The sorting order is set on the template before cloning, so Line2 and Line3 inherit 300.
		gameObject.GetComponent<UIPanel>().sortingOrder = 300;
		// The clones are made before the template gets its own OBaseChatInfo below, so each clone
		// carries only the component added here.
		for (int i = 1; i < 3; i++)
		{
			GameObject gameObject2 = Object.Instantiate<GameObject>(gameObject);
			this.mChatInfo[i] = gameObject2.AddComponent<OBaseChatInfo>();
			this.mChatInfo[i].transform.name = "Line" + (i + 1);
			this.mChatInfo[i].transform.parent = this.mChat;
			this.mChatInfo[i].transform.localPosition = new Vector3(0f, 0f, 0f);
			this.mChatInfo[i].transform.localEulerAngles = new Vector3(0f, 0f, 0f);
			this.mChatInfo[i].transform.localScale = new Vector3(1f, 1f, 1f);
			this.mChatInfo[i].mUI = this;
		}
		this.mChatInfo[0] = gameObject.AddComponent<OBaseChatInfo>();
		this.mChatInfo[0].mUI = this;
		if (GameInfo.ChatMgr != null)
		{
			GameInfo.ChatMgr.Chat = this;
		}
		// The private line is another clone, placed under Container 65 units up and outside the
		// Chat group that Hide moves.
		this.mPrivateLine = Object.Instantiate<GameObject>(gameObject);
		this.mPrivateLine.GetComponent<UIPanel>().sortingOrder = 300;
		this.mPrivateInfo = this.mPrivateLine.AddComponent<OBaseChatInfo>();
		this.mPrivateInfo.transform.name = "PrivateLine";
		this.mPrivateInfo.transform.parent = this.Container;
		this.mPrivateInfo.transform.localPosition = new Vector3(0f, 65f, 0f);
		this.mPrivateInfo.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		this.mPrivateInfo.transform.localScale = new Vector3(1f, 1f, 1f);
		this.mPrivateInfo.mUI = this;
		this.mChatIcon = base.transform.Find("Container/Chat/ChatOpen").gameObject;
	}

	private void Start()
	{
		// Needs mUI already set; line clicks are registered by path under Panel_Chat, and the
		// private line is registered by its object.
		for (int i = 1; i < 3; i++)
		{
			this.mUI.OnUIClick("Panel_Chat/Container/Chat/Line" + i, new OnUIClickEvent(this.OpenChatWindows), null);
		}
		GameObject gameObject = base.transform.Find("Container/PrivateLine").gameObject;
		this.mUI.OnUIClick(gameObject, new OnUIClickEvent(this.OpenPrivateChat), null);
	}

	private void Update()
	{
		// Order each frame: sync the game kind, place at most one queued message, then decide
		// whether the icon shows.
		if (GameInfo.RoleMgr.GameKind != this.GameKind)
		{
			this.GameKind = GameInfo.RoleMgr.GameKind;
		}
		this.UpdateAdd();
		this.UpdateChatIcon();
	}

	private void OnDestroy()
	{
		// Detaches from ChatMgr so it no longer holds this component, then drops references and
		// the queue.
		if (GameInfo.ChatMgr != null)
		{
			GameInfo.ChatMgr.Chat = null;
		}
		this.mChatIcon = null;
		for (int i = 0; i < 3; i++)
		{
			this.mChatInfo[i] = null;
		}
		this.mChat = null;
		this.Container = null;
		this.mList.Clear();
		this.mList.TrimExcess();
		this.mList = null;
		this.mPrivateInfo = null;
		this.mPrivateLine = null;
	}

	private void SetUI(TUI_Base vUI)
	{
		this.mUI = vUI;
		GameInfo.ChatMgr.Chat = this;
		// mChatIcon is found in Awake, so this must run after Awake.
		this.mUI.OnUIClick(this.mChatIcon, new OnUIClickEvent(this.OpenChatWindows), null);
	}

	private void OpenPrivateChat(object vObject)
	{
		// Opens the private window for the last stored sender, hides the private line and marks it
		// idle so UpdateChatIcon can show the icon again.
		GameInfo.ChatMgr.OpenPrivateChatWin(this.mPlayerID, this.mPlayerName);
		this.mPrivateLine.SetActive(false);
		this.mPrivateInfo.Stage = eChatStage.None;
	}

	private void OpenChatWindows(object vObject)
	{
		if (!Const_Common.CheckPhoneAuth())
		{
			return;
		}
		GameInfo.ChatMgr.OpenCommonChatWin();
	}

	/// <summary>
	/// Takes the queue head only when the game kind allows pushing and a common slot is free; a
	/// private head also waits for a free common slot, although it goes to the private line. If a
	/// common head arrives while an active line still sits at position 0, Push moves the lines and
	/// the head stays queued. For example, with Line1 active at position 0 and Line2 idle, this
	/// frame only moves Line1, and a later frame places the head once no active line is at 0.
	/// </summary>
	private void UpdateAdd()
	{
		if (!this.CheckCanPush())
		{
			return;
		}
		if (this.mList.Count <= 0)
		{
			return;
		}
		int empty = this.GetEmpty();
		if (empty == -1)
		{
			return;
		}
		if (!this.CheckAdd() && this.mList[0].Kind != 2)
		{
			this.Push();
			return;
		}
		if (this.mList[0].Kind != 2)
		{
			this.mChatInfo[empty].Add(this.mList[0]);
		}
		else
		{
			this.mPlayerID = this.mList[0].PlayerID;
			this.mPlayerName = this.mList[0].Name;
			this.mPrivateInfo.Add(this.mList[0]);
			// The private line is shown unless the chat windows UI exists with its window open.
			TUI_ChatWindows tUI_ChatWindows = (TUI_ChatWindows)GameInfo.UIMgr.GetUI(eUI.ChatWindows);
			if (tUI_ChatWindows != null)
			{
				if (!tUI_ChatWindows.OpenChatWindow)
				{
					this.mPrivateLine.SetActive(true);
				}
				else
				{
					this.mPrivateLine.SetActive(false);
				}
			}
			else
			{
				this.mPrivateLine.SetActive(true);
			}
		}
		// The head is removed only after it has been placed, so an early return leaves it queued.
		this.mList.RemoveAt(0);
		this.mChatIcon.SetActive(false);
	}

	/// <summary>
	/// True when no active line holds position 0.
	/// </summary>
	private bool CheckAdd()
	{
		for (int i = 0; i < 3; i++)
		{
			if (this.mChatInfo[i].Stage != eChatStage.None && this.mChatInfo[i].PosIdx == 0)
			{
				return false;
			}
		}
		return true;
	}

	private void Push()
	{
		for (int i = 0; i < 3; i++)
		{
			if (this.mChatInfo[i].Stage != eChatStage.None)
			{
				if (this.mList[0].Kind == 2)
				{
					this.mPrivateInfo.Move();
				}
				else
				{
					this.mChatInfo[i].Move();
				}
			}
		}
	}

	/// <summary>
	/// Returns as soon as any common line or the private line is active, so the icon is turned on
	/// only when all four are idle; this method never hides it.
	/// </summary>
	private void UpdateChatIcon()
	{
		for (int i = 0; i < 3; i++)
		{
			if (this.mChatInfo[i].Stage != eChatStage.None)
			{
				return;
			}
			if (this.mPrivateInfo.Stage != eChatStage.None)
			{
				return;
			}
		}
		this.mChatIcon.SetActive(true);
	}

	/// <summary>
	/// Returns the index of the first idle slot. If there is none, it calls Recover on every slot
	/// at position 2 and returns -1, so placement waits for a later frame.
	/// </summary>
	private int GetEmpty()
	{
		for (int i = 0; i < 3; i++)
		{
			if (this.mChatInfo[i].Stage == eChatStage.None)
			{
				return i;
			}
		}
		for (int j = 0; j < 3; j++)
		{
			if (this.mChatInfo[j].PosIdx == 2)
			{
				this.mChatInfo[j].Recover();
			}
		}
		return -1;
	}

	/// <summary>
	/// Drops the message when the queue already holds more than 500, so the queue can reach 501.
	/// Kind is 1 for system messages and 0 otherwise. Only channel 1 or system messages are queued,
	/// but messages from other channels still run the window check.
	/// </summary>
	public void AddCommon(rChatItem vItem)
	{
		if (this.mList.Count > 500)
		{
			return;
		}
		if (!this.bOpenChatWindow)
		{
			if ((TUI_ChatWindows)GameInfo.UIMgr.GetUI(eUI.ChatWindows) == null)
			{
				GameInfo.UIMgr.OpenUI<rChat>(eUI.ChatWindows, new rChat(GameInfo.ChatMgr.Chat, 1, 4, string.Empty, false));
			}
			this.bOpenChatWindow = true;
		}
		byte kind = 0;
		if (vItem.IsSystem)
		{
			kind = 1;
		}
		rUIChatItem item = new rUIChatItem(kind, vItem.PlayerID1, vItem.Name1, vItem.Text);
		if (vItem.ChannelID == 1 || vItem.IsSystem)
		{
			this.mList.Add(item);
		}
		this.bIsPrivate = false;
	}

	/// <summary>
	/// Ignores the local player's own messages. Otherwise it applies the same cap and window check
	/// as AddCommon, records the sender at once and queues the message with kind 2.
	/// </summary>
	public void AddPrivate(rChatItem vItem)
	{
		if (vItem.PlayerID1 == GameInfo.RoleMgr.PlayerID)
		{
			return;
		}
		if (this.mList.Count > 500)
		{
			return;
		}
		if (!this.bOpenChatWindow)
		{
			if ((TUI_ChatWindows)GameInfo.UIMgr.GetUI(eUI.ChatWindows) == null)
			{
				GameInfo.UIMgr.OpenUI<rChat>(eUI.ChatWindows, new rChat(GameInfo.ChatMgr.Chat, 1, 4, string.Empty, false));
			}
			this.bOpenChatWindow = true;
		}
		byte kind = 2;
		this.mPlayerID = vItem.PlayerID1;
		this.mPlayerName = vItem.Name1;
		this.bIsPrivate = true;
		rUIChatItem item = new rUIChatItem(kind, vItem.PlayerID1, vItem.Name1, vItem.Text);
		this.mList.Add(item);
	}

	public void Clear()
	{
		this.mList.Clear();
		this.mList.TrimExcess();
		for (int i = 0; i < 3; i++)
		{
			if (!(this.mChatInfo[i] == null))
			{
				this.mChatInfo[i].Recover();
			}
		}
		this.mPrivateInfo.Recover();
		// Resetting the flag makes the next incoming message repeat the window check.
		this.bOpenChatWindow = false;
	}

	public void Hide()
	{
		// Shifts only the Chat group to x 1200 and deactivates nothing, so queued messages keep
		// being placed.
		this.mChat.localPosition = new Vector3(1200f, 0f, 0f);
	}

	public void Show()
	{
		this.mChat.localPosition = new Vector3(0f, 0f, 0f);
		// Restores the position and calls Recover on every line.
		this.RecoverAll();
	}

	public void HideChat()
	{
		this.RecoverAll();
	}

	private void SetGameKind(int vValue)
	{
		this.mGameKind = vValue;
		int num = this.mGameKind;
		// Kind 125 moves the icon to x -10095, and every other kind puts it at -95.
		if (num == 125)
		{
			this.mChatIcon.transform.localPosition = new Vector3(-10095f, -20f, 0f);
			return;
		}
		this.mChatIcon.transform.localPosition = new Vector3(-95f, -20f, 0f);
	}

	public void RecoverAll()
	{
		for (int i = 0; i < 3; i++)
		{
			this.mChatInfo[i].Recover();
		}
		this.mPrivateInfo.Recover();
	}

	private bool CheckCanPush()
	{
		// False for game kinds 18, 20 and 125; while one of these is current, nothing leaves the
		// queue and it grows until the cap drops new messages.
		return GameInfo.RoleMgr.GameKind != 18 && GameInfo.RoleMgr.GameKind != 20 && GameInfo.RoleMgr.GameKind != 125;
	}
}
