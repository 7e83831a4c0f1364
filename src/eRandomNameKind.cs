/// <summary>
/// Kinds of the random-name table rows; nothing fixes them, numbered from 0 in first-use order.
/// </summary>
public enum eRandomNameKind
{
    LastName = 0,
    FirstName = 1,
}
