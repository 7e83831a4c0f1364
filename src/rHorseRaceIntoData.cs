using LanmeLor.Memory;

/// <summary>
/// What the horse-race screen is opened with: the table data and the entry reply, which the screen
/// reads on from the line byte.
/// </summary>
public class rHorseRaceIntoData
{
    public rUI_BoardGameData GameData;
    public ByteArrayBuffer Msg;
}
