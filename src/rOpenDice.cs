using UnityEngine;

/// <summary>
/// Widgets of the sic bo reveal: the three dice in 3D and 2D, the cup top, the two total digits
/// and the big/small word.
/// </summary>
public class rOpenDice
{
    public UISprite[] Dice_3D;
    public UISprite[] Dice_2D;
    public GameObject Obj_Dice_3D;
    public GameObject Obj_Dice_2D;
    public GameObject Obj_DiceCup_Top;
    public GameObject Obj_Point;
    public UISprite[] point;
    public UISprite BigSmall;

    public rOpenDice()
    {
        Dice_3D = new UISprite[3];
        Dice_2D = new UISprite[3];
        point = new UISprite[2];
    }
}
