/// <summary>
/// Empty class with no fields or methods, so it holds nothing.
/// </summary>
public class Const_LittleGameList
{
}
