/// <summary>
/// Constants of the horse race: six horses, 21 bets (each horse to win, then each pair of horses
/// to come first and second), the timings of a race and the commentary tables.
/// </summary>
public static class Const_HorseRace
{
    public const int Max_HorseCount = 6;
    /// <summary>
    /// Bets 0 to 5 are the six horses, 6 to 20 the fifteen pairs in the order (1,2), (1,3) ... (5,6).
    /// </summary>
    public const int Max_BetSelect = 21;
    /// <summary>
    /// Speed steps of a horse's run, one per column of the HorseRacingSpeed table.
    /// </summary>
    public const int Max_SpeedCount = 20;
    /// <summary>
    /// The table's speeds are divided by this to get the run speed.
    /// </summary>
    public const float SpeedRate = 100f;
    /// <summary>
    /// Seconds each speed step lasts.
    /// </summary>
    public const float ChangeTime = 1.0f;
    /// <summary>
    /// Run time after which a horse has finished.
    /// </summary>
    public const float CheckRunEndTime = 20.0f;
    /// <summary>
    /// A race entered with more than this many seconds still to run is joined halfway.
    /// </summary>
    public const float CheckHalfTime = 25.0f;
    public const float SaveRePlayDataTime = 15.0f;
    public const float RePlaySetTime = 3.0f;
    public const float UpdateRankTime = 0.5f;
    public const float SendBetTime = 1.0f;
    public const float UpdatePlayerCoinTime = 2.0f;
    public const int AutoModeCount = 10;

    /// <summary>
    /// Pair bets of each horse as the first of the pair (rows of the bet board) ...
    /// </summary>
    public static int[][] VerticalAllBetIndex = new int[][] {
        new int[] { 6, 7, 8, 9, 10 },
        new int[] { 11, 12, 13, 14 },
        new int[] { 15, 16, 17 },
        new int[] { 18, 19 },
        new int[] { 20 },
        new int[] {  }
    };
    /// <summary>
    /// ... and as the second of the pair (columns).
    /// </summary>
    public static int[][] HorizontalAllBetIndex = new int[][] {
        new int[] {  },
        new int[] { 6 },
        new int[] { 7, 11 },
        new int[] { 8, 12, 15 },
        new int[] { 9, 13, 16, 18 },
        new int[] { 10, 14, 17, 19, 20 }
    };

    public static string CameraAniName = "Camera_Run";
    /// <summary>
    /// Horse animations: 0 run, 1 sprint, 2 to 4 idle.
    /// </summary>
    public static string[] HorseAniName = { "Run", "Sprint", "Idle1", "Idle2", "Idle3" };
    /// <summary>
    /// Textures of the six horses in the result scene.
    /// </summary>
    public static string[] BanlanceHorseMatName = { "Horse_01", "Horse_02", "Horse_03", "Horse_04", "Horse_05", "Horse_06" };

    /// <summary>
    /// Commentary slots, one per eHorseRaceAudioStatus before None.
    /// </summary>
    public const int AudioCount = 12;
    /// <summary>
    /// Parts per commentary status (indexed by eHorseRaceAudioStatus).
    /// </summary>
    public static int[] AudioPartCount = { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 0 };
    /// <summary>
    /// Clip name stem of each eHorseRaceAudioKind; the clip number is appended.
    /// </summary>
    public static string[] AudioNameTitle = { "Sentence1_1_", "Sentence1_2_", "Sentence1_3_", "Sentence3_11_", "Sentence3_13_",
                                              "Sentence4_", "Number1_", "Number2_", "Number4_",
                                              "Des1_", "Des2_", "Des3_", "Des4_", "Des5_" };
    /// <summary>
    /// The 32 commentary sequences (eHorseRaceAudioKind values) that OHorseRaceAudio picks from.
    /// </summary>
    public static int[][] AudioPartKind = new int[][] {
        new int[] { 0, 6 }, 
        new int[] { 1, 6, 11 }, 
        new int[] { 2, 6 }, 
        new int[] { 0, 11 }, 
        new int[] { 5, 6 }, 
        new int[] { 5, 9 }, 
        new int[] { 3, 7 }, 
        new int[] { 5, 10 }, 
        new int[] { 4, 6 }, 
        new int[] { 5, 7 }, 
        new int[] { 5, 12 }, 
        new int[] { 5, 7, 10 }, 
        new int[] { 3, 6 }, 
        new int[] { 5, 9 }, 
        new int[] { 4, 8 }, 
        new int[] { 5, 13 }, 
        new int[] { 5, 8 }, 
        new int[] { 5, 6, 9 }, 
        new int[] { 5, 7 }, 
        new int[] { 3, 11 }, 
        new int[] { 1 }, 
        new int[] { 2 }, 
        new int[] { 1, 6 }, 
        new int[] { 2, 7 }, 
        new int[] { 6, 9 }, 
        new int[] { 7, 10 }, 
        new int[] { 6, 7 }, 
        new int[] { 9, 10 }, 
        new int[] { 5 }, 
        new int[] { 5, 6 }, 
        new int[] { 5, 9 }, 
        new int[] { 5, 7 }
    };
}
