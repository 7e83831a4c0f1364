/// <summary>
/// Declares the Gibow slot's data holders, shaped like the fruit ones. rGibowYube holds cycle
/// counts and two JP values, and TGibowInfo owns one rGibowYube created in its constructor. The
/// slot and auto-stop types add one field each, and the JP type repeats the two JP values with a
/// money field.
/// </summary>
public class rGibowYube
{
    public int TotalCycle;
    public int Cycle;
    public double Rainbow7JP;       //彩虹7的JP變數
    public double RainbowBarJP;     //彩虹BAR的JP變數
    //建構式--------------------------------------------------------------------

    //建構子（初始化），和類別名稱相同
    public rGibowYube()
    {

    }
};

public class TGibowSlotInfo : TBaseSlotInfo
{
    public int RTCount;
    public TGibowSlotInfo()
    {
    }
};


public class TGibowInfo : TBaseInfo
{
    public rGibowYube GibowYube;

    //建構式--------------------------------------------------------------------

    //建構子（初始化），和類別名稱相同
    public TGibowInfo()
    {
        // Allocated here so that GibowYube is never null on a newly built TGibowInfo.
        GibowYube = new rGibowYube();
    }
};

public class TGibowJPInfo
{
    public int GetJPMoney;          //拿走JP的金錢數
    public double Rainbow7JP;       //彩虹7的JP變數
    public double RainbowBarJP;     //彩虹BAR的JP變數
    //建構式--------------------------------------------------------------------

    //建構子（初始化），和類別名稱相同
    public TGibowJPInfo()
    {

    }
};

public class TGibowSlotAutoStop : TBaseSlotAutoStop
{
    public bool QuickStop;      //轉輪是否被Quick
    public TGibowSlotAutoStop()
    {

    }
};
