/// <summary>
/// Mahjong actions sent with CG_Mahjong_Act; the shared ones take the values of eMahjongActKind
/// (a throw is its Drop), cancelling comes after them.
/// </summary>
public enum eActType
{
	Eat = (int)eMahjongActKind.Eat,
	Bump = (int)eMahjongActKind.Bump,
	Bar = (int)eMahjongActKind.Bar,
	Listen = (int)eMahjongActKind.Listen,
	Hu = (int)eMahjongActKind.Hu,
	Throw = (int)eMahjongActKind.Drop,
	Cancel = 9,
}
