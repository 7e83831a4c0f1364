/// <summary>
/// Ids in the string table (Const_Common.GetDataString) of the messages that the table-entry
/// replies show. Nothing in the code fixes them, so they are numbered in the order the code first
/// uses them.
/// </summary>
public static class ConstString
{
    public const int 洗分 = 0;
    public const int _XX兌換XX = 1;
    public const int _低消XX = 2;
    public const int 身上代幣不足 = 3;
    public const int 桌台低消過高 = 4;
    public const int 需達 = 5;
    public const int 賭神廳警告 = 6;
    public const int 取消 = 7;
    public const int 前往 = 8;
    public const int 當前人數已達上限 = 9;
    public const int 進台資訊錯誤 = 10;
    public const int 此遊戲已關閉 = 11;
    public const int 內部錯誤 = 12;
    public const int 轉彎中無法操作 = 13;
    public const int 金額不足GotoSetter = 14;
}
