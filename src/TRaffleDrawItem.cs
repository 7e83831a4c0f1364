[System.Serializable]
public struct TRaffleDrawItem
{
    /// <summary>
    /// ID does double duty and, per its comment, can hold a minimum count.
    /// </summary>
    public ushort ID; //道具代號(不分彈性陣列時結構宣告用來存min Count)
    /// <summary>
    /// Num and Num2 form a minimum and maximum pair.
    /// </summary>
    public int Num;   //道具的數量(Min)
    public int Num2;  //Max
};
