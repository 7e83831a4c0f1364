/// <summary>
/// Text kinds that the string tables' GetTextByID takes (they do not read them); nothing fixes them, numbered from 0.
/// </summary>
public enum eTextKind
{
    GameString = 0,
}
