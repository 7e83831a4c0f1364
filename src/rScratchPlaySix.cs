using System.Collections.Generic;

/// <summary>
/// The gem bingo scratch game: the gem kind of each of the nine cells.
/// </summary>
public class rScratchPlaySix
{
    public List<byte> Kind = new List<byte>();
}
