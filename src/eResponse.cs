/// <summary>
/// Request state names used by the hula screen. The slot keeps its request state as a
/// Const_Hula.SectionState, so each name here is that state under its screen-side name.
/// </summary>
public static class eResponse
{
    /// <summary>No request waiting on the server.</summary>
    public const Const_Hula.SectionState Idle = Const_Hula.SectionState.ESS_None;
}
