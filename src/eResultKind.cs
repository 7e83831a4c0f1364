/// <summary>
/// Baccarat Result
/// </summary>
public enum eResultKind
{
    /// <summary>
    /// There is no None member; the default is Again = 0.
    /// </summary>
    Again,
    Win,
    RePlay,
    End,
    Bonus,
    Continue,
    GameOver
}
