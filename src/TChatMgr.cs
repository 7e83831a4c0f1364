/*
 * Holds chat state: a recent-contacts list saved per player, a capped cache of public messages
 * with per-channel counters, and an uncapped private message list. Incoming text goes to
 * CheckMessage, which masks filtered words and routes it to AddCommon or AddPrivate. Those methods
 * update the caches, raise the unread flags and forward the item to whichever chat UI objects are
 * attached. Attaching the player or common UI list through its property pushes cached data into
 * it. Outgoing text is packed into a ByteArrayBuffer and passed to GameInfo.NetMgr only while the
 * role is logged in.
 */
using LanmeLor.Memory;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class TChatMgr
{
    private MonoBehaviour mMono;
    private OUIChat mChat;						//畫面

    private List<rChatPlayerItem> mPlayerList;	//最近聊天邀請名單
    private List<rChatItem> mCommonList;		//常用聊天信件(Cache)
    private List<rChatItem> mPrivateList;		//常用聊天私密訊息
    private bool mGetPrivateMsg;                //接收到最新私人訊息
    private bool mGetSystemMsg;                 //接收到系统公告信息
    /// <summary>
    /// Upper bound for the whole public cache and for each channel's share of it; see RemoveCommon.
    /// </summary>
    private int mParagraphHistory = 100;        //历史聊天记录个数

    /// <summary>
    /// Indexed by ChannelID with 11 slots; messages on channel 11 or higher are stored but never
    /// counted.
    /// </summary>
    private int[] mChannelCount;                //每频道历史聊天记录个数
    private bool mbIsHidePopMsg;                //是否隐藏泡泡消息
    /// <summary>
    /// Saving the contact list is skipped while it holds more than this many players.
    /// </summary>
    public int mMaxChatList = 30;               //最大聊天列表个数

    private OUIChatWindowsPlayerList mChatPlayerList;
    private OUIChatWindowsCommonList mCommonChatList;
    private OUIChatWindowsPrivateList mPrivateChatList;
    /// <summary>
    /// 對象指針
    /// </summary>
    public OUIChat Chat { set { SetChat(value); } get { return mChat; } }
    public int ParagraphHistory { set { SetParagraphHistory(value); } get { return mParagraphHistory; } }
    public List<rChatPlayerItem> PlayerList { get { return mPlayerList; } }
    public List<rChatItem> CommonList { get { return mCommonList; } }
    public List<rChatItem> PrivateList { get { return mPrivateList; } }
    public bool IsGetPrivateMsg { get { return mGetPrivateMsg; } set { SetPrivateMsg(value); } }
    public bool IsGetSystemMsg { get { return mGetSystemMsg; } set { SetSystemMsg(value); } }

    public bool bIsHidePopMsg { get { return mbIsHidePopMsg; } set { mbIsHidePopMsg = value; } }

    public OUIChatWindowsPlayerList ChatPlayerList { get { return mChatPlayerList; } set { SetChatPlayerList(value); } }
    public OUIChatWindowsCommonList CommonChatList { get { return mCommonChatList; } set { SetCommonChatList(value); } }
    public OUIChatWindowsPrivateList PrivateChatList { get { return mPrivateChatList; } set { SetPrivateChatList(value); } }

    public TChatMgr(MonoBehaviour vMono)
    {
        GameInfo.ChatMgr = this;
        mMono = vMono;

        if (mPlayerList == null)
            mPlayerList = new List<rChatPlayerItem>();
        if (mCommonList == null)
            mCommonList = new List<rChatItem>();
        if (mPrivateList == null)
            mPrivateList = new List<rChatItem>();

        mChannelCount = new int[11];
    }

    public void Free()
    {
        GameInfo.ChatMgr = null;
        mMono = null;
    }

    /// <summary>
    /// Rejects the local player's own ID and IDs already listed, so each other player appears in
    /// the contact list at most once.
    /// </summary>
    private bool CheckNeedAddPlayer(int vPlayerID)
    {
        if (mPlayerList == null)
        {
            return false;
        }

        if (GameInfo.RoleMgr.PlayerID == vPlayerID)
        {
            return false;
        }

        for (int i = 0; i < mPlayerList.Count; i++)
        {
            if (mPlayerList[i].PlayerID == vPlayerID)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 設置畫面
    /// </summary>
    private void SetChat(OUIChat vChat)
    {
        mChat = vChat;
    }

    private void SetParagraphHistory(int vParagraphHistory)
    {
        mParagraphHistory = vParagraphHistory;
    }
    /// <summary>
    /// 设置聊天界面玩家列表
    /// </summary>
    /// <param name="vList"></param>
    private void SetChatPlayerList(OUIChatWindowsPlayerList vList)
    {
        mChatPlayerList = vList;
        if (mChatPlayerList != null && mPlayerList != null)
        {
            // The UI receives a copy taken now; later additions to mPlayerList do not appear in
            // that array.
            mChatPlayerList.PlayerAry = mPlayerList.ToArray();
        }
    }
    private void SetCommonChatList(OUIChatWindowsCommonList vList)
    {
        mCommonChatList = vList;

        if (mCommonChatList == null)
        {
            return;
        }

        if (mCommonList == null)
        {
            return;
        }

        // Cached public messages are replayed into a newly attached list only when its Info is
        // set; otherwise that list starts empty.
        if (mCommonChatList.Info == null)
        {
            return;
        }
        foreach (rChatItem item in mCommonList)
        {
            mCommonChatList.AddMsg(item);
        }
    }
    private void SetPrivateChatList(OUIChatWindowsPrivateList vList)
    {
        mPrivateChatList = vList;
    }


    /// <summary>
    /// 公共聊天信息
    /// </summary>
    public void Send_PublicMsg(string vMsg)
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }

        // Payload order is the message text, then one channel byte, which falls back to 0 while no
        // public chat list is attached.
        ByteArrayBuffer xBuffer = new ByteArrayBuffer();
        xBuffer.WriteStringByUShort(vMsg);
        byte xChannelID = 0;
        if (mCommonChatList != null)
        {
            xChannelID = mCommonChatList.ChannelID;
        }
        xBuffer.WriteByte(xChannelID);
        GameInfo.NetMgr.SendMessage((byte)EMsgMessage.eChat, (byte)EM_SubChat.C2GS_Public, xBuffer);
    }

    /// <summary>
    /// 发送私聊信息
    /// </summary>
    /// <param name="vPlayerID"></param>
    /// <param name="vMsg"></param>
    public void Send_PrivateMsg(int vPlayerID, string vMsg)
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }

        ByteArrayBuffer xBuffer = new ByteArrayBuffer();
        // The target player ID precedes the text in the payload.
        xBuffer.WriteInt(vPlayerID);
        xBuffer.WriteStringByUShort(vMsg);
        GameInfo.NetMgr.SendMessage((byte)EMsgMessage.eChat, (byte)EM_SubChat.C2GS_Private, xBuffer);
    }

    /// <summary>
    /// 新增玩家
    /// </summary>
    public void AddPlayer(rChatPlayerItem vPlayer)
    {
        // Self and duplicates are dropped; each accepted contact triggers a save of the whole
        // list.
        if (!CheckNeedAddPlayer(vPlayer.PlayerID))
        {
            return;
        }


        if (mPlayerList != null)
        {
            mPlayerList.Add(vPlayer);
            SavePlayerList();
        }
    }

    /// <summary>
    /// 级载玩家列表
    /// </summary>
    public void LoadPlayerList()
    {
        if (mPlayerList == null)
        {
            return;
        }

        // Folder is the persistent data path plus "/Resources/", the language folder and
        // "Lobby/Datas/"; the file name is the player ID followed by "ChatList.txt", e.g.
        // 1234ChatList.txt.
        string xFilePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Datas/";
        string xTemp = GameInfo.RoleMgr.Base.PlayerID + "ChatList.txt";
        byte[] xBuff = Tools.Load(xFilePath, xTemp);
        if (xBuff == null)
        {
            return;
        }

        string xDataStr = Encoding.UTF8.GetString(xBuff);
        rChatPlayerItem[] xChatPlayerAry = Tools.DeserializeObject<rChatPlayerItem[]>(xDataStr);

        for (int i = 0; i < xChatPlayerAry.Length; i++)
        {
            // Red-dot state is not restored from disk; every loaded contact starts with it
            // cleared.
            xChatPlayerAry[i].IsReddog = false;

            // With a UI list attached, entries go through its Add instead of being appended here
            // directly.
            if (mChatPlayerList != null)
            {
                mChatPlayerList.Add(xChatPlayerAry[i], true);
            }
            else
            {
                mPlayerList.Add(xChatPlayerAry[i]);
            }
        }
    }

    /// <summary>
    /// 储存玩家列表
    /// </summary>
    private void SavePlayerList()
    {
        // Nothing is written while the list is longer than mMaxChatList, so with the default 30,
        // adding a 31st contact leaves the file unchanged.
        if (mPlayerList.Count > mMaxChatList)
        {
            return;
        }
        string xFilePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Datas/";
        string xFileName = GameInfo.RoleMgr.Base.PlayerID + "ChatList.txt";
        int count = mPlayerList.Count;
        if (count > mMaxChatList)
        {
            count = mMaxChatList;
        }
        // Contacts are serialized as an array and saved as UTF-8, the form LoadPlayerList reads
        // back.
        string xDataStr = Tools.SerializeObject(mPlayerList.GetRange(0, count).ToArray());
        Tools.Save(xFilePath, xFileName, Encoding.UTF8.GetBytes(xDataStr));
    }

    /// <summary>
    /// 删除玩家
    /// </summary>
    public void RemovePlayer(int vIndex)
    {
        // vIndex must be a valid index into PlayerList; the shortened list is saved immediately.
        mPlayerList.RemoveAt(vIndex);
        SavePlayerList();
    }

    /// <summary>
    /// 檢查訊息用
    /// </summary>
    public void CheckMessage(byte vKind, byte vErr, string vContent, int vPlayerID1, ushort vHeadID1, string vName1,
        int vPlayerID2 = 0, ushort vHeadID2 = 0, string vName2 = "", int vShowKind = 0, byte vChannelID = 0)
    {
        // Each non-empty dirty-word entry, in all filter columns, is replaced wherever it occurs
        // by a single asterisk, so a four-letter match becomes "*" and the text can shrink.
        if (GameInfo.DataMgr.Data_DirtyWord != null)
        {
            int xDirtyWordCount = GameInfo.DataMgr.Data_DirtyWord.Count;
            for (int i = 0; i < xDirtyWordCount; i++)
            {
                for (int j = 0; j < (int)EDirtyWordFilterColumn.eMAX; j++)
                {
                    string xset = GameInfo.DataMgr.Data_DirtyWord.GetDirtyWord(i, j);
                    if (string.IsNullOrEmpty(xset) || xset.Length <= 0)
                    {
                        continue;
                    }

                    // 檢查文字玩家文字有沒有屏蔽字
                    vContent = vContent.Replace(xset, "*");
                }
            }
        }

        // Kind 1 goes to the public cache with the sender only. Kind 2 goes to the private list
        // with both parties and ShowKind fixed at 4. Any other kind is dropped after filtering.
        if (vKind == 1)
        {
            // 增加到公共列表中
            rChatItem xChat = new rChatItem(false, vPlayerID1, 0, vName1, "", vContent, vShowKind, vChannelID, vHeadID1);
            AddCommon(xChat, true);
        }
        else if (vKind == 2)
        {
            rChatItem xChat = new rChatItem(false, vPlayerID1, vPlayerID2, vName1, vName2, vContent, 4, vChannelID, vHeadID1);
            AddPrivate(xChat, vErr);
        }
    }
    /// <summary>
    /// 增加聊天次數
    /// </summary>
    /// <param name="vChat"></param>
    private void AddCommonCount(rChatItem vChat)
    {
        // Channel IDs outside the counter array leave every counter unchanged.
        if (vChat.ChannelID >= mChannelCount.Length)
            return;
        mChannelCount[vChat.ChannelID] += 1;
    }
    /// <summary>
    /// 增加一筆共用訊息之後把舊訊息移除
    /// </summary>
    private void RemoveCommon(rChatItem vChat)
    {
        // 如果超過總數量上限移除最舊的訊息
        if (mCommonList.Count >= mParagraphHistory)
        {
            // The evicted item's own channel counter is decremented so the counts stay in step
            // with the cache.
            if (mCommonList[0].ChannelID < mChannelCount.Length)
                mChannelCount[mCommonList[0].ChannelID] -= 1;
            mCommonList.RemoveAt(0);
        }
        //如果該頻道的訊息數已達上限，移除該頻道最舊的訊息
        if (vChat.ChannelID >= mChannelCount.Length)
            return;
        // Otherwise the earliest cached message on the incoming channel is removed, keeping that
        // channel's count within mParagraphHistory once the new item is added.
        if (mChannelCount[vChat.ChannelID] < mParagraphHistory)
            return;

        for (int i = 0; i < mCommonList.Count; i++)
        {
            if (mCommonList[i].ChannelID == vChat.ChannelID)
            {
                mCommonList.RemoveAt(i);
                mChannelCount[vChat.ChannelID] -= 1;
                break;
            }
        }
    }
    /// <summary>
    /// 增加到公共訊息中
    /// </summary>
    public void AddCommon(rChatItem vChat, bool vIsAddUIChat)
    {
        // Empty text is ignored entirely, including by the attached common UI list.
        if (string.IsNullOrEmpty(vChat.Text))
        {
            return;
        }

        // Eviction runs before counting and appending; with mParagraphHistory 100 and 100 cached
        // items, index 0 goes, and the new item brings the count back to 100.
        if (mCommonList != null)
        {
            // 最表訊息移除
            RemoveCommon(vChat);

            // 增加頻道訊息數
            AddCommonCount(vChat);

            // 增加一筆新訊息
            mCommonList.Add(vChat);

            // Only system items with ShowKind 2 or 3 raise the unread system flag.
            if (vChat.IsSystem)
            {
                if (vChat.ShowKind == 3 || vChat.ShowKind == 2)
                {
                    IsGetSystemMsg = true;
                }
            }

            // The hide-popup setting is switched back off, not just ignored, whenever VIPLevel is
            // below the Magic_Flute value.
            if (bIsHidePopMsg)
            {
                if (GameInfo.RoleMgr.VIPLevel < (int)eVIPReward.Magic_Flute)
                {
                    bIsHidePopMsg = false;
                }
            }
            // 隐藏泡泡框
            bool xIsHidePopMsg = bIsHidePopMsg;

            // ShowKind 4 and 6 reach the main chat even while popups are hidden.
            if (vChat.ShowKind == 6 || vChat.ShowKind == 4)
            {
                xIsHidePopMsg = false;
            }
            if (mChat != null)
            {
                // The main chat also skips the item when vIsAddUIChat is false or when CheckCanAdd
                // excludes the current game kind.
                if (vIsAddUIChat && !xIsHidePopMsg && CheckCanAdd())
                {
                    // 最後一筆共用訊息
                    mChat.AddCommon(vChat);
                }
            }
        }

        // The common UI list receives every non-empty item, whether or not the main chat showed
        // it.
        if (mCommonChatList != null)
        {
            mCommonChatList.AddMsg(vChat);
        }
    }

    /// <summary>
    /// 增加到私密訊息中
    /// </summary>
    public void AddPrivate(rChatItem vChat, byte vErr)
    {
        if (!string.IsNullOrEmpty(vChat.Text))
        {
            if (mPrivateList != null)
            {
                // 此訊息暫定不限數量
                mPrivateList.Add(vChat);
                // The unread private flag is raised before any UI check, so it is set even when
                // nothing is displayed.
                mGetPrivateMsg = true;
                // A non-zero vErr keeps the item out of the main chat, but it still reaches the
                // private UI list and the contacts.
                if (mChat != null && vErr == 0 && CheckCanAdd())
                {
                    // 最後一筆私密訊息
                    mChat.AddPrivate(vChat);
                }
            }
            if (mPrivateChatList != null)
            {
                mPrivateChatList.AddMsg(vChat);
            }
            SetQucikBarDot();
            if (mChatPlayerList != null)
            {
                // The sender, PlayerID1, is selected in the contact UI and offered to AddPlayer,
                // which skips the local player and existing contacts.
                mChatPlayerList.Select(new rChatPlayerItem(false, vChat.PlayerID1, 0, vChat.Name1, true), false);
            }
            if (mPlayerList != null)
            {
                AddPlayer(new rChatPlayerItem(false, vChat.PlayerID1, 0, vChat.Name1, true));
            }
        }
    }

    private bool CheckCanAdd()
    {
        // Items are kept out of the main chat while the game kind is HiLo_Top or
        // GoldenSuitFortuneWheel, though they are still cached.
        if (GameInfo.RoleMgr.GameKind == (int)eGameKind.HiLo_Top)
        {
            return false;
        }
        if (GameInfo.RoleMgr.GameKind == (int)eGameKind.GoldenSuitFortuneWheel)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 清除資料
    /// </summary>
    public void Clear()
    {
        if (mPlayerList != null)
        {
            mPlayerList.Clear();
        }

        if (mCommonList != null)
        {
            mCommonList.Clear();
            // Channel counters are zeroed together with the public cache so RemoveCommon's counts
            // match the emptied list.
            System.Array.Clear(mChannelCount, 0, mChannelCount.Length);
        }
        if (mPrivateList != null)
        {
            mPrivateList.Clear();
        }
        if (mChatPlayerList != null)
        {
            mChatPlayerList.Clear();
        }
        if (mPrivateChatList != null)
        {
            mPrivateChatList.Clear();
        }

        if (mCommonChatList != null)
        {
            mCommonChatList.Clear();
        }
        IsGetPrivateMsg = false;
        IsGetSystemMsg = false;
    }

    private void SetPrivateMsg( bool vValue )
    {
        mGetPrivateMsg = vValue;
    }

    private void SetSystemMsg(bool vValue)
    {
        mGetSystemMsg = vValue;
    }

    /// <summary>
    /// 存線人玩家資料 小紅點
    /// </summary>
    public void SetPlayerListReddog(int vPlayerID, bool IsVisilbe)
    {
        if (mPlayerList == null)
        {
            return;
        }

        if (GameInfo.RoleMgr.PlayerID == vPlayerID)
        {
            return;
        }

        // Every matching entry is updated: each one is read out, changed and stored back at index
        // i.
        for (int i = 0; i < mPlayerList.Count; i++)
        {
            if (mPlayerList[i].PlayerID == vPlayerID)
            {
                rChatPlayerItem xTemp = mPlayerList[i];
                xTemp.IsReddog = IsVisilbe;
                mPlayerList[i] = xTemp;
            }
        }
    }

    /// <summary>
    /// 更新快捷列點
    /// </summary>
    public void SetQucikBarDot()
    {
    }

    /// <summary>
    /// 選單或功能按鈕連結設定私密訊息區
    /// </summary>
    public void SetPrivateData(int vPlayerID, string vName)
    {
        // An open chat window is switched to the private tab, raised, shown and given the player
        // selection; a closed one is opened with an rChat carrying the private tab, player ID and
        // name.
        TUI_ChatWindows xTUI_ChatWindows = (TUI_ChatWindows)GameInfo.UIMgr.GetUI(eUI.ChatWindows);
        if (xTUI_ChatWindows != null)
        {
            xTUI_ChatWindows.PrivateButton(null);
            xTUI_ChatWindows.SetChatWindowDepth();
            xTUI_ChatWindows.ShowWindow();
            xTUI_ChatWindows.ChatPlayerList.Select(new rChatPlayerItem(false, vPlayerID, 0, vName, false), true);
        }
        else if (xTUI_ChatWindows == null)
        {
            GameInfo.UIMgr.OpenUI<rChat>(eUI.ChatWindows, new rChat(GameInfo.ChatMgr.Chat, (byte)eChatWindowsTab.Private, vPlayerID, vName));
        }
    }

    /// <summary>
    /// 直接開啟公開聊天視窗
    /// </summary>
    public void OpenCommonChatWin()
    {
        // An open window is switched to the all tab and shown; a closed one is opened on that tab.
        TUI_ChatWindows xTUI_ChatWindows = (TUI_ChatWindows)GameInfo.UIMgr.GetUI(eUI.ChatWindows);
        if (xTUI_ChatWindows != null)
        {
            xTUI_ChatWindows.AllButton(null);
            xTUI_ChatWindows.ShowWindow();
        }
        else if (xTUI_ChatWindows == null)
        {
            GameInfo.UIMgr.OpenUI<rChat>(eUI.ChatWindows, new rChat(GameInfo.ChatMgr.Chat, (byte)eChatWindowsTab.All));
        }
    }

    /// <summary>
    ///  直接開啟私密聊天視窗
    /// </summary>
    public void OpenPrivateChatWin(int vPlayerID, string vName)
    {
        // Works like SetPrivateData, except that the window is shown before its depth is set.
        TUI_ChatWindows xTUI_ChatWindows = (TUI_ChatWindows)GameInfo.UIMgr.GetUI(eUI.ChatWindows);
        if (xTUI_ChatWindows != null)
        {
            xTUI_ChatWindows.PrivateButton(null);
            xTUI_ChatWindows.ShowWindow();
            xTUI_ChatWindows.SetChatWindowDepth();
            xTUI_ChatWindows.ChatPlayerList.Select(new rChatPlayerItem(false, vPlayerID, 0, vName, false), true);
        }
        else if (xTUI_ChatWindows == null)
        {
            GameInfo.UIMgr.OpenUI<rChat>(eUI.ChatWindows, new rChat(GameInfo.ChatMgr.Chat, (byte)eChatWindowsTab.Private, vPlayerID, vName));
        }
    }
}
