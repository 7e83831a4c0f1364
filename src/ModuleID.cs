/// <summary>
/// Main message numbers by module; passed to SendMessage without a cast, so bytes. The grab-banker
/// cow table is group 45.
/// </summary>
public static class ModuleID
{
	public const byte GrabBankerCow = 45;
}
