/*
 * Builds and recycles the rows of a private chat with one selected partner inside an NGUI table,
 * and drives the panel's open, close and scroll behaviour. Setting PlayerID clears the table and
 * replays every matching entry of GameInfo.ChatMgr.PrivateList through AddMsg. AddMsg filters each
 * entry by sender and partner, then sends it down either the text path (SendMsg) or the symbol
 * path (sendSymbol). Both paths fill one wrapper per message at index id, and once 31 wrappers
 * exist they are reused in a ring. Spring adds up row heights until the content passes the view;
 * from then on the scroll bar is shown, and LateUpdate either keeps the view at the bottom or
 * raises the new-message button. Each partner's scroll position and message time stamps survive
 * partner switches in playerInfo and mTimeInfo.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class OUIChatWindowsPrivateList : OUIBaseList
{
    /// <summary>
    /// Saved view state for one partner: the scroll bar value, the overflow flag and the row
    /// counter at the time the conversation was left. Because it is a struct, an entry in
    /// playerInfo changes only when a whole new value is written back into the list, as Clear does.
    /// </summary>
    struct sPlayerInfo
    {
        public int playerID;
        public float lastValue;
        public bool spring;
        public int lastID;
        public sPlayerInfo(int id, float value,bool vSpring, int vLastID)
        {
            playerID = id;
            lastValue = value;
            spring = vSpring;
            lastID = vLastID;
        }
    }
    /// <summary>
    /// Time stamps recorded for one partner, in the order their rows were built. The struct is
    /// copied out of mTimeInfo on each read, but Info is a shared List reference, so Add and
    /// indexer writes made through a copy still change the stored list.
    /// </summary>
    struct sTimeInfo
    {
        public int playerID;
        public List<sTimeInfoCommnet> Info;
        public sTimeInfo(int vPlayerID)
        {
            playerID = vPlayerID;
            Info = new List<sTimeInfoCommnet>();
        }
    }
    /// <summary>
    /// One recorded time string. bLoad marks whether a row has already used it during the current
    /// rebuild, so replay in addTime hands out each stored time once and in order.
    /// </summary>
    struct sTimeInfoCommnet
    {
        public bool bLoad;
        public string time;
        public sTimeInfoCommnet(string vTime, bool vLoad = false)
        {
           bLoad = vLoad;
           time = vTime;
        }
    }
    /// <summary>
    /// Index of the wrapper the next message fills, from 0 to maxCount. Before the ring is full it
    /// equals ItemList.Count at the moment a new wrapper is added; after that it wraps back to 0.
    /// </summary>
    private int id;
    /// <summary>
    /// id wraps after passing this value, so the ring holds maxCount + 1 = 31 wrappers.
    /// </summary>
    private int maxCount = 30;
    private int scollSpeed = 40;
    private int nameFontSize = 20;
    private float charSpaceX = 60;
    /// <summary>
    /// Vertical offset of the message label; nothing in this class assigns it, so it stays 0.
    /// </summary>
    private float charSpaceY;
    private float mOpentimer;
    private float mClosetimer;
    private float boxCenterY;
    private float boxCenterX = 325;
    private float totalPosY;
    /// <summary>
    /// Total row height in totalPosY at which Spring turns scrolling on.
    /// </summary>
    private float scrollValue = 412;
    private float symbolSpaceX = 50;
    private float symbolSpaceY = 13;
    private int symbolH = 102;
    private int symbolW = 102;

    /// <summary>
    /// For another player's message to pull the view to the bottom, the scroll bar must be at or
    /// above this value, measured before the new row is added.
    /// </summary>
    private float mScrollBarMove = 0.98f;

    private int nameH = 410;

    /// <summary>
    /// One entry per partner ever selected; CheckAddPlayer keeps the partner IDs unique.
    /// </summary>
    private List<sPlayerInfo> playerInfo = new List<sPlayerInfo>();
    /// <summary>
    /// One time record per partner ever selected; CheckAddTimeInfo keeps the partner IDs unique.
    /// </summary>
    private List<sTimeInfo> mTimeInfo = new List<sTimeInfo>();
    /// <summary>
    /// Info components of the rows built since the last Clear, which Clear uses to destroy them.
    /// After the ring wraps, a reused row's component is appended again.
    /// </summary>
    private List<OUIChatWindowsPrivateInfo> chatInfo = new List<OUIChatWindowsPrivateInfo>();
    /// <summary>
    /// Wrapper objects indexed by id, named "0" to "30" when created.
    /// </summary>
    private List<GameObject> ItemList = new List<GameObject>();
    private int mPlayerID;
    private int lastPlayerID;
    /// <summary>
    /// Set by CheckIsSymbol from the optional trailing digit and read by CreateSymbol to choose the
    /// atlas and sprite prefix. The check must therefore run just before the symbol row is built.
    /// </summary>
    private int mSymbolKind;
    private bool bSpring;
    private bool bClose;
    private Font mFont;
    private bool bOpen;
    private bool bLoadTime;
    private bool bReTable;
    private bool bMaxCount;
    /// <summary>
    /// Request to jump the scroll bar to the bottom. LateUpdate carries it out once the table has
    /// been disabled.
    /// </summary>
    private bool bMoveDown;
    private float symbolX = 790;
    private float nameX = 800;
    private float contentX = 790;
    private float headX = 850;
    private float namePosX = 50;
    private float namePosY = 38;
    private int headH = 88;
    private int headW = 88;
    private int calValue = 500;
    private float mTableTimer;
    /// <summary>
    /// Set when an open places the panel or starts its tween. CheckWidgetOpen then enables
    /// UI.UiWidget once the panel sits at x = -235.
    /// </summary>
    private bool mStartCheckWidget;

    GameObject mPanel_Window;
    GameObject mPanel_ScrollBar;
    GameObject mPanel_NewMsg;
    GameObject mPanel_Tabel;
    GameObject mPanel;

    UITable mTable;
    UIScrollBar mScrollBar;
    GameObject contectItem;
    GameObject symbolItem;
    GameObject mItem;
    /// <summary>
    /// Cast of mUI. Awake must assign mUI before any other member uses this property.
    /// </summary>
    private TUI_ChatWindows UI
    {
        get 
        {
            return GetUI();
        }
    }

    public bool OPEN
    {
        get
        {
            return bOpen;
        }
        set
        {
            bOpen = value;
        }
    }

    /// <summary>
    /// Setting true starts the delayed close handled in Update.
    /// </summary>
    public bool CLOSE
    {
        set
        {
            bClose = value;
        }
    }

    /// <summary>
    /// Setting a partner rebuilds the whole list through SetPlayerID; the getter only reads the
    /// stored ID.
    /// </summary>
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

    /// <summary>
    /// Setting true requests a table Reposition 0.7 seconds later, in Update.
    /// </summary>
    public bool ReTable
    {
        set
        {
            bReTable = value;
        }
    }

    public GameObject Panel_NewMsg
    {
        get
        {
            return mPanel_NewMsg;
        }
    }

    public GameObject Panel_ScrollBar
    {
        get
        {
            return mPanel_ScrollBar;
        }
    }

    /// <summary>
    /// Looks up the chat window and caches its panels, table, scroll bar and the row template
    /// mItem. The scroll bar and the new-message button start hidden; Spring and LateUpdate show
    /// them later.
    /// </summary>
    protected override void Awake()
    {
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }

        // mUI must be set first, because every UI access below casts it.
        mUI = GameInfo.UIMgr.GetUI(eUI.ChatWindows);
        mPanel_Window = UI.FindChild("Panel_ChatWindows/Container/Panel_Private/ChatWindow");
        mPanel_ScrollBar = UI.FindChild("Panel_ChatWindows/Container/Panel_Private/PrivateScrollBar");
        mPanel = UI.FindChild("Panel_ChatWindows");
        mPanel_Tabel = UI.FindChild("Panel_ChatWindows/Container/Panel_Private/ChatWindow/Table");
        mTable = mPanel_Tabel.GetComponent<UITable>();
        mScrollBar = mPanel_ScrollBar.GetComponent<UIScrollBar>();
        mPanel_ScrollBar.SetActive(false);
        contectItem = UI.FindChild("Panel_ChatWindows/Container/ChatItem");
        symbolItem = UI.FindChild("Panel_ChatWindows/Container/SymbolItem");
        mPanel_NewMsg = UI.FindChild("Panel_ChatWindows/Container/Panel_Private/NewMsgButton");
        // Clicking the new-message button jumps to the bottom through SlideToBottom.
        UI.OnUIClick(mPanel_NewMsg, SlideToBottom, null);
        mPanel_NewMsg.transform.Find("Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45139);
        mPanel_NewMsg.SetActive(false);
        bMoveDown = false;
        mItem = UI.FindChild("Panel_ChatWindows/Container/Item");
        ItemList = new List<GameObject>();
    }

    /// <summary>
    /// Font that CalStringWidth uses to measure text, so it should be set before any message is
    /// measured.
    /// </summary>
    public void setFont(Font vFont)
    {
        mFont = vFont;
    }

    private TUI_ChatWindows GetUI()
    {
        return (TUI_ChatWindows)mUI;
    }

    /// <summary>
    /// Builds or recycles one text row for vChat and decides whether the view should follow it. The
    /// scroll value is read before the new row changes the content, so the later 0.98 check
    /// reflects where the reader was.
    /// </summary>
    private void SendMsg(rChatItem vChat)
    {
        float value = mScrollBar.value;
        // Fresh-wrapper path. While the ring is not full, id equals ItemList.Count, so after the
        // Add below ItemList[id] is this ItemBG.
        if (!bMaxCount)
        {

            GameObject ItemBG = new GameObject();
            ItemBG.transform.parent = mPanel_Tabel.transform;
            ItemBG.name = id.ToString();
            ItemBG.transform.localPosition = Vector3.zero;
            ItemBG.transform.localScale = Vector3.one;
            ItemList.Add(ItemBG);

            // The template copy is named Chat, so the Chat/... paths that CreateMsgItem uses
            // resolve from the wrapper.
            GameObject vItem = (GameObject)Instantiate(mItem);
            vItem.transform.parent = ItemBG.transform;
            vItem.transform.localPosition = Vector3.zero;
            vItem.transform.localScale = new Vector3(1, 1, 1);
            vItem.name = "Chat";
            
            CreateMsgItem(ItemBG);
            // The fill methods add the Chat/ prefix to their paths only when bMaxCount is set. On
            // this path it is false, so the Chat object itself is passed.
            AddPlayerName(vItem, vChat);
            AddMessage(vItem,vChat);
            AddHead(vItem, vChat);

            BoxCollider mBoxCollider = ItemBG.AddComponent<BoxCollider>();
            mBoxCollider.center = new Vector3(boxCenterX, boxCenterY, 0);
            mBoxCollider.size = new Vector3(960,811,0);

            OUIChatWindowsPrivateInfo itemInfo = ItemList[id].gameObject.AddComponent<OUIChatWindowsPrivateInfo>();
            itemInfo.PlayerID = vChat.PlayerID1;
            itemInfo.Name = vChat.Name1;
            itemInfo.Text = vChat.Text;
            chatInfo.Add(itemInfo);
        }
        else
        {
            // Recycled path: the wrapper at id is passed, and because bMaxCount is set the fill
            // methods prefix Chat/ to reach the same children. The existing info component is
            // overwritten and appended to chatInfo again.
            CreateMsgItem(ItemList[id].gameObject);
            AddPlayerName(ItemList[id].gameObject,vChat);
            AddMessage(ItemList[id].gameObject, vChat);
            AddHead(ItemList[id].gameObject, vChat);

            // Setting a parent appends the object as the last child. Moving the row out and back
            // therefore puts the recycled row at the end of the table's child order.
            ItemList[id].gameObject.transform.parent = transform;
            ItemList[id].gameObject.transform.parent = mPanel_Tabel.transform;

            OUIChatWindowsPrivateInfo mItemInfo = ItemList[id].gameObject.GetComponent<OUIChatWindowsPrivateInfo>();
            mItemInfo.PlayerID = vChat.PlayerID1;
            mItemInfo.Name = vChat.Name1;
            mItemInfo.Text = vChat.Text;
            chatInfo.Add(mItemInfo);
           
        }
   
        mTable.repositionNow = true;
        // Before overflow, the row's height feeds Spring. A one-line label 26 high gives space 72,
        // clamped up to 88, and no deviation because 26 / 26 is not above 1. A two-line label 52
        // high gives space 98 and deviation 5.
        if (!bSpring)
        {
            
            float value1 = ItemList[id].transform.Find("Chat/content").GetComponent<UILabel>().height;
            float space = value1 + 46;
            if (space < 88)
            {
                space = 88;
            }
            
            float deviation = 0;
            if (value1 / 26f > 1)
            {
                deviation = 5;
            }
            Spring(space, deviation, vChat.PlayerID1);
        }
        else
        {

            // After overflow, the local player's own messages always follow to the bottom. Other
            // players' messages follow only if the reader was at or above 0.98.
            if (GameInfo.RoleMgr.PlayerID == vChat.PlayerID1)
            {
                bMoveDown = true;
            }
            else
            {
                if (value >= mScrollBarMove)
                {
                    bMoveDown = true;
                }
            }
            
        }
        // Advances the ring: after id 30 it returns to 0, and every later row reuses an existing
        // wrapper.
        id++;
        if (id > maxCount)
        {
            id = 0;
            bMaxCount = true;
        }
    }

    /// <summary>
    /// Applies the bottom jump only once the table is disabled, so the value is set after the table
    /// has laid out the new row. Otherwise, while scrolling is on, the new-message button shows at
    /// 0.99 or below and hides above it. A value of exactly 0.99 meets the first test and hides the
    /// button.
    /// </summary>
    void LateUpdate()
    {
        if (bMoveDown && !mTable.enabled)
        {
            mScrollBar.value = 1;
            bMoveDown = false;
        }

        if (!bMoveDown)
        {
            if (mScrollBar.value >= 0.99f && bSpring)
            {
                mPanel_NewMsg.SetActive(false);
            }
            else if (mScrollBar.value <= 0.99f && bSpring)
            {
                mPanel_NewMsg.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Each frame, runs three timed requests (close, open, re-table), each timer resetting to 0
    /// whenever its flag is off, and then checks the widget.
    /// </summary>
    void Update()
    {
        // After 0.4 seconds the panel is moved to x = 20000. Very short tweens are started so that
        // they also end at that position and at full scale.
        if (bClose)
        {
            mClosetimer += Time.deltaTime;

            if (mClosetimer >= 0.4f)
            {
                mPanel.transform.localPosition = new Vector3(20000, 0, 0);
                TweenScale.Begin(mPanel, 0.01f, new Vector3(1, 1, 1));
                TweenPosition.Begin(mPanel, 0.01f, new Vector3(20000, 0, 0));
                mClosetimer = 0;

                bClose = false;
            }
        }
        else
        {
            mClosetimer = 0;
        }

        if (bOpen)
        {
            // The first open places the panel at once. Later opens shrink it to zero at (-480,
            // -300), wait 0.02 seconds, and then tween it to full size at (-235, 0) over 0.2
            // seconds.
            if (UI.FirstOpen)
            {
                mPanel.transform.localPosition = new Vector3(-235, 0, 0);

                mStartCheckWidget = true;
                bOpen = false;

                UI.FirstOpen = false;
            }
            else
            {
                TweenScale.Begin(mPanel, 0.01f, new Vector3(0, 0, 0));
                mPanel.transform.localPosition = new Vector3(-480, -300, 0);
                mOpentimer += Time.deltaTime;
                if (mOpentimer >= 0.02f)
                {
                    TweenScale.Begin(mPanel, 0.2f, new Vector3(1, 1, 1));
                    TweenPosition.Begin(mPanel, 0.2f, new Vector3(-235, 0, 0));
                    mOpentimer = 0;

                    bOpen = false;

                    mStartCheckWidget = true;
                }
            }
        }
        else
        {
            mOpentimer = 0;
        }

        if (bReTable)
        {
            mTableTimer += Time.deltaTime;
            if (mTableTimer >= 0.7f)
            {
                mTable.Reposition();
                bReTable = false;
                mTableTimer = 0;
            }
        }
        else
        {
            mTableTimer = 0;
        }

        CheckWidgetOpen();
    }

    /// <summary>
    /// Symbol counterpart of SendMsg. It uses the same wrapper ring and recycling, but the row
    /// shows a sprite chosen by num instead of a text bubble. CreateSymbol does the height and
    /// follow handling that SendMsg does inline.
    /// </summary>
    private void sendSymbol(rChatItem vChat, string num)
    {
        float vValue = mScrollBar.value;
        if (!bMaxCount)
        {
            GameObject ItemBG = new GameObject();
            ItemBG.transform.parent = mPanel_Tabel.transform;
            ItemBG.name = id.ToString();
            ItemBG.transform.localPosition = Vector3.zero;
            ItemBG.transform.localScale = Vector3.one;
            ItemList.Add(ItemBG);

            GameObject vItem = (GameObject)Instantiate(mItem);
            vItem.transform.parent = ItemBG.transform;
            vItem.transform.localPosition = Vector3.zero;
            vItem.transform.localScale = new Vector3(1, 1, 1);
            vItem.name = "Chat";


            CreateSymbolItem(ItemBG);
            AddHead(vItem, vChat);
            AddPlayerName(vItem, vChat);
            CreateSymbol(ItemBG, num, vChat,vValue);


            BoxCollider mBoxCollider = ItemBG.AddComponent<BoxCollider>();
            mBoxCollider.center = new Vector3(boxCenterX, boxCenterY, 0);
            mBoxCollider.size = new Vector3(960, 811, 0);

            OUIChatWindowsPrivateInfo itemInfo = ItemList[id].gameObject.AddComponent<OUIChatWindowsPrivateInfo>();
            itemInfo.PlayerID = vChat.PlayerID1;
            itemInfo.Name = vChat.Name1;
            // Symbol stores the raw text, such as @071, not the two-digit number.
            itemInfo.Symbol = vChat.Text.ToString();
            chatInfo.Add(itemInfo);
        }
        else
        {
            CreateSymbolItem(ItemList[id].gameObject);
            CreateSymbol(ItemList[id].gameObject, num, vChat, vValue);
            AddHead(ItemList[id].gameObject, vChat);
            AddPlayerName(ItemList[id].gameObject, vChat);
            ItemList[id].transform.parent = transform;
            ItemList[id].transform.parent = mPanel_Tabel.transform;

            OUIChatWindowsPrivateInfo mItemInfo = ItemList[id].gameObject.GetComponent<OUIChatWindowsPrivateInfo>();
            mItemInfo.PlayerID = vChat.PlayerID1;
            mItemInfo.Name = vChat.Name1;
            mItemInfo.Symbol = vChat.Text.ToString();
            chatInfo.Add(mItemInfo);
        }

        id++;
        if (id > maxCount)
        {
            bMaxCount = true;
            id = 0;
        }
    }

    /// <summary>
    /// Adds a row's height to totalPosY and turns scrolling on once the sum reaches scrollValue.
    /// The 20 gap is added after the test, so it counts only from the next row on. With one-line
    /// rows of 88, the totals after each row are 108, 216 and 324, and the fourth row tests 412 and
    /// turns scrolling on.
    /// </summary>
    private void Spring(float space,float vDeviation,int vID)
    {
        totalPosY += space + vDeviation;
        if (totalPosY >= scrollValue && !bSpring)
        {
            bSpring = true;
        }

        // Callers reach Spring only while bSpring is false, so this block runs on the row that
        // crosses the threshold.
        if(bSpring)
        {
            UI.FindChild("Panel_ChatWindows/Container/Panel_Private/ChatWindow").GetComponent<UIScrollView>().enabled = true;
            mPanel_ScrollBar.SetActive(true);
            bMoveDown = true;
        }
        totalPosY += 20;
    }

    /// <summary>
    /// Places the avatar at x = headX for the local player and at 0 for everyone else, and sets the
    /// VIP frame. It then sizes the texture and its collider to headW by headH and adds an
    /// OUISymbol that loads the sender's head picture.
    /// </summary>
    private void AddHead(GameObject vObj, rChatItem vChat)
    {
        string str = "";
        if (bMaxCount)
        {
            str = "Chat/";
        }
        GameObject vObjIcon = vObj.transform.Find(str + "Icon").gameObject;

        if (GameInfo.RoleMgr.PlayerID == vChat.PlayerID1)
        {
            vObjIcon.transform.localPosition = new Vector3(headX, 0, 0);
        }
        else
        {
            vObjIcon.transform.localPosition = Vector3.zero;
        }

        // Levels below 3 hide the frame; CheckVipBox handles level 3 and above.
        if (vChat.VIPLevel >= 3)
        {
            CheckVipBox(vObj, vChat.VIPLevel);
        }
        else
        {
            vObj.transform.Find(str + "Icon/VipBox").gameObject.SetActive(false);
        }

        UISprite mFrame = vObj.transform.Find(str + "Icon/Frame").GetComponent<UISprite>();
        
        UITexture mTexture = vObj.transform.Find(str + "Icon/Texture").GetComponent<UITexture>();
        mTexture.width = headW;
        mTexture.height = headH;
        vObj.transform.Find(str + "Icon/Texture").GetComponent<BoxCollider>().size = new Vector3(headW,headH,0);

        UISprite mFrameBackgroud = vObj.transform.Find(str + "Icon/Background").GetComponent<UISprite>();

        

        OUISymbol mHeadIcon = vObjIcon.AddComponent<OUISymbol>();
        mHeadIcon.UI = UI;
        mHeadIcon.LoadHeadPic(vChat.PlayerID1, false);
    }

    /// <summary>
    /// Writes "[name]:" and aligns it. Own names pivot top-right at x = nameX, and others pivot
    /// top-left at x = 50, both at y = namePosY. namePosX is overwritten on every call.
    /// </summary>
    private void AddPlayerName(GameObject vObj, rChatItem vChat)
    {
        string str = "";
        if (bMaxCount)
        {
            str = "Chat/";
        }
        UILabel mName = vObj.transform.Find(str + "name").GetComponent<UILabel>();
        mName.bitmapFont = GameInfo.GameMgr.Word_Chinese01;
        mName.fontSize = nameFontSize;
        if (vChat.PlayerID1 == GameInfo.RoleMgr.PlayerID)
        {
            namePosX = nameX;
            mName.pivot = UIWidget.Pivot.TopRight;
        }
        else
        {
            namePosX = 50;
            mName.pivot = UIWidget.Pivot.TopLeft;
        }

        mName.text = "[" + vChat.Name1 + "]:";
        mName.transform.localPosition = new Vector3(namePosX, namePosY, 0);

        // The collider takes the label's width as it stands before own names are widened to nameH
        // below.
        BoxCollider nameCollider = vObj.transform.Find(str + "name").GetComponent<BoxCollider>();
        nameCollider.size = new Vector3(mName.width, 26, 0);
        nameCollider.center = new Vector3(30, -10, 0);

        if(GameInfo.RoleMgr.PlayerID == vChat.PlayerID1)
        {
            mName.width = nameH;
        }
    }

    /// <summary>
    /// Fills the text label, its time stamp and its bubble. The time uses the partner's ID, which
    /// is PlayerID2 for own messages and PlayerID1 otherwise, so that addTime files the stamp under
    /// the conversation rather than under the sender.
    /// </summary>
    private void AddMessage(GameObject vObj, rChatItem vChat)
    {
        string str = "";
        if (bMaxCount)
        {
            str = "Chat/";
        }
        UILabel mMessage = vObj.transform.Find(str + "content").GetComponent<UILabel>();

        UISprite mBackground = vObj.transform.Find(str + "content/background").GetComponent<UISprite>();

        int vPlayerID = 0;
        if(vChat.PlayerID1 == GameInfo.RoleMgr.PlayerID)
        {
            vPlayerID = vChat.PlayerID2;
        }
        else
        {
            vPlayerID = vChat.PlayerID1;
        }

        GameObject mTime = addTime(mMessage.gameObject,vPlayerID);

        mMessage.bitmapFont = GameInfo.GameMgr.Word_Chinese01;
        
        // Each newline becomes ';', so the text itself never forces a line break in the label.
        char[] value = vChat.Text.ToCharArray();
        mMessage.text = "";
        for (int i = 0; i < value.Length; i++)
        {
            if (value[i] == '\n')
            {
                value[i] = ';';
            }
            mMessage.text += value[i].ToString();
        }

        // The measured text width, capped at the label width, is used to place the time label
        // beside the text.
        int width = CalStringWidth(mMessage.text, mMessage.width);

        if (vChat.PlayerID1 == GameInfo.RoleMgr.PlayerID)
        {
            mMessage.pivot = UIWidget.Pivot.TopRight;
            mTime.GetComponent<UILabel>().pivot = UIWidget.Pivot.Right;
            if (mMessage.height > 26)
            {
                mMessage.alignment = NGUIText.Alignment.Left;
            }

            charSpaceX = contentX;
            // The time label sits left of the player's own text and right of others' text, offset
            // by width + 20. Its y uses integer division: height 52 gives -(2 * 23) = -46, and
            // height 40 gives -(1 * 23) = -23.
            mTime.transform.localPosition = new Vector3(-width - 20, -(mMessage.height / 26 * 23), 0);
        }
        else
        {
            mTime.GetComponent<UILabel>().pivot = UIWidget.Pivot.Left;
            charSpaceX = 60;
            mMessage.pivot = UIWidget.Pivot.TopLeft;
            mTime.transform.localPosition = new Vector3(width + 20, -(mMessage.height / 26 * 23), 0);
        }
        
        mMessage.transform.localPosition = new Vector3(charSpaceX, charSpaceY, 0);

        mBackground.type = UIBasicSprite.Type.Sliced;
        mBackground.name = "background";
        // The bubble width includes padding. Text measured 120 wide in a 400-wide label gives 145;
        // text measured 500 wide gives 400 + 15 = 415.
        mBackground.width = CalStringWidth(mMessage.text,mMessage.width,true);
        mBackground.height = mMessage.height + 14;
        if (vChat.PlayerID1 == GameInfo.RoleMgr.PlayerID)
        {
            mBackground.spriteName = "GreenBubble";
            mBackground.pivot = UIWidget.Pivot.TopRight;
            mBackground.transform.localPosition = new Vector3(10, 5, 0);
        }
        else
        {
            mBackground.spriteName = "WhiteBubble26";
            mBackground.pivot = UIWidget.Pivot.TopLeft;
            mBackground.transform.localPosition = new Vector3(-10, 5, 0);
        }

        // Depth -1 draws the bubble under the label.
        mBackground.depth = -1;
    }

    /// <summary>
    /// Measures vContent with mFont at size 26 through GUIStyle.CalcSize. Without vAdd it returns
    /// the smaller of the measured width and range. With vAdd it returns the measured width + 25
    /// when that width is below range, and range + 15 otherwise.
    /// </summary>
    private int CalStringWidth(string vContent,int range,bool vAdd = false)
    {
        GUIStyle calculate = new GUIStyle();
        calculate.font = mFont;
        calculate.fontSize = 26;
        Vector2 mSize = calculate.CalcSize(new GUIContent(vContent));

        int mstringSpace = 0;
        if (vAdd)
        {
            if (mSize.x >= range)
            {
                mstringSpace = range + 15;
            }
            else
            {
                mstringSpace = (int)mSize.x + 25;
            }
        }
        else
        {
            if (mSize.x >= range)
            {
                mstringSpace = range;
            }
            else
            {
                mstringSpace = (int)mSize.x;
            }
        }
        return mstringSpace;
    }

    /// <summary>
    /// Sets the text of the time label under vBase and keeps mTimeInfo in step. In normal mode it
    /// stamps the current server time and appends it to the partner's list; if the partner has no
    /// record, nothing is stored. In replay mode, which CheckAddTimeInfo turns on, it reuses the
    /// first stored time not yet loaded and marks it loaded. Using up the last entry turns replay
    /// off, so later rows get fresh stamps that are appended.
    /// </summary>
    private GameObject addTime(GameObject vBase,int vPlayerID)
    {
        UILabel mTime = vBase.transform.Find("time").GetComponent<UILabel>();

        if (!bLoadTime)
        {
            mTime.text = GameInfo.GameMgr.ServerTime.ToString("HH:mm");
            for (int i = 0; i < mTimeInfo.Count; i++)
            {
                if (mTimeInfo[i].playerID == vPlayerID)
                {
                    sTimeInfoCommnet mCommnet = new sTimeInfoCommnet(mTime.text,false);
                    mTimeInfo[i].Info.Add(mCommnet);
                }
            }
        }
        else
        {
            for (int i = 0; i < mTimeInfo.Count; i++)
            {
                if (mTimeInfo[i].playerID == vPlayerID)
                {
                    for (int j = 0; j < mTimeInfo[i].Info.Count; j++)
                    {
                        if (!mTimeInfo[i].Info[j].bLoad)
                        {
                            mTime.text = mTimeInfo[i].Info[j].time;
                            // Info holds structs, so the whole element is replaced to set bLoad.
                            mTimeInfo[i].Info[j] = new sTimeInfoCommnet(mTime.text,true);
                            if (j == mTimeInfo[i].Info.Count - 1)
                            {
                                bLoadTime = false;
                            }
                            break;
                        }
                    }
                }
            }
        }

        return mTime.gameObject;
    }

    /// <summary>
    /// Entry point for one chat item. The red dot is raised whenever UI.Tag is not 2, even for
    /// items the filter below then drops.
    /// </summary>
    public void AddMsg(rChatItem vChat)
    {
        if (UI.Tag != 2)
        {
            UI.PriReddogVisible = true;
        }

        if (!CheckNeedAdd(vChat))
        {
            return;
        }

        // For a symbol code such as @071, characters 1 and 2 ("07") become the sprite number.
        // CheckIsSymbol has already stored the kind digit.
        if (CheckIsSymbol(vChat.Text))
        {
            char[] value = vChat.Text.ToCharArray();
            string str = value[1].ToString() + value[2].ToString();
            sendSymbol(vChat, str);
            return;
        }

        SendMsg(vChat);
    }

    /// <summary>
    /// Accepts items the local player sent to the selected partner and items whose sender is the
    /// selected partner; it rejects everything else.
    /// </summary>
    private bool CheckNeedAdd(rChatItem vChat)
    {
        if (vChat.PlayerID1 == GameInfo.RoleMgr.PlayerID)
        {
            if (vChat.PlayerID2 == mPlayerID)
            {
                return true;
            }
        }
        else if (vChat.PlayerID1 == mPlayerID)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Switches the list to a partner, and the order of steps matters. The new partner's records
    /// are created and replay mode is decided before Clear runs. Clear saves the previous partner's
    /// scroll state under lastPlayerID. The rows are then rebuilt from the chat manager's private
    /// list, and only after that is lastPlayerID updated for the next switch.
    /// </summary>
    private void SetPlayerID(int vPlayerID)
    {
        mPlayerID = vPlayerID;
        bLoadTime = false;

        if (CheckAddPlayer(vPlayerID))
        {
            // A first-time partner is stored with the current scroll bar value; Clear overwrites
            // it later when lastPlayerID refers to this partner.
            sPlayerInfo item = new sPlayerInfo(vPlayerID, mScrollBar.value,bSpring,id);
            playerInfo.Add(item);
        }

        if (CheckAddTimeInfo(vPlayerID))
        {
            sTimeInfo item = new sTimeInfo(vPlayerID);
            mTimeInfo.Add(item);
        }

        Clear();
        for (int i = 0; i < GameInfo.ChatMgr.PrivateList.Count; i++)
        {
            rChatItem mItem = GameInfo.ChatMgr.PrivateList[i];
            if (CheckNeedAdd(mItem))
            {
                AddMsg(mItem);
            }
        }

        // The saved position is restored only if the rebuilt list overflowed. A restored value of
        // 0.99 or below shows the new-message button.
        if (bSpring)
        {
            for (int i = 0; i < playerInfo.Count; i++)
            {
                if (mPlayerID == playerInfo[i].playerID)
                {
                    mScrollBar.value = playerInfo[i].lastValue;
                    if (mScrollBar.value <= 0.99f)
                    {
                        mPanel_NewMsg.SetActive(true);
                    }
                }
            }
        }
        else
        {
            mPanel_NewMsg.SetActive(false);
        }

        lastPlayerID = vPlayerID;
    }

    /// <summary>
    /// Destroys every row built since the last Clear, saves lastPlayerID's scroll state, and then
    /// resets the ring, the height total, scrolling and the scroll bar. The saving loop must run
    /// before mScrollBar.value is set to 0.
    /// </summary>
    public void Clear()
    {
        for (int j = 0; j < chatInfo.Count; j++)
        {
            OUIChatWindowsPrivateInfo itemInfo = chatInfo[j];
            // Unity's null test also catches components that are already destroyed, which happens
            // when a recycled row was added to chatInfo more than once.
            if (itemInfo != null)
            {
                DestroyImmediate(itemInfo.gameObject);
            }
        }

        for (int i = 0; i < playerInfo.Count; i++)
        {
            if (lastPlayerID == playerInfo[i].playerID)
            {
                playerInfo[i] = new sPlayerInfo(lastPlayerID,mScrollBar.value,bSpring,id);
            }
        }

        chatInfo.Clear();
        ItemList.Clear();
        id = 0;
        totalPosY = 0;
        bMaxCount = false;
        bSpring = false;
        UI.FindChild("Panel_ChatWindows/Container/Panel_Private/ChatWindow").GetComponent<UIScrollView>().enabled = false;
        mScrollBar.value = 0;
        mPanel_ScrollBar.SetActive(false);
        // Marks lastPlayerID's stored times as unloaded, so they replay from the first one the
        // next time that partner is shown.
        ReSetTimeInfo();
    }

    /// <summary>
    /// Returns true when no playerInfo entry has this ID yet.
    /// </summary>
    private bool CheckAddPlayer(int vPlayerID)
    {
        for (int i = 0; i < playerInfo.Count; i++)
        {
            if (playerInfo[i].playerID == vPlayerID)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Handler for the new-message button: jumps to the newest row and hides the button.
    /// </summary>
    private void SlideToBottom(object vObject)
    {
        mScrollBar.value = 1;
        mPanel_NewMsg.SetActive(false);
    }

    private bool CheckIsSymbol(string vContent)
    {
        char[] value = vContent.ToCharArray();
        if (value.Length == 4 || value.Length == 3)
        {
            // The digit check starts at index 1; the first character is tested separately below.
            for (int i = 1; i < value.Length;i++ )
            {
                if (value[i] > '9' || value[i] < '0')
                {
                    return false;
                }
            }
            if (value[0] == '@')
            {
                int tens = int.Parse(value[1].ToString());
                int units = int.Parse(value[2].ToString());
                int vNum = 0;
                if (value.Length == 4)
                {
                    vNum = int.Parse(value[3].ToString());
                }

                if (vNum > 1 || vNum < 0)
                {
                    return false;
                }

                if ((tens >= 0 && tens <= 1) && (units >= 0 && units <= 9))
                {
                    if (value.Length == 4)
                    {
                        mSymbolKind = vNum;
                    }
                    else
                    {
                        mSymbolKind = 0;
                    }

                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns true when the partner has no time record yet. For an existing record with stored
    /// times it also turns on replay mode, so the rebuild reuses those times instead of stamping
    /// new ones.
    /// </summary>
    private bool CheckAddTimeInfo(int vPlayerID)
    {
        for (int i = 0; i < mTimeInfo.Count; i++)
        {
            if (mTimeInfo[i].playerID == vPlayerID)
            {
                if (mTimeInfo[i].Info.Count > 0)
                {
                    bLoadTime = true;
                }

                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Clears the loaded flag on every time stored for lastPlayerID while keeping the time strings.
    /// </summary>
    private void ReSetTimeInfo()
    {
        for (int i = 0; i < mTimeInfo.Count; i++)
        {
            if(mTimeInfo[i].playerID == lastPlayerID)
            {
                for (int j = 0; j < mTimeInfo[i].Info.Count; j++)
                {
                    string vTime = mTimeInfo[i].Info[j].time;
                    mTimeInfo[i].Info[j] = new sTimeInfoCommnet(vTime,false);
                }
            }
        }
    }

    /// <summary>
    /// Shows the parts a text row uses (name, icon and content) and hides the sprite, the text
    /// child and the VIP frame; AddHead turns the frame back on for high levels. Its paths start at
    /// Chat/, so it expects the wrapper.
    /// </summary>
    private void CreateMsgItem(GameObject vObj)
    {
        vObj.transform.Find("Chat/name").gameObject.SetActive(true);
        vObj.transform.Find("Chat/sprite").gameObject.SetActive(false);
        vObj.transform.Find("Chat/Icon").gameObject.SetActive(true);
        vObj.transform.Find("Chat/content").gameObject.SetActive(true);
        vObj.transform.Find("Chat/text").gameObject.SetActive(false);
        vObj.transform.Find("Chat/Icon/VipBox").gameObject.SetActive(false);
    }

    /// <summary>
    /// Same as CreateMsgItem, except that the sprite is shown and the content label is hidden.
    /// </summary>
    private void CreateSymbolItem(GameObject vObj)
    {
        vObj.transform.Find("Chat/name").gameObject.SetActive(true);
        vObj.transform.Find("Chat/sprite").gameObject.SetActive(true);
        vObj.transform.Find("Chat/Icon").gameObject.SetActive(true);
        vObj.transform.Find("Chat/content").gameObject.SetActive(false);
        vObj.transform.Find("Chat/text").gameObject.SetActive(false);
        vObj.transform.Find("Chat/Icon/VipBox").gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets the sprite from the atlas and name prefix for mSymbolKind plus vNum, stamps its time
    /// and aligns both by sender. It then applies the same overflow and follow logic as SendMsg,
    /// using space 102 + 26 = 128 and deviation 5.
    /// </summary>
    private void CreateSymbol(GameObject vObj,string vNum, rChatItem vChat,float vValue)
    {
        UISprite mSymbol = vObj.transform.Find("Chat/sprite").GetComponent<UISprite>();
        mSymbol.atlas = UI.Sp_Atlas[mSymbolKind].atlas;
        mSymbol.spriteName = Const_Chat.SymbolName[mSymbolKind] + vNum;
        mSymbol.width = symbolW;
        mSymbol.height = symbolH;

        int vPlayerID = 0;
        if (vChat.PlayerID1 == GameInfo.RoleMgr.PlayerID)
        {
            vPlayerID = vChat.PlayerID2;
        }
        else
        {
            vPlayerID = vChat.PlayerID1;
        }

        GameObject mTime = addTime(mSymbol.gameObject,vPlayerID);

        // The time sits one sprite width to the right for other players' rows, and one width to
        // the left for own rows, where the sprite pivots top-right.
        int mTimeSpaceX = mSymbol.width;
        if (vChat.PlayerID1 == GameInfo.RoleMgr.PlayerID)
        {
            mSymbol.pivot = UIWidget.Pivot.TopRight;
            symbolSpaceX = symbolX;
            mTime.GetComponent<UILabel>().pivot = UIWidget.Pivot.Right;
            mTimeSpaceX = -mTimeSpaceX;
        }
        else
        {
            symbolSpaceX = 50;
            mSymbol.pivot = UIWidget.Pivot.TopLeft;
            mTime.GetComponent<UILabel>().pivot = UIWidget.Pivot.Left;
        }

        mSymbol.transform.localPosition = new Vector3(symbolSpaceX, symbolSpaceY, 0);
        mTime.transform.localPosition = new Vector3(mTimeSpaceX, -mSymbol.height + 10, 0);

        mTable.repositionNow = true;
        if (!bSpring)
        {
            float space = mSymbol.height + 26;
            Spring(space, 5, vChat.PlayerID1);
        }
        else
        {
            if(GameInfo.RoleMgr.PlayerID == vChat.PlayerID1)
            {
                bMoveDown = true;
            }
            else
            {
                // vValue was read before this row was added.
                if (vValue >= mScrollBarMove)
                {
                    bMoveDown = true;
                }
            }
        }
    }

    /// <summary>
    /// Shows the VIP frame and picks its sprite for levels 3, 4 and 5. Any other level leaves the
    /// frame shown with its current sprite.
    /// </summary>
    private void CheckVipBox(GameObject vObj,int vVipLevel)
    {
        string str = string.Empty;
        if (bMaxCount)
        {
            str = "Chat/";
        }
        vObj.transform.Find(str + "Icon/VipBox").gameObject.SetActive(true);
        switch (vVipLevel)
        {
            case 3:
                vObj.transform.Find(str + "Icon/VipBox").GetComponent<UISprite>().spriteName = "Head_Silver";
            break;
            case 4:
                vObj.transform.Find(str + "Icon/VipBox").GetComponent<UISprite>().spriteName = "Head_Gold";
            break;
            case 5:
                vObj.transform.Find(str + "Icon/VipBox").GetComponent<UISprite>().spriteName = "Head_Diamond";
            break;
        }
    }

    /// <summary>
    /// Enables UI.UiWidget once after an open, with anchors updating every frame. This happens only
    /// when the widget exists and is disabled, an open has set mStartCheckWidget, and the panel
    /// sits exactly at x = -235, which a tweened open reaches when its tween ends.
    /// </summary>
    private void CheckWidgetOpen()
    {
        if (UI.UiWidget == null)
        {
            return;
        }

        if (UI.UiWidget.enabled)
        {
            return;
        }

        if (!mStartCheckWidget)
        {
            return;
        }

        if (mPanel.transform.localPosition.x != -235f)
        {
            return;
        }

        UI.UiWidget.enabled = true;
        UI.UiWidget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
        mStartCheckWidget = false;
    }
}
