using UnityEngine;

/// <summary>
/// The red dog tie effect: the word, its three letters and the three points.
/// </summary>
public class rTie
{
	public GameObject Tie;
	public GameObject Tie_T;
	public GameObject Tie_I;
	public GameObject Tie_E;
	public GameObject[] Tie_Point;

	public rTie()
	{
		Tie_Point = new GameObject[3];
	}
}
