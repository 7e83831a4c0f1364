/// <summary>
/// The data of one line of the private chat (the sender, and the text or the emoticon number);
/// tapping the line asks for the sender's info, as the public lines do.
/// </summary>
public class OUIChatWindowsPrivateInfo : OUIBaseInfo
{
    private int mPlayerID;                      // 發話玩家
    private string mName = string.Empty;        // 暱稱
    private string mText = string.Empty;        // 內容
    private string mSymbol = string.Empty;      // 表情

    public int PlayerID
    {
        get { return mPlayerID; }
        set { mPlayerID = value; }
    }

    public string Name
    {
        get { return mName; }
        set { mName = value; }
    }

    public string Text
    {
        get { return mText; }
        set { mText = value; }
    }

    public string Symbol
    {
        get { return mSymbol; }
        set { mSymbol = value; }
    }

    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.ChatWindows);
        mUI.OnUIClick(gameObject, Button_Look);
    }

    private void Button_Look(object vObject)
    {
        // Tapping one's own line does nothing.
        if (GameInfo.RoleMgr.PlayerID == mPlayerID)
            return;

        GameInfo.CommunityMgr.Send_GetPlayerInfo(mPlayerID);
    }
}
