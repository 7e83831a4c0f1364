/// <summary>
/// Nine sequential action values, running from None at zero to ChangeFlower at eight.
/// </summary>
public enum eMahjongActKind
{
    None,
    Eat,
    Bump,
    Bar,
    Listen,
    Hu,
    Drop,
    GetTile,
    ChangeFlower
}
