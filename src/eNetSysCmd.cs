/// <summary>
/// System command of the hundred table: none.
/// </summary>
public enum eNetSysCmd
{
	None = 0,
}
