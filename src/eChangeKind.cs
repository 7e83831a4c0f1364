/// <summary>
/// Sort kind of the free-prize list; the sort button cycles 0..2 and starts again at List.
/// </summary>
public enum eChangeKind
{
    List = 0,
}
