/// <summary>
/// One row of Const_UI.INFO: the screen, its GameObject name, its TUI_* class, the camera it hangs
/// on, its panel depth (-1 = above the others on that camera) and its rank (TUIMgr.ResetALL keeps
/// ranks at or below the one given).
/// </summary>
public struct rUI_Base
{
    public eUI UI;                      // 介面
    public string Name;                 // 物件名稱
    public System.Type Type;            // TUI_* 類別
    public eCamera Camera;              // 攝影機
    public int Depth;                   // 深度
    public int Rank;                    // 層級

    public rUI_Base(eUI vUI, string vName, System.Type vType, eCamera vCamera, int vDepth, int vRank)
    {
        UI = vUI;
        Name = vName;
        Type = vType;
        Camera = vCamera;
        Depth = vDepth;
        Rank = vRank;
    }
}
