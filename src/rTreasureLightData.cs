/// <summary>
/// Bonus lights of a treasure spin as the stop reply carries them: how many lights follow, then
/// one prize kind and one coin amount per light (at most MAX_LIGHT).
/// </summary>
public class rTreasureLightData
{
    public const int MAX_LIGHT = 10;

    public byte PrizeLightCycle;    //送燈次數
    public byte[] PrizeKind;
    public int[] PrizeCoin;

    public rTreasureLightData()
    {
        PrizeLightCycle = 0;
        PrizeKind = new byte[MAX_LIGHT];
        PrizeCoin = new int[MAX_LIGHT];
    }
}
