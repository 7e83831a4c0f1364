using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Widgets of the scratch card being played, by card layout: numbers with their red circles and
/// prizes, pairs of numbers, the gem grid with its lines, and the symbol grid.
/// </summary>
public class rScratchList
{
    public class rTypeOne
    {
        public List<UILabel> NumberList = new List<UILabel>();
        public List<GameObject> RedOList = new List<GameObject>();
        public List<UILabel> MoneyList = new List<UILabel>();
    }

    public class rTypeTwo
    {
        public List<UILabel> NumberAList = new List<UILabel>();
        public List<GameObject> NumberARedOList = new List<GameObject>();
        public List<UILabel> NumberBList = new List<UILabel>();
        public List<UILabel> MoneyList = new List<UILabel>();
    }

    public class rTypeThree
    {
        public List<UITexture> GemKind = new List<UITexture>();
        public List<GameObject> Line = new List<GameObject>();
    }

    public class rTypeFour
    {
        public List<UILabel> Money = new List<UILabel>();
        public List<GameObject> RedO = new List<GameObject>();
        public List<UITexture> TexKind = new List<UITexture>();
    }

    public rTypeOne TypeOneList = new rTypeOne();
    public rTypeTwo TypeTwoList = new rTypeTwo();
    public rTypeThree TypeThreeList = new rTypeThree();
    public rTypeFour TypeFourList = new rTypeFour();
}
