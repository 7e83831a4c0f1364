/// <summary>
/// Parameter of the MyCard screen: the payment channel (eWebShopKind).
/// </summary>
public struct rUI_MyCardList
{
    public byte Kind;

    public rUI_MyCardList(byte vKind)
    {
        this.Kind = vKind;
    }
}
