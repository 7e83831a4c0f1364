/// <summary>
/// Serialized as a value type, so a copy shares its array fields (Item, the ObjMark arrays,
/// ForeverMark and so on) with the original.
/// </summary>
[System.Serializable]
public struct TManBaseType
{
    public WideChar64 Account;
    public int ManID;
    public int PlayerID;		// 玩家號碼 4
    public WideChar16 NickName;    //賭場暱稱
    public int GMoney;		//金幣數
    public rMoneyPonit MoneyPoint;
    public int MarketingPoint;
    public uint MallBonus;  //利息池
    public uint EXP;		// Exp的值
    public ushort LV;		// Lv的值
    /// <summary>
    /// ItemNum is kept apart from Item, so the two are not tied together by this struct and can
    /// disagree.
    /// </summary>
    public ushort ItemNum;	//道具數
    /// <summary>
    /// Like every array field here, this stays null until assigned; check it before indexing.
    /// </summary>
    public TManItem[] Item;	//TManItem=100 道具
    public byte VIPLevel;     //VIP的數列 
    public int TransferMoney;
    public double ShowMoneyTime;
    public byte[] Slot_ObjMark;			//普通庫存
    public double Slot_ObjTimeMode;		//庫存功能倍率
    public double Slot_ObjTimeExp;		//庫存功能過期時間
    /// <summary>
    /// Per the comment, 1 is normal and 2 is double; 0 is the default value before any data is
    /// loaded.
    /// </summary>
    public byte KeepLogInKind; // 每日簽到類型 1:一般 2:雙倍
    public byte KeepLogInCount; // 每日簽到次數
    public byte KeepLogInDay; // 簽到天數
    public double MonthTime; // 月卡1剩餘時間 (Hour)
    public double MonthTime_B; //月卡2剩餘時間(Hour)
    public WideChar64 FBID;  //fb的id
    public ushort HeadID; // 頭像ID
    public int TempData; // 儲存在登入時 DataTempM1
    public ushort LuckHP;        //搖幸運骰子的次數
    public double LuckHPTime;    //搖幸運骰子的時間
    public byte[] ForeverMark;   //總庫存
    public ushort ExtraLuckHP;   // 額外獲得幸運骰子 上限
    public double ViewProduct;
    public byte[] FirstStoredMark;        //首_的庫存
    public int TransferLimitMoney;
    public ushort StoredLevel; // 庫存等級
    public byte[] Nangoku_ObjMark;		//Nangoku Slot用的庫存
    public byte[] JokerSlot_ObjMark;		//JokerSlot用的庫存
    public byte[] CowKing_ObjMark;		//CowKing用的庫存
    public int[] ViewProductTokenSource;	//前十個產品Token,Source
    public rLimitedTimeItemAy[] LimitedTimeItem;	//限時道具的資料 (玩家持有該道具時使用)
    public int SMoney;
    public rJumboWinRecord[] JumboWinRecord;
    public byte PicID;
    public int StrongBoxMoney;
};
