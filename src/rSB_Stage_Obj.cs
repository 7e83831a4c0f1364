using UnityEngine;

/// <summary>
/// The sic bo panels shown one per stage of a round.
/// </summary>
public class rSB_Stage_Obj
{
    public GameObject ReadyGame;
    public GameObject BeginWager;
    public GameObject Shake;
    public GameObject OpenDice;
    public GameObject Alpha;
}
