/// <summary>
/// Achievement group of the hula slot's item bar (Const_Achievement.ACH_HULA).
/// </summary>
public enum eAchievementKind
{
    Hula = Const_Achievement.ACH_HULA,
}
