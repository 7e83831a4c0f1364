/// <summary>
/// Dragon tiger requests on group 47: bet again (sub 12, which has no reply handler).
/// </summary>
public enum eGameCG
{
	DT_OneAgain = 12,
}
