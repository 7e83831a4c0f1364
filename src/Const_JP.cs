/// <summary>
/// Jackpot ids are sparse: 8, 11, 13–16 and 21 are unused. Look ids up by name, never by array
/// index or loop bound.
/// </summary>
public static class Const_JP
{

    //JackPot
    public const int JP_DiamondPrize = 1;            //水火之夜可贏取鑽石鈴
    public const int JP_FUDiamondHide = 2;           //水火之夜可贏取鑽石鈴
    public const int JP_DiamondFruit = 3;            //水火之夜可贏取鑽石水果
    public const int JP_DiamondFruitHide = 4;        //水火之夜可贏取鑽石水果
    public const int JP_HeroPrize = 5;               //神燈之夜可贏取神燈
    public const int JP_OceanPrize = 6;              //海洋傳說可贏取海龍王
    public const int JP_TsGirlsPrize = 7;            //東京甜姐可贏取狼女&人妖
    public const int JP_TreasutePrize = 9;           //寶石秘境可贏取小熊寶寶
    public const int JP_BingoPrize = 10;             //賓果賓果可贏取賓賓
    public const int JP_Slot = 12;          //水火之夜壓住的slot JP(CloseExpTatio) (單位是%)
    //JumpHugaReg
    public const int JP_HuGaRegJP_A = 17; //未壓中獎勵
    public const int JP_HuGaRegJP_1 = 18; //葫蘆娃一
    public const int JP_HuGaRegJP_2 = 19; //葫蘆娃二
    public const int JP_HuGaRegJP_3 = 20; //葫蘆娃三
    //Activity
    public const int JP_HorseRace = 22;   //马王之王奖池
    public const int JP_LittleGame = 23;//小游戏奖池
    public const int JP_Nangoku = 24;     //南国party奖池

}
