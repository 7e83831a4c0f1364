/// <summary>
/// Choose which of two games to give up (eUI.AbandonGame): the choice boxes get 1 or 2, confirm
/// gets Index.
/// </summary>
public struct rUI_AbandonGame
{
    public int Index;                   // 索引
    public string GameOne;              // 遊戲一
    public string GameSec;              // 遊戲二
    public OnUIClickEvent BTN_GameChoice; // 選擇
    public OnUIClickEvent BTN_Confirm;  // 確定
}
