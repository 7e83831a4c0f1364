using UnityEngine;

/// <summary>
/// Widgets of one niu niu hand: the five cards, frame, kind art and word, the points, the win and
/// lose art, the flower effect, the moving and doubled chips (ten each), the money change and the
/// winning streak.
/// </summary>
public class rCardObj_Niu
{
    public UITexture[] Card_Tex;
    public UISprite Card_Frame;
    public GameObject Card_Type;
    public UISprite Card_Kind;
    public UISprite[] Card_Point;
    public GameObject Card_Win;
    public GameObject Card_Lose;
    public GameObject Special_Flower;
    public GameObject Card_MoveChip;
    public GameObject Card_DoubleChip;
    public UISprite[] Card_MoveChip_Sprite;
    public UISprite[] Card_DoubleChip_Sprite;
    public UILabel Card_MoneyChange;
    public GameObject Card_WinCount;

    public rCardObj_Niu()
    {
        Card_Tex = new UITexture[5];
        Card_Point = new UISprite[2];
        Card_MoveChip_Sprite = new UISprite[10];
        Card_DoubleChip_Sprite = new UISprite[10];
    }
}
