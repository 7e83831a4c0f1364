/// <summary>
/// Pairs a fresh rUI_BoardGameData with a ByteArrayBuffer message that stays null until assigned.
/// </summary>
public class BaccaratTableIntoInfo
{
    public rUI_BoardGameData GameData;

    public LanmeLor.Memory.ByteArrayBuffer Msg;

    public BaccaratTableIntoInfo()
    {
        GameData = new rUI_BoardGameData();
        Msg = null;
    }
}
