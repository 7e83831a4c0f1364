/// <summary>
/// Constants of the hero slot. HEROPROTOCOLERRMSG holds the string ids of its replies' error codes,
/// one row per reply (ERR_SYSTEM the system message 37/3, ERR_QUITTABLE leaving the table 37/4),
/// taken from the myth slot's start and leave tables, padded to one width; code 0 (no error) is
/// empty. Nothing fixes the other values: the two limits of GetChangePortent (which nothing calls)
/// are 0, and the unused assets are freed every MAX_CLEAR spins (it must not be 0).
/// </summary>
public static class Const_Hero
{
    public const int ERR_SYSTEM = 0;
    public const int ERR_QUITTABLE = 1;

    public static readonly string[,] HEROPROTOCOLERRMSG =
    {
        { "", "60064", "60009", "60001", "60065", "60066", "60067", "60068", "60070", "60071", "60072", "60073", "60074" },
        { "", "60064", "60065", "60066", "60067", "60068", "60069", "", "", "", "", "", "" },
    };

    public static readonly int[] HEROCHANGEPORTENTPROB = { 0, 0 };

    public const int MAX_CLEAR = 100;
}
