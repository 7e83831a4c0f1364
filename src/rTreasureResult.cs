/// <summary>
/// Result record the treasure slot keeps per spin; it carries no fields the game reads.
/// </summary>
public class rTreasureResult
{
}
