/// <summary>
/// Two independent groups. Each starts at 0 for "none", so a zero-initialised field means no popup
/// or no guide.
/// </summary>
public static class Const_GameSetting
{

    //CallAndSet 
    public const int GAMESETTING_NONE = 0;           //不彈出動畫
    public const int GAMESETTING_SETTING = 1;        //彈出設定UI
    public const int GAMESETTING_REMOVE = 2;         //移除設定UI

    //[MemberData] - MU_GUIDE                         //引導遊戲Flag              
    public const int GUIDE_NONE = 0;                 //無
    public const int GUIDE_EXP = 1;                  //經驗引導
    public const int GUIDE_VIP = 2;                  //VIP引導
    public const int GUIDE_MONTH = 3;                //月卡引導
    public const int GUIDE_MAINBTN = 4;              //RankBtn移除
}
