/// <summary>
/// A request to open a screen that was already open, replayed by TUIMgr after that screen closes.
/// </summary>
public struct rUI_Stack
{
    public eUI UI;                      // 介面
    public object Value;                // 開啟參數

    public rUI_Stack(eUI vUI, object vValue)
    {
        UI = vUI;
        Value = vValue;
    }
}
