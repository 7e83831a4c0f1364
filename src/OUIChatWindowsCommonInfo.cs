/*
 * Shows one line of the chat window, using name, content and bulletin labels and a symbol sprite
 * found under the Chat child, coloured by the line's ShowKind. Name formatting reads ShowKind,
 * PlayerID and TaName, so these must be set before Name for a private line to show TO or FROM.
 * Clicking the name or the head icon requests the speaker's player info, unless the speaker is the
 * local player.
 */
using UnityEngine;
using KWColor = UnityEngine.Color;

public class OUIChatWindowsCommonInfo : OUIBaseInfo
{
    #region 屬性
    public TUI_ChatWindows UI
    {
        get { return GetUI(); }
    }
    public int PlayerID
    {
        get { return mPlayerID; }
        set { SetPlayerID(value); }
    }
    public string Name
    {
        get { return mNameValue; }
        set { SetName(value); }
    }
    public string TaName
    {
        get { return mNameValue2; }
        set { SetTaName(value); }
    }
    public string Text
    {
        get { return mTextValue; }
        set { SetText(value); }
    }
    public int ShowKind
    {
        get { return mShowKind; }
        set { SetShowKind(value); }
    }
    public string Symbol
    {
        get { return mSymbolNumber; }
        set { SetSymbol(value); }
    }
    public bool IsSystem
    {
        get { return mIsSystem; }
        set { mIsSystem = value; }
    }
    #endregion


    #region 欄位
    private GameObject mSystem;
    private GameObject mChat;
    private UILabel mName;
    private UILabel mContent;
    private UISprite mSymbol;
    private UILabel mBulletin;
    private string mNameValue = string.Empty;
    private string mNameValue2 = string.Empty;
    private string mTextValue = string.Empty;
    private string mSymbolNumber = string.Empty;
    private int mShowKind;
    private int mPlayerID;
    private bool mIsSystem = false;

    GameObject mPanel_Name;
    GameObject mPanel_Head;
    #endregion

    protected override void Awake()
    {
        base.Awake();

        // The owning ChatWindows UI is looked up here; the UI property casts this value, and the
        // click hooks below register through it.
        mUI = GameInfo.UIMgr.GetUI(eUI.ChatWindows);
        mChat = transform.Find("Chat").gameObject;
        mName = transform.Find("Chat/name").GetComponent<UILabel>();
        mBulletin = transform.Find("Chat/text").GetComponent<UILabel>();
        mBulletin.color = KWColor.black;
        mName.color = KWColor.white;
        mName.effectStyle = UILabel.Effect.None;
        
        mPanel_Name = transform.Find("Chat/name").gameObject;
        mPanel_Head = transform.Find("Chat/Icon/Texture").gameObject;

        mContent = transform.Find("Chat/content").GetComponent<UILabel>();
        mContent.color = KWColor.black;
        mSymbol = transform.Find("Chat/sprite").GetComponent<UISprite>();

        mUI.OnUIClick(mPanel_Name, Button_Look);
        mUI.OnUIClick(mPanel_Head, Button_Look);
    }

    /// <summary>
    /// Hooks only the head icon to Button_Look again; the name label is left as Awake set it.
    /// </summary>
    public void SetOnClick()
    {
        mUI.OnUIClick(mPanel_Head, Button_Look);
    }

    void OnEnable()
    {
    }

    private TUI_ChatWindows GetUI()
    {
        return (TUI_ChatWindows)mUI;
    }

    private void SetPlayerID(int vPlayerID)
    {
        mPlayerID = vPlayerID;
    }

    /// <summary>
    /// A private line shows "[TO " + TaName + "]：" when PlayerID is the local player's ID, and
    /// "[FROM " + Name + "]：" otherwise. Any other kind shows the name in brackets with a
    /// full-width colon. The label is written only here, so changing ShowKind later leaves it as it
    /// is.
    /// </summary>
    private void SetName(string vName)
    {
        mNameValue = vName;

        if (mShowKind == ePlayerChatKind.Private)
        {
            SetPrivateName();
        }
        else
        {
            if (mName != null)
            {
                mName.text = "[" + mNameValue + "]：";
            }
        }
    }

    private void SetPrivateName()
    {
        if (mName != null)
        {
            string mText = "[{0} {1}]：";

            if (PlayerID == GameInfo.RoleMgr.PlayerID)
            {
                mName.text = string.Format(mText, "TO", TaName);
            }
            else
            {
                mName.text = string.Format(mText, "FROM", Name);
            }
        }
    }

    private void SetTaName(string vName)
    {
        mNameValue2 = vName;
    }

    /// <summary>
    /// Text and Symbol are only stored; their setters do not touch mContent or mSymbol.
    /// </summary>
    private void SetText(string vText)
    {
        mTextValue = vText;
    }

    /// <summary>
    /// Private lines colour both content and name (249, 0, 249). Bulletin and kind 2 turn the
    /// bulletin label green, Muted turns it red, and any other kind colours content and name
    /// yellow. A colour set by an earlier kind is not reset when the kind changes.
    /// </summary>
    private void SetShowKind(int vShowKind)
    {
        mShowKind = vShowKind;

        if (mShowKind == ePlayerChatKind.Private)
        {
            mContent.color = PrivateColor;
            mName.color = PrivateColor;
        }
        else if (mShowKind == ePlayerChatKind.Bulletin || mShowKind == 2)
        {
            mBulletin.color = BulletinColor;
        }
        else if (mShowKind == ePlayerChatKind.Muted)
        {
            mBulletin.color = MutedColor;
        }
        else
        {
            mContent.color = ChatColor;
            mName.color = ChatColor;
        }
    }

    /// <summary>
    /// vObject must be the player ID as a boxed int; the Watch window closes right after the
    /// request is sent.
    /// </summary>
    private void Button_Watch(object vObject)
    {
        GameInfo.CommunityMgr.Send_GetPlayerInfo((int)vObject);
        GameInfo.UIMgr.CloseUI(eUI.Watch);
    }

    /// <summary>
    /// Switches the window to private chat and selects this line's speaker, by mPlayerID and stored
    /// name, in its player list.
    /// </summary>
    private void Button_Talk(object vObject)
    {
        UI.PrivateButton(null);
        UI.ChatPlayerList.Select(new rChatPlayerItem(false, mPlayerID, 0, mNameValue, false), true);
        GameInfo.UIMgr.CloseUI(eUI.Watch);
    }

    /// <summary>
    /// Request_Add runs as a coroutine hosted by CoroutineMgr, and Watch closes without waiting for
    /// it.
    /// </summary>
    private void Button_Invite(object vObject)
    {
        GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Add(mPlayerID, mNameValue));
        GameInfo.UIMgr.CloseUI(eUI.Watch);
    }

    /// <summary>
    /// Stops when CheckAskPhoneAuth returns true. Otherwise it opens UserInfo with the local
    /// player's ID and takes vObject, which must be a string, as the nickname.
    /// </summary>
    private void Button_Transfer(object vObject)
    {
        if (Const_Common.CheckAskPhoneAuth())
        {
            return;
        }

        rAllRecordType mInfo = new rAllRecordType();
        mInfo.PlayerID = GameInfo.RoleMgr.PlayerID;
        mInfo.NickName = (string)vObject;
        GameInfo.UIMgr.OpenUI<rAllRecordType>(eUI.UserInfo, mInfo);
        GameInfo.UIMgr.CloseUI(eUI.Watch);
    }

    /// <summary>
    /// Requests info by mPlayerID, so PlayerID must be set before a click does anything useful.
    /// </summary>
    void Button_Look(object vObject)
    {
        if (GameInfo.RoleMgr.PlayerID == mPlayerID)
        { return; }

        GameInfo.CommunityMgr.Send_GetPlayerInfo(mPlayerID);
    }

    private void SetSymbol(string vStr)
    {
        mSymbolNumber = vStr;
    }

    private KWColor BulletinColor
    {
        get { return KWColor.green; }
    }
    private KWColor ChatColor
    {
        get { return KWColor.yellow; }
    }
    private KWColor PrivateColor
    {
        get { return new Color32(249, 0, 249, 255); }
    }
    private KWColor MutedColor
    {
        get { return KWColor.red; }
    }
}
