/// <summary>
/// Opens the item screen from a game's quick bar: the game kind, whether the table is an activity
/// table, and the game rate.
/// </summary>
public struct rUI_Item
{
    public int GameKind;
    public bool IsActivity;
    public ushort GameRate;

    public rUI_Item(int vGameKind, bool vIsActivity, ushort vGameRate)
    {
        this.GameKind = vGameKind;
        this.IsActivity = vIsActivity;
        this.GameRate = vGameRate;
    }
}
