/// <summary>
/// Parameter of the item-list screens: the title and the items to show.
/// </summary>
public struct rUI_ItemList
{
    public string Title;
    public TManItem[] ItemData;

    public rUI_ItemList(string vTitle, TManItem[] vItemData)
    {
        this.Title = vTitle;
        this.ItemData = vItemData;
    }
}
