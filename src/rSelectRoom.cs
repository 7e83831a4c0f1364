/// <summary>
/// Parameter of the select-room screen: the game and its rooms.
/// </summary>
public class rSelectRoom
{
    public int GameKind;
    public rSelectRoomData[] RoomData;

    /// <summary>
    /// Makes room for vRoomCount rooms.
    /// </summary>
    public rSelectRoom(byte vRoomCount)
    {
        RoomData = new rSelectRoomData[vRoomCount];
    }
}
