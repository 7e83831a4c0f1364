/// <summary>
/// Mahjong scoring ids that have a special effect; 0 means none.
/// </summary>
public enum eScoring
{
	None = 0,
	SkyHu,
	GroundHu,
	PeopleHu,
	BigFour,
	SmallFour,
	BigThree,
	SmallThree,
	CharOneColor,
	OneColor,
	OtherOneColor,
	BumpBump,
	NightGod,
	Miji,
}
