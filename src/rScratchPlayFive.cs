/// <summary>
/// The "lucky numbers" scratch game: the lucky numbers and the player's numbers.
/// </summary>
public class rScratchPlayFive
{
    public byte LuckyNumCount;
    public byte PlayerNumCount;
    public byte[] LuckyNum;
    public rScratchPlayFiveInfo[] Info;

    public rScratchPlayFive(byte vLuckyNumCount, byte vPlayerNumCount)
    {
        LuckyNumCount = vLuckyNumCount;
        PlayerNumCount = vPlayerNumCount;
        LuckyNum = new byte[vLuckyNumCount];
        Info = new rScratchPlayFiveInfo[vPlayerNumCount];
    }
}
