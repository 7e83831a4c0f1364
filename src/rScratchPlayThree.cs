/// <summary>
/// The "bigger or smaller" scratch game: its rows.
/// </summary>
public class rScratchPlayThree
{
    public rScratchPlayThreeInfo[] Info;

    public rScratchPlayThree(byte vCount)
    {
        Info = new rScratchPlayThreeInfo[vCount];
    }
}
