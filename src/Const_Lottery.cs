/// <summary>
/// Kinds of the lottery activities' games. They share the switch of OUIActivityInfo and OUIVPPoint with
/// eLobbyGameKind, so the two are numbered together, from 0 in the order the code first uses them.
/// </summary>
public static class Const_Lottery
{
    public const int GKC_BALL = 9;
    public const int GKC_ROULETTE = 10;
    public const int GKC_CLASSIC = 11;
    public const int GKC_LINE_100 = 12;
    public const int GKC_WEEK = 13;
    public const int GKC_FISH = 14;
    public const int GKC_PACMAN = 15;
    public const int GKC_CARBAO = 16;
    public const int GKC_RTK = 17;
    public const int GKC_TSOZ = 18;
    public const int GKC_WOLF = 19;
    public const int GKC_CARREER = 20;
    public const int GKC_NEW_2017 = 25;
    public const int GKC_MONSTER = 26;
}
