/// <summary>
/// Four sequential values: None is zero, Money one, SMoney two and ID three.
/// </summary>
public enum eTopBarDataKind
{
    None,
    Money,
    SMoney,
    ID
}
