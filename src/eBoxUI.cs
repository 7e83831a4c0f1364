/// <summary>
/// Values count up from None at zero. OneButtonMessageBox is an alias with OneBtnMsg's value,
/// eleven, so a switch cannot list both, and Enum.ToString may return either name.
/// </summary>
public enum eBoxUI
{
    None,
    Loading,
    Net,
    Msg,
    QuitTip,
    Purchase,
    Download,
    Remove,
    HaveBtnMsg,
    ThreeBtnMsg,
    WelcomeMsg,
    OneBtnMsg,
    UseItem,
    SlotInfo,
    SlotSetting,
    SlotClearing,
    SlotDataInfo,
    BubbleUp,
    TopMsg,
    AchiveMsg,
    GetAchPrize,
    ChatWindow,
    ChangeName,
    Watch,
    BoardGameClearing,
    GetLuck,
    AbandonGame,
    BuyMsg,
    Verification,
    WaitMatchingTable,
    OneButtonMessageBox = OneBtnMsg
}
