/// <summary>
/// Table game summary (eUI.BoardGameClearing): money before and after; confirm gets UI.
/// </summary>
public struct rUI_BoardGameClearing
{
    public eUI UI;                      // 介面
    public int Exp;                     // 經驗
    public int JoinMoney;               // 入桌金額
    public int AfterMoney;              // 結算金額
    public OnUIClickEvent BTN_Confirm;  // 確定
}
