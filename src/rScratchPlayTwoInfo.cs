/// <summary>
/// One prize of the "match the prize" scratch game.
/// </summary>
public struct rScratchPlayTwoInfo
{
    public int money;

    public rScratchPlayTwoInfo(int vMoney)
    {
        money = vMoney;
    }
}
