/// <summary>
/// Object ids of the costs of the card draw; CardDiamond is the diamond object 41006 (shown with the diamond sprite).
/// </summary>
public enum eAttribute
{
    CardDiamond = 41006,
}
