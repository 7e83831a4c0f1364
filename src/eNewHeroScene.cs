/// <summary>
/// Same members and values as eHeroScene; UNLIMIT is fixed at 99.
/// </summary>
public enum eNewHeroScene
{
    NONE = 0,
    STREET,
    DOOR,
    ISLAND,
    UNLIMIT = 99
}
