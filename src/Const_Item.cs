/// <summary>
/// Item row kinds that share the shop rows' switch with Const_Shop, so the value follows theirs (6 is the
/// MyCard offers' market kind, OUIMyCardList).
/// </summary>
public static class Const_Item
{
    public const int TYPE_CRYSTAL = 7;
}
