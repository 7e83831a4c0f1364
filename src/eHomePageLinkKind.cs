/// <summary>
/// Button kinds of the news rows (rNews.ButtonKind); H5GGStore is 902, the store row that Data_News keeps for
/// phone-authenticated players of VIP level 1.
/// </summary>
public enum eHomePageLinkKind
{
    H5GGStore = 902,
}
