/// <summary>
/// How OUIResultData.ResetAll clears a road board: 0 also drops the stored results, 1 clears only
/// the drawn cells.
/// </summary>
public enum eResultDataKind
{
	ResultData = 0,
	Background = 1,
}
