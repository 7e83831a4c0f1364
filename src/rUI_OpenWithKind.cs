/// <summary>
/// Parameter of a screen that opens on one of its pages (the store-point screen).
/// </summary>
public struct rUI_OpenWithKind
{
    public byte Kind;

    public rUI_OpenWithKind(byte vKind)
    {
        this.Kind = vKind;
    }
}
