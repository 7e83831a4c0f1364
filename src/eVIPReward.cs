/// <summary>
/// VIP levels that unlock a chat privilege; Magic_Flute is level 4, the level below which TUI_ChatWindows forces
/// pop-up messages back on and asks the player to reach VIPNAME[4].
/// </summary>
public enum eVIPReward
{
    Magic_Flute = 4,
}
