/// <summary>
/// Slot用的AutoType
/// </summary>
public enum eSlotAutoType
{
    /// <summary>
    /// None is 0. All is 2.
    /// </summary>
    None,
    OnlyFlag,
    All
}
