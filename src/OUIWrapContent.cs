using UnityEngine;

/// <summary>
/// NGUI's wrap content as OUIBaseList uses it. isRepeat marks a list that wraps around without
/// end: such a list leaves minIndex and maxIndex alike, which UIWrapContent takes as unbounded.
/// A list that does not repeat keeps its rows within minIndex..maxIndex, also when both are alike
/// (one row of data: it stays at index 0). OnMoving is called each time the rows are laid out again
/// (after a sort and while it scrolls).
/// </summary>
public class OUIWrapContent : UIWrapContent
{
	public bool isRepeat;

	public EVT_Moving OnMoving;

	public override void WrapContent()
	{
		if (isRepeat || minIndex != maxIndex)
		{
			base.WrapContent();
		}
		if (OnMoving != null)
		{
			OnMoving();
		}
	}
}
