/// <summary>
/// Level of a lucky effect (rLuckEffect.Level); level 1 is the first of an evolution chain.
/// </summary>
public enum enumLuckyLevel
{
    OneLuck = 1,
}
