using UnityEngine;

/// <summary>
/// Widgets of one bet row of a sport match: the two rates, the two switches, the kind and the two
/// handicaps; PlayKind and SetFinish record what the row was filled with.
/// </summary>
public class rSprotGameItem
{
	public GameObject Item;
	public UILabel Odds0;
	public UILabel Odds1;
	public UISprite Select0;
	public UISprite Select1;
	public UILabel Type;
	public UILabel TypeScore0;
	public UILabel TypeScore1;
	public byte PlayKind;
	public bool SetFinish;
}
