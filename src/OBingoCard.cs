/*
 * Drives one 5x5 bingo card view. Awake attaches an OBingoGrid to each of 25 numbered child cells,
 * the Card setter copies numbers and hit states from an rBingoCard data object, and SetHit marks a
 * cell in both the data and the view. After each data change, CheckBingo scans the fixed line
 * patterns and flags the single missing cell of any line that is one hit short, which lights the
 * card's Flash object. Each frame the card stops cell animations while the owning OBingo is moving
 * pages, and switches the flash off, back on or not at all depending on the bingo stage and
 * paging.
 */
using UnityEngine;

public class OBingoCard : MonoBehaviour
{
    int mIndex;
    /// <summary>
    /// Layout position captured in Awake; SetTable and Clear return the card here after an ID 0
    /// card was parked off-screen.
    /// </summary>
    Vector3 mPosition = Vector3.zero;

    rBingoCard mCard;

    public OBingo mUI;
    OBingoGrid[] mGrid;
    GameObject mFlash;

    /// <summary>
    /// Cell index patterns checked by CheckBingo, with cells numbered 0-24 row by row: five rows,
    /// five columns, two diagonals, and the four corners plus the centre. Each pattern has five
    /// cells, which is what lets four hits mean exactly one missing cell.
    /// </summary>
    int[][] mLine = new int[][]
    {
        new int[] { 0, 1, 2, 3, 4 },
        new int[] { 5, 6, 7, 8, 9 },
        new int[] { 10, 11, 12, 13, 14 },
        new int[] { 15, 16, 17, 18, 19 },
        new int[] { 20, 21, 22, 23, 24 },
        new int[] { 0, 5, 10, 15, 20 },
        new int[] { 1, 6, 11, 16, 21 },
        new int[] { 2, 7, 12, 17, 22 },
        new int[] { 3, 8, 13, 18, 23 },
        new int[] { 4, 9, 14, 19, 24 },
        new int[] { 0, 6, 12, 18, 24 },
        new int[] { 20, 16, 12, 8, 4 },
        new int[] { 0, 4, 24, 20, 12 },
    };

    #region member

    public int Index
    {
        get { return mIndex; }
        set { mIndex = value; }
    }

    public rBingoCard Card
    {
        get { return mCard; }
        // Assigning goes through SetTable, which redraws every cell and reruns the line check.
        set { SetTable(value); }
    }

    #endregion

    #region life

    void Awake()
    {
        // Gives mCard a value before any Card assignment, since SetHit and CheckBingo read it.
        mCard = new rBingoCard(true);
        mGrid = new OBingoGrid[25];
        for (int i = 0; i < mGrid.Length; i++)
        {
            // Children are named by 1-based two-digit numbers, so array slot 0 maps to child "01"
            // and slot 24 to "25", while the cell's Index keeps the 1-based number.
            string index = (i + 1).ToString("00");
            mGrid[i] = transform.Find(index).gameObject.AddComponent<OBingoGrid>();
            mGrid[i].Index = i + 1;
            mGrid[i].mUI = this;
        }
        // Flash is optional; every later use checks mFlash for null.
        if (transform.Find("Flash") != null)
        {
            mFlash = transform.Find("Flash").gameObject;
            mFlash.SetActive(false);
        }
        mPosition = transform.localPosition;
    }

    void Update()
    {
        UpdateGridAnim();
        UpdateCardFlash();
    }

    /// <summary>
    /// Each frame while the OBingo page is moving, stops every cell's animation and particle so
    /// nothing plays during the transition.
    /// </summary>
    void UpdateGridAnim()
    {
        if (mUI == null)
        {
            return;
        }
        if (mUI.mIsMovePage == false)
        {
            return;
        }
        for (int i = 0; i < mGrid.Length; i++)
        {
            mGrid[i].StopAnim();
        }
    }

    /// <summary>
    /// Flash rules in priority order: in the Bingo stage it is forced off; while paging it is
    /// hidden; otherwise, if hidden, it is turned back on when any cell is still flagged as one
    /// short of a line, which restores it after a page move.
    /// </summary>
    void UpdateCardFlash()
    {
        if (mUI == null)
        {
            return;
        }
        if (mUI.Stage == Const_Bingo.Stage.Bingo)
        {
            StopFlash();
            return;
        }
        if (mFlash == null)
        {
            return;
        }
        if (mUI.mIsMovePage == true)
        {
            mFlash.SetActive(false);
            return;
        }
        if (mFlash.activeSelf == true)
        {
            return;
        }
        for (int i = 0; i < mGrid.Length; i++)
        {
            if (mGrid[i].WillBingo == true)
            {
                mFlash.SetActive(true);
                return;
            }
        }
    }
    #endregion

    #region public

    public void Free()
    {
        if (mGrid == null)
        {
            return;
        }

        for (var i = 0; i < mGrid.Length; i++)
        {
            mGrid[i].Free();
            mGrid[i] = null;
        }
    }
    #endregion

    #region set

    void SetTable(rBingoCard value)
    {
        mCard = value;
        Clear();

        // ID 0 marks an empty card: after Clear has wiped the cells, the card is moved far above
        // the view at y 2000 instead of being deactivated.
        if (value.ID == 0)
        {
            transform.localPosition = new Vector3(0, 2000.0f, 0);
            return;
        }

        transform.localPosition = mPosition;
        for (int i = 0; i < mGrid.Length; i++)
        {
            mGrid[i].StopAnim();
            mGrid[i].Number = mCard.Grid[i].Number;
            if (mCard.Grid[i].IsHit == true)
            {
                // Hits already in the data are redrawn with false, so restoring a card shows no
                // particle and plays no sound.
                mGrid[i].SetHit(false);
            }
        }
        CheckBingo();
    }

    public void Clear()
    {
        for (int i = 0; i < mGrid.Length; i++)
        {
            mGrid[i].Clear();
        }
        transform.localPosition = mPosition;
        if (mFlash != null)
        {
            mFlash.SetActive(false);
        }
    }

    /// <summary>
    /// Ignores the call when vNumber does not match the card data at that cell. The particle and
    /// sound play only when the page is not moving; the data flag is set either way, then the lines
    /// are rechecked.
    /// </summary>
    public void SetHit(int vIndex, int vNumber)
    {
        if (mCard.Grid[vIndex].Number != vNumber)
        {
            return;
        }
        mGrid[vIndex].SetHit(!mUI.mIsMovePage);
        mCard.Grid[vIndex].IsHit = true;
        CheckBingo();
    }

    /// <summary>
    /// Marks, with particle, only the first view cell showing vNumber; the rBingoCard data is not
    /// changed and no line check runs.
    /// </summary>
    public void CheckNumber(int vNumber)
    {
        for (var i = 0; i < mGrid.Length; i++)
        {
            if (mGrid[i].Number == vNumber)
            {
                mGrid[i].SetHit(true);
                return;
            }
        }
    }

    /// <summary>
    /// Flags the first cell showing vNumber so that a later SetHit on it draws the bingo sprite.
    /// </summary>
    public void SetBingoNumber(int vNumber)
    {
        for (var i = 0; i < mGrid.Length; i++)
        {
            if (mGrid[i].Number == vNumber)
            {
                mGrid[i].IsBingo = true;
                return;
            }
        }
    }

    public void PlayHitSound()
    {
        mUI.PlayHitSound();
    }

    /// <summary>
    /// For each pattern, counts hit cells and remembers the last unhit index. With exactly four
    /// hits that index is the one missing cell, e.g. row 5-9 with 5, 6, 8 and 9 hit leaves
    /// WillBingoId 7, which is flagged and turns the flash on. A full line of five hits flags
    /// nothing, and flags are only set here; a cell's own SetHit clears its flag.
    /// </summary>
    void CheckBingo()
    {
        for (int i = 0; i < mLine.Length; i++)
        {
            int Hit = 0;
            int WillBingoId = 0;
            for (int j = 0; j < mLine[i].Length; j++)
            {
                int index = mLine[i][j];
                if (mCard.Grid[index].IsHit == true)
                {
                    Hit++;
                }
                else
                {
                    WillBingoId = index;
                }
            }
            if (Hit == 4)
            {
                mGrid[WillBingoId].WillBingo = true;

                if (mFlash != null)
                {
                    mFlash.SetActive(true);
                }
            }
        }
    }

    public void StopFlash()
    {
        if (mFlash != null)
        {
            mFlash.SetActive(false);
        }
    }
    #endregion
}
