/// <summary>
/// Who opens the game settings (rUI_GameSetting's sender); nothing fixes the value, numbered from 0.
/// </summary>
public enum eGameSender
{
    None = 0,
}
