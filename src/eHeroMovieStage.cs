/// <summary>
/// Hero劇情分類 
/// </summary>

public enum eHeroMovieStage
{
    /// <summary>
    /// None is 0, so Stage1 through Stage5 are 1 to 5.
    /// </summary>
    None,
    Stage1,
    Stage2,
    Stage3,
    Stage4,
    Stage5
}
