/// <summary>
/// A lobby game tile that the downloads report to: the download progress of a game is drawn only
/// by the tile that shows that game, since tiles are reused while the list scrolls.
/// </summary>
public class OUIGameInfoDG : OUIGameInfo
{
    public void Update_Icon(float vTotal, float vNow, eResData vResKind)
    {
        if (ResKind != vResKind)
            return;
        Update_Icon(vTotal, vNow);
    }
}
