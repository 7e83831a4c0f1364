using UnityEngine;

/// <summary>
/// Widgets of one sic bo history row: the three dice, the total and the big/small text.
/// </summary>
public class rHistory_OpenDice
{
    public GameObject Item;
    public UISprite[] Dice_2D;
    public UILabel point;
    public UILabel BigSmall;

    public rHistory_OpenDice()
    {
        Dice_2D = new UISprite[3];
    }
}
