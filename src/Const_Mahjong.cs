// 麻雀の内部で使われる定数の記述

using UnityEngine;


/// <summary>
/// Every member is a static field, not a const or readonly, so code anywhere can reassign these
/// values or edit the arrays in place, and every reader sees the change. Tile IDs index
/// MahjongDebugList and MahJongNameList alike: 1–9, 11–19 and 21–29 hold the three numbered suits,
/// 31–37 the winds and dragons, and 41–48 the eight flowers. Slots 0, 10, 20, 30, 38–40 and 49 are
/// blank, so each suit starts one past a multiple of ten.
/// </summary>
public static class Const_Mahjong
{
    /// <summary>
    /// Equals the length of MahjongPos, which has 17 entries at indices 0–16. Those x positions
    /// step by 53 from -490 to 305, and the last one jumps 85 to 390, leaving a wider gap before
    /// the final slot.
    /// </summary>
    public static int MaxCard = 17;     //パイの最大数
    /// <summary>
    /// Equals the number of flower IDs, 41 to 48, in the two tile-name lists.
    /// </summary>
    public static int MaxFlower = 8;    //花の最大数
    public static int MaxThrowCard = 21;//捨て牌の最大数
    public static int SubItemCount = 20;//小さいアイテムの最大数（おもに掲示板）

    /// <summary>
    /// The per-seat arrays TimerPos, ArrowPos, EffectPos, ThrowCenterPos, HuPos, PositionName and
    /// PositionPath hold four entries each. Raising this count means adding an entry to each of
    /// them before any seat index past 3 is used.
    /// </summary>
    public static int PlayerCount = 4;  //プレイヤー数、数を変っても大丈夫なように

    //上プレイヤーパイの背の画像のアクセス名
    public static string PlayerMahjongBack = "MahjongUpBack";
    //下ディーラーパイの背の画像のアクセス名
    public static string BarMahjongBack = "MahjongDownBack";

    /// <summary>
    /// 49 is the last index of the two 50-entry tile-name lists and lies past the highest tile ID,
    /// 48, so it cannot be mistaken for a real tile. AudioName has no blank slots, so tile IDs do
    /// not index it directly: ID 11 is Cylinder1 in MahJongNameList, but Cylinder1 sits at index 9
    /// in AudioName. Its tile names end at index 33, and six action sounds follow.
    /// </summary>
    public static byte NoneNumber = 49;        // パイの中に捨て牌などに出た事の無い表示の為
    /// <summary>
    /// Equals MaxCard, which is one past the last valid MahjongPos index, 16, so it points at no
    /// tile slot.
    /// </summary>
    public static byte NoneIndex = 17;

    public static float Timer = 5.9f;   // 麻雀でのタイマーの時間
    public static UnityEngine.Vector3 MahjongScaleSize = new UnityEngine.Vector3(3.0f, 3.0f, 0.0f);

    /// <summary>
    /// Together with EffectCount, 24 frames over 2.0 seconds gives 12 frames per second, if the
    /// frames are spread evenly over this time.
    /// </summary>
    public static float EffectTimer = 2.0f; // エフェクトの時間
    public static int EffectCount = 24;		// エフェクトのフレーム数
    public static float FaceTime = 3.0f;
    /// <summary>
    /// Uses the same z of -100 as every EffectPos entry. HuPos repeats EffectPos for seats 1–3, but
    /// its seat 0 entry is (0, -100, 0) rather than (0, -140, -100).
    /// </summary>
    public static UnityEngine.Vector3 EffectCenterPos = new UnityEngine.Vector3(-90.0f, 0.0f, -100.0f);
    //麻雀で使われる表情の数
    public static int FaceIconCount = 8;

    //麻雀の各種パイの勝ち負けの時の色
    public static UnityEngine.Color WinColor = new UnityEngine.Color(1.0f, 0.9411765f, 0.1254902f);
    /// <summary>
    /// All three components are 1, so this colour is plain white.
    /// </summary>
    public static UnityEngine.Color LoseColor = new UnityEngine.Color(1.0f, 1.0f, 1.0f);
    public static UnityEngine.Color TieColor = new UnityEngine.Color(0.0f, 0.91764706f, 1.0f);
    public static UnityEngine.Color SubWinColor = new UnityEngine.Color(0.20392157f, 0.77254903f, 0.12156863f);
    public static UnityEngine.Color SubLoseColor = new UnityEngine.Color(0.91764706f, 0.02745098f, 0.03529412f);

    //コネクトぎりぎりの状態の新しいPingの数値
    public static long CheckLagPing = 800;

    //打牌エラーの判定
    public static string[] MahjongIntoError =
        {   "",
		"60077",
		"60097",
		"60093",
		"60001",
		"60095",
		"60118",
		"60086",
		"60002",
		"60128",
		"60142"
	};

    //イベント選択時のエラーの判定
    public static string[] MahjongSelectError =
        {   "",
		"60085",
		"60098",
		"60069",
		"60152",
		"60153"
	};

    //ＧＭモード時に使い、パイのＩＤから日本語での名前に変換する
    public static string[] MahjongDebugList =
        {  "", "一萬", "二萬", "三萬", "四萬", "五萬", "六萬", "七萬", "八萬", "九萬", "",
            "一筒", "二筒", "三筒", "四筒", "五筒", "六筒", "七筒", "八筒", "九筒", "",
            "一條", "二條", "三條", "四條", "五條", "六條", "七條", "八條", "九條", "", 
            "東", "南", "西", "北", "中", "發", "白", "", "", "",   "梅", "蘭", "菊",
            "竹", "春", "夏", "秋", "冬", ""};

    //拡張ファイルの名前
    public static string[] MahJongNameList =
        {  "", "Million1", "Million2", "Million3", "Million4", "Million5", "Million6",
            "Million7", "Million8", "Million9", "", "Cylinder1", "Cylinder2", "Cylinder3", "Cylinder4",
            "Cylinder5", "Cylinder6", "Cylinder7", "Cylinder8", "Cylinder9", "", "Strip1",
            "Strip2", "Strip3", "Strip4", "Strip5", "Strip6", "Strip7", "Strip8",
            "Strip9", "", "East", "South", "West", "North", "Center", "Hair",
            "White", "", "", "", "Plum", "Crchid", "Chrysanthemum", "Bamboo",
            "Spring", "Summer", "Autumn", "Winter", "" };

    // 音声名
	public static string[] AudioName =
        {  "Million1", "Million2", "Million3", "Million4", "Million5", "Million6",
        "Million7", "Million8", "Million9", 
        "Cylinder1", "Cylinder2", "Cylinder3", "Cylinder4",
        "Cylinder5", "Cylinder6", "Cylinder7", "Cylinder8", "Cylinder9",
        "Strip1", "Strip2", "Strip3", "Strip4", "Strip5", "Strip6", "Strip7", "Strip8","Strip9", 
        "East", "South", "West", "North", "Center", "Hair","White",
		"Eat", "Bump", "Bar", "Listen", "Hu", "SelfHu"};

    //パイの座標
    public static UnityEngine.Vector3[] MahjongPos = {   new UnityEngine.Vector3(-490.0f, 4.0f, 0.0f),
											new UnityEngine.Vector3(-437.0f, 4.0f, 0.0f),
											new UnityEngine.Vector3(-384.0f, 4.0f, 0.0f),
											new UnityEngine.Vector3(-331.0f, 4.0f, 0.0f),
											new UnityEngine.Vector3(-278.0f, 4.0f, 0.0f),
											new UnityEngine.Vector3(-225.0f, 4.0f, 0.0f),
											new UnityEngine.Vector3(-172.0f, 4.0f, 0.0f),
											new UnityEngine.Vector3(-119.0f, 4.0f, 0.0f),
											new UnityEngine.Vector3(-66.0f, 4.0f, 0.0f),
											new UnityEngine.Vector3(-13.0f, 4.0f, 0.0f),
											new UnityEngine.Vector3(40.0f, 4.0f, 0.0f),
											new UnityEngine.Vector3(93.0f, 4.0f, 0.0f),
											new UnityEngine.Vector3(146.0f, 4.0f, 0.0f),
											new UnityEngine.Vector3(199.0f, 4.0f, 0.0f),
											new UnityEngine.Vector3(252.0f, 4.0f, 0.0f),
											new UnityEngine.Vector3(305.0f, 4.0f, 0.0f),
											new UnityEngine.Vector3(390.0f, 4.0f, 0.0f)};
    //タイマーの座標
    public static UnityEngine.Vector3[] TimerPos = {  new UnityEngine.Vector3(150.0f, -145.0f, 0.0f),
                                            new UnityEngine.Vector3(260.0f, 15.0f, 0.0f),
                                            new UnityEngine.Vector3(-30.0f, 150.0f, 0.0f),
                                            new UnityEngine.Vector3(-300.0f, 15.0f, 0.0f)};
    //矢印の座標
    public static UnityEngine.Vector3[] ArrowPos = {  new UnityEngine.Vector3(10.0f, -60.0f, 0.0f),
                                            new UnityEngine.Vector3(75.0f, 0.0f, 0.0f),
                                            new UnityEngine.Vector3(10.0f, 65.0f, 0.0f),
                                            new UnityEngine.Vector3(-55.0f, 0.0f, 0.0f)};

    //エフェクトの座標
    public static UnityEngine.Vector3[] EffectPos = {  new UnityEngine.Vector3(0.0f, -140.0f, -100.0f),
                                            new UnityEngine.Vector3(315.0f, 81.0f, -100.0f),
                                            new UnityEngine.Vector3(-85.0f, 202.0f, -100.0f),
                                            new UnityEngine.Vector3(-335.0f, 80.0f, -100.0f)};

    //食べる自分のパイ選択の座標
    public static Vector3[] EatSelectPos ={ new Vector3(160.0f, 0.0f, 0.0f),
                                            new Vector3(0.0f, 0.0f, 0.0f),
                                            new Vector3(-160.0f, 0.0f, 0.0f)};
    //カンの時に使われる自分のパイ選択の座標
    public static Vector3[] BarSelectPos ={ new Vector3(320.0f, 0.0f, 0.0f),
                                            new Vector3(160.0f, 0.0f, 0.0f),
                                            new Vector3(0.0f, 0.0f, 0.0f),
                                            new Vector3(-160.0f, 0.0f, 0.0f)};

    //鳴きの時の捨て牌の位置
    public static Vector3[] ThrowCenterPos ={   new Vector3(60.0f, -90.0f, 0.0f),
                                                new Vector3(30.0f, 70.0f, 0.0f),
                                                new Vector3(-50.0f, -65.0f, 0.0f),
                                                new Vector3(108.0f, -80.0f, 0.0f)};

    // パス名
    public static string[] Aud_BackName = {"Normal","Ready","Dice","MoveSeat","East","South","West","North","BonusCount","Tie","ChangeFlower",
        "BonusCard","SortCard","SendCard","DropCard","Handbell","Countdown","Push","Score","Final"};

    /// <summary>
    /// The order here is East, South, North, West, not the East, South, West, North order of the
    /// wind names in MahJongNameList and Aud_BackName. PositionPath pairs with this array index by
    /// index, so the two must be reordered together.
    /// </summary>
    public static string[] PositionName = {"East","South","North","West"};
    public static string[] PositionPath = {"Aud_East","Aud_South","Aud_North","Aud_West"};
    public static string Mahjong_Effect = "Panel_Mahjong/Effect";

    //最後の時の画像の座標
    public static UnityEngine.Vector3[] HuPos = {  new Vector3(0.0f, -100.0f, 0.0f),
											new UnityEngine.Vector3(315.0f, 81.0f, -100.0f),
                                            new UnityEngine.Vector3(-85.0f, 202.0f, -100.0f),
                                            new UnityEngine.Vector3(-335.0f, 80.0f, -100.0f)};


}
