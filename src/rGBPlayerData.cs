//--玩家基本資料
public class rGBPlayerData
{
    public byte PlayerServerID;     // 玩家所在的ServerID
    /// <summary>
    /// Stored as a byte, so the rate can only range from 0 to 255.
    /// </summary>
    public byte PlayerRate;         // 玩家設定的搶莊率
    public rGBPlayerData()
    {
        PlayerServerID = 0;
        PlayerRate = 0;
    }
};
