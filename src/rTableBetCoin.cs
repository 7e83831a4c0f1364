using UnityEngine;

/// <summary>
/// Chip widgets of the 29 sic bo bet areas: the own (0-28) and other (29-57) chip stacks with ten
/// chips each, and the amount shown on each area.
/// </summary>
public class rTableBetCoin
{
    public GameObject[] BetKind_BetChip;
    public UISprite[][] BetKind_MoveBetChip;
    public GameObject[] BetNumObj;
    public UILabel[] BetKindNum;

    public rTableBetCoin()
    {
        BetKind_BetChip = new GameObject[29 * 2];
        BetKind_MoveBetChip = new UISprite[29 * 2][];
        for (int i = 0; i < BetKind_MoveBetChip.Length; i++)
        {
            BetKind_MoveBetChip[i] = new UISprite[10];
        }
        BetNumObj = new GameObject[29];
        BetKindNum = new UILabel[29];
    }
}
