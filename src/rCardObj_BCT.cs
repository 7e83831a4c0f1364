/// <summary>
/// Holds three card slots, each with a UITexture and a byte value, plus a point label and a card
/// count that starts at zero.
/// </summary>
public class rCardObj_BCT
{
    public UITexture[] Card_Tex;
    public byte[] Card_Value;
    public UILabel Card_Point;
    public byte Card_Num;

    public rCardObj_BCT()
    {
        Card_Tex = new UITexture[3];
        for (int i = 0; i < Card_Tex.Length; ++i)
            Card_Tex[i] = new UITexture();

        Card_Value = new byte[3];
        Card_Point = new UILabel();
        Card_Num = 0;
    }
}
