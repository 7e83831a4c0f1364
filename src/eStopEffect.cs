/// <summary>
/// Hula effects reset by OHulaSlot.StopResetEffect: 0 the line number, 1 the button below.
/// </summary>
public enum eStopEffect
{
    EStopUI_L_A1 = 0,
    EStopUI_Normal = 1,
}
