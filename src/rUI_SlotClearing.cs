/// <summary>
/// Settlement box when a slot game ends (eUI.SlotClearing): the game screen, the settlement kind
/// (eClearingType), the figures of the session and the keep-table times.
/// </summary>
public struct rUI_SlotClearing
{
    public eUI UI;
    public byte Kind;
    public int Exp;
    public int PreMoney;
    public int AddMoney;
    public int ObjMoney;
    public double ViewProduct;
    public double KeepStartTime;
    public double KeepEndTime;
    public OnUIClickEvent BTN_Confirm;

    public rUI_SlotClearing(eUI vUI, byte vKind, int vExp, int vPreMoney, int vAddMoney, int vObjMoney, double vViewProduct, double vKeepStartTime, double vKeepEndTime, OnUIClickEvent vBTN_Confirm)
    {
        this.UI = vUI;
        this.Kind = vKind;
        this.Exp = vExp;
        this.PreMoney = vPreMoney;
        this.AddMoney = vAddMoney;
        this.ObjMoney = vObjMoney;
        this.ViewProduct = vViewProduct;
        this.KeepStartTime = vKeepStartTime;
        this.KeepEndTime = vKeepEndTime;
        this.BTN_Confirm = vBTN_Confirm;
    }
}
