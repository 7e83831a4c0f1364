/// <summary>
/// Holds one award entry: an int ID, a name and an amount kept as strings, and a Shine flag.
/// </summary>
public class rLittleGameAward
{
    public int ID;
    public string AwardName;
    public string AwardMoney;
    public bool Shine;

    /// <summary>
    /// ID is the last constructor argument even though it is declared first.
    /// </summary>
    public rLittleGameAward
        (
            string vAwardName,
            string vAwardMoney,
            bool vShine,
            int vID
            )
    {
        AwardName = vAwardName;
        AwardMoney = vAwardMoney;
        Shine = vShine;
        ID = vID;
    }
}
