/// <summary>
/// Slot summary on leaving or keeping a machine (eUI.SlotClearing). Kind 1 hides the keep rows;
/// ViewProduct -1 hides the view-product row. Confirm gets UI.
/// </summary>
public struct rUI_SlotClearing
{
    public eUI UI;                      // 介面
    public byte Kind;                   // 結算種類
    public int Exp;                     // 經驗
    public int PreMoney;                // 原金額
    public int AddMoney;                // 增加金額
    public int ObjMoney;                // 物品金額
    public double ViewProduct;          // 觀看產值
    public double KeepStartTime;        // 保留開始
    public double KeepEndTime;          // 保留結束
    public OnUIClickEvent BTN_Confirm;  // 確定

    public rUI_SlotClearing(eUI vUI, byte vKind, int vExp, int vPreMoney, int vAddMoney, int vObjMoney, double vViewProduct, double vKeepStartTime, double vKeepEndTime, OnUIClickEvent vBTN_Confirm)
    {
        UI = vUI;
        Kind = vKind;
        Exp = vExp;
        PreMoney = vPreMoney;
        AddMoney = vAddMoney;
        ObjMoney = vObjMoney;
        ViewProduct = vViewProduct;
        KeepStartTime = vKeepStartTime;
        KeepEndTime = vKeepEndTime;
        BTN_Confirm = vBTN_Confirm;
    }
}
