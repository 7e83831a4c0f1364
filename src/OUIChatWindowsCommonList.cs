/*
 * Builds and recycles the chat rows shown in the two common chat panels, Panel_Common1 and
 * Panel_Common2, of the chat window. AddMsg is the entry point. It sends symbol messages of the
 * form '@' plus digits to sendSymbol and everything else to SendMsg. System messages go to both
 * panels; other messages go only to the panel for their 1-based ChannelID. Each panel keeps a ring
 * of row objects indexed by id[]: rows are created until the counter passes maxCount, then the
 * oldest slots are reused in place. Parallel lists filled by SetItemList hold each slot's parts.
 * Spring, Update and LateUpdate share per-panel flags that enable scrolling once the content grows
 * and keep the view pinned to the bottom.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 聊天窗口公用部分列表
/// </summary>
public class OUIChatWindowsCommonList : OUIBaseList
{
    /// <summary>
    /// Reads mUI, which Awake fetches from the UI manager, as the chat window type.
    /// </summary>
    private TUI_ChatWindows UI
    {
        get
        {
            return GetUI();
        }
    }
    /// <summary>
    /// Setting the channel goes through SetChannelID, so the panel swap happens on every change.
    /// Only values 1 and 2 index the two-element window array.
    /// </summary>
    public byte ChannelID    // 频道ID
    {
        get
        {
            return mChannelID;
        }
        set
        {
            SetChannelID(value);
        }
    }
    /// <summary>
    /// Write-only. Update reads the flag and, once it has stayed true for 0.7 s, repositions both
    /// tables and clears it.
    /// </summary>
    public bool ReTable
    {
        set
        {
            // 是否要自动排版
            bReTable = value;
        }
    }
    public UITable[] Table
    {
        get
        {
            return mTable;
        }
    }
    public UIScrollBar[] ScrollBar
    {
        get
        {
            return mScrollBar;
        }
    }
    public GameObject[] Panel_NewMsg
    {
        get
        {
            return mPanel_NewMsg;
        }
    }
    // 聊天角色信息列表
    private class rChatObject
    {
        /// <summary>
        /// Every list gains exactly one entry in SetItemList each time a slot is created, so entry
        /// n always belongs to the row named n. The Set*Item methods toggle these objects to switch
        /// a slot between text, symbol and system layouts.
        /// </summary>
        public List<GameObject> Name = new List<GameObject>();      // 名字
        public List<GameObject> Sprite = new List<GameObject>();    // 图片
        public List<GameObject> Icon = new List<GameObject>();      // 头像      
        public List<GameObject> Content = new List<GameObject>();   // 聊天对话内容
        public List<GameObject> Text = new List<GameObject>();      // 系统对话内容

        public rChatObject()
        {
            Name = new List<GameObject>();
            Sprite = new List<GameObject>();
            Icon = new List<GameObject>();
            Content = new List<GameObject>();
            Text = new List<GameObject>();          
        }
    }
    // 聊天列表包含的物件
    private class rChatTotalList
    {
        /// <summary>
        /// Components cached per slot in the same order as rChatObject's lists and ItemList, so all
        /// are read with the same id index.
        /// </summary>
        public List<GameObject> HeadList = new List<GameObject>();      // 头像列表 
        public List<UILabel> NameList = new List<UILabel>();            // 名字列表
        public List<UILabel> MsgList = new List<UILabel>();             // 对话列表
        public List<UILabel> SystemMsgList = new List<UILabel>();       // 系统对话列表
        public List<BoxCollider> NameBox = new List<BoxCollider>();     // 名字描述栏方框
        public List<UISprite> SymBol = new List<UISprite>();            // 图片列表
        public List<UISprite> SystemBG = new List<UISprite>();          // 系统对话背景
        public List<UISprite> MsgBG = new List<UISprite>();             // 对话背景
        public List<UISprite> VIPBox = new List<UISprite>();            // VIP框
        public List<OUISymbol> HeadSymbol = new List<OUISymbol>();      // 人物头像列表

        public rChatTotalList()
        {
            HeadList = new List<GameObject>();
            NameList = new List<UILabel>();
            MsgList = new List<UILabel>();
            SystemMsgList = new List<UILabel>();
            NameBox = new List<BoxCollider>();
            SymBol = new List<UISprite>();
            SystemBG = new List<UISprite>();
            MsgBG = new List<UISprite>();
            HeadSymbol = new List<OUISymbol>();
            VIPBox = new List<UISprite>();
        }
    }

    /// <summary>
    /// id wraps only when it exceeds this value, so each panel holds maxCount + 1 rows: 61 with the
    /// value 60.
    /// </summary>
    private int maxCount = 60;                      // 记录最大量
    /// <summary>
    /// Per-panel slot cursor: the index of the row the next message writes into, in both creation
    /// and recycling.
    /// </summary>
    private int[] id = new int[2];                  // 记录此时物件是排在第几个
    private int chatCannelID = 1;                   // 传入频道ID
    private int nameFontSize = 20;                  // 名子字体大小
    private int mTextSize = 22;						//文字大小
    private float charSpaceX = 60f;                 // 聊天对话X轴
    private float symbolSpaceX = 50f;               // 表符图片X轴
    private float symbolSpaceY = 13f;               // 表符图片Y轴
    private int symbolH = 102;                      // 表符图片
    private int symbolW = 102;                      // 表符图片
    private byte mChannelID = 1;                    // 频道ID
    /// <summary>
    /// Scrollbar value at or above which a new message from another player still pulls the view
    /// down. It is sampled before the row is added.
    /// </summary>
    private float mScrollBarMove = 0.98f;           // 检查开始移动值用的
    // self
    private int nameH = 410;                        // self的名子描述栏大小
    private float symbolX = -65f;                   // self的表符图片X
    private float nameX = -65f;                     // self的名子X
    private float contentX = -65f;                  // self的对话X
    private float namePosX = -65f;                  // 名子的transform用
    private float namePosY = 40f;                   // 名子的transform用
    private int headH = 88;                         // 对方的头像图片
    private int headW = 88;                         // 对方的头像图片
    // other
    private int mOtherNameH = 410;                  // other的名子宽度
    private float mOtherSymbolX = 250f;             // other的表符图片X
    private float mOtherNameX = 250f;               // other的名子X
    private float mOtherContentX = 250f;            // other的对话X
    private float mOtherHeadX = 192;                // other的头像X
    private float mOtherNamePosX = 250f;            // other的transform用
    private int calValue = 500;                     // 计算用的
    /// <summary>
    /// Accumulated content height in totalPosY at which Spring turns scrolling on for a panel.
    /// </summary>
    private float scrollValue = 412f;               // scrollBar开始生效的值
    /// <summary>
    /// Running height used by Spring. After bSpring is set, it is only added to.
    /// </summary>
    private float[] totalPosY = new float[2];       // 总高度
    /// <summary>
    /// True once a panel's content has passed scrollValue. From then on the scroll view is enabled
    /// and the new-message hint is managed in LateUpdate.
    /// </summary>
    private bool[] bSpring = new bool[2];           // 是否开始作用(UITable)
    /// <summary>
    /// Set when a panel's id first wraps. From then on, messages recycle existing slots instead of
    /// creating new rows.
    /// </summary>
    private bool[] bMaxCount = new bool[2];         // 是否有到最大值
    /// <summary>
    /// Request to pin the scrollbar to 1. LateUpdate carries it out once the table component is
    /// disabled.
    /// </summary>
    private bool[] bMoveDown = new bool[2];         //是否过了一个的时间,让他可以往下滑
    private Font mFont;
    /// <summary>
    /// Set by CheckIsSymbol as a side effect and later read by AddSprite, so the check must run
    /// right before sendSymbol for the atlas choice to match the message.
    /// </summary>
    private int mSymbolKind;                        // 类型值
    private float charSpaceY;                       // 聊天内容Y轴  
    private float timer;
    private float headX;                            // 头像X
    private float boxCenterX;                       // 碰撞盒子的center.x值    
    /// <summary>
    /// Counts how long bReTable has stayed true. Update resets it whenever the flag is false, so
    /// the 0.7 s delay restarts each time.
    /// </summary>
    private float bTableTimer;
    private bool bReTable;                          // 是不是需要做自动排版

    private GameObject[] mPanel_Window = new GameObject[2];
    private GameObject[] mPanel_ScrollBar = new GameObject[2];
    private GameObject[] mPanel_NewMsg = new GameObject[2];

    private GameObject mPanel;                      // 聊天窗口面板
    private GameObject mItem;
    private GameObject mPanel_Select;
    private GameObject mButtonItem;

    private UIScrollBar[] mScrollBar = new UIScrollBar[2];
    /// <summary>
    /// One list of row objects per panel. A row's position in the list equals its name and its slot
    /// id.
    /// </summary>
    private List<GameObject>[] ItemList = new List<GameObject>[2]; // 物件列表
    private UITable[] mTable = new UITable[2];
    private rChatTotalList[] mChatTotalList = new rChatTotalList[2];	// 储存物件用的
    private rChatObject[] mChatObject = new rChatObject[2];

    /// <summary>
    /// Looks up both panels' widgets by hierarchy path and resets their per-panel state. Everything
    /// else in the class indexes these arrays, so Awake must run before any AddMsg call.
    /// </summary>
    protected override void Awake()
    {
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }

        mUI = GameInfo.UIMgr.GetUI(eUI.ChatWindows);
        // Common 1 2
        for (int i = 0; i < 2; i++)
        {
            int vIndex = i + 1;
            // vIndex is i + 1 because panel names are 1-based while the arrays are 0-based.
            mPanel_Window[i] = mUI.FindChild("Panel_ChatWindows/Container/Panel_Common" + vIndex.ToString());
            mPanel_ScrollBar[i] = mUI.FindChild("Panel_ChatWindows/Container/Panel_Common" + vIndex.ToString() + "/CommonScrollBar");
            mScrollBar[i] = mPanel_ScrollBar[i].GetComponent<UIScrollBar>();
            mPanel_ScrollBar[i].SetActive(false);
            mTable[i] = mUI.FindChild("Panel_ChatWindows/Container/Panel_Common" + vIndex.ToString() + "/ChatWindow/Table").GetComponent<UITable>();
            mPanel_NewMsg[i] = mUI.FindChild("Panel_ChatWindows/Container/Panel_Common" + vIndex.ToString() + "/NewMsg" + vIndex.ToString());
            // Passes the panel index as the click argument. SlideToBottom casts it back to int to
            // pick the scrollbar.
            mUI.OnUIClick(mPanel_NewMsg[i], SlideToBottom, i);
            totalPosY[i] = 0f;
            bSpring[i] = false;
            id[i] = 0;
            mPanel_NewMsg[i].SetActive(false);
            bMaxCount[i] = false;
            ItemList[i] = new List<GameObject>();            
            bMoveDown[i] = false;
            mChatObject[i] = new rChatObject();
            mChatTotalList[i] = new rChatTotalList();
            // The label text comes from a string table entry looked up by id.
            mPanel_NewMsg[i].transform.Find("Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45139);
        }
        mPanel = mUI.FindChild("Panel_ChatWindows");
        mItem = mUI.FindChild("Panel_ChatWindows/Container/Item");
        mPanel_Select = mUI.FindChild("Panel_ChatWindows/Container/Panel_Symbol/Button_Select");
        mButtonItem = mUI.FindChild("Panel_ChatWindows/Container/Item_Select");
    }
    /// <summary>
    /// Stores the font that CalStringWidth measures text with. It should be set before the first
    /// text or system message is laid out.
    /// </summary>
    public void setFont(Font vFont)
    {
        mFont = vFont;
    }
	private TUI_ChatWindows GetUI()
	{
		return (TUI_ChatWindows)mUI;
	}
    // 传送文字或表符信息
    private void SendMsg(rChatItem vChat)
    {
        if(!vChat.IsSystem)  //判断是不是系统讯息
        {            
            // ChannelID is 1-based, so channel 1 maps to array index 0 and channel 2 to index 1.
            int vIndex = vChat.ChannelID - 1;
            // Sampled before the new row changes the content size. This is the scroll position the
            // reader had when the message arrived.
            float vMoveScroll = mScrollBar[vIndex].value;

            // Creation path. CreatMsg runs SetItemList for this slot, which must happen before
            // SetMsgItem indexes the parallel lists at id.
            if(!bMaxCount[vIndex])   // 生成物件
            {
                GameObject vObj = new GameObject();
                vObj.transform.parent = mTable[vIndex].gameObject.transform;
                vObj.name = id[vIndex].ToString();
                vObj.transform.localScale = new Vector3(1f, 1f, 1f);
                ItemList[vIndex].Add(vObj);
                CreatMsg(vObj, vIndex, vChat);
                // 隐藏掉没用到的要改变的部分
                SetMsgItem(vIndex);
                // A fresh row gets its info component here. The recycle branch reuses the
                // component already on the slot.
                OUIChatWindowsCommonInfo vCommonInfo = vObj.AddComponent<OUIChatWindowsCommonInfo>();
                vCommonInfo.Text = vChat.Text;
                vCommonInfo.PlayerID = vChat.PlayerID1;
                vCommonInfo.Name = vChat.Name1;
            }
            else // 回收物件
            {
                // Recycle path: the slot at the cursor may have held a text, symbol or system row.
                // SetMsgItem first turns on only the text-row parts before the head, name and
                // message are rewritten.
                GameObject vObj = ItemList[vIndex][id[vIndex]].gameObject;
                // 隐藏掉没用到的要改变的部分
                SetMsgItem(vIndex);
                // 加头像
                AddHead(vObj, vChat, vIndex);
                // 加名子
                AddPlayerName(vObj, vChat, vIndex);
                // 加对话
                AddMessage(vObj, vChat, vIndex);
                // Detaching and reattaching makes the recycled row the table's last child. The
                // reused row then takes the newest position instead of its old one.
                vObj.transform.parent = gameObject.transform;
                vObj.transform.parent = mTable[vIndex].gameObject.transform;
                OUIChatWindowsCommonInfo vCommonInfo = ItemList[vIndex][id[vIndex]].GetComponent<OUIChatWindowsCommonInfo>();
                vCommonInfo.Text = vChat.Text;
                vCommonInfo.PlayerID = vChat.PlayerID1;
                vCommonInfo.Name = vChat.Name1;
                vCommonInfo.SetOnClick();
                ItemList[vIndex][id[vIndex]].transform.localScale = Vector3.one;
            }
            // Layout is requested only while the chat window is open. Otherwise the table keeps
            // its old positions until something repositions it.
            if(UI.OpenChatWindow)
            {
                mTable[vIndex].repositionNow = true;
            }

            // Until scrolling is on, each row's height feeds Spring. A one-line label of height 22
            // gives 22 + 46 = 68, which is raised to the 88 minimum, with no deviation.
            if(!bSpring[vIndex])
            {
                float vCommonHeight = ItemList[vIndex][id[vIndex]].transform.Find("Chat/content").GetComponent<UILabel>().height;
                float vSpaceToSpring = vCommonHeight + 46f;
                if(vSpaceToSpring < 88f)
                {
                    vSpaceToSpring = 88f;
                }
                float vDeviation = 0f;
                // Float division: a label height of 44 gives 2 and one of 30 gives about 1.36. Any
                // row taller than one line of mTextSize adds the 5 extra.
                if(vCommonHeight / mTextSize > 1)
                {
                    vDeviation = 5f;
                }
                Spring(vSpaceToSpring, vDeviation, vChat.PlayerID1, vIndex);
            }
            else
            {
                // Once scrolling is on, the player's own messages always scroll to the bottom.
                // Others do so only if the view was already within mScrollBarMove of the end.
                if(GameInfo.RoleMgr.PlayerID == vChat.PlayerID1)
                {
                    bMoveDown[vIndex] = true;
                }
                else if(vMoveScroll >= mScrollBarMove)
                {
                    bMoveDown[vIndex] = true;
                }
            }
            // Advances the ring cursor. After slot 60 is used, id becomes 61, exceeds maxCount,
            // wraps to 0 and switches the panel into recycling.
            id[vIndex]++;
            if(id[vIndex] > maxCount)
            {
                id[vIndex] = 0;
                bMaxCount[vIndex] = true;
            }
        }
        else // 如果是系统讯息
        {
            // System messages are written into both panels. Each panel uses its own cursor,
            // recycle state and scroll sample.
            for(int i = 0; i < 2; i++)
            {
                float vMoveScroll = mScrollBar[i].value;

                if(!bMaxCount[i])   // 生成物件
                {
                    CreateSystem(i, vMoveScroll, vChat);
                    // CreateSystem has just appended the row, so ItemList[i][id[i]] is that new
                    // row.
                    ItemList[i][id[i]].AddComponent<OUIChatWindowsCommonInfo>().Text = vChat.Text;
                }
                else
                {
                    //回收物件
                    SetSystemItem(i);
                    addSystemMsg(ItemList[i][id[i]].gameObject, vChat.Text, i, vChat.ShowKind);
                    // Same detach and reattach as for text rows, which makes the recycled system
                    // row the table's last child.
                    ItemList[i][id[i]].transform.parent = gameObject.transform;
                    ItemList[i][id[i]].transform.parent = mTable[i].gameObject.transform;
                    ItemList[i][id[i]].GetComponent<OUIChatWindowsCommonInfo>().Text = vChat.Text;
                    ItemList[i][id[i]].transform.localScale = Vector3.one;
                }
                if(UI.OpenChatWindow)
                {
                    mTable[i].repositionNow = true;
                }

                if(!bSpring[i])
                {
                    // System rows are sized from the 'Chat/text' label plus 16, with no 88
                    // minimum. They still get the 5 extra for multi-line text.
                    float vCommonHeight = ItemList[i][id[i]].transform.Find("Chat/text").GetComponent<UILabel>().height;
                    float vSpaceToSpring = vCommonHeight + 16f;
                    float vDeviation = 0f;
                    if(vCommonHeight / mTextSize > 1)
                    {
                        vDeviation = 5f;
                    }
                    Spring(vSpaceToSpring, vDeviation, vChat.PlayerID1, i);
                }
                else if(vMoveScroll >= mScrollBarMove)
                {
                    bMoveDown[i] = true;
                }
                id[i]++;
                if(id[i] > maxCount)
                {
                    id[i] = 0;
                    bMaxCount[i] = true;
                }
            }
        }
    }  
    /// <summary>
    /// Runs after Update each frame. It applies pending scroll-to-bottom requests and then shows or
    /// hides the new-message hint from the current scrollbar value.
    /// </summary>
    private void LateUpdate()
    {
        for(int i = 0; i < 2; i++)
        {
            // Waits until the table component is disabled before pinning the scrollbar to 1. The
            // request stays pending across frames until then.
            if(bMoveDown[i] && !mTable[i].enabled)
            {
                mScrollBar[i].value = 1;
                bMoveDown[i] = false;
            }
            if(!bMoveDown[i])   // 当没有要求要下移时
            {
                // The hint is handled only after Spring has enabled scrolling. A value of exactly
                // 0.99 takes this branch and hides it. Anything below 0.99 shows it.
                if(mScrollBar[i].value >= 0.99f && bSpring[i])
                {
                    mPanel_NewMsg[i].SetActive(false);
                }
                else if(mScrollBar[i].value <= 0.99f && bSpring[i])
                {
                    mPanel_NewMsg[i].SetActive(true);
                }
            }
        }

    }
    /// <summary>
    /// Debounces relayout: bReTable must stay true for 0.7 s of frame time before both tables are
    /// repositioned once and the flag is cleared.
    /// </summary>
    private void Update()
    {
        if(bReTable)
        {
            bTableTimer += Time.deltaTime;
            if(bTableTimer >= 0.7f)
            {
                for(int i = 0; i<2; i++)
                {
                    mTable[i].Reposition();
                }
                bReTable = false;
                bTableTimer = 0f;
            }
        }
        else
        {
            bTableTimer = 0f;
        }

    }

    // 对话内容超过长度要下移
    private void Spring(float space, float vDeviation, int vID, int vChannelID)
    {
        // The threshold test runs before the trailing 20 is added. With four 88-high rows the
        // total reaches 88, 196, 304 and then 412 on the fourth row, which turns scrolling on at
        // that message.
        totalPosY[vChannelID] += space + vDeviation;
        if(totalPosY[vChannelID] >= scrollValue && !bSpring[vChannelID])
        {
            bSpring[vChannelID] = true;
        }
        if(bSpring[vChannelID])
        {
            int vIndex = vChannelID + 1;
            // Turns on the panel's scroll view only once content exceeds the visible height.
            // Before that, the rows cannot be dragged.
            mUI.FindChild("Panel_ChatWindows/Container/Panel_Common" + vIndex.ToString() + "/ChatWindow").GetComponent<UIScrollView>().enabled = true;
            mPanel_ScrollBar[vChannelID].SetActive(true);
            bMoveDown[vChannelID] = true;
        }
        // Extra spacing per row, added after the threshold check so it counts toward the next
        // message.
        totalPosY[vChannelID] += 20f;
    }

    // 发送文字或表符信息
    public void AddMsg(rChatItem vChat)
    {
        chatCannelID = vChat.ChannelID;
        // CheckIsSymbol also sets mSymbolKind, so the check and the sendSymbol call must stay
        // together in this order.
        if(CheckIsSymbol(vChat.Text)) // 判断是文字还是表符信息
        {
            char[] vRec = vChat.Text.ToCharArray();
            // Characters 1 and 2 form the two-digit symbol number. For "@07" or "@071" the number
            // is "07", while the fourth character only selects the atlas.
            string vNum = vRec[1].ToString() + vRec[2].ToString();
            sendSymbol(vChat, vNum); // 送表符
        }
        else
        {
            SendMsg(vChat);
        }
    }
    #region 加入组合部分
    // 加头像
    private void AddHead(GameObject vObj, rChatItem vChat, int vChatWindowValue)
    {
        // 算位置
        if(GameInfo.RoleMgr.PlayerID == vChat.PlayerID1) // 自己
        {
            // The player's own head uses headX and other players' heads sit at mOtherHeadX, so
            // rows are split to the two sides.
            mChatTotalList[vChatWindowValue].HeadList[id[vChatWindowValue]].transform.localPosition = new Vector3(headX, 0f, 0f);
        }
        else
        {
            mChatTotalList[vChatWindowValue].HeadList[id[vChatWindowValue]].transform.localPosition = new Vector3(mOtherHeadX, 0f, 0f);
        }
        // 换图
        if(bMaxCount[vChatWindowValue])
        {
            // A recycled slot's head picture is reset before the new one is loaded. Fresh slots
            // skip this.
            mChatTotalList[vChatWindowValue].HeadSymbol[id[vChatWindowValue]].Reset();
        }
        mChatTotalList[vChatWindowValue].HeadSymbol[id[vChatWindowValue]].LoadHeadPic(vChat.PlayerID1, false);

        // 加Vip外框
        if(vChat.VIPLevel >= (int)Const_Chat.VipLevel.Copper)
        {
            // Levels from Copper upward show a frame. Lower levels hide it, which also clears a
            // frame left over from the slot's previous use.
            CheckVipBox(vChatWindowValue, vChat.VIPLevel);
        }
        else
        {
            mChatTotalList[vChatWindowValue].VIPBox[id[vChatWindowValue]].gameObject.SetActive(false);
        }
    }
    // 加对话人名字
    private void AddPlayerName(GameObject vObj, rChatItem vChat, int vChatWindowValue)
    {
        // The name label is placed at namePosX, which each branch overwrites: nameX with a right
        // pivot for the player's own rows and mOtherNameX with a left pivot for others.
        UILabel vChatName = mChatTotalList[vChatWindowValue].NameList[id[vChatWindowValue]];    //取名子栏
        if(vChat.PlayerID1 == GameInfo.RoleMgr.PlayerID)   // 自己
        {
            namePosX = nameX;
            vChatName.pivot = UIWidget.Pivot.TopRight;
        }
        else
        {
            namePosX = mOtherNameX;
            vChatName.pivot = UIWidget.Pivot.TopLeft;
        }
        // The name is wrapped as "[name]:".
        vChatName.text = "[" + vChat.Name1 + "]:";
        vChatName.transform.localPosition = new Vector3(namePosX, namePosY, 0f);
        // The name's click box follows the label's measured width, at one line of text high.
        mChatTotalList[vChatWindowValue].NameBox[id[vChatWindowValue]].size = new Vector3(vChatName.width, mTextSize, 0f);
    }
    // 加对话内容
    private void AddMessage(GameObject vObj, rChatItem vChat, int vChatWindowValue)
    {
        // Writes the text into the slot's content label, then sizes and places the bubble and the
        // time stamp from the label's resulting size.
        UILabel vMsgLabel = mChatTotalList[vChatWindowValue].MsgList[id[vChatWindowValue]];      // 取对话栏
        UISprite vMsgBg = mChatTotalList[vChatWindowValue].MsgBG[id[vChatWindowValue]];
        vMsgLabel.text = "";
        // The time label is a child named "time" under the content label, stamped with the server
        // time as hours and minutes.
        GameObject vCommonTime = addTime(mChatTotalList[vChatWindowValue].MsgList[id[vChatWindowValue]].gameObject);
        char[] vRecord = vChat.Text.ToCharArray();
        string vTemp = string.Empty;
        // Every newline is replaced by ';', so a received line break never adds a line to the
        // label.
        for(int i = 0; i < vRecord.Length; i++)
        {
			if(vRecord[i] == '\n')
			{
				vRecord[i] = ';';
			}
			vTemp += vRecord[i].ToString();
        }
		vMsgLabel.text = vTemp; 
        // Without the pad, a label narrower than its width limit uses the measured width.
        // Otherwise the limit minus 15 is used. This value places the time just beyond the text.
        int vLabelWidth = CalStringWidth(vMsgLabel.text, vMsgLabel.width, false);
        if(vChat.PlayerID1 == GameInfo.RoleMgr.PlayerID) // 自己
        {
            vMsgLabel.pivot = UIWidget.Pivot.TopRight;
            vCommonTime.GetComponent<UILabel>().pivot = UIWidget.Pivot.Right;
            // For the player's own rows the label pivots top-right. Multi-line text is switched to
            // left alignment so wrapped lines still start flush.
            if(vMsgLabel.height > mTextSize)
            {
                vMsgLabel.alignment = NGUIText.Alignment.Left;
            }
            charSpaceX = contentX;
            // The Y offset uses integer division: height 44 gives -44 / 22 = -2, times 23 is -46.
            // A height of 30 truncates to -1, giving -23.
            vCommonTime.transform.localPosition = new Vector3(-vLabelWidth - 20, -vMsgLabel.height / mTextSize * 23, 0f);
        }
        else
        {
            vCommonTime.GetComponent<UILabel>().pivot = UIWidget.Pivot.Left;
            charSpaceX = mOtherContentX; // 对方
            vMsgLabel.pivot = UIWidget.Pivot.TopLeft;
            vCommonTime.transform.localPosition = new Vector3(vLabelWidth + 20, -vMsgLabel.height / mTextSize * 23, 0f);
        }

        vMsgLabel.transform.localPosition = new Vector3(charSpaceX, charSpaceY, 0f);
        // The bubble is 14 taller than the text. Its width is measured with padding: text 120 wide
        // under a 400 limit gives 145, and overlong text gives 415.
        vMsgBg.height = vMsgLabel.height + 14;
        vMsgBg.width = CalStringWidth(vMsgLabel.text, vMsgLabel.width, true);
        // Integer line count, so a height of 44 gives 2 lines and moves the bubble down by 22 to
        // center it on the text.
        int lineNumber = vMsgLabel.height / mTextSize;
        if(vChat.PlayerID1 == GameInfo.RoleMgr.PlayerID) // 自己
        {
            vMsgBg.spriteName = "GreenBubble";
            vMsgBg.pivot = UIWidget.Pivot.Right;
            vMsgBg.transform.localPosition = new Vector3(10f, -lineNumber * 11, 0f);
        }
        else
        {
            vMsgBg.spriteName = "WhiteBubble26";
            vMsgBg.pivot = UIWidget.Pivot.Left;
            vMsgBg.transform.localPosition = new Vector3(-10f, -lineNumber * 11, 0f);
        }
        // Depth -1 draws the bubble behind the label.
        vMsgBg.depth = -1;
    }

    // 加系统对话内容
    private void addSystemMsg(GameObject vObject, string vContent, int vChatWindowValue, int vSyatemKind)
    {
        // System rows always start at X 60, whatever side the last text row used.
        charSpaceX = 60f;
        UILabel vMsgLabel = mChatTotalList[vChatWindowValue].SystemMsgList[id[vChatWindowValue]];// 取对话栏
        UISprite vBackground = mChatTotalList[vChatWindowValue].SystemBG[id[vChatWindowValue]];
        vMsgLabel.text = vContent;
        vMsgLabel.transform.localPosition = new Vector3(charSpaceX, charSpaceY, 0f);
        // The background is 24 taller than the text.
        vBackground.height = vMsgLabel.height + 24;
        // Horn-type system messages get their own background sprite. Every other system kind
        // shares the default one.
        if(vSyatemKind == (int)Const_Network.eChatSysKind.ECK_Bugle)
        {
            vBackground.spriteName = "System_Bg";
        }
        else
        {
            vBackground.spriteName = "SystemBubble";
        }

        int vWidth = CalStringWidth(vMsgLabel.text, vMsgLabel.width, true);
        // Padded widths of 835 and above are set to 845, so long system messages share one bubble
        // width.
        if(vWidth >= 835)
        {
            vWidth = 845;
        }
        vBackground.width = vWidth;
    }
    #endregion

    #region 辅助功能函数
    // 计算字串长度
    private int CalStringWidth(string vContent, int range, bool vAdd = false)
    {
        // Measures the text's single-line pixel width with mFont at mTextSize through IMGUI, then
        // fits it to range. Padded (vAdd) results give measured + 25, or range + 15 if the text
        // reaches range. Unpadded results give measured, or range - 15.
        GUIStyle fontStyle = new GUIStyle();// regular GUI font style
        fontStyle.font = mFont;
        fontStyle.fontSize = mTextSize;

        Vector2 size = fontStyle.CalcSize(new GUIContent(vContent));
        int vShowWidth = 0;
        if(vAdd)
        {
            if(size.x >= range)
            {
                vShowWidth = range + 15;
            }
            else
            {
                vShowWidth = (int)size.x + 25;
            }
        }
        else
        {
            if(size.x >= range)
            {
                vShowWidth = range - 15;
            }
            else
            {
                vShowWidth = (int)size.x;
            }
        }
        return vShowWidth;
    }

    #region
    // 看要不要加时间
    private GameObject addTime(GameObject vBase)
    {
        // Expects a child named "time" on the passed object. Both text labels and symbol sprites
        // carry one.
        UILabel vTimeLabel = vBase.transform.Find("time").GetComponent<UILabel>();
        vTimeLabel.text = GameInfo.GameMgr.ServerTime.ToString(("HH:mm"));
        return vTimeLabel.gameObject;
    }
    #endregion

    // 设定对话频道
    public void SetChannelID(byte vChannelID)
    {
        // Setting the current channel again returns early, so the windows are not moved for
        // nothing.
        if(mChannelID == vChannelID)
        {
            return;
        }
        // The window being left is moved far off screen to (-2000, -2000) instead of being
        // deactivated, and the chosen one is placed at the origin.
        mPanel_Window[mChannelID - 1].transform.localPosition = new Vector3(-2000f, -2000f, 0f);
        mChannelID = vChannelID;
        mPanel_Window[mChannelID - 1].transform.localPosition = new Vector3(0f, 0f, 0f);
    }

    // 清除数据
    public void Clear()
    {
        // Closes the chat window through the UI manager, shows the chat object and marks the
        // window as not open. The rows and per-panel state here stay as they are.
        GameInfo.UIMgr.CloseUI(eUI.ChatWindows);
        GameInfo.ChatMgr.Chat.Show();
        GameInfo.ChatMgr.Chat.OpenChatWindow = false;
    }
    // 直接滑到最下面
    private void SlideToBottom(object vObject)
    {
        // The object is the panel index registered in Awake. The scrollbar is set to 1 and the
        // hint is hidden at once.
        mScrollBar[(int)vObject].value = 1;
        mPanel_NewMsg[(int)vObject].SetActive(false);
    }

    // 检查表符规则
    private bool CheckIsSymbol(string vContent)
    {
        char[] vRecord = vContent.ToCharArray();
        // Only 3 or 4 characters qualify. Every character after the first must be a digit, checked
        // before any int.Parse, so the parses below cannot fail.
        if(vRecord.Length == 4 || vRecord.Length == 3)            // 是否有3或4字
        {
            for(int i = 1; i < vRecord.Length; i++)
            {
                if(vRecord[i] < '0' || vRecord[i] > '9')
                {
                    return false;
                }
            }
            if(vRecord[0] == '@')   
            {
                // The first digit must be 0 or 1. The second is already a digit, so symbols "@00"
                // through "@19" are valid.
                int vFirstNum = int.Parse(vRecord[1].ToString());   // 转成数字用
                int vSecondNum = int.Parse(vRecord[2].ToString());
                int vType = 0;
                if (vRecord.Length == 4)
                {
                    vType = int.Parse(vRecord[3].ToString());
                }
                // An optional fourth digit must be 0 or 1. "@152" is therefore treated as plain
                // text.
                if (vType != 1 && vType != 0)
                {
                    return false;
                }
                if(vFirstNum <= 1 && vFirstNum >= 0 && vSecondNum <= 9 && vSecondNum >= 0)  // 1,2 位数的限制
                {
                    if (vRecord.Length == 4)
                    {
                        mSymbolKind = vType;     // 记录要用的是哪组图集
                    }
                    else
                    {
                        // The three-character form always uses the PK symbol set, and the
                        // four-character form uses the set given by its last digit.
                        mSymbolKind = (int)Const_Chat.SymbolKind.PK;
                    }
                    return true;
                }
            }
        }
        return false;
    }
    #endregion

    #region 加物件
    // 送信件ID成功,送出讯息
    private void sendSymbol(rChatItem vChat, string num)
    {
        // Same ring scheme as SendMsg: channel index from the 1-based ChannelID, and the scroll
        // position sampled before the row is added.
        int vChannel = vChat.ChannelID - 1;
        float move = mScrollBar[vChannel].value;

        // Creation path: builds the row shell and the Chat child from the item template, registers
        // its parts and then switches on the symbol layout.
        if(!bMaxCount[vChannel])
        {
            //创建物件
            GameObject obj = new GameObject();
            obj.transform.parent = mTable[vChannel].gameObject.transform;
            obj.name = id[vChannel].ToString();
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            ItemList[vChannel].Add(obj);
            GameObject message = GameObject.Instantiate(mItem) as GameObject;
            message.transform.parent = obj.transform;
            message.transform.localPosition = Vector3.zero;
            message.transform.localScale = new Vector3(1f, 1f, 1f);
            message.name = "Chat";
            //取得物件
            SetItemList(obj, vChannel);
            // 先隐藏掉没用到的要改变的部分
            SetSymbolItem(vChannel);
            // 做碰撞区            
            obj.AddComponent<BoxCollider>();
            // Every created row gets the same 1300 x 400 collider centered at boxCenterX.
            BoxCollider box = obj.GetComponent<BoxCollider>();
            box.center = new Vector3(boxCenterX, 0f, 0f);
            box.size = new Vector3(1300f, 400f, 0f);
            //加头像
            AddHead(message, vChat, vChannel);
            //加名子
            AddPlayerName(message, vChat, vChannel);
            //加表符
            AddSprite(obj, num, vChat, vChannel, move);
            //加信息链接
            OUIChatWindowsCommonInfo vCommonInfo = obj.AddComponent<OUIChatWindowsCommonInfo>();
            vCommonInfo.PlayerID = vChat.PlayerID1;
            vCommonInfo.Name = vChat.Name1;
            vCommonInfo.Symbol = vChat.Text;
        }
        else
        {
            // 先隐藏掉没用到的要改变的部分
            SetSymbolItem(vChannel);
            //加头像
            AddHead(ItemList[vChannel][id[vChannel]].gameObject, vChat, vChannel);
            //加名子
            AddPlayerName(ItemList[vChannel][id[vChannel]].gameObject, vChat, vChannel);            
            //加表符
            AddSprite(ItemList[vChannel][id[vChannel]].gameObject, num, vChat, vChannel, move);
            // Recycled symbol rows are detached and reattached like text rows, so they become the
            // table's last child.
            ItemList[vChannel][id[vChannel]].transform.parent = gameObject.transform;
            ItemList[vChannel][id[vChannel]].transform.parent = mTable[vChannel].gameObject.transform;
            //更新信息链接
            OUIChatWindowsCommonInfo vCommonInfo = ItemList[vChannel][id[vChannel]].GetComponent<OUIChatWindowsCommonInfo>();
            vCommonInfo.SetOnClick();
            vCommonInfo.PlayerID = vChat.PlayerID1;
            vCommonInfo.Name = vChat.Name1;
            vCommonInfo.Symbol = vChat.Text;
            ItemList[vChannel][id[vChannel]].transform.localScale = Vector3.one;
        }
        // Same wrap as the other paths: once the cursor passes maxCount it returns to 0 and the
        // panel starts recycling.
        id[vChannel]++;
        if(id[vChannel] > maxCount)
        {
            bMaxCount[vChannel] = true;
            id[vChannel] = 0;
        }
    }
    #region 加各组合需要的物件
    //存名子
    private void SetItemList(GameObject vObj, int vIndex)
    {
        // Finds each part of a newly created row by its child path, styles it and appends it to
        // every parallel list. It is called exactly once per created slot, so list positions stay
        // equal to slot ids.
        GameObject vNameList = vObj.transform.Find("Chat/name").gameObject;
        mChatObject[vIndex].Name.Add(vNameList);
        UILabel vChatName = vNameList.GetComponent<UILabel>();
        vChatName.bitmapFont = GameInfo.GameMgr.Word_Chinese01;
        vChatName.color = Color.white;
        vChatName.fontSize = nameFontSize;
        vChatName.width = nameH;
        mChatTotalList[vIndex].NameList.Add(vChatName);
        BoxCollider vNameBox = vNameList.GetComponent<BoxCollider>();
        vNameBox.center = new Vector3(30f, -10f, 0f);
        mChatTotalList[vIndex].NameBox.Add(vNameBox);
        //取得
        GameObject vListSprite = vObj.transform.Find("Chat/sprite").gameObject;
        mChatObject[vIndex].Sprite.Add(vListSprite);
        UISprite vSprite = vListSprite.GetComponent<UISprite>();
        mChatTotalList[vIndex].SymBol.Add(vSprite);
        GameObject vSymbolList = vObj.transform.Find("Chat/Icon").gameObject;
        mChatObject[vIndex].Icon.Add(vSymbolList);
        OUISymbol vHeadSymbol = vSymbolList.AddComponent<OUISymbol>();
        vHeadSymbol.UI = UI;
        mChatTotalList[vIndex].HeadSymbol.Add(vHeadSymbol);
        mChatTotalList[vIndex].HeadList.Add(vSymbolList);
        GameObject vMsgList = vObj.transform.Find("Chat/content").gameObject;
        mChatObject[vIndex].Content.Add(vMsgList);
        UILabel vMsgLabel = vMsgList.GetComponent<UILabel>();
        vMsgLabel.color = Color.black;
        vMsgLabel.bitmapFont = GameInfo.GameMgr.Word_Chinese01;
        mChatTotalList[vIndex].MsgList.Add(vMsgLabel);
        UISprite vChatMsgBg = vMsgList.transform.Find("background").GetComponent<UISprite>();
        vChatMsgBg.type = UIBasicSprite.Type.Sliced;
        mChatTotalList[vIndex].MsgBG.Add(vChatMsgBg);
        GameObject vTextList = vObj.transform.Find("Chat/text").gameObject;
        mChatObject[vIndex].Text.Add(vTextList);
        UISprite vSystemChatBg = vTextList.transform.Find("background").GetComponent<UISprite>();
        // The system background is offset once here, at creation. Recycling only changes its size
        // and sprite.
        vSystemChatBg.transform.localPosition = new Vector3(-10f, 11f, 0f);
        mChatTotalList[vIndex].SystemBG.Add(vSystemChatBg);
        UILabel vSystemMsgLabel = vTextList.GetComponent<UILabel>();
        vSystemMsgLabel.color = Color.black;
        vSystemMsgLabel.width = 500;
        vSystemMsgLabel.bitmapFont = GameInfo.GameMgr.Word_Chinese01;
        mChatTotalList[vIndex].SystemMsgList.Add(vSystemMsgLabel);
        UISprite vVipBox = vObj.transform.Find("Chat/Icon/VipBox").GetComponent<UISprite>();
        vVipBox.gameObject.SetActive(false);
        mChatTotalList[vIndex].VIPBox.Add(vVipBox);
    }

    // 一般讯息部分先隐藏
    private void SetMsgItem(int vIndex)
    {
        // Shows the name, head and content for a text row and hides the symbol sprite and system
        // text. The VIP frame is left to AddHead.
        mChatObject[vIndex].Name[id[vIndex]].SetActive(true);
        mChatObject[vIndex].Sprite[id[vIndex]].SetActive(false);
        mChatObject[vIndex].Icon[id[vIndex]].SetActive(true);
        mChatObject[vIndex].Content[id[vIndex]].SetActive(true);
        mChatObject[vIndex].Text[id[vIndex]].SetActive(false);
    }
    // 系统讯息部分先隐藏
    private void SetSystemItem(int vIndex)
    {
        // A system row shows only its text. The VIP frame is hidden too, since a recycled slot may
        // still show one from a player row.
        mChatObject[vIndex].Name[id[vIndex]].SetActive(false);
        mChatObject[vIndex].Sprite[id[vIndex]].SetActive(false);
        mChatObject[vIndex].Icon[id[vIndex]].SetActive(false);
        mChatObject[vIndex].Content[id[vIndex]].SetActive(false);
        mChatObject[vIndex].Text[id[vIndex]].SetActive(true);
        mChatTotalList[vIndex].VIPBox[id[vIndex]].gameObject.SetActive(false);
    }

    // 表符部分先隐藏
    private void SetSymbolItem(int vIndex)
    {
        // A symbol row shows the name, head and sprite and hides both text labels.
        mChatObject[vIndex].Name[id[vIndex]].SetActive(true);
        mChatObject[vIndex].Sprite[id[vIndex]].SetActive(true);
        mChatObject[vIndex].Icon[id[vIndex]].SetActive(true);
        mChatObject[vIndex].Content[id[vIndex]].SetActive(false);
        mChatObject[vIndex].Text[id[vIndex]].SetActive(false);
    }
    #endregion
    #region 生成物件
    // 生成系统讯息
    private void CreateSystem(int vIndex, float vValue, rChatItem vChat)
    {
        //创建物件
        GameObject obj = new GameObject();
        // Adds the row to ItemList before SetItemList, so the new row and its parts share index
        // id.
        obj.transform.parent = mTable[vIndex].gameObject.transform;
        obj.name = id[vIndex].ToString();
        ItemList[vIndex].Add(obj);
        obj.transform.localScale = Vector3.one;
        GameObject vMessage = GameObject.Instantiate(mItem) as GameObject;
        vMessage.transform.parent = obj.transform;
        vMessage.transform.localPosition = Vector3.zero;
        vMessage.transform.localScale = new Vector3(1f, 1f, 1f);
        vMessage.name = "Chat";
        //取得物件
        SetItemList(obj, vIndex);
        // 先隐藏掉没用到的要改变的部分
        SetSystemItem(vIndex);
        //加信息
        addSystemMsg(vMessage, vChat.Text, vIndex, vChat.ShowKind);
        //做碰撞区
        obj.AddComponent<BoxCollider>();
        BoxCollider box = obj.GetComponent<BoxCollider>();
        box.center = new Vector3(boxCenterX, 0f, 0f);
        box.size = new Vector3(1300f, 400f, 0f);
        // Requests a layout while the window is open. SendMsg makes the same request for this row
        // after this returns.
        if(UI.OpenChatWindow)
        {
            mTable[vIndex].repositionNow = true;
        }
    }
    // 生成一般讯息
    private void CreatMsg(GameObject vObj, int vChatWindowValue, rChatItem vChat)
    {
        // Builds a text row under vObj from the item template, registers its parts, then fills the
        // head, name and message, which all read the slot at the current id.
        GameObject vChatMsgObj = GameObject.Instantiate(mItem) as GameObject;
        vChatMsgObj.transform.parent = vObj.transform;
        vChatMsgObj.transform.localPosition = Vector3.zero;
        vChatMsgObj.transform.localScale = new Vector3(1f, 1f, 1f);
        vChatMsgObj.name = "Chat";
        SetItemList(vObj, vChatWindowValue);
        AddHead(vChatMsgObj, vChat, vChatWindowValue);
        AddPlayerName(vChatMsgObj, vChat, vChatWindowValue);
        AddMessage(vChatMsgObj, vChat, vChatWindowValue);
        vObj.AddComponent<BoxCollider>();
        BoxCollider box = vObj.GetComponent<BoxCollider>();
        box.center = new Vector3(boxCenterX, 0f, 0f);
        box.size = new Vector3(1300f, 400f, 0f);
    }
    #endregion 
    // 看是那种VIP并换图
    private void CheckVipBox(int vIndex, int vVipLevel)
    {
        // The frame is shown first. A level outside the three cases keeps whatever sprite the slot
        // last had. Copper maps to Head_Silver, Silver to Head_Gold and Gold to Head_Diamond.
        mChatTotalList[vIndex].VIPBox[id[vIndex]].gameObject.SetActive(true);
        switch((int)vVipLevel)
        {
            case (int)Const_Chat.VipLevel.Copper:
                {
                    mChatTotalList[vIndex].VIPBox[id[vIndex]].spriteName = "Head_Silver";
                    break;
                }
            case (int)Const_Chat.VipLevel.Silver:
                {
                    mChatTotalList[vIndex].VIPBox[id[vIndex]].spriteName = "Head_Gold";
                    break;
                }
            case (int)Const_Chat.VipLevel.Gold:
                {
                    mChatTotalList[vIndex].VIPBox[id[vIndex]].spriteName = "Head_Diamond";
                    break;
                }
        }
    }
    //按键 生成 套图  
    public void SetButton(int vFirst)
    {
        // Creates two symbol-set buttons from the template. The chosen set vFirst takes
        // SymbolPos[0], its "B" sprite and depth 2, so it draws above the other.
        for (int i = 0; i < 2; i++)
        {
            GameObject vSelect = GameObject.Instantiate(mButtonItem) as GameObject;
            vSelect.transform.parent = mPanel_Select.transform;
            vSelect.transform.localScale = Vector3.one;
            vSelect.name = "Button" + i.ToString();

            if (i == vFirst)
            {
                vSelect.transform.localPosition = Const_Chat.SymbolPos[0];
                vSelect.transform.Find("background").GetComponent<UISprite>().spriteName = Const_Chat.SymbolName[i] + "B" + GameInfo.RoleMgr.LanguageString;
                vSelect.transform.Find("background").GetComponent<UISprite>().depth = 2;
            }
            else
            {
                // Buttons before the chosen one shift down by one slot. With vFirst 1, button 0
                // goes to SymbolPos[1] and button 1 to SymbolPos[0].
                if (i < vFirst)
                {
                    vSelect.transform.localPosition = Const_Chat.SymbolPos[i + 1];
                }
                else
                {
                    vSelect.transform.localPosition = Const_Chat.SymbolPos[i];
                }
                vSelect.transform.Find("background").GetComponent<UISprite>().spriteName = Const_Chat.SymbolName[i] + "A" + GameInfo.RoleMgr.LanguageString;
                vSelect.transform.Find("background").GetComponent<UISprite>().depth = 1;
            }
        }
        // The template is hidden once the copies exist.
        mButtonItem.SetActive(false);
    }
    // 丢表符
    private void AddSprite(GameObject vSpriteObj, string vNum, rChatItem vChat, int vChatWindowValue, float vValue)
    {	
        // Uses mSymbolKind from the preceding CheckIsSymbol to pick both the atlas and the sprite
        // name prefix, with the two-digit number appended.
        UISprite vSprite = mChatTotalList[vChatWindowValue].SymBol[id[vChatWindowValue]];
		vSprite.atlas = UI.Sp_Atlas[mSymbolKind].atlas;// 放上表符类型的UIAtlas
		vSprite.spriteName = Const_Chat.SymbolName[mSymbolKind] + vNum;
		GameObject vCommonTime = addTime(vSprite.gameObject);
        int vLabelWidth = vSprite.width;
        if (vChat.PlayerID1 == GameInfo.RoleMgr.PlayerID) // 自己
        {
            vSprite.pivot = UIWidget.Pivot.TopRight;
            symbolSpaceX = symbolX;
            vCommonTime.GetComponent<UILabel>().pivot = UIWidget.Pivot.Right;
            // For the player's own rows the time is placed to the left, at minus the sprite width.
            // For others it sits at plus the width.
            vLabelWidth = -vLabelWidth;
        }
        else
        {
            symbolSpaceX = mOtherSymbolX;
            vSprite.pivot = UIWidget.Pivot.TopLeft;
            vCommonTime.GetComponent<UILabel>().pivot = UIWidget.Pivot.Left;
        }
        vSprite.transform.localPosition = new Vector3(symbolSpaceX, symbolSpaceY, 0f);

        // The time sits 10 above the sprite's bottom edge.
        vCommonTime.transform.localPosition = new Vector3(vLabelWidth, -vSprite.height + 10, 0f);
        if (UI.OpenChatWindow)
        {
            mTable[vChatWindowValue].repositionNow = true;
        }
        if (!bSpring[vChatWindowValue])
        {
            // Symbol rows feed Spring with the sprite height plus one text line and a fixed 5. A
            // 102-high sprite adds 102 + 22 + 5 = 129, then Spring's 20.
            float vSpaceToSpring = vSprite.height + mTextSize;
            Spring(vSpaceToSpring, 5f, vChat.PlayerID1, vChatWindowValue);
        }
        else
        {
            if (GameInfo.RoleMgr.PlayerID == vChat.PlayerID1)
            {
                bMoveDown[vChatWindowValue] = true;
            }
            else if (vValue >= mScrollBarMove)
            {
                bMoveDown[vChatWindowValue] = true;
            }
        }
    }
    #endregion
}
