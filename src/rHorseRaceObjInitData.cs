/// <summary>
/// Starting position and rotation of a horse or of the camera target, restored on reset.
/// </summary>
public class rHorseRaceObjInitData
{
	public float InitPosX;
	public float InitPosY;
	public float InitPosZ;
	public float InitRotX;
	public float InitRotY;
	public float InitRotZ;
}
