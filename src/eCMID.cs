/// <summary>
/// Main message numbers of the slot lobby; Room is group 14 (the table list answers on 14/4).
/// </summary>
public enum eCMID
{
    Room = 14,
}
