/// <summary>
/// Parameter of the settings screen: who opens it (eGameSender) and a number for that opener.
/// </summary>
public struct rUI_GameSetting
{
    public int Kind;
    public int Num;

    public rUI_GameSetting(int vKind, int vNum)
    {
        this.Kind = vKind;
        this.Num = vNum;
    }
}
