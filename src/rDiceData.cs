/// <summary>
/// One sic bo roll as the server sends it: the three dice, then their total.
/// </summary>
public class rDiceData
{
    public byte[] DiceInfo;
    public byte DicePoint;

    public rDiceData()
    {
        DiceInfo = new byte[3];
        DicePoint = 0;
    }
}
