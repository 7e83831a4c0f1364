/// <summary>
/// Fruit record kinds: from Tool1Billion on (the second group of mFruitRrizeItemName) the record
/// also shows its count.
/// </summary>
public enum LoveFruit
{
    Tool1Billion = 13,
}
