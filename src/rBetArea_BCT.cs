using UnityEngine;

/// <summary>
/// Area_TotalMoney holds the amount as a number. The two labels only display text and start out
/// null.
/// </summary>
public class rBetArea_BCT
{
    /// <summary> 框 </summary>
    public GameObject Area_Frame;
    /// <summary> 總共壓多少 </summary>
    public int Area_TotalMoney;

    /// <summary> 總共壓的錢 </summary>
    public UILabel Area_TotalMoney_Label;
    /// <summary> 自己壓的錢 </summary>
    public UILabel Area_BetMoney_Label;

    public rBetArea_BCT()
    {
        Area_Frame = null;
        Area_TotalMoney = 0;
        Area_TotalMoney_Label = null;
        Area_BetMoney_Label = null;
    }
}
