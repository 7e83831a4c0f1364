/// <summary>
/// Button kinds of the news rows (rNews.ButtonKind); nothing fixes them, numbered from 0.
/// </summary>
public enum eHomePageLinkKind
{
    H5GGStore = 0,
}
