using UnityEngine;

/// <summary>
/// The horse race winners panel: first and second place.
/// </summary>
public class rHorseRaceTopRank
{
	public GameObject Panel_TopRank;
	public UISprite TopRank;
	public UISprite SecondRank;
}
