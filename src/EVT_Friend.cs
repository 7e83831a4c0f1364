/// <summary>
/// Callback handed one rFriendPacket; it returns nothing.
/// </summary>
public delegate void EVT_Friend(rFriendPacket vPacket);
