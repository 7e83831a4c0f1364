/// <summary>
/// Message numbers named by game: the horse race screen reports its build end on sub number 3
/// (answered with the status, Rcv_040_003); the baccarat table is group 46.
/// </summary>
public enum eGameID
{
	HORSERACE = 3,
	BACCARAT = 46,
}
