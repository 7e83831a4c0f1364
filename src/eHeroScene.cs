/// <summary>
/// NONE is 0, STREET 1, DOOR 2 and ISLAND 3; UNLIMIT is fixed at 99.
/// </summary>
public enum eHeroScene
{
    NONE = 0,
    STREET,
    DOOR,
    ISLAND,
    UNLIMIT = 99
}
