// File named apart from eGameKind.cs, which differs only in case (MSBuild treats the two names as one).
/// <summary>
/// Games that pick a room on the select-room screen, by their game ids (Const_Game): PushDoll the push-dots
/// machine 17, HorseRace 20, BrocadeGod the grab-banker cow 22 (its rooms use Const_GrabBankerCow's spines).
/// </summary>
public enum EGameKind
{
    PushDoll = Const_Game.GAME_PUSHDOTS,
    HorseRace = Const_Game.GAME_HORSERACE,
    BrocadeGod = Const_Game.GAME_GRABBANKERCOW,
}
