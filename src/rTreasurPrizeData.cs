/// <summary>
/// Final prize of a treasure spin as the stop reply carries it: the prize kind and the two light
/// coordinates of the winning block.
/// </summary>
public class rTreasurPrizeData
{
    public byte PrizeKind;      //得獎項目
    public byte PrizeLight1;    //中獎方塊X
    public byte PrizeLight2;    //中獎方塊Y
}
