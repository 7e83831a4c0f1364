using UnityEngine;

public class rPlayerObj_BCT
{
    /// <summary> 整個玩家物件 </summary>
    public GameObject PlayerInfo_Obj;
    /// <summary> icon </summary>
    public GameObject Icon;
    /// <summary> 玩家錢 </summary>
    public UILabel Money_Label;
    /// <summary> 玩家名子 </summary>
    public UILabel Name_Label;
    /// <summary> 玩家壓多少 </summary>
    public UILabel BetMoney_Label;
    /// <summary> 玩家輸贏了多少 </summary>
    public UILabel MoneyChange_Label;
    /// <summary> 空位 </summary>
    public GameObject EmptySeat;

    /// <summary> 壓注記號 </summary>
    public GameObject[] BetAreaChip_All = new GameObject[6];

    /// <summary>
    /// Only the outer array is created here. The constructor fills rows 1 to 5 and leaves row 0
    /// null.
    /// </summary>
    public UISprite[][] BetAreaChip = new UISprite[6][];

    public rBetData BetData;

    public int WinMoney;

    public GameObject[] BetTopIcon;

    public rPlayerObj_BCT()
    {
        PlayerInfo_Obj = null;
        Icon = null;
        Money_Label = null;
        Name_Label = null;
        BetMoney_Label = null;
        MoneyChange_Label = null;
        EmptySeat = null;

        BetData = new rBetData();

        //記得索引值不要印錯
        for(int i = 1; i < 6; ++i)
            BetAreaChip[i] = new UISprite[10];

        // BetData's constructor already fills ChipData 1 to 5; this replaces them with new
        // objects.
        for (int i = 1; i < 6; ++i)
            BetData.ChipData[i] = new rChipData();

        WinMoney = 0;
        // Both slots stay null until they are assigned.
        BetTopIcon = new GameObject[2];
    }
}
