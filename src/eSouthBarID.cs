/// <summary>
/// Reel ids of the south slot; 0 means no reel chosen.
/// </summary>
public enum eSouthBarID
{
    NONE = 0,
    BarI = 1,
    BarII = 2,
    BarIII = 3,
}
