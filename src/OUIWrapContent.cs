using UnityEngine;

/// <summary>
/// NGUI's wrap content as OUIBaseList uses it. isRepeat marks a list that wraps around without
/// end: such a list leaves minIndex and maxIndex alike, which UIWrapContent takes as unbounded.
/// OnMoving is called each time the rows are laid out again (after a sort and while it scrolls).
/// </summary>
public class OUIWrapContent : UIWrapContent
{
	public bool isRepeat;

	public EVT_Moving OnMoving;

	public override void WrapContent()
	{
		base.WrapContent();
		if (OnMoving != null)
		{
			OnMoving();
		}
	}
}
