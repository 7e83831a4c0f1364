using UnityEngine;

/// <summary>
/// Constants of the red dog table: the round stages, card textures and the positions of cards,
/// chips, dogs and the bonus reels.
/// </summary>
public static class Const_RedDog
{
    /// <summary>
    /// Stages of a round in the order they run.
    /// </summary>
    public enum RedDogStage
    {
        None = 0,
        ReadyGame,
        BeginWager,
        DealAll,
        DoubleRate,
        MeCard,
        Open,
        EndGame
    }

    /// <summary>
    /// Card texture names: the back, then spades, hearts, clubs and diamonds from 1 to 13.
    /// </summary>
    public static string[] POKER_Texture = { "card_face", "S_01", "S_02", "S_03", "S_04", "S_05", "S_06", "S_07", "S_08", "S_09", "S_10", "S_11", "S_12", "S_13", "H_01", "H_02", "H_03", "H_04", "H_05", "H_06", "H_07", "H_08", "H_09", "H_10", "H_11", "H_12", "H_13", "F_01", "F_02", "F_03", "F_04", "F_05", "F_06", "F_07", "F_08", "F_09", "F_10", "F_11", "F_12", "F_13", "D_01", "D_02", "D_03", "D_04", "D_05", "D_06", "D_07", "D_08", "D_09", "D_10", "D_11", "D_12", "D_13" };

    /// <summary>
    /// Card positions: 0 the deck, 1 and 2 the two open cards, 3 the middle card, 4 collected.
    /// </summary>
    public static Vector3[] DealCardPos = {
        new Vector3(0f, 200f, 0f),
        new Vector3(-150f, 40f, 0f),
        new Vector3(150f, 40f, 0f),
        new Vector3(0f, 40f, 0f),
        new Vector3(0f, 300f, 0f)
    };

    /// <summary>
    /// Chip stack positions: 0 the table, 1 the banker, 2 to 4 the other players' sides.
    /// </summary>
    public static Vector3[] BetCoinPos = {
        new Vector3(0f, -120f, 0f),
        new Vector3(0f, 200f, 0f),
        new Vector3(-400f, -120f, 0f),
        new Vector3(400f, -120f, 0f),
        new Vector3(0f, -300f, 0f)
    };

    /// <summary>
    /// The eight places the dog runs through.
    /// </summary>
    public static Vector3[] DogPos = {
        new Vector3(-350f, -200f, 0f),
        new Vector3(-250f, -200f, 0f),
        new Vector3(-150f, -200f, 0f),
        new Vector3(-50f, -200f, 0f),
        new Vector3(50f, -200f, 0f),
        new Vector3(150f, -200f, 0f),
        new Vector3(250f, -200f, 0f),
        new Vector3(350f, -200f, 0f)
    };

    public static Vector3 Tie_IPos = new Vector3(0f, 0f, 0f);
    public static Vector3 Tie_EPos = new Vector3(60f, 0f, 0f);

    /// <summary>
    /// Bonus reel digits 0 to 9, 50 apart from the top down; a digit below -125 wraps to the top.
    /// </summary>
    public static Vector3[] SlotRedInitPos = {
        new Vector3(-40f, 325f, 0f),
        new Vector3(-40f, 275f, 0f),
        new Vector3(-40f, 225f, 0f),
        new Vector3(-40f, 175f, 0f),
        new Vector3(-40f, 125f, 0f),
        new Vector3(-40f, 75f, 0f),
        new Vector3(-40f, 25f, 0f),
        new Vector3(-40f, -25f, 0f),
        new Vector3(-40f, -75f, 0f),
        new Vector3(-40f, -125f, 0f)
    };
    public static Vector3[] SlotBlueInitPos = {
        new Vector3(40f, 325f, 0f),
        new Vector3(40f, 275f, 0f),
        new Vector3(40f, 225f, 0f),
        new Vector3(40f, 175f, 0f),
        new Vector3(40f, 125f, 0f),
        new Vector3(40f, 75f, 0f),
        new Vector3(40f, 25f, 0f),
        new Vector3(40f, -25f, 0f),
        new Vector3(40f, -75f, 0f),
        new Vector3(40f, -125f, 0f)
    };
    public static Vector3[] SlotRedNumberPos = SlotRedInitPos;
    public static Vector3[] SlotBlueNumberPos = SlotBlueInitPos;
}
