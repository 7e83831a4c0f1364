using UnityEngine;

/// <summary>
/// Constants of the sic bo table: stages, panel paths, chip values and layout positions.
/// </summary>
public static class Const_SicBo
{
    /// <summary>
    /// Stages of a round in the order they run; the server sends them as a byte.
    /// </summary>
    public enum SBStage
    {
        SBActKind_None = 0x00,
        SBActKind_ReadyGame,
        SBActKind_ShakeDice,
        SBActKind_BeginWager,
        SBActKind_OpenDice,
        SBActKind_EndGame
    }

    // Stage panels
    public static string PATH_STAGE_READYGAME = "Panel_SicBo/InfoContainer/Stage/ReadyGame";
    public static string PATH_STAGE_BEGINWAGER = "Panel_SicBo/InfoContainer/Stage/BeginWager";
    public static string PATH_STAGE_SHAKE = "Panel_SicBo/InfoContainer/Stage/Shake";
    public static string PATH_STAGE_OPENDICE = "Panel_SicBo/InfoContainer/Stage/OpenDice";
    public static string PATH_STAGE_ALPHA = "Panel_SicBo/InfoContainer/Stage/Alpha";

    /// <summary>
    /// Parent of the clear, repeat and auto bet buttons; the language suffix is appended.
    /// </summary>
    public static string ButtonContainer = "Panel_SicBo/InfoContainer/ButtonContainer";

    /// <summary>
    /// Bet error texts by the server's error code; the sic bo server uses the black jack table's
    /// codes.
    /// </summary>
    public static string[] ErrMsg = Const_BlackJack.ErrMsg;

    /// <summary>
    /// Chip values by the chip code sent with a bet (code 0 is no chip): the table game chip list.
    /// </summary>
    public static int[] Sicbo_ChipKind = { 0, 20, 40, 100, 200, 500, 1000, 2000, 5000, 10000, 50000 };

    /// <summary>
    /// Sprite of a winning bet area [0] and of an area at rest [1].
    /// </summary>
    public static string[] Prize_Light_Box = { "light_box_on", "light_box_off" };

    /// <summary>
    /// PlayerInfo panel of each seat slot (slot 4 is the local player).
    /// </summary>
    public static int[] PlayerInfo_Index = { 0, 1, 2, 3, 4, 5, 6, 7 };

    /// <summary>
    /// Ease of the flying chips.
    /// </summary>
    public static Keyframe[] KeyFrame = { new Keyframe(0f, 0f), new Keyframe(1f, 1f) };

    public static Vector3 Dice_2D_DefaultLocation = new Vector3(0f, 0f, 0f);
    public static Vector3 Dice_2D_ScaleSmall = new Vector3(0.3f, 0.3f, 1f);
    public static Vector3 Dice_2D_ScaleDeOne = new Vector3(1f, 1f, 1f);
    public static Vector3 PrizeMoney_Label_Location = new Vector3(0f, 60f, 0f);
}
