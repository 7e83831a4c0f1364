/// <summary>
/// Texts of one sic bo history row, kept off screen: the three dice sprites, the total and the
/// big/small text.
/// </summary>
public class rHistoryLabel
{
    public UILabel[] HistoryLabel;

    public rHistoryLabel()
    {
        HistoryLabel = new UILabel[5];
    }
}
