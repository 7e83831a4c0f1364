/// <summary>
/// How OUIResultData.SetResultData draws a road board: 0 the whole board, 1 the newest result,
/// 2 only the newest draw count.
/// </summary>
public enum eResultDataObjectKind
{
	ResultDataObject = 0,
	AddResult = 1,
	AddDrawCount = 2,
}
