/// <summary>
/// Story ids of the hero bonus videos (rHeroVideoData.Story). Story 0 means no video, so the ids
/// start at 1; SuperGood to SuperBad is the range a bonus without an ending picks from.
/// </summary>
public enum BonusStory
{
    BonusBadJ = 1,
    BonusGood,
    BonusBadY,
    BonusBadX,
    SuperGood,
    SuperBad,
}
