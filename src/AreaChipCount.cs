/// <summary>
/// Holds one ushort array, AreaCount, which stays null until something assigns it.
/// </summary>
public class AreaChipCount
{
    public ushort[] AreaCount;

    public AreaChipCount()
    {
        AreaCount = null;
    }
}
