/// <summary>
/// Mahjong card values of the flowers: 41 to 48 in Const_Mahjong.MahJongNameList.
/// </summary>
public enum eCardType
{
	SpringFlower = 41,
	PlumFlower = 48,
}
