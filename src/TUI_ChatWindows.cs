/*
 * Builds and runs the full chat window. It has a common tab, a second common channel tab (the
 * exchange tab), a private-message tab, an emoticon picker and a sliding player list. BuildUI
 * first loads two emoticon atlases through LoadBundle, then loads the panel prefab and caches its
 * children by path. It adds the common, private and player list components, hands them to
 * GameInfo.ChatMgr and wires the click handlers. Tabs switch by moving panels to x = -2000 rather
 * than deactivating them. mTag tells SendContent and sentSymbol whether to send publicly (1) or
 * privately (2). PrivateButton and PlayerListAutoHide share mAutoIndex, so only the latest
 * scheduled hide closes the player list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

enum eChatWindowsDept
{
    /// <summary>
    /// SetChatWindowDepth adds this offset plus one to the Panel_Rank depth, so a rank panel at
    /// depth 5 gives the chat window depth 16.
    /// </summary>
    Rank = 10,
}

public class TUI_ChatWindows : TUI_Base
{
    /// <summary>
    /// Number of emoticon slots. BuildUI and ChangeSymbol both loop over it, so each index from 0
    /// to 8 needs a matching Symbol00 to Symbol08 child under Panel_Symbol/Item.
    /// </summary>
    int mSymbolCount = 9;       // 表情數量
    /// <summary>
    /// Set by CheckCanSend when it refuses a private message, and placed in front of the refusal
    /// text in the bubble message.
    /// </summary>
    private string mGameName = string.Empty;
    /// <summary>
    /// Generation counter. PrivateButton increments it before starting PlayerListAutoHide, and a
    /// coroutine acts only if the counter still holds the value it was started with.
    /// </summary>
    int mAutoIndex;

    bool bFirsteOpen = true;
    /// <summary>
    /// 1 while the common or exchange tab is shown, 2 while the private tab is shown. SendContent
    /// and sentSymbol branch on it, and any other value makes sentSymbol do nothing.
    /// </summary>
    public int Tag
    {
        get { return mTag; }
    }


    int mTag = 1;
    /// <summary>
    /// Emoticon group index, 0 or 1. It indexes mSp_Atlas, mSp_Select and Const_Chat.SymbolName,
    /// and is appended to every emoticon message. LoadBundle resets it to 0.
    /// </summary>
    int mSelectKind;
    GameObject mPanel_Chatwindows;
    GameObject mPanel_SymbolMenu;         // 表情選擇介面容器
    GameObject mPanel_Private;             // 私人聊天板塊
    GameObject mPanel_privateList;        // 對話列表
    GameObject mPanel_Common;              // 一般聊天板塊
    GameObject mPanel_Common2;
    GameObject mPanel_CommonList;         // 聊天列表
    GameObject mPanel_Player;             // 玩家列表
    GameObject mPanel_PlayerList;         // 玩家列表容器
    GameObject mItemPlayer;
    GameObject mPanel_PopList;            // 下拉窗板塊
    GameObject mPanel_ButtonMgr;

    GameObject mPanel_SymbolMask;           // 表情選單遮罩
    GameObject mPanel_Symbol;           // 表情

    GameObject mBtn_Exit;                 // 離開按鈕
    GameObject mBtn_CommonSend;           // 一般按鈕
    GameObject mBtn_PrivateSend;          // 私人發送按鈕
    GameObject mBtn_All;           // 一般頁籤按鈕
    GameObject mBtn_Private;           // 私人頁籤按鈕
    GameObject mBtn_CommonSymbol;         // 表情選單按鈕
    GameObject mBtn_PrivateSymbol;
    GameObject mBtn_Exchange;

    GameObject mBtn_MsgSwith;             // 信息開關
    GameObject mBtn_MsgSwithBg;             // 信息開關背景
    UISprite mSp_Swith;


    UILabel mLbl_PrivateButton;
    UILabel mLbl_AllButton;
    UILabel mLbl_PrivateTarget;
    UILabel mLbl_ExchangeButton;
    UIInput mInput_Common;              // 一般聊天輸入
    UIInput mInput_Private;
    UISprite mSp_privateButton;
    UISprite mSp_AllButton;
    UISprite mSp_ExchangeButton;

    UISprite mSp_PrivateRed_dog;
    /// <summary>
    /// Two sprite holders filled by LoadBundle only to carry each group's UIAtlas, which
    /// ChangeSymbol copies onto the visible slots.
    /// </summary>
    UISprite[] mSp_Atlas;
    /// <summary>
    /// One sprite per emoticon slot, sized mSymbolCount in BuildUI, repainted by ChangeSymbol.
    /// </summary>
    UISprite[] mSp_Symbol;
    /// <summary>
    /// Background sprites of the two group tabs; SelectSymbol swaps their A/B sprites and depths.
    /// </summary>
    UISprite[] mSp_Select;
    BoxCollider mBox_PlayerList;

    UIWidget mUiWidget;

    OUIChatWindowsPlayerList mPlayerList;
    OUIChatWindowsCommonList mCommonList;
    OUIChatWindowsPrivateList mPrivateList;
    UIPopupList mPopupList;

    /// <summary>
    /// Write-only switch for the red dot on the private tab. It dereferences the sprite directly,
    /// so it needs BuildUI to have run.
    /// </summary>
    public bool PriReddogVisible { set { SetPriReddogVisible(value); } }
    /// <summary>
    /// Mirrors whether the emoticon menu is open. SymbolButton sets the menu to the negation of
    /// this flag, not of the menu's own state, so every path that hides the menu also clears the
    /// flag.
    /// </summary>
    private bool bIsOpenSymbol;
    private bool bIsOpenPlayerList;
    /// <summary>
    /// When true, the next PlayerListButton call closes the list, resets its scroll view and clears
    /// this flag. BuildUI sets it for a private-chat open; SetOpen sets it from outside.
    /// </summary>
    private bool bDontOpen;
    /// <summary>
    /// True while the full window is shown. ShowWindow reads it to set mPrivateList.OPEN only on a
    /// closed-to-open change.
    /// </summary>
    private bool bOpenChatWindow;
    /// <summary>
    /// Records that UiWidgetInit has run, so SetUiWidget(true) initializes the anchored widget only
    /// once.
    /// </summary>
    private bool bWidgetFinish;
    /// <summary>
    /// Makes LoadMask run its body once per instance.
    /// </summary>
    private bool bLoadMask;

    public OUIChatWindowsPlayerList ChatPlayerList { get { return mPlayerList; } }
    public OUIChatWindowsPrivateList ChatPrivateList { get { return mPrivateList; } }

    public bool SetOpen { set { bDontOpen = value; } }
    public bool IsOpenPlayerList { get { return bIsOpenPlayerList; } }
    public UIPopupList PopupList { get { return mPopupList; } }
    public bool OpenChatWindow { get { return bOpenChatWindow; } }
    public int SelectKind { get { return mSelectKind; } }
    public UISprite[] Sp_Atlas { get { return mSp_Atlas; } }
    public UIWidget UiWidget { get { return mUiWidget; } }
    public bool FirstOpen { get { return bFirsteOpen; } set { bFirsteOpen = value; } }
    /// <summary>
    /// Only clears the cached references; the real objects are looked up in BuildUI after the
    /// prefab loads.
    /// </summary>
    public TUI_ChatWindows(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Chatwindows = null;
        mPanel_Common = null;
        mPanel_Common2 = null;
        mPanel_Private = null;
        mPanel_SymbolMenu = null;
        mPanel_privateList = null;
        mPanel_CommonList = null;
        mPanel_PopList = null;
        mPanel_Player = null;
        mPanel_PlayerList = null;
        mBtn_Exit = null;
        mBtn_CommonSymbol = null;
        mBtn_CommonSend = null;
        mBtn_All = null;
        mBtn_Private = null;
        mBtn_PrivateSymbol = null;
        mBtn_PrivateSend = null;
        mBtn_MsgSwith = null;
        mSp_Swith = null;
        mPanel_ButtonMgr = null;
        mLbl_PrivateButton = null;
        mLbl_AllButton = null;
        mLbl_PrivateTarget = null;
        mSp_privateButton = null;
        mSp_AllButton = null;
        mSp_Atlas = null;
        mSp_PrivateRed_dog = null;
        mInput_Common = null;
        mInput_Private = null;
        mCommonList = null;
        mPlayerList = null;
        mPrivateList = null;
        mItemPlayer = null;
        mPopupList = null;
        mPanel_SymbolMask = null;
        mPanel_Symbol = null;
        mBox_PlayerList = null;
        mSp_Symbol = null;
        mBtn_Exchange = null;
        mSp_ExchangeButton = null;
        mLbl_ExchangeButton = null;
        mUiWidget = null;
    }

    /// <summary>
    /// Drops the cached scene references before the base class closes the UI. Handlers and public
    /// methods that use them must not run again until BuildUI rebuilds them.
    /// </summary>
    public override void CloseUI()
    {
        mPanel_Chatwindows = null;
        mPanel_Common = null;
        mPanel_Private = null;
        mPanel_SymbolMenu = null;
        mPanel_privateList = null;
        mPanel_PopList = null;
        mPanel_CommonList = null;
        mPanel_Common2 = null;
        mPanel_Player = null;
        mPanel_PlayerList = null;
        mBtn_Exit = null;
        mBtn_CommonSymbol = null;
        mBtn_CommonSend = null;
        mBtn_All = null;
        mBtn_Private = null;
        mBtn_PrivateSymbol = null;
        mBtn_PrivateSend = null;
        mBtn_MsgSwith = null;
        mSp_Swith = null;
        mPanel_ButtonMgr = null;
        mLbl_PrivateButton = null;
        mLbl_AllButton = null;
        mLbl_PrivateTarget = null;
        mSp_privateButton = null;
        mSp_AllButton = null;
        mSp_Atlas = null;
        mSp_PrivateRed_dog = null;
        mInput_Common = null;
        mInput_Private = null;
        mCommonList = null;
        mPanel_SymbolMask = null;
        mPlayerList = null;
        mPrivateList = null;
        mPopupList = null;
        mItemPlayer = null;
        mBox_PlayerList = null;
        mPanel_Symbol = null;
        mSp_Symbol = null;
        mBtn_Exchange = null;
        mSp_ExchangeButton = null;
        mLbl_ExchangeButton = null;
        mUiWidget = null;
        base.CloseUI();
    }

    /// <summary>
    /// The coroutine order matters. The atlases load first because ChangeSymbol, near the end of
    /// the setup block, reads mSp_Atlas, and the prefab has to load before any child lookup.
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        // Waits for both emoticon atlases; mSp_Atlas is filled and mSelectKind reset to 0 after
        // this.
        yield return GameInfo.CoroutineMgr.StartCoroutine(this.LoadBundle());

        mShell = vShell;
        object vObject1 = vValue;
        // The generic value is cast through object to rChat, so passing any other type fails here.
        rChat vData = (rChat)vObject1;

        #region 載入介面與介面設定
        {
            string vBundleName;             // 資料位置
            TResObject vObject = new TResObject();
            vBundleName = Const_Common.GetLobbyBundle(eBundleKind.None);

            if (vData.Open == true)
            {
                // Runs before the prefab exists. With vOpen false it only sets bLoadMask and hides
                // the small chat view, so the null mPanel_Chatwindows is never tweened.
                LoadMask(0, false);
            }

            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundleName, "Panel_ChatWindows", vObject, false, true));
            mPanel_Chatwindows = vObject.Obj as GameObject;
            // All child lookups, component setup and handler wiring below happen only when the
            // prefab loaded as a GameObject.
            if (mPanel_Chatwindows != null)
            {
                AddToBone(mPanel_Chatwindows, "", eBone.Orginal);
                // Open true goes through SetUiWidget(true), which builds and enables the anchored
                // widget on first use. Otherwise the widget is built but left disabled.
                if (vData.Open == true)
                    SetUiWidget(true);
                else
                    UiWidgetInit(false);

                // 設定按鈕、輸入框容器
                mPanel_SymbolMenu = FindChild("Panel_ChatWindows/Container/Panel_Symbol");
                // These paths must match the prefab hierarchy exactly, because FindChild results
                // are used without null checks further down.
                mPanel_Private = FindChild("Panel_ChatWindows/Container/Panel_Private");
                mPanel_Common = FindChild("Panel_ChatWindows/Container/Panel_Common1");
                mPanel_Common2 = FindChild("Panel_ChatWindows/Container/Panel_Common2");
                mPanel_CommonList = FindChild("Panel_ChatWindows/Container/Panel_Common1/ChatWindow");
                mPanel_privateList = FindChild("Panel_ChatWindows/Container/Panel_Private/ChatWindow");
                mPanel_Player = FindChild("Panel_ChatWindows/Container/Panel_Private/PlayerList/Panel_Player");
                mPanel_PlayerList = FindChild("Panel_ChatWindows/Container/Panel_Private/PlayerList");
                mPanel_PopList = FindChild("Panel_ChatWindows/Container/Panel_PopupList");
                mPanel_ButtonMgr = FindChild("Panel_ChatWindows/Container/ButtonMgr");
                mPanel_SymbolMask = FindChild("Panel_ChatWindows/Container/Panel_Symbol/SymbolMask");
                mPanel_Symbol = FindChild("Panel_ChatWindows/Container/Panel_Symbol/Item");

                mLbl_AllButton = FindChild("Panel_ChatWindows/Container/Button_All/Label").GetComponent<UILabel>();
                mLbl_PrivateButton = FindChild("Panel_ChatWindows/Container/Button_Private/Label").GetComponent<UILabel>();
                mLbl_PrivateTarget = FindChild("Panel_ChatWindows/Container/Panel_Private/Target").GetComponent<UILabel>();
                mLbl_ExchangeButton = FindChild("Panel_ChatWindows/Container/Button_Exchange/Label").GetComponent<UILabel>();
                // The [FFFFFF] prefix is an NGUI color tag. Inactive tabs use [C3C3C3] and the
                // active tab [FFFFFF] throughout this class.
                mLbl_ExchangeButton.text = "[FFFFFF]" + Const_Common.GetDataString(45142);
                mLbl_ExchangeButton.MakePixelPerfect();

                mLbl_PrivateTarget.text = "";
                mSp_privateButton = FindChild("Panel_ChatWindows/Container/Button_Private/background").GetComponent<UISprite>();
                mSp_AllButton = FindChild("Panel_ChatWindows/Container/Button_All/background").GetComponent<UISprite>();
                mSp_PrivateRed_dog = FindChild("Panel_ChatWindows/Container/Button_Private/Red_dog").GetComponent<UISprite>();
                // The red dot starts hidden and then reflects ChatMgr.IsGetPrivateMsg when a chat
                // manager exists.
                mSp_PrivateRed_dog.enabled = false;
                mSp_ExchangeButton = FindChild("Panel_ChatWindows/Container/Button_Exchange/background").GetComponent<UISprite>();

                if (GameInfo.ChatMgr != null)
                {
                    mSp_PrivateRed_dog.enabled = GameInfo.ChatMgr.IsGetPrivateMsg;
                }

                mInput_Common = FindChild("Panel_ChatWindows/Container/ButtonMgr/ChatInput").GetComponent<UIInput>();
                // Both inputs get black text and caret with no label effect; the private input
                // below is set up the same way.
                mInput_Common.activeTextColor = Color.black;
                mInput_Common.caretColor = Color.black;
                mInput_Common.label.effectStyle = UILabel.Effect.None;

                mInput_Private = FindChild("Panel_ChatWindows/Container/Panel_Private/ChatInput").GetComponent<UIInput>();
                mInput_Private.activeTextColor = Color.black;
                mInput_Private.caretColor = Color.black;
                mInput_Private.label.effectStyle = UILabel.Effect.None;

                // UIbutton設定
                mBtn_Exit = FindChild("Panel_ChatWindows/Container/Button_Back");
                mBtn_CommonSend = FindChild("Panel_ChatWindows/Container/ButtonMgr/Button_Send");
                mBtn_CommonSymbol = FindChild("Panel_ChatWindows/Container/ButtonMgr/Symbol_Button");
                mBtn_PrivateSymbol = FindChild("Panel_ChatWindows/Container/Panel_Private/Symbol_Button");
                mBtn_PrivateSend = FindChild("Panel_ChatWindows/Container/Panel_Private/Button_Send");
                mBtn_All = FindChild("Panel_ChatWindows/Container/Button_All");
                mBtn_Private = FindChild("Panel_ChatWindows/Container/Button_Private");
                mBtn_Exchange = FindChild("Panel_ChatWindows/Container/Button_Exchange");

                mBtn_MsgSwith = FindChild("Panel_ChatWindows/Container/Button_Switch");
                mBtn_MsgSwithBg = FindChild("Panel_ChatWindows/Container/Button_Switch/Background");
                mSp_Swith = FindChild("Panel_ChatWindows/Container/Button_Switch/Background").GetComponent<UISprite>();

                // Below VIP level 4 the hide-pop-message flag is forced off on every build, and
                // SwitchButton refuses to turn it back on.
                if (GameInfo.RoleMgr.VIPLevel < 4)
                    GameInfo.ChatMgr.bIsHidePopMsg = false;

                // switch_close shows that pop-up messages are not hidden; switch_open shows that
                // they are.
                if (GameInfo.ChatMgr.bIsHidePopMsg == false)
                {
                    mSp_Swith.spriteName = "switch_close";
                }
                else
                {
                    mSp_Swith.spriteName = "switch_open";
                }

                // For language kind 2 the switch background moves to x 200.
                if (GameInfo.LangKind == 2)
                {
                    mBtn_MsgSwithBg.transform.localPosition = new Vector3(200f, 0f);
                }

                mBox_PlayerList = FindChild("Panel_ChatWindows/Container/Panel_Private/PlayerList/Button_Player").GetComponent<BoxCollider>();
                UISprite sp_Player = FindChild("Panel_ChatWindows/Container/Panel_Private/PlayerList/Button_Player/Background").GetComponent<UISprite>();
                // The frame sprite name takes the role's language suffix, so each language needs
                // its own sprite in the atlas.
                sp_Player.spriteName = "PlayerList_frame" + GameInfo.RoleMgr.LanguageString;



                // On the first build the flag is false and the menu starts hidden; on a later
                // build it follows the flag's last value.
                mPanel_SymbolMenu.SetActive(bIsOpenSymbol);

                // The initial look matches the common tab being selected: All is white on
                // nickname_bg, Private is grey on nickname_gray.
                mLbl_PrivateButton.text = "[C3C3C3]" + Const_Common.GetDataString(45141);
                mLbl_PrivateButton.MakePixelPerfect();
                mLbl_AllButton.text = "[FFFFFF]" + Const_Common.GetDataString(45140);
                mLbl_AllButton.MakePixelPerfect();
                mLbl_AllButton.effectStyle = UILabel.Effect.Outline8;
                mLbl_PrivateButton.effectStyle = UILabel.Effect.Outline8;
                mSp_privateButton.spriteName = "nickname_gray";
                mSp_AllButton.spriteName = "nickname_bg";

                mPanel_SymbolMask.SetActive(false);

                // 取得物件
                mItemPlayer = FindChild("Panel_ChatWindows/Container/Item_Player");
                mPopupList = FindChild("Panel_ChatWindows/Container/Panel_PopupList/Popup_List").GetComponent<UIPopupList>();
                // Sort runs whenever the popup selection changes, though MoveButton hides the
                // popup at the end of BuildUI.
                EventDelegate.Add(mPopupList.onChange, Sort);
                mPopupList.fontSize = 26;

                // 取得腳本
                mCommonList = mPanel_CommonList.AddComponent<OUIChatWindowsCommonList>();
                mLbl_AllButton.bitmapFont = GameInfo.GameMgr.Word_Chinese01;
                mCommonList.setFont(mLbl_AllButton.trueTypeFont);
                mCommonList.SetButton(0);
                mPrivateList = mPanel_privateList.AddComponent<OUIChatWindowsPrivateList>();
                mLbl_PrivateButton.bitmapFont = GameInfo.GameMgr.Word_Chinese01;
                mPrivateList.setFont(mLbl_AllButton.trueTypeFont);
                mPlayerList = mPanel_Player.AddComponent<OUIChatWindowsPlayerList>();

                mPlayerList.Item = mItemPlayer;
                // The three lists are handed to ChatMgr. AllButton, Sort and Button_Exchange
                // change the channel through ChatMgr.CommonChatList, so these assignments have to
                // come before any tab switch.
                GameInfo.ChatMgr.ChatPlayerList = mPlayerList;
                GameInfo.ChatMgr.CommonChatList = mCommonList;
                GameInfo.ChatMgr.PrivateChatList = mPrivateList;

                // 按鈕事件
                OnUIClick(mBtn_Exit, Exit);
                OnUIClick(mBtn_CommonSymbol, SymbolButton);
                OnUIClick(mBtn_All, AllButton);
                OnUIClick(mBtn_Private, PrivateButton);
                OnUIClick(mBtn_CommonSend, SendContent);
                OnUIClick(mBtn_PrivateSend, SendContent);
                OnUIClick(mBtn_PrivateSymbol, SymbolButton);
                OnUIClick(mBox_PlayerList.gameObject, PlayerListButton);   
                OnUIClick(mBtn_MsgSwithBg, SwitchButton);
                // Clicking the mask behind the emoticon menu goes through the same toggle and
                // closes the menu.
                OnUIClick(mPanel_SymbolMask, SymbolButton);
                OnUIClick("Panel_ChatWindows/Container/Panel_Private/PlayerList/Button_Player", PlayerListButton);
                OnUIClick(mBtn_Exchange, Button_Exchange);

                // Two emoticon group tabs; each click passes its index i to SelectSymbol.
                mSp_Select = new UISprite[2];
                for (int i = 0; i < 2; ++i)
                {
                    OnUIClick("Panel_ChatWindows/Container/Panel_Symbol/Button_Select/Button" + i, SelectSymbol, i);
                    mSp_Select[i] = FindChild("Panel_ChatWindows/Container/Panel_Symbol/Button_Select/Button" + i + "/background").GetComponent<UISprite>();

                }


                // For every language kind except 1, only group tab 0 is shown, moved to
                // Const_Chat.SymbolPos[0]. Group 1 then cannot be picked from the UI.
                if (GameInfo.LangKind != 1)
                {
                    FindChild("Panel_ChatWindows/Container/Panel_Symbol/Button_Select/Button0").transform.localPosition = Const_Chat.SymbolPos[0];
                    FindChild("Panel_ChatWindows/Container/Panel_Symbol/Button_Select/Button1").gameObject.SetActive(false);
               
                }

                // 設定表情事件
                mSp_Symbol = new UISprite[mSymbolCount];
                // Slot numbers are zero-padded to two digits: i = 3 gives child Symbol03 and
                // message payload "@03". With mSymbolCount at 9, only the padded branch runs.
                for (int i = 0; i < mSymbolCount; ++i)
                {
                    string vNum = "";
                    if (i < 10)
                    {
                        vNum = "0" + i;
                    }
                    else
                    {
                        vNum = "" + i;
                    }
                    mSp_Symbol[i] = FindChild("Panel_ChatWindows/Container/Panel_Symbol/Item/Symbol" + vNum + "/background").GetComponent<UISprite>();
                    OnUIClick("Panel_ChatWindows/Container/Panel_Symbol/Item/Symbol" + vNum, sentSymbol, "@" + vNum);
                }
                // Paints every slot from the atlas of group mSelectKind, which LoadBundle set to
                // 0.
                ChangeSymbol();

                SetWords();
            }

            // 開啟時
            if (vData.Kind == 1) // 一般聊天
            {
                // Kind 1 opens on the common tab with channel 1.
                AllButton(null);
            }
            else if (vData.Kind == 2) // 密語聊天
            {
                // Kind 2 sets bDontOpen first. PrivateButton then calls PlayerListButton, which
                // closes the list instead of opening it, and the chosen player is then selected as
                // the private target.
                bDontOpen = true;
                PrivateButton(null);
                mPlayerList.Select(new rChatPlayerItem(false, vData.PlayerID, 0,vData.Name,false), true);
            }

            // Places the three tab buttons and hides the channel popup. In this layout channels 1
            // and 2 are reached through the All and Exchange tabs.
            MoveButton(); // 移動按鈕

            SetEventMask(mPanel_Chatwindows);
            SetDepth(mShell);
            mUIMgr.HideLoading(mShell);
            // The loader object is released only after every lookup that needs the loaded prefab.
            vObject.Dispose();
        }
        #endregion

        if (vData.Open == false)
        {
            // A closed open request still builds the window but parks it far off-screen at (20000,
            // 20000).
            mPanel_Chatwindows.transform.localPosition = new Vector3(20000, 20000, 0);
        }
        else
        {
            if (GameInfo.ChatMgr != null)
            {
                // An opened window replaces the small chat view, which is hidden and marked open
                // here.
                GameInfo.ChatMgr.Chat.Hide();
                bOpenChatWindow = true;
            }
        }

        BoxCollider vBoxCollider = mPanel_Chatwindows.GetComponent<BoxCollider>();
        if (vBoxCollider != null)
        {
            // The panel's collider grows to 3000 by 3000 units, so touches over that area land on
            // the chat window.
            vBoxCollider.size = new Vector2(3000f, 3000f);
        }
    }

    private void SetWords()
    {
        // Localized captions for the switch title and both send buttons.
        FindChild("Panel_ChatWindows/Container/Button_Switch/Title").GetComponent<UILabel>().text = Const_Common.GetDataString(45147);
        mBtn_CommonSend.transform.Find("Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45148);
        mBtn_PrivateSend.transform.Find("Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45148);
    }
    //離開介面
    public void Exit(object vObject)
    {
        // The widget is disabled and set to update anchors only on start, so the tweens below are
        // not overridden by anchoring.
        SetUiWidget(false);
        TweenScale.Begin(mPanel_Chatwindows, 0.1f, new Vector3(0.0f, 0.0f, 0.0f));
        if (GameInfo.ChatMgr.Chat != null)
        {
            GameInfo.ChatMgr.Chat.Show();
            Vector3 vPos = GameInfo.ChatMgr.Chat.Container.localPosition;
            // The window shrinks toward the small chat view's container, offset by (-195, -40).
            // Without a small view it shrinks toward (-480, -300).
            TweenPosition.Begin(mPanel_Chatwindows, 0.1f, new Vector3(vPos.x - 195.0f, vPos.y - 40f, 0.0f));
        }
        else
        {
            TweenPosition.Begin(mPanel_Chatwindows, 0.1f, new Vector3(-480f, -300f, 0.0f));
        }

        // Both lists stop retabling and the private list is flagged closed, which ShowWindow
        // reverses.
        mPrivateList.CLOSE = true;
        mPrivateList.ReTable = false;
        mCommonList.ReTable = false;
        bOpenChatWindow = false;
    }

    /// <summary>
    /// Repositions both common tables and puts their scrollbars at value 1, the end of the list,
    /// then hides the small chat view. mCommonList.Table and ScrollBar need at least two entries.
    /// </summary>
    public void ShowWindow()
    {
        if (mCommonList != null)
        {
            for (int i = 0; i < 2; ++i)
            {
                mCommonList.Table[i].Reposition();
                mCommonList.ScrollBar[i].value = 1f;
            }
        }

        if (GameInfo.ChatMgr.Chat != null)
        {
            GameInfo.ChatMgr.Chat.Hide();
        }

        // OPEN is raised only when the window was closed before this call, so repeated ShowWindow
        // calls do not retrigger it.
        if (bOpenChatWindow == false)
        {
            mPrivateList.OPEN = true;
        }

        mPrivateList.ReTable = true;
        mCommonList.ReTable = true;
        bOpenChatWindow = true;
    }

    public void SwitchButton(object vObject)
    {
        // Players below VIP level 4 get a dialog naming VIP tier 4 with buttons to VIP details and
        // the shop, and the flag stays unchanged.
        if (GameInfo.RoleMgr.VIPLevel < 4)
        {
            int i = 4;
            string vOpenStr = "";
            vOpenStr = Const_Common.GetDataString(60004) + "「" + Const_Common.GetDataString(Const_Common.VIPNAME[i]) + "」?";
            GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg(Const_Common.GetDataString(60003), vOpenStr, 0, Const_Common.Button_OpenVipDetail, Const_Common.Button_OpenShop, "VIP特權", "前往升級", true));
            return;
        }
        // At VIP 4 or above, each click flips bIsHidePopMsg and swaps the switch sprite to match.
        if (GameInfo.ChatMgr.bIsHidePopMsg == false)
        {
            GameInfo.ChatMgr.bIsHidePopMsg = true;
            mSp_Swith.spriteName = "switch_open";
        }
        else
        {
            GameInfo.ChatMgr.bIsHidePopMsg = false;
            mSp_Swith.spriteName = "switch_close";
        }
    }

    // 開啟表情
    public void SymbolButton(object vObject)
    {
        // Toggles the menu and its click-catching mask together, then flips the flag to match.
        mPanel_SymbolMenu.SetActive(!bIsOpenSymbol);
        if (mPanel_SymbolMenu.activeSelf == true)
        {
            mPanel_SymbolMask.SetActive(true);
        }
        else
        {
            mPanel_SymbolMask.SetActive(false);
        }
        bIsOpenSymbol = !bIsOpenSymbol;
    }

    // 切換到一般按鈕
    public void AllButton(object vObject)
    {
        mLbl_PrivateButton.text = "[C3C3C3]" + Const_Common.GetDataString(45141);
        mLbl_AllButton.text = "[FFFFFF]" + Const_Common.GetDataString(45140);
        mLbl_ExchangeButton.text = "[C3C3C3]" + Const_Common.GetDataString(45142);
        mSp_privateButton.spriteName = "nickname_gray";
        mSp_AllButton.spriteName = "nickname_bg";
        mSp_ExchangeButton.spriteName = "nickname_gray";
        mBtn_MsgSwith.SetActive(true);
        // The common tab always shows channel 1, set through ChatMgr's reference to the common
        // list.
        GameInfo.ChatMgr.CommonChatList.ChannelID = 1;

        // Tabs are switched by position: the hidden panel goes to x = -2000 and the shown one to
        // 0.
        mPanel_Private.transform.localPosition = new Vector3(-2000f, 0f, 0f);
        mPanel_Common.transform.localPosition = new Vector3(0.0f, 0f, 0f);
        mPanel_ButtonMgr.transform.localPosition = new Vector3(0f, 0f, 0f);

        mTag = 1;
        // Leaving for the common tab closes the emoticon menu. The player-list flag is cleared, so
        // the next PlayerListButton click opens the list.
        mPanel_SymbolMenu.SetActive(false);
        if(bIsOpenSymbol == true)
            bIsOpenSymbol = false;

        if (bIsOpenPlayerList == true)
            bIsOpenPlayerList = !bIsOpenPlayerList;
    }

    // 切換到私人按鈕
    public void PrivateButton(object vObject)
    {
        mLbl_PrivateButton.text = "[FFFFFF]" + Const_Common.GetDataString(45141);
        mLbl_AllButton.text = "[C3C3C3]" + Const_Common.GetDataString(45140);
        mLbl_ExchangeButton.text = "[C3C3C3]" + Const_Common.GetDataString(45142);
        mSp_privateButton.spriteName = "nickname_bg";
        mSp_AllButton.spriteName = "nickname_gray";
        mSp_ExchangeButton.spriteName = "nickname_gray";
        // The pop-message switch is hidden on the private tab and shown again by AllButton and
        // Button_Exchange.
        mBtn_MsgSwith.SetActive(false);
        mPanel_Private.transform.localPosition = new Vector3(0f, 0f, 0f);
        mPanel_Common.transform.localPosition = new Vector3(-2000f, 0f, 0f);
        mPanel_Common2.transform.localPosition = new Vector3(-2000f, 0f, 0f);
        mPanel_ButtonMgr.transform.localPosition = new Vector3(-2000f, 0f, 0f);

        // The list is toggled only when coming from another tab, so clicking Private while already
        // on it does not toggle the list.
        if(mTag != 2)
            PlayerListButton(null);
        mTag = 2;
        mPanel_SymbolMenu.SetActive(false);
        if (bIsOpenSymbol == true)
            bIsOpenSymbol = false;
        // Every entry to the private tab schedules a new 5-second auto-hide and makes older
        // pending ones stale.
        mAutoIndex++;
        GameInfo.CoroutineMgr.StartCoroutine(PlayerListAutoHide(mAutoIndex));

        // Viewing the private tab clears the red dot.
        SetPriReddogVisible(false);
    }


    // 發送聊天內容
    private void SendContent(object vObject)
    {
        // 若處於警告中不能發言
        if(Const_Common.CheckAskPhoneAuth() == true)
            return;
        // Tag 1 sends to the public channel and Tag 2 privately to the selected player. A
        // phone-auth warning in progress blocks both.
        switch (Tag)
        {
            case 1:
                // An empty common input sends nothing. Without phone auth, and with OD.MasterID 0,
                // the player is asked to authenticate instead.
                if (string.IsNullOrEmpty(mInput_Common.value))
                    return;

                if (Const_Common.CheckIsPhoneAuth() == false && GameInfo.RoleMgr.OD.MasterID == 0)
                {
                    Const_Common.AskPhoneAuth();
                    return;
                }

                string vChatText;

                vChatText = mInput_Common.value.ToString();
                if (vChatText.Length > 50)
                {
                    string vStrReplace = "";
                    char[] vChar = vChatText.ToCharArray();
                    for (int i = 0; i < vChatText.Length; i++)
                    {
                        vStrReplace += vChar[i].ToString();
                    }
                    vChatText = vStrReplace;
                }

                // The input is cleared only after the message is handed to ChatMgr.
                GameInfo.ChatMgr.Send_PublicMsg(vChatText);
                mInput_Common.value = "";
                break;
            case 2:
                // A private send needs a selected player. CheckCanSend runs before the empty-input
                // check, so an empty message in a blocked game still shows the refusal bubble.
                if (mPlayerList.Selected == null)
                    return;
                if (CheckCanSend() == false)
                {
                    GameInfo.BubbleMsgMgr.AddMsg(mGameName + Const_Common.GetDataString(45143),"[FFFF00]");
                    return;
                }
                int vSendID = mPlayerList.Selected.PlayerID;

                if (string.IsNullOrEmpty(mInput_Private.value))
                    return;

                string vChatText2;
                vChatText2 = mInput_Private.value.ToString();
                if (vChatText2.Length > 50)
                {
                    string vStrReplace = "";
                    char[] vChar = vChatText2.ToCharArray();
                    for (int i = 0; i < vChatText2.Length; i++)
                    {
                        vStrReplace += vChar[i].ToString();
                    }
                    vChatText2 = vStrReplace;
                }

                // Sends to the selected player's ID and then clears the private input.
                GameInfo.ChatMgr.Send_PrivateMsg(vSendID, vChatText2);
                mInput_Private.value = "";
                break;
        }
    }

    // 發送表情
    private void sentSymbol(object vObject)
    {
        // A pending phone-auth warning closes the menu and sends nothing.
        if (Const_Common.CheckAskPhoneAuth() == true)
        {
            mPanel_SymbolMenu.SetActive(false);
            bIsOpenSymbol = false;
            return;
        }

        switch (Tag)
        {
            case 1:
                if (Const_Common.CheckIsPhoneAuth() == false && GameInfo.RoleMgr.OD.MasterID == 0)
                {
                    Const_Common.AskPhoneAuth();
                    return;
                }
                // The payload is the slot tag plus the group index. Slot "@03" in group 1 sends
                // "@031".
                GameInfo.ChatMgr.Send_PublicMsg(vObject.ToString() + mSelectKind.ToString());
                break;
            case 2:
                if (mPlayerList.Selected == null)
                    return;
                if (CheckCanSend() == false)
                {
                    // A refused private emoticon closes the menu and shows the refusal bubble,
                    // prefixed by mGameName.
                    mPanel_SymbolMenu.SetActive(false);
                    GameInfo.BubbleMsgMgr.AddMsg(mGameName + Const_Common.GetDataString(45144),"[FFFF00]");
                    bIsOpenSymbol = false;
                    return ;
                }
                int vSendID = mPlayerList.Selected.PlayerID;
                GameInfo.ChatMgr.Send_PrivateMsg(vSendID, vObject.ToString() + mSelectKind.ToString());
                break;
            default:
                return;
        }

        // After any sent emoticon the menu closes. The phone-auth prompt and missing-target
        // returns above leave it open.
        mPanel_SymbolMenu.SetActive(false);
        bIsOpenSymbol = false;
    }

    private void SetPriReddogVisible(bool value)
    {
        mSp_PrivateRed_dog.enabled = value;
    }
    // 開啟玩家清單
    public void OpenPlayerList()
    {
        // Opening slides the list to x -180 and widens its collider to 680 by 420 around center x
        // 345, so the whole open list takes clicks.
        TweenPosition.Begin(mPanel_PlayerList, 0.2f, new Vector3(-180f, 23.5f));
        mBox_PlayerList.center = new Vector3(345f, 0.0f, 0f);
        mBox_PlayerList.size = new Vector3(680f, 420f);
        bIsOpenPlayerList = true;
        // With more than one entry, a list that cannot drag is scrolled to the top.
        if (mPlayerList.Container.Count > 1)
        {
            if (mPlayerList.CheckCanDrag() == false)
            {
                mPlayerList.MoveToTop();
                return;
            }
        }
    }

    // 開啟關閉玩家清單
    public void PlayerListButton(object vObject)
    {
        if (bDontOpen == false)
        {
            // Toggles the list. Open uses x -180 with a wide collider; closed uses x -393 with a
            // 50-unit strip, so only the edge tab stays clickable.
            bIsOpenPlayerList = !bIsOpenPlayerList;

            if (bIsOpenPlayerList == true)
            {
                TweenPosition.Begin(mPanel_PlayerList, 0.2f, new Vector3(-180f, 23.5f));
                mBox_PlayerList.center = new Vector3(345f, 0.0f, 0f);
                mBox_PlayerList.size = new Vector3(680f, 420f);

                if (mPlayerList.Container.Count > 1)
                {
                    if (mPlayerList.CheckCanDrag() == false)
                    {
                        mPlayerList.MoveToTop();
                        return;
                    }
                    // When the list can drag, it scrolls to the selected entry.
                    mPlayerList.MoveToItem(mPlayerList.SelectIndex, 100f, true);
                }
            }
            else
            {
                TweenPosition.Begin(mPanel_PlayerList, 0.2f, new Vector3(-393f, 23.5f));
                mBox_PlayerList.center = new Vector3(30.0f, 0.0f, 0f);
                mBox_PlayerList.size = new Vector3(50f, 420f);
            }
        }
        else
        {
            // The bDontOpen path always closes the list, resets its scroll and clears both flags,
            // so it applies to one call only.
            TweenPosition.Begin(mPanel_PlayerList, 0.2f, new Vector3(-393f, 23.5f));
            mBox_PlayerList.center = new Vector3(30.0f, 0.0f, 0f);
            mBox_PlayerList.size = new Vector3(50f, 420f);
            mPlayerList.ScrollView.ResetPosition();
            bDontOpen = false;
            bIsOpenPlayerList = false;
        }
    }

    // 設定私語目標
    public void SetTarget(string vName)
    {
        // An empty name clears the target label instead of showing a bare prefix.
        if (vName == string.Empty)
        {
            TargetClear();
            return;
        }
        // Shows the localized target caption followed by the name in an NGUI color tag.
        mLbl_PrivateTarget.text = Const_Common.GetDataString(45145) + ":[F900F9]" + vName;
    }
    // 設定私語目標為空
    public void TargetClear()
    {
        mLbl_PrivateTarget.text = "";
    }

    // 玩家清單自動隱藏
    IEnumerator PlayerListAutoHide(int vIndex)
    {
        // Two private-tab entries within 5 seconds start coroutines 1 and 2. After its wait,
        // coroutine 1 sees mAutoIndex 2 and does nothing, and only coroutine 2 may close the list.
        int vNowIndex = vIndex;
        yield return new WaitForSeconds(5.0f);
        if (vNowIndex == mAutoIndex)
        {
            // 關閉玩家清單
            if (bIsOpenPlayerList == true)
                PlayerListButton(null);
        }
    }

    /// <summary>
    /// A null sprite is ignored; otherwise the sprite's visibility is set.
    /// </summary>
    private void SetNewMsgShow(UISprite sp, bool bShow)
    {
        if (sp != null)
        {
            sp.enabled = bShow;
        }
    }

    // 換頻
    private void Sort()
    {
        // The popup value is compared with the localized channel name plus "-01" or "-02".
        // Choosing the channel already active, or having no common list, returns early. Any other
        // value opens a message dialog.
        string vValue = mPopupList.value;
        if (vValue == Const_Common.GetDataString(45150) + "-01")
        {
            if (GameInfo.ChatMgr.CommonChatList == null)
                return;
            if (GameInfo.ChatMgr.CommonChatList.ChannelID == 1)
                return;
            else
            {
                GameInfo.ChatMgr.CommonChatList.ChannelID = 1;
            }
        }

        else if (vValue == Const_Common.GetDataString(45150) + "-02")
        {
            if (GameInfo.ChatMgr.CommonChatList == null)
                return;
            if (GameInfo.ChatMgr.CommonChatList.ChannelID == 2)
                return;
            else
            {
                GameInfo.ChatMgr.CommonChatList.ChannelID = 2;
            }
        }
        else
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(45011)));
        }
    }

    // 載入遮罩
    void LoadMask(int vDepth = 0, bool vOpen = false)
    {
        if (bLoadMask == false)
        {
            bLoadMask = true;

            if (GameInfo.ChatMgr.Chat != null)
                GameInfo.ChatMgr.Chat.Hide();

            if (vOpen == true)
            {
                TweenScale.Begin(mPanel_Chatwindows, 0.2f, new Vector3(1f, 1f, 1f));
                TweenPosition.Begin(mPanel_Chatwindows, 0.2f, new Vector3(-235f, 0.0f, 0f));
            }
        }
    }


    // 選擇表符組
    private void SelectSymbol(object vObject)
    {
        // The old group tab gets its "A" sprite at depth 1 and the new one its "B" sprite at depth
        // 2. For example, picking 1 after 0 dims tab 0, raises tab 1 and repaints the slots.
        mSp_Select[mSelectKind].spriteName = Const_Chat.SymbolName[mSelectKind] + "A" + GameInfo.RoleMgr.LanguageString;
        mSp_Select[mSelectKind].depth = 1;
        // The index comes boxed from the click handler as the int registered in BuildUI.
        mSelectKind = (int)vObject;
        mSp_Select[mSelectKind].spriteName = Const_Chat.SymbolName[mSelectKind] + "B"+GameInfo.RoleMgr.LanguageString;
        mSp_Select[mSelectKind].depth = 2;
        ChangeSymbol();
    }

    // 換表符
    private void ChangeSymbol()
    {
        string vSpriteName = string.Empty;
        
        for (int i = 0; i < mSymbolCount; ++i)
        {
            if (i < 10)
            {
                vSpriteName = "0" + i;
            }
            else
            {
                vSpriteName = "" + i;
            }
            // Each slot takes the current group's atlas and the sprite named by the group prefix
            // plus its padded number, e.g. prefix + "05" for slot 5.
            mSp_Symbol[i].atlas = mSp_Atlas[mSelectKind].atlas;
            mSp_Symbol[i].spriteName = Const_Chat.SymbolName[mSelectKind] + vSpriteName;
        }
    }

    private IEnumerator LoadBundle()
    {
        // Both bundles load from the language-specific Lobby/Mats folder under persistentDataPath.
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        TResObject vObject = new TResObject();
        GameObject vObj = null;
        mSp_Atlas = new UISprite[2];
        for (int i = 0; i < 2; ++i)
        {
            mSp_Atlas[i] = new UISprite();
        }
        for (int i = 0; i < 2; ++i)
        {
            // Group 0's bundle name carries the role's language suffix; group 1 uses one bundle
            // for all languages.
            if (i == 0)
            {
                yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, Const_Chat.SymbolBundleName[i] + GameInfo.RoleMgr.LanguageString, vObject, false, true));
            }
            else
            {
                yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, Const_Chat.SymbolBundleName[i], vObject, false, true));
            }


            // One TResObject is reused for both loads; each result is read right after its load
            // and before the next one overwrites it.
            vObj = vObject.Obj as GameObject;
            mSp_Atlas[i].atlas = vObj.GetComponent<UIAtlas>();
        }
        mSelectKind = 0;
        vObject.Dispose();
    }
    //設定聊天視窗視綫高度
    public void SetChatWindowDepth()
    {
        // Runs only while the rank UI exists. The window then goes to the Panel_Rank depth plus 10
        // plus 1.
        TUI_Rank vrank = (TUI_Rank)GameInfo.UIMgr.GetUI(eUI.Rank);
        if (vrank != null)
        {
            int vdepth = GameObject.Find("Panel_Rank").GetComponent<UIPanel>().depth;
            vdepth += (int)(eChatWindowsDept.Rank);
            vdepth++;
            bool[] bOriginYN = new bool[2];
            // The scrollbars' and new-message panels' current states are saved, and they are
            // switched on together with the emoticon menu before Update_Depth is called.
            bool bOrigin = mPrivateList.Panel_ScrollBar.activeSelf;


            for (int i = 0; i < 2; i++)
            {
                bOriginYN[i] = mCommonList.ScrollBar[i].gameObject.activeSelf;
                mCommonList.ScrollBar[i].gameObject.SetActive(true);
                mCommonList.Panel_NewMsg[i].gameObject.SetActive(true);
            }

            mPrivateList.Panel_NewMsg.SetActive(true);
            mPrivateList.Panel_ScrollBar.SetActive(true);

            mPanel_SymbolMenu.SetActive(true);
            mPanel_Symbol.SetActive(true);
            Update_Depth(vdepth);

            // Afterwards each scrollbar returns to its saved state. The new-message panels and the
            // emoticon menu are always left inactive, while bIsOpenSymbol is not changed.
            for (int i = 0; i < 2; i++)
            {
                if (bOriginYN[i] == false) mCommonList.ScrollBar[i].gameObject.SetActive(false);
                mCommonList.Panel_NewMsg[i].gameObject.SetActive(false);
            }

            mPanel_SymbolMenu.SetActive(false);
            mPrivateList.Panel_NewMsg.SetActive(false);

            if (bOrigin == false)
                mPrivateList.Panel_ScrollBar.SetActive(false);

            // Hides the small chat view on the first LoadMask call only, because of bLoadMask.
            LoadMask(0);
        }
    }

    //檢查是否可以傳送私人訊息給麻將玩家
    private bool CheckCanSend()
    {
        // Only game kind 18 restricts private chat. It is allowed only when the mahjong UI exists
        // and reports CanChat; otherwise mGameName is set for the refusal bubble.
        if (GameInfo.RoleMgr.GameKind == 18)
        {
            TUI_Mahjong vMahjong = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
            if (vMahjong != null)
            {
                if (vMahjong.MahJong.CanChat)
                {
                    return true;
                }
                mGameName = Const_Common.GetDataString(45146);
                return false;
            }
            mGameName = Const_Common.GetDataString(45146);
            return false;
        }
        return true;
    }

    private void MoveButton()
    {
        // Tab buttons sit 100 units apart at y 275: All, Exchange, Private.
        mBtn_All.transform.localPosition = new Vector3(-35f, 275f, 0);
        mBtn_Exchange.transform.localPosition = new Vector3(65f, 275f, 0);
        mBtn_Private.transform.localPosition = new Vector3(165f, 275f, 0);
        mPopupList.gameObject.SetActive(false);
    }

    private void Button_Exchange(object vObject)
    {
        // The exchange tab shows the second common panel with the shared send bar and hides the
        // other two.
        mPanel_Private.transform.localPosition = new Vector3(-2000f, 0f, 0f);
        mPanel_Common.transform.localPosition = new Vector3(-2000f, 0f, 0f);
        mPanel_Common2.transform.localPosition = new Vector3(0f, 0f, 0f);
        mPanel_ButtonMgr.transform.localPosition = new Vector3(0f, 0f, 0f);
        
        mSp_privateButton.spriteName = "nickname_gray";
        mSp_AllButton.spriteName = "nickname_gray";
        mSp_ExchangeButton.spriteName = "nickname_bg";
        mLbl_PrivateButton.text = "[C3C3C3]" + Const_Common.GetDataString(45141);
        mLbl_AllButton.text = "[C3C3C3]" + Const_Common.GetDataString(45140);
        mLbl_ExchangeButton.text = "[FFFFFF]" + Const_Common.GetDataString(45142);
        mBtn_MsgSwith.SetActive(true);

        // mTag 1 keeps public sending, which now targets channel 2. The emoticon menu is not
        // closed here.
        mTag = 1;
        GameInfo.ChatMgr.CommonChatList.ChannelID = 2;
    }

    public void SetUiWidget(bool vShow = false)
    {
        // The first call with vShow true builds the widget; later calls only toggle enabled when
        // it exists.
        if (bWidgetFinish == false && vShow == true)
        {
            UiWidgetInit(true);
        }
        else
        {
            if (mUiWidget != null)
            {
                mUiWidget.enabled = vShow;
            }
        }
        // Hiding switches anchors to update only on start, so they stop recalculating every frame.
        if (vShow == false)
            mUiWidget.updateAnchors = UIRect.AnchorUpdate.OnStart;
    }

    void UiWidgetInit(bool vShow = true)
    {
        // Anchors the container to the main camera with fixed absolute offsets on all four sides
        // and recalculates them every frame, then marks the widget as built.
        mUiWidget = this.FindChild("Panel_ChatWindows/Container").GetComponent<UIWidget>();
        mUiWidget.enabled = vShow;
        mUiWidget.SetAnchor(GameInfo.GameMgr.MainCamera.gameObject);
        mUiWidget.leftAnchor.absolute = -3163;
        mUiWidget.rightAnchor.absolute = -6322;
        mUiWidget.bottomAnchor.absolute = -121;
        mUiWidget.topAnchor.absolute = -525;
        mUiWidget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
        bWidgetFinish = true;
    }
}
