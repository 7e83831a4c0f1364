/// <summary>
/// Achievement group of a game screen's item bar; the fruit machine's group is
/// Const_Achievement.ACH_FRUIT.
/// </summary>
public enum Ach_Type
{
    Cash_Slot = Const_Achievement.ACH_FRUIT,
}
