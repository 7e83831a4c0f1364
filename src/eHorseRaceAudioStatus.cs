/// <summary>
/// StartRun is zero and None is twelve, so the default value is StartRun, not None.
/// </summary>
public enum eHorseRaceAudioStatus
{
    StartRun,
    Run1_1,
    Run1_2,
    Run1_3,
    Run3_1,
    Run2_1,
    Run2_2,
    Run2_3,
    Run3_2,
    ReadyEnd,
    RunEnd,
    Replay,
    None
}
