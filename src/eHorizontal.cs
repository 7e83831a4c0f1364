/// <summary>
/// NONE is explicitly zero; LFFT_R through RIGHT_L follow as one to five.
/// </summary>
public enum eHorizontal
{
    NONE = 0,
    LFFT_R,
    LEFT,
    MIDDLE,
    RIGHT,
    RIGHT_L
}
