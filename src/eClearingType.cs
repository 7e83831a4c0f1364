/// <summary>
/// Kind of the slot clearing box: 1 (leaving) hides the keep-table rows, 2 shows them.
/// </summary>
public enum eClearingType
{
    Quit = 1,
    Keep = 2,
}
