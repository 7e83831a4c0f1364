/// <summary>
/// Picture prize of a treasure spin as the stop reply carries it: picture kind and its rate.
/// </summary>
public class rTreasurSymBolData
{
    public byte PrizeKind;      //中圖種類
    public byte PrizeRate;      //中圖倍率
}
