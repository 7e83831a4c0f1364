/// <summary>
/// Tab Button的狀態
/// </summary>
public enum eTabButton
{
    /// <summary>
    /// Click is 0, the default.
    /// </summary>
    Click,
    UnClick
};
