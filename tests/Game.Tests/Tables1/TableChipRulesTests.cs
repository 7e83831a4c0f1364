using Xunit;

// The chip rule the table games' bets rest on: a table's min and max chip cut the shared chip list
// (Const_BetChip, set by Rcv_IntoTableInfo), and the coin selector shows only the chips left.
// The list is static and the table tests set it too, so these run in the player collection.
[Collection("Player")]
public class TableChipRulesTests
{
    [Fact]
    public void ATablesLimitsKeepOnlyTheChipsBetweenItsMinAndMaxInPlace()
    {
        Const_BetChip.SetBoardGameChip(100, 1000);
        Assert.Equal(new[] { 0, 0, 100, 200, 500, 1000, 0, 0, 0, 0 }, Const_BetChip.GetChipList(10));
        Assert.Same(Const_BetChip.GetChipList(10), Const_BetChip.GetChipList(23));  // BlackJack, NiuNiu, PushDots, HorseRace, Baccarat share it

        // A later table starts again from the full list, not from the previous table's cut.
        Const_BetChip.SetBoardGameChip(5000, 50000);
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 0, 5000, 10000, 50000 }, Const_BetChip.GetChipList(13));

        // Limits between two chips keep the chips strictly inside; limits past both ends keep them all.
        Const_BetChip.SetBoardGameChip(150, 150);
        Assert.Equal(new int[10], Const_BetChip.GetChipList(17));
        Const_BetChip.SetBoardGameChip(0, int.MaxValue);
        Assert.Equal(new[] { 20, 40, 100, 200, 500, 1000, 2000, 5000, 10000, 50000 }, Const_BetChip.GetChipList(20));

        Assert.Null(Const_BetChip.GetChipList(112));  // not a table game
    }
}
