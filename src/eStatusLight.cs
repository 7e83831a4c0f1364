/// <summary>
/// South machine status lamps for OUISouthMachine.SetStatusLight: 0 all off, 1 start, 3 replay.
/// </summary>
public enum eStatusLight
{
    None = 0,
    Start = 1,
    Prize = 3,
}
