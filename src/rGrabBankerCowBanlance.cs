//--每局牛的數值結算資訊
public class rGrabBankerCowBanlance
{
    public int WinMoney;        //結算後輸贏的錢
    public byte CardKind;       //牌型
    public byte MaxCard;        //最大張
    public byte[] CardPoint;    //牌的數值
    public rGrabBankerCowBanlance()
    {
        WinMoney = 0;
        CardKind = 0;
        MaxCard = 0;
        // Allocates five zeroed slots, one per card value, while the other fields also start at
        // zero.
        CardPoint = new byte[5];
    }
}
