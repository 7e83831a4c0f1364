/// <summary>
/// Limit kinds of an exchange entry (rExchange.kind); Once allows one piece per exchange. Nothing fixes the value, numbered from 0.
/// </summary>
public enum eChangeLimitKind
{
    Once = 0,
}
