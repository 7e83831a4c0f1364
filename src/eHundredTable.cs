/// <summary>
/// Four sequential values: None is zero, and three table kinds follow as one to three.
/// </summary>
public enum eHundredTable
{
    None,
    CowCowTable,
    DragonTiger,
    BaccaratTable
}
