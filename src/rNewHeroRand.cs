/// <summary>
/// What the reels of a new hero spin must show: prize, picture, rate, line and stop order.
/// </summary>
public struct rNewHeroRand
{
    public eNewHeroPrize Prize;
    public eNewHeroPic Pic;
    public byte Rate;
    public byte Line;
    public int Order;

    /// <summary>
    /// Puts every field back to its zero or NONE value so a reused struct carries nothing over from
    /// the last spin.
    /// </summary>
    public void Clear()
    {
        Prize = eNewHeroPrize.NONE;
        Pic = eNewHeroPic.NONE;
        Rate = 0;
        Line = 0;
        Order = 0;
    }
}
