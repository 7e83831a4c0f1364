/// <summary>
/// Two values: Coin is zero and the default, and Product is one.
/// </summary>
public enum eShopListKind
{
    Coin,
    Product
}
