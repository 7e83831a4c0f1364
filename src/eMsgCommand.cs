/// <summary>
/// Main message number of the horse race screen (group 40).
/// </summary>
public enum eMsgCommand
{
	Play2 = 40,
}
