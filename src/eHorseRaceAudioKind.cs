/// <summary>
/// Commentary parts of the horse race, indexing Const_HorseRace.AudioNameTitle.
/// </summary>
public enum eHorseRaceAudioKind
{
    Sentence1_1 = 0,
    Sentence1_2,
    Sentence1_3,
    Sentence3_11,
    Sentence3_13,
    Sentence4,
    Number1,
    Number2,
    Number4,
    eDes1,
    eDes2,
    eDes3,
    eDes4,
    eDes5,
}
