/*
 * Draws baccarat-style trend roads for two result formats, the Const_Baccarat and Const_DTFight
 * prize kinds. The roads are a road-map grid of every raw result; a big road that stacks same-side
 * wins into columns and folds ties into a draw count; and three derived roads (big eye, small,
 * cockroach) that score each big-road entry red or blue by comparing column lengths.
 * SetAllRoadData rebuilds everything from a full history, while UpdateResult appends one new
 * result. Both feed SetResultPosition, which lays entries on a six-row grid and turns right when a
 * column is blocked, and SetResultPicture, which clones sprites under each zone and scrolls
 * columns off once a road grows past its ShowRange width. GuessRoad runs the same logic with one
 * hypothetical result to fill the ask sprites, and the counter labels tally wins, ties, pairs and
 * rounds. NowGameType must be set, and Awake must have found the child objects, before any data
 * arrives.
 */
using System.Collections.Generic;
using UnityEngine;
using HBPrizeKind = Const_Baccarat.eHBPrizeKind;
using DTFPrizeKind = Const_DTFight.eDTFPrizeKind;

/// <summary>
/// Lives on the root of the road panel; Awake resolves every zone, template and label by child
/// path, so the prefab hierarchy must match those paths.
/// </summary>
public class OUIReaultData_All : MonoBehaviour {

    /// <summary>
    /// Widest visible column per road, indexed by road kind: 0 is the big road and 1 to 3 are the
    /// derived roads. SetResultPicture scrolls a road once its rightmost column exceeds this value.
    /// </summary>
    private int[] mShowRange;
    /// <summary>
    /// Rows per column in every road. Index values count cells column by column, so column c, row r
    /// has Index c*6+r+1; e.g. column 1, row 1 is Index 8.
    /// </summary>
    private readonly int mDivRange = 6;
    /// <summary>
    /// Local-position spacing for the three derived roads; Y is negative so higher row numbers move
    /// down.
    /// </summary>
    private float mDownMoveX = 15;
    private float mDownMoveY = -15;
    /// <summary>
    /// Spacing for big-road cells, 25 units per column and per row.
    /// </summary>
    private float mMoveX = 25;
    private float mMoveY = -25;

    /// <summary>
    /// Per derived road kind 1 to 3: [1] is the first group SetDownThreeRoad scores; [2] is how far
    /// back CheckDownThreeRoad reaches when an entry starts a column, comparing group-1 with
    /// group-[2]; [3] is how many groups back it looks for the other rows.
    /// </summary>
    private int[][] mDownThreeRoadList = new int[][]
    { 
        new int[] { 0, 0, 0, 0 },  //用來填補用，把 List 轉為 Array 時未被更新的值填上 0
        new int[] { 0, 2, 2, 1 }, //No2 大眼仔路最小要從第二圈開始紀錄，往左參照一個位置紀錄
        new int[] { 0, 3, 3, 2 }, //No3  小路最小要從第二圈開始紀錄，往左兩個位置紀錄
        new int[] { 0, 4, 4, 3 }, //No4 蟑螂路最小要從第二圈開始紀錄，往左三個位置
    };

    public List<byte> mTempData = new List<byte>();
    /// <summary>
    /// Big-road entries, one per non-tie result, each holding its grid cell, its Group (the streak
    /// number, from 1) and the count of ties folded into it as Draw.
    /// </summary>
    public List<GameResult> mResult = new List<GameResult>();
    /// <summary>
    /// Index values of mResult in the same order. SetResultPosition searches it to see whether the
    /// cell below the last entry is already taken.
    /// </summary>
    public List<int> mContainer = new List<int>();
    /// <summary>
    /// Each derived road keeps the same pair: a list whose entries hold 0 or 1 as scored by
    /// CheckDownThreeRoad, and a container of their Index values for that road's own positioning.
    /// </summary>
    public List<GameResult> mBigEyeResult = new List<GameResult>();
    public List<int> mBigEyeContainer = new List<int>();
    public List<GameResult> mSmallEyeResult = new List<GameResult>();
    public List<int> mSmallEyeContainer = new List<int>();
    public List<GameResult> mCockRoachResult = new List<GameResult>();
    public List<int> mCockRoachContainer = new List<int>();

    /// <summary>
    /// [kind][1] is the big-road Index a hypothetical entry must reach before GuessRoad predicts
    /// that road; 8, 14 and 20 are row 1 of columns 1, 2 and 3.
    /// </summary>
    private int[][] mDownThreeRoadSprite = new int[][]
    { 
        new int[] { 0, 0 },  //用來填補用，把 List 轉為 Array 時未被更新的值填上 0
        new int[] { 0, 8 }, //No2 大眼仔路上標示位置
        new int[] { 0, 14 }, //No3  小路上標位置
        new int[] { 0, 20 }, //No4 蟑螂路標位置
    };

    /// <summary>
    /// Each road pairs a zone, the parent of its drawn cells, with a template object that is cloned
    /// once per cell; both are found in Awake.
    /// </summary>
    private GameObject mCopyObj;
    private GameObject mZoneObj;
    /// <summary>
    /// True while the big road's current streak has turned right. SetResultPosition reads and
    /// writes it, so later entries of the same streak keep going right even if the cell below is
    /// free; the three flags below do the same for the derived roads.
    /// </summary>
    private bool mCrossPrint = false;

    private GameObject mBigEyeZoneObj;
    private GameObject mBigEyeCopyObj;
    private bool mBigCross = false;

    private GameObject mSmallEyeZoneObj;
    private GameObject mSmallEyeCopyObj;
    private bool mSamllCross = false;
    private GameObject mCockRoachZoneObj;
    private GameObject mCockRoachCopyObj;
    private bool mCockRoachCross = false;
    private GameObject mRoadMapZoneObj;
    private GameObject mRoadMapCopyObj;

    /// <summary>
    /// Setting copies the values through SetRange, but SetAllRoadData overwrites the first four
    /// with 39, 20, 20, 20 each time it runs.
    /// </summary>
    public int[] ShowRange
    {
        get
        {
            return mShowRange;
        }
        set
        {
            SetRange(value);
        }
    }
    /// <summary>
    /// Prediction per derived road (index 0 big eye, 1 small, 2 cockroach): 0 or 1 as scored for a
    /// hypothetical result, or byte.MaxValue when that road has no prediction yet.
    /// </summary>
    public int[] mGuessBanker;
    /// <summary>
    /// Entries per big-road group, indexed by Group; slot 0 stays 0 because groups start at 1.
    /// SetGroupData rebuilds it after each new big-road entry.
    /// </summary>
    public int[] mGroupCount;
    /// <summary>
    /// Total rounds counted, ties included; slot 5 of mCountNum.
    /// </summary>
    public byte GameCount { get { return mCountNum[5]; } }
    /// <summary>
    /// Builds every road from a full history of prize bytes. Entries are appended to the existing
    /// lists, not replacing them, so ResetAll is what empties them before a rebuild. mAllResultData
    /// keeps the first list it is given as the same object, so later UpdateResult calls add to that
    /// list.
    /// </summary>
    public void SetAllRoadData(List<byte> iPrizeKind)
    {
        if (mShowRange == null)
        {
            mShowRange = new int[4];
        }
        if (mAllResultData == null)
        {
            mAllResultData = iPrizeKind;
        }
        // These four widths are written on every call, replacing any earlier ShowRange values.
        mShowRange[0] = 39;
        mShowRange[1] = 20;
        mShowRange[2] = 20;
        mShowRange[3] = 20;
        GameResult tGameResult = new GameResult();
        int tDrawCount = 0;
        // Each pass consumes one big-road entry plus the ties that follow it, advancing i past
        // them.
        for (int i = 0; i < iPrizeKind.Count; i++)
        {
            tGameResult = new GameResult();
            if (!CheckIsDraw(iPrizeKind[i]))
            {
                // Ties right after this result are folded into its Draw. E.g. Banker, Tie, Tie,
                // Player gives one entry with Draw 2; i jumps to the second tie, so the loop
                // resumes at Player.
                if (CheckDrawCount(iPrizeKind, iPrizeKind[i], i, out tDrawCount))
                {
                    tGameResult.Result = iPrizeKind[i];
                    i += tDrawCount;
                    tGameResult.Draw = tDrawCount;
                }
                else
                {
                    tGameResult.Result = iPrizeKind[i];
                    tGameResult.Draw = 0;
                }
                // The position is computed against the entries added so far; its Index goes into
                // mContainer so later entries see this cell as taken.
                tGameResult = SetResultPosition(tGameResult, mResult, mContainer, mMoveX, mMoveY, 0);
                mContainer.Add(tGameResult.Index);
                mResult.Add(tGameResult);
            }
            else
            {
                // Only leading ties reach here, since later ties are consumed above.
                // CheckFirstDrawData merges them with the first non-tie result and its trailing
                // ties into one entry, and i skips all of them.
                tGameResult = CheckFirstDrawData(iPrizeKind);
                i += tGameResult.Draw;
                tGameResult = SetResultPosition(tGameResult, mResult, mContainer, mMoveX, mMoveY, 0);
                mContainer.Add(tGameResult.Index);
                mResult.Add(tGameResult);
            }
        }
        // SetGroupData reads the last mResult entry, so an empty history must stop here before
        // anything is drawn.
        if (iPrizeKind.Count == 0)
        {
            return;
        }
        // Order matters: group counts must exist before the derived roads are scored, and the big
        // road must be complete before GuessRoad copies it.
        SetGroupData();
        SetResultPicture(0);
        // Kinds 1 to 3 are the big eye, small and cockroach roads.
        for (int i = 1; i < 4; i++)
        {
            SetDownThreeRoad(i);
        }

        SetRoadMapData(iPrizeKind, mNowGameType);

        GuessRoad();

        SetCountNum(iPrizeKind);
    }
    /// <summary>
    /// Redraws the road-map grid with one cell per raw result, ties included, six per column at 33
    /// units. Past TotalRoadMapNum results the grid shifts left by whole columns: tAddCount is the
    /// overflow divided by 6, rounded up, and cells whose shifted column is negative get no
    /// position. E.g. 115 results: overflow 7, shift 2, so results 0 to 11 are not placed and
    /// result 12 lands in column 0.
    /// </summary>
    private void SetRoadMapData(List<byte> iPrizeKind, int iGameType)
    {
        int tOverCount = 0;
        int tAddCount = 0;
        if (iPrizeKind.Count >= TotalRoadMapNum)
        {
            tOverCount = iPrizeKind.Count - TotalRoadMapNum;
        }
        // Existing cells are destroyed first, so this can be called again for a full redraw.
        foreach (Transform tChild in mRoadMapZoneObj.transform)
        {
            Destroy(tChild.gameObject);
        }
        for (int i = 0; i < iPrizeKind.Count; i++)
        {
            GameObject tResultObj = Instantiate(mRoadMapCopyObj);
            string tWindow_info_Draw = "Window_info_Draw";
            string tWindow_info_player = "Window_info_player";
            string tWindow_info_banker = "Window_info_banker";
            // Type 23 reads the byte as a Const_Baccarat prize kind. Pair variants turn on the DB1
            // child for banker pairs and DB2 for player pairs; the template has both turned off in
            // Awake.
            if (iGameType == 23)
            {
                switch ((HBPrizeKind)iPrizeKind[i])
                {
                    case HBPrizeKind.HBPrizeKind_Tie:
                        {
                            tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_Draw;
                            break;
                        }
                    case HBPrizeKind.HBPrizeKind_BankerWin:
                        {
                            tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_banker;
                            break;
                        }
                    case HBPrizeKind.HBPrizeKind_PlayerWin:
                        {
                            tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_player;
                            break;
                        }
                    case HBPrizeKind.HBPrizeKind_Tie_PlayerPair:
                        {
                            tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_Draw;
                            tResultObj.transform.Find("DB2").gameObject.SetActive(true);
                            break;
                        }
                    case HBPrizeKind.HBPrizeKind_Tie_BankerPair:
                        {
                            tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_Draw;
                            tResultObj.transform.Find("DB1").gameObject.SetActive(true);
                            break;
                        }
                    case HBPrizeKind.HBPrizeKind_Tie_BothPair:
                        {
                            tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_Draw;
                            tResultObj.transform.Find("DB1").gameObject.SetActive(true);
                            tResultObj.transform.Find("DB2").gameObject.SetActive(true);
                            break;
                        }
                    case HBPrizeKind.HBPrizeKind_BankerW_PlayerPair:
                        {
                            tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_banker;
                            tResultObj.transform.Find("DB2").gameObject.SetActive(true);
                            break;
                        }
                    case HBPrizeKind.HBPrizeKind_BankerW_BankerPair:
                        {
                            tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_banker;
                            tResultObj.transform.Find("DB1").gameObject.SetActive(true);
                            break;
                        }
                    case HBPrizeKind.HBPrizeKind_BankerW_BothPair:
                        {
                            tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_banker;
                            tResultObj.transform.Find("DB1").gameObject.SetActive(true);
                            tResultObj.transform.Find("DB2").gameObject.SetActive(true);
                            break;
                        }
                    case HBPrizeKind.HBPrizeKind_PlayerW_PlayerPair:
                        {
                            tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_player;
                            tResultObj.transform.Find("DB2").gameObject.SetActive(true);
                            break;
                        }
                    case HBPrizeKind.HBPrizeKind_PlayerW_BankerPair:
                        {
                            tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_player;
                            tResultObj.transform.Find("DB1").gameObject.SetActive(true);
                            break;
                        }
                    case HBPrizeKind.HBPrizeKind_PlayerW_BothPair:
                        {
                            tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_player;
                            tResultObj.transform.Find("DB1").gameObject.SetActive(true);
                            tResultObj.transform.Find("DB2").gameObject.SetActive(true);
                            break;
                        }
                }
            }
            else if (iGameType == 24)
            {
                tWindow_info_player = "Dragon_info_tiger";
                tWindow_info_banker = "Dragon_info_dragon";
                switch ((DTFPrizeKind)iPrizeKind[i])
                {
                    case DTFPrizeKind.DTFPrizeKind_Tie:
                        {
                            tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_Draw;
                            break;
                        }
                    case DTFPrizeKind.DTFPrizeKind_DragonWin:
                        {
                            tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_banker;
                            break;
                        }
                    case DTFPrizeKind.DTFPrizeKind_TigerWin:
                        {
                            tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_player;
                            break;
                        }
                }
            }
            // Setting the parent keeps the world transform, so localScale is reset to the
            // template's afterwards.
            tResultObj.transform.parent = mRoadMapZoneObj.transform;
            // Cells are named by their position in the history.
            tResultObj.name = i.ToString();
            tResultObj.transform.localScale = mRoadMapCopyObj.transform.localScale;
            int tX = i / 6;
            int tY = i % 6;
            if (tOverCount > 0)
            {
                if (tOverCount % 6 == 0)
                {
                    tAddCount = tOverCount / 6;
                }
                else if (tOverCount % 6 > 0)
                {
                    tAddCount = (tOverCount / 6) + 1;
                }
            }
            if ((tX - tAddCount) >= 0)
            {
                tX = tX - tAddCount;
                tResultObj.transform.localPosition = new Vector3(tX * 33, tY * -33);
            }
        }
    }
    /// <summary>
    /// Adds the road-map cell for the newest result, which the caller must already have appended to
    /// mAllResultData. When the history is at least TotalRoadMapNum long and the new result starts
    /// a column (Count % 6 == 1, e.g. 109), the visible window has to shift, so everything is
    /// redrawn instead.
    /// </summary>
    private void UpdataRoadMap(byte iPrizeKind)
    {
        if (mAllResultData.Count >= TotalRoadMapNum && mAllResultData.Count % 6 == 1)
        {
            SetRoadMapData(mAllResultData, mNowGameType);
            return;
        }
        int tOverCount = 0;
        int tAddCount = 0;
        if (mAllResultData.Count >= TotalRoadMapNum)
        {
            tOverCount = mAllResultData.Count - TotalRoadMapNum;
        }
        GameObject tResultObj = Instantiate(mRoadMapCopyObj);
        string tWindow_info_Draw = "Window_info_Draw";
        string tWindow_info_player = "Window_info_player";
        string tWindow_info_banker = "Window_info_banker";
        if (mNowGameType == 23)
        {
            switch ((HBPrizeKind)iPrizeKind)
            {
                case HBPrizeKind.HBPrizeKind_Tie:
                    {
                        tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_Draw;
                        break;
                    }
                case HBPrizeKind.HBPrizeKind_BankerWin:
                    {
                        tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_banker;
                        break;
                    }
                case HBPrizeKind.HBPrizeKind_PlayerWin:
                    {
                        tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_player;
                        break;
                    }
                case HBPrizeKind.HBPrizeKind_Tie_PlayerPair:
                    {
                        tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_Draw;
                        tResultObj.transform.Find("DB2").gameObject.SetActive(true);
                        break;
                    }
                case HBPrizeKind.HBPrizeKind_Tie_BankerPair:
                    {
                        tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_Draw;
                        tResultObj.transform.Find("DB1").gameObject.SetActive(true);
                        break;
                    }
                case HBPrizeKind.HBPrizeKind_Tie_BothPair:
                    {
                        tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_Draw;
                        tResultObj.transform.Find("DB1").gameObject.SetActive(true);
                        tResultObj.transform.Find("DB2").gameObject.SetActive(true);
                        break;
                    }
                case HBPrizeKind.HBPrizeKind_BankerW_PlayerPair:
                    {
                        tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_banker;
                        tResultObj.transform.Find("DB2").gameObject.SetActive(true);
                        break;
                    }
                case HBPrizeKind.HBPrizeKind_BankerW_BankerPair:
                    {
                        tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_banker;
                        tResultObj.transform.Find("DB1").gameObject.SetActive(true);
                        break;
                    }
                case HBPrizeKind.HBPrizeKind_BankerW_BothPair:
                    {
                        tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_banker;
                        tResultObj.transform.Find("DB1").gameObject.SetActive(true);
                        tResultObj.transform.Find("DB2").gameObject.SetActive(true);
                        break;
                    }
                case HBPrizeKind.HBPrizeKind_PlayerW_PlayerPair:
                    {
                        tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_player;
                        tResultObj.transform.Find("DB2").gameObject.SetActive(true);
                        break;
                    }
                case HBPrizeKind.HBPrizeKind_PlayerW_BankerPair:
                    {
                        tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_player;
                        tResultObj.transform.Find("DB1").gameObject.SetActive(true);
                        break;
                    }
                case HBPrizeKind.HBPrizeKind_PlayerW_BothPair:
                    {
                        tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_player;
                        tResultObj.transform.Find("DB1").gameObject.SetActive(true);
                        tResultObj.transform.Find("DB2").gameObject.SetActive(true);
                        break;
                    }
            }
        }
        else if (mNowGameType == 24)
        {
            tWindow_info_player = "Dragon_info_tiger";
            tWindow_info_banker = "Dragon_info_dragon";
            switch ((DTFPrizeKind)iPrizeKind)
            {
                case DTFPrizeKind.DTFPrizeKind_Tie:
                    {
                        tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_Draw;
                        break;
                    }
                case DTFPrizeKind.DTFPrizeKind_DragonWin:
                    {
                        tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_banker;
                        break;
                    }
                case DTFPrizeKind.DTFPrizeKind_TigerWin:
                    {
                        tResultObj.GetComponent<UISprite>().spriteName = tWindow_info_player;
                        break;
                    }
            }
        }
        tResultObj.transform.parent = mRoadMapZoneObj.transform;
        tResultObj.name = mAllResultData.Count.ToString();
        tResultObj.transform.localScale = mRoadMapCopyObj.transform.localScale;
        // Count - 1 is used because the new result is already in the list. E.g. Count 110 gives
        // column 18, row 1, then a one-column shift to column 17.
        int tX = (mAllResultData.Count - 1) / 6;
        int tY = (mAllResultData.Count - 1) % 6;
        if (tOverCount > 0)
        {
            if (tOverCount % 6 == 0)
            {
                tAddCount = tOverCount / 6;
            }
            else if (tOverCount % 6 > 0)
            {
                tAddCount = (tOverCount / 6) + 1;
            }
        }
        tX = tX - tAddCount;
        tResultObj.transform.localPosition = new Vector3(tX * 33, tY * -33);
    }
    /// <summary>
    /// 設定圈圈數
    /// </summary>
    private void SetGroupData()
    {
        if (mGroupCount != null)
        {
            mGroupCount = null;
        }
        // Sizes the array from the last entry's Group and counts entries per group. E.g. groups 1,
        // 1, 2, 3, 3, 3 give [0, 2, 1, 3]. mResult must not be empty.
        GameResult tGameResultData = mResult[mResult.Count - 1];
        mGroupCount = new int[tGameResultData.Group + 1];
        for (int i = 0; i < mResult.Count; i++)
        {
            mGroupCount[mResult[i].Group]++;
        }
    }
    /// <summary>
    /// 歸零
    /// </summary>
    public void ResetAll()
    {
        // Returns every road, cross flag, ask sprite and counter to empty. mAllResultData is
        // cleared in place, so the list first passed to SetAllRoadData is emptied too; it is only
        // assigned there, so that call must have happened before this one.
        mResult.Clear();
        mContainer.Clear();
        mCrossPrint = false;
        mBigEyeResult.Clear();
        mBigEyeContainer.Clear();
        mBigCross = false;
        mSmallEyeResult.Clear();
        mSmallEyeContainer.Clear();
        mSamllCross = false;
        mCockRoachResult.Clear();
        mCockRoachContainer.Clear();
        mCockRoachCross = false;
        mAllResultData.Clear();

        foreach (Transform tChild in mZoneObj.transform)
        {
            Destroy(tChild.gameObject);
        }
        foreach (Transform tChild in mBigEyeZoneObj.transform)
        {
            Destroy(tChild.gameObject);
        }
        foreach (Transform tChild in mSmallEyeZoneObj.transform)
        {
            Destroy(tChild.gameObject);
        }
        foreach (Transform tChild in mCockRoachZoneObj.transform)
        {
            Destroy(tChild.gameObject);
        }
        foreach (Transform tChild in mRoadMapZoneObj.transform)
        {
            Destroy(tChild.gameObject);
        }
        for (int i = 0; i < 3; i++)
        {
            mGuessRoadSprite_Banker[i].spriteName = "";
            mGuessRoadSprite_Player[i].spriteName = "";
        }
        for (int i = 0; i < mCountLabel.Length; i++)
        {
            mCountLabel[i].text = "0";
        }
        for (int i = 0; i < mCountNum.Length; i++)
        {
            mCountNum[i] = 0;
        }
     
    }
    /// <summary>
    /// 依輸入的 byte 做更新
    /// </summary>
    /// <param name="iResult"></param>

    #region Roadmap
    public void UpdateResult(byte iResult)
    {
        // Applies one new prize byte. A tie adds no big-road cell: it raises Draw on the latest
        // entry and redraws that cell's draw badge, so at least one big-road entry must already
        // exist. Any other result gets a new cell, fresh group counts, one new score on each
        // derived road and updated counters.
        GameResult tGameResult = new GameResult();
        if (mNowGameType == 23)
        {
            switch ((HBPrizeKind)iResult)
            {
                case HBPrizeKind.HBPrizeKind_Tie:
                case HBPrizeKind.HBPrizeKind_Tie_PlayerPair:
                case HBPrizeKind.HBPrizeKind_Tie_BankerPair:
                case HBPrizeKind.HBPrizeKind_Tie_BothPair:
                    {
                        mResult[mResult.Count - 1].Draw++;
                        SetResultPicture(0, 2);
                        mAllResultData.Add(iResult);
                        UpdataRoadMap(iResult);
                        UpdataCountNum(iResult);
                        return;
                    }
                case HBPrizeKind.HBPrizeKind_BankerWin:
                case HBPrizeKind.HBPrizeKind_BankerW_PlayerPair:
                case HBPrizeKind.HBPrizeKind_BankerW_BankerPair:
                case HBPrizeKind.HBPrizeKind_BankerW_BothPair:
                    {
                        tGameResult.Result = iResult;
                        break;
                    }
                case HBPrizeKind.HBPrizeKind_PlayerWin:
                case HBPrizeKind.HBPrizeKind_PlayerW_PlayerPair:
                case HBPrizeKind.HBPrizeKind_PlayerW_BankerPair:
                case HBPrizeKind.HBPrizeKind_PlayerW_BothPair:
                    {
                        tGameResult.Result = iResult;
                        break;
                    }
            }
        }
        else if (mNowGameType == 24)
        {
            switch ((DTFPrizeKind)iResult)
            {
                case DTFPrizeKind.DTFPrizeKind_Tie:
                    {
                        mResult[mResult.Count - 1].Draw++;
                        SetResultPicture(0, 2);
                        mAllResultData.Add(iResult);
                        UpdataRoadMap(iResult);
                        UpdataCountNum(iResult);
                        return;
                    }
                case DTFPrizeKind.DTFPrizeKind_DragonWin:
                case DTFPrizeKind.DTFPrizeKind_TigerWin:
                    {
                        tGameResult.Result = iResult;
                        break;
                    }
            }
        }
        // The raw byte goes into mAllResultData before UpdataRoadMap, which places the new cell
        // from that list's count.
        mAllResultData.Add(iResult);
        UpdataRoadMap(iResult);
        tGameResult = SetResultPosition(tGameResult, mResult, mContainer, mMoveX, mMoveY, 0);
        mContainer.Add(tGameResult.Index);
        mResult.Add(tGameResult);
        // Group counts must be refreshed before UpdateDownRoad, which scores the newest entry of
        // the last group.
        SetGroupData();
        // iAddKind 1 draws only the new cell unless the road has to scroll.
        SetResultPicture(0, 1, false);
        for (int i = 0; i < 3; i++)
        {
            UpdateDownRoad(i + 1);
        }
        UpdataCountNum(iResult);
    }
    /// <summary>
    /// 依輸入的種類作更新(1.大眼 2.小路 3.小強)
    /// </summary>
    /// <param name="iKind"></param>
    public void UpdateDownRoad(int iKind)
    {
        // Scores only the newest big-road entry for this derived road. The loop runs once, for the
        // last group, starting and ending at its entry count; e.g. mGroupCount [0, 2, 1, 3] checks
        // entry 3 of group 3. The new score's cell is then drawn.
        for (int i = mGroupCount.Length - 1; i < mGroupCount.Length; i++)
        {
            StartToCheckDownThreeRoad(iKind, i, mGroupCount[i]);
        }
        SetResultPicture(iKind, 1);
    }
    /// <summary>
    /// 初始化小路、大眼仔、蟑螂路
    /// </summary>
    /// <param name="iKind"></param>
    private void SetDownThreeRoad(int iKind)
    {
        // Scores every eligible big-road entry for one derived road from scratch. The first group
        // scored is mDownThreeRoadList[kind][1], starting at its second entry; later groups start
        // at their first. For the big eye road that means group 2 from entry 2, then all of groups
        // 3 onward.
        for (int i = mDownThreeRoadList[iKind][1]; i < mGroupCount.Length; i++)
        {
            if (i == mDownThreeRoadList[iKind][1])
            {
                StartToCheckDownThreeRoad(iKind, i, 2);
            }
            else
            {
                StartToCheckDownThreeRoad(iKind, i, 1);
            }
        }
        SetResultPicture(iKind);
    }
    /// <summary>
    /// 下三路開始計算
    /// </summary>
    /// <param name="iKind"></param>
    /// <param name="iGroupIndex"></param>
    /// <param name="iStartIndex"></param>
    private void StartToCheckDownThreeRoad(int iKind, int iGroupIndex, int iStartIndex)
    {
        // Checks entries iStartIndex through the group's count, both 1-based; nothing runs when
        // the group has fewer entries than iStartIndex.
        for (int i = iStartIndex; i <= mGroupCount[iGroupIndex]; i++)
        {
            CheckDownThreeRoad(iKind, iGroupIndex, i);
        }
    }
    /// <summary>
    /// 確認項次的下三路
    /// </summary>
    /// <param name="iKind">下三路的種類</param>
    /// <param name="iGroupIndex">Group 的 Index </param>
    /// <param name="iArrayIndex">陣列中第幾個值</param>
    /// <returns>回傳下三路結果 0 紅 1 藍</returns>
    private int CheckDownThreeRoad(int iKind, int iGroupIndex, int iArrayIndex, bool iCheckRoad = false, List<GameResult> iCheckList = null)
    {
        // Scores one big-road entry, the iArrayIndex-th (1-based) of group iGroupIndex, for road
        // iKind, and returns 0 or 1, or byte.MaxValue when the road cannot look far enough back.
        // With iCheckRoad it reads iCheckList and stores nothing; otherwise it reads mResult and
        // appends the score to that road's list. Group lengths always come from mGroupCount.
        GameResult tGameResult = new GameResult();
        List<GameResult> tGroupList;
        if (iCheckRoad)
        {
            tGroupList = iCheckList.FindAll(x => { return (x.Group == iGroupIndex); });
        }
        else
        {
            tGroupList = mResult.FindAll(x => { return (x.Group == iGroupIndex); });
        }
        tGameResult = tGroupList[iArrayIndex - 1];

        eGameResultKind tResult = eGameResultKind.eResultNone;
        // Stops groups that are too early to compare; e.g. the big eye road, with offset 2,
        // returns byte.MaxValue for group 1.
        if ((iGroupIndex - mDownThreeRoadList[iKind][2]) < 0)
        {
            return byte.MaxValue;
        }
        // (Index - 1) % 6 == 0 means the entry sits in row 0. The lengths of group-1 and
        // group-mDownThreeRoadList[kind][2] are then compared: e.g. big eye road, group 4, counts
        // [0, 2, 1, 3, 1] gives 3 against 1, unequal, so SingleJump.
        if ((tGameResult.Index - 1) % 6 == 0)
        {
            if (mGroupCount[iGroupIndex - 1] == mGroupCount[iGroupIndex - mDownThreeRoadList[iKind][2]])
            {
                tResult = eGameResultKind.eResuktDoubleJump;
            }
            else
            {
                tResult = eGameResultKind.eResultSingleJump;
            }
        }
        else
        {
            // For lower rows, the entry's row is compared with the length of the group
            // mDownThreeRoadList[kind][3] back. Within that length is Double, one past it is
            // Single, and two or more past it is KeepOpen. E.g. if that group has 1 entry,
            // iArrayIndex 1 is Double, 2 is Single and 3 is KeepOpen.
            List<GameResult> tCheckData;
            if (iCheckRoad)
            {
                tCheckData = iCheckList.FindAll(x => { return (x.Group == iGroupIndex - mDownThreeRoadList[iKind][3]); });
            }
            else
            {
                tCheckData = mResult.FindAll(x => { return (x.Group == iGroupIndex - mDownThreeRoadList[iKind][3]); });
            }
            if (iArrayIndex > tCheckData.Count)
            {
                tResult = eGameResultKind.eResultSingle;
            }
            else
            {
                tResult = eGameResultKind.eResultDouble;
            }
            if (tResult == eGameResultKind.eResultSingle)
            {
                if (iArrayIndex >= (mGroupCount[iGroupIndex - mDownThreeRoadList[iKind][3]] + 2))
                {
                    tResult = eGameResultKind.eResultKeepOpen;
                }
            }
        }
        GameResult tResultData = new GameResult();
        // The kind's numeric value decides the score: 1 to 3 give 0 and 4 or 5 give 1, which
        // SetResultPicture later draws as the red and blue sprites.
        switch ((int)tResult)
        {
            case 1:
                //一
            case 2:
                //二
            case 3:
                //單釣
                {
                    tResultData.Result = 0;
                    break;
                }
            case 4:
            case 5:
                //單跳
                //雙跳
                {
                    tResultData.Result = 1;
                    break;
                }
        }
        // In check mode the score is only returned, so GuessRoad can test a hypothetical result
        // without adding entries to any derived road.
        if (!iCheckRoad)
        {
            switch (iKind)
            {
                case 1:
                    {
                        tResultData = SetResultPosition(tResultData, mBigEyeResult, mBigEyeContainer, mDownMoveX, mDownMoveY, 1);
                        mBigEyeContainer.Add(tResultData.Index);
                        mBigEyeResult.Add(tResultData);
                        break;
                    }
                case 2:
                    {
                        tResultData = SetResultPosition(tResultData, mSmallEyeResult, mSmallEyeContainer, mDownMoveX, mDownMoveY, 2);
                        mSmallEyeContainer.Add(tResultData.Index);
                        mSmallEyeResult.Add(tResultData);
                        break;
                    }
                case 3:
                    {
                        tResultData = SetResultPosition(tResultData, mCockRoachResult, mCockRoachContainer, mDownMoveX, mDownMoveY, 3);
                        mCockRoachContainer.Add(tResultData.Index);
                        mCockRoachResult.Add(tResultData);
                        break;
                    }
            }
        }
        return tResultData.Result;
    }
    /// <summary>
    /// 呈現的視窗位置
    /// </summary>
    /// <param name="iResult"></param>
    /// <param name="iAddKind"></param>
    /// <param name="iNeedInit"></param>
    private void SetResultPicture(int iKind, int iAddKind = 0, bool iNeedInit = true)
    {
        // Clones the template once per entry of road iKind (0 big road, 1 to 3 derived roads)
        // under its zone. iAddKind 2 only updates the last big-road cell's draw badge, 1 adds the
        // newest cell, and 0 draws the whole list. Whenever the rightmost column passes
        // mShowRange[iKind], all cells are destroyed and redrawn, with the first (stage - range)
        // columns dropped and the rest shifted left.
        GameObject tTargetObj = null;
        GameObject tCopyObj = null;
        List<GameResult> tTarget = new List<GameResult>();
        string tSprite_Big_1 = string.Empty;
        string tSprite_Big_2 = string.Empty;
        bool tBurnSprite = false;
        float tMoveX = 0;
        float tMoveY = 0;
        byte tStage = 0;
        switch (iKind)
        {
            case 0:
                {
                    tTargetObj = mZoneObj;
                    tCopyObj = mCopyObj;
                    tTarget = mResult;
                    tSprite_Big_1 = "Window_info_big_1";
                    tSprite_Big_2 = "Window_info_big_2";
                    tBurnSprite = true;
                    tMoveX = mMoveX;
                    tMoveY = mMoveY;
                    tStage = GetStage(tTarget);
                    break;
                }
            case 1:
                {
                    tTargetObj = mBigEyeZoneObj;
                    tCopyObj = mBigEyeCopyObj;
                    tTarget = mBigEyeResult;
                    tSprite_Big_1 = "Window_info_small_red_1";
                    tSprite_Big_2 = "Window_info_small_blue_1";
                    tMoveX = mDownMoveX;
                    tMoveY = mDownMoveY;
                    tStage = GetStage(tTarget);
                    // An empty derived road returns here before anything is drawn.
                    if (tTarget.Count == 0)
                    {
                        return;
                    }
                    break;
                }
            case 2:
                {
                    tTargetObj = mSmallEyeZoneObj;
                    tCopyObj = mSmallEyeCopyObj;
                    tTarget = mSmallEyeResult;
                    tSprite_Big_1 = "Window_info_small_red_2";
                    tSprite_Big_2 = "Window_info_small_blue_2";
                    tMoveX = mDownMoveX;
                    tMoveY = mDownMoveY;
                    tStage = GetStage(tTarget);
                    if (tTarget.Count == 0)
                    {
                        return;
                    }
                    break;
                }
            case 3:
                {
                    tTargetObj = mCockRoachZoneObj;
                    tCopyObj = mCockRoachCopyObj;
                    tTarget = mCockRoachResult;
                    tSprite_Big_1 = "Window_info_small_red_3";
                    tSprite_Big_2 = "Window_info_small_blue_3";
                    tMoveX = mDownMoveX;
                    tMoveY = mDownMoveY;
                    tStage = GetStage(tTarget);
                    if (tTarget.Count == 0)
                    {
                        return;
                    }
                    break;
                }
            default:
                {
                    return;
                }
        }
        if (iAddKind == 2)
        {
            // Cells are named by list index, so the last entry's badge is found as
            // "<Count-1>/DrawCount"; the sprite name is DrawCount followed by the tie count.
            tTargetObj.transform.Find((tTarget.Count - 1).ToString() + "/DrawCount").GetComponent<UISprite>().spriteName = "DrawCount" + tTarget[tTarget.Count - 1].Draw;
        }
        else
        {
            int temp = 0;
            int tAddCount = 0;
            bool tNeedRemove = false;
            if (iAddKind == 1)
            {
                // E.g. big-road range 39 with rightmost column 41: temp is 2, every cell is
                // removed, entries in columns 0 and 1 are skipped, and column 2 is drawn at x 0.
                if (tStage > mShowRange[iKind])
                {
                    temp = tStage - mShowRange[iKind];
                    tNeedRemove = true;
                }
                // Without scrolling only the newest entry needs a cell; when scrolling, tAddCount
                // stays 0 so the whole list is redrawn.
                if (!tNeedRemove)
                {
                    tAddCount = tTarget.Count - 1;
                }
            }
            else
            {
                // iAddKind 0 draws from entry 0 without clearing first unless it scrolls, so it
                // expects an empty zone, as after ResetAll.
                if (tStage > mShowRange[iKind])
                {
                    temp = tStage - mShowRange[iKind];
                    tNeedRemove = true;
                }
            }

            if (tNeedRemove)
            {
                foreach (Transform tChild in tTargetObj.transform)
                {
                    Destroy(tChild.gameObject);
                }
            }
            for (int i = tAddCount; i < tTarget.Count; i++)
            {
                GameResult tGameResult = tTarget[i];
                if (tGameResult.Move[0] >= temp)
                {
                    GameObject tResultObj = Instantiate(tCopyObj);
                    // Only the big road shows a draw badge; Draw 0 sets an empty sprite name.
                    if (tBurnSprite)
                    {
                        if (tGameResult.Draw != 0)
                        {
                            tResultObj.transform.Find("DrawCount").GetComponent<UISprite>().spriteName = "DrawCount" + tGameResult.Draw;
                        }
                        else
                        {
                            tResultObj.transform.Find("DrawCount").GetComponent<UISprite>().spriteName = "";
                        }
                    }
                    // Derived-road entries already hold 0 or 1. Big-road entries hold a prize byte
                    // that TrendKind reduces to 0, 1 or 2, and 2 gets an empty sprite.
                    byte tKind = 0;
                    if (iKind != 0)
                    {
                        tKind = (byte)tGameResult.Result;
                    }
                    else
                    {
                        tKind = TrendKind((byte)tGameResult.Result);
                    }
                    if (tKind == 0)
                    {
                        tResultObj.GetComponent<UISprite>().spriteName = tSprite_Big_1;
                    }
                    else if (tKind == 1)
                    {
                        tResultObj.GetComponent<UISprite>().spriteName = tSprite_Big_2;
                    }
                    else
                    {
                        tResultObj.GetComponent<UISprite>().spriteName = "";
                    }
                    tResultObj.transform.parent = tTargetObj.transform;
                    tResultObj.name = i.ToString();
                    tResultObj.transform.localScale = tCopyObj.transform.localScale;
                    // The column is shifted by temp so the oldest visible column sits at x 0; rows
                    // grow downward through the negative Y spacing.
                    tResultObj.transform.localPosition = new Vector3((tTarget[i].Move[0] - temp) * tMoveX, tTarget[i].Move[1] * tMoveY);
                }
            }
        }
    }
    /// <summary>
    /// 呈現時需要的階數
    /// </summary>
    /// <param name="iResult"></param>
    /// <returns></returns>
    private byte GetStage(List<GameResult> iResult)
    {
        // Returns the rightmost column, the largest Move[0], which SetResultPicture compares with
        // the road's width; it is 0 for an empty list.
        byte tCountIndex = 0;
        byte tStage = 0;
        for (int i = 0; i < iResult.Count; i++)
        {
            tCountIndex = (byte)(iResult[i].Move[0]);
            if (tCountIndex > tStage)
            {
                tStage = tCountIndex;
            }
        }
        return tStage;
    }
    /// <summary>
    /// 大眼仔路小路蟑螂路要呈現的結果，簡化三種顏色
    /// </summary>
    /// <param name="iPrizeKind"></param>
    /// <returns></returns>
    private byte TrendKind(byte iPrizeKind)
    {
        // Reduces a prize byte to the side it favours under the current game type. With type 23,
        // player wins give 1 and banker wins give 0; with type 24, dragon gives 1 and tiger gives
        // 0. Ties and unlisted values give 2, and any other game type gives 0.
        byte tResult = 0;
        if (mNowGameType == 23)
        {
            switch ((HBPrizeKind)iPrizeKind)
            {
                case HBPrizeKind.HBPrizeKind_PlayerWin:
                case HBPrizeKind.HBPrizeKind_PlayerW_PlayerPair:
                case HBPrizeKind.HBPrizeKind_PlayerW_BankerPair:
                case HBPrizeKind.HBPrizeKind_PlayerW_BothPair:
                    {
                        tResult = 1;
                        break;
                    }
                case HBPrizeKind.HBPrizeKind_BankerWin:
                case HBPrizeKind.HBPrizeKind_BankerW_PlayerPair:
                case HBPrizeKind.HBPrizeKind_BankerW_BankerPair:
                case HBPrizeKind.HBPrizeKind_BankerW_BothPair:
                    {
                        tResult = 0;
                        break;
                    }
                case HBPrizeKind.HBPrizeKind_Tie:
                case HBPrizeKind.HBPrizeKind_Tie_PlayerPair:
                case HBPrizeKind.HBPrizeKind_Tie_BankerPair:
                case HBPrizeKind.HBPrizeKind_Tie_BothPair:
                default:
                    {
                        tResult = 2;
                        break;
                    }
            }
        }
        else if (mNowGameType == 24)
        {
            switch ((DTFPrizeKind)iPrizeKind)
            {
                case DTFPrizeKind.DTFPrizeKind_DragonWin:
                    {
                        tResult = 1;
                        break;
                    }
                case DTFPrizeKind.DTFPrizeKind_TigerWin:
                    {
                        tResult = 0;
                        break;
                    }
                case DTFPrizeKind.DTFPrizeKind_Tie:
                default:
                    {
                        tResult = 2;
                        break;
                    }
            }
        }
        return tResult;
    }
    /// <summary>
    /// 確認是否需要斜接
    /// </summary>
    /// <param name="iKind">0:大路</param>
    /// <param name="iBeforeResult"></param>
    /// <param name="iNowResult"></param>
    /// <returns></returns>
    private bool CheckRsult(int iKind, int iBeforeResult, int iNowResult)
    {
        // Decides whether a new result continues the last streak (true) or starts a new group.
        // Derived roads compare their 0/1 scores directly. The big road checks the previous
        // entry's prize kind against TrendKind of the new one; e.g. a player win with a player
        // pair after a plain player win continues, while a previous tie kind or an unknown game
        // type returns false.
        if (iKind != 0)
        {
            if (iBeforeResult != iNowResult)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        else
        {
            byte tCheckData = TrendKind((byte)iNowResult);
            if (mNowGameType == 23)
            {
                switch ((HBPrizeKind)iBeforeResult)
                {
                    case HBPrizeKind.HBPrizeKind_PlayerWin:
                    case HBPrizeKind.HBPrizeKind_PlayerW_PlayerPair:
                    case HBPrizeKind.HBPrizeKind_PlayerW_BankerPair:
                    case HBPrizeKind.HBPrizeKind_PlayerW_BothPair:
                        {
                            if (tCheckData == 1)
                            {
                                return true;
                            }
                            break;
                        }
                    case HBPrizeKind.HBPrizeKind_BankerWin:
                    case HBPrizeKind.HBPrizeKind_BankerW_PlayerPair:
                    case HBPrizeKind.HBPrizeKind_BankerW_BankerPair:
                    case HBPrizeKind.HBPrizeKind_BankerW_BothPair:
                        {
                            if (tCheckData == 0)
                            {
                                return true;
                            }
                            break;
                        }
                }
            }
            else if (mNowGameType == 24)
            {
                switch ((DTFPrizeKind)iBeforeResult)
                {
                    case DTFPrizeKind.DTFPrizeKind_DragonWin:
                        {
                            if (tCheckData == 1)
                            {
                                return true;
                            }
                            break;
                        }
                    case DTFPrizeKind.DTFPrizeKind_TigerWin:
                        {
                            if (tCheckData == 0)
                            {
                                return true;
                            }
                            break;
                        }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 傳入的結果計算位置
    /// </summary>
    /// <param name="iResult">新增的結果</param>
    /// <param name="iGameResult">紀錄資料</param>
    /// <param name="iContainer"></param>
    /// <returns></returns>
    private GameResult SetResultPosition(GameResult iResult, List<GameResult> iGameResult, List<int> iContainer, float iMoveX, float iMoveY, int iKind, bool iCheckRoad = false)
    {
        // Places iResult on the six-row grid after the last entry of iGameResult and returns it
        // with Index, Move (column, row), Group and CrossStage set; the caller adds it to the list
        // and its Index to iContainer. A continuing streak goes down a row, or right when at row
        // 5, when the cell below is taken, or once it has already turned. A new streak starts at
        // row 0 of a later column, worked out from how far the last streak turned right.
        bool tCross = false;
        switch (iKind)
        {
            case 0:
                {
                    tCross = mCrossPrint;
                    break;
                }
            case 1:
                {
                    tCross = mBigCross;
                    break;
                }
            case 2:
                {
                    tCross = mSamllCross;
                    break;
                }
            case 3:
                {
                    tCross = mCockRoachCross;
                    break;
                }
        }
        if (iGameResult.Count == 0) //沒有資訊，初始化為幾格幾圈順序從1開始
        {
            iResult.Index = 1;
            iResult.Move[0] = 0;
            iResult.Move[1] = 0;
            iResult.Group = 1;
            tCross = false;
            return iResult;
        }

        // A last entry whose Result is byte.MaxValue makes the new one restart at the first cell
        // and take over that entry's Draw.
        if (iGameResult[iGameResult.Count - 1].Result == byte.MaxValue)
        {
            iResult.Index = 1;
            iResult.Move[0] = 0;
            iResult.Move[1] = 0;
            iResult.Group = 1;
            iResult.Draw = iGameResult[iGameResult.Count - 1].Draw;
            tCross = false;
            return iResult;
        }
        if (CheckRsult(iKind, iGameResult[iGameResult.Count - 1].Result, iResult.Result))
        {
            // Index divisible by 6 means row 5; e.g. Index 6 sends the next same-side result to
            // Index 12 (column 1, row 5) with CrossStage 1.
            if (iGameResult[iGameResult.Count - 1].Index % (mDivRange) == 0 && iGameResult[iGameResult.Count - 1].Index != 0)//是否剛好到底
            {
                iResult.Move[0] = iGameResult[iGameResult.Count - 1].Move[0] + 1;
                iResult.Move[1] = iGameResult[iGameResult.Count - 1].Move[1];
                iResult.Index = iGameResult[iGameResult.Count - 1].Index + mDivRange;
                iResult.CrossStage = iGameResult[iGameResult.Count - 1].CrossStage + 1;
                tCross = true;
            }
            else if (iContainer.Exists(x => { return (x == (iGameResult[iGameResult.Count - 1].Index + 1)); }) || tCross)//是否有值或者是否已發生斜切
            {
                // Turns right because the cell below (Index + 1) is already in iContainer, or
                // because the streak has turned before; e.g. Index 4 with Index 5 taken moves to
                // Index 10 with CrossStage 1.
                iResult.Move[0] = iGameResult[iGameResult.Count - 1].Move[0] + 1;
                iResult.Move[1] = iGameResult[iGameResult.Count - 1].Move[1];
                iResult.Index = iGameResult[iGameResult.Count - 1].Index + mDivRange;
                iResult.CrossStage = iGameResult[iGameResult.Count - 1].CrossStage + 1;
                tCross = true;
            }
            else
            {
                // Otherwise the cell below is used: same column, next row, Index + 1.
                iResult.Move[0] = iGameResult[iGameResult.Count - 1].Move[0];
                iResult.Move[1] = iGameResult[iGameResult.Count - 1].Move[1] + 1;
                iResult.Index = iGameResult[iGameResult.Count - 1].Index + 1;
            }
            iResult.Group = (iGameResult[iGameResult.Count - 1].Group);
        }
        else
        {
            if (iGameResult[iGameResult.Count - 1].CrossStage != 0) //是否有斜切過
            {
                // The turned streak ran along row 0, so the new group takes the top of the next
                // column; e.g. Index 7 gives (7 / 6) * 6 + 1 + 6 = 13.
                if (iGameResult[iGameResult.Count - 1].Index % mDivRange == 1)
                {
                    iResult.Move[0] = iGameResult[iGameResult.Count - 1].Move[0] + 1;
                    iResult.Move[1] = 0;
                    iResult.Index = ((iGameResult[iGameResult.Count - 1].Index / mDivRange) * mDivRange) + 1 + mDivRange;
                }
                else
                {
                    // The new group goes one column past the column the streak went down before
                    // turning. E.g. Index 18 with CrossStage 2 (down to Index 6, then right twice)
                    // gives column 2 - 2 + 1 = 1 and Index 18 - 12 + 1 = 7.
                    iResult.Move[0] = iGameResult[iGameResult.Count - 1].Move[0] - iGameResult[iGameResult.Count - 1].CrossStage + 1;
                    iResult.Move[1] = 0;
                    if (iGameResult[iGameResult.Count - 1].Index % 6 == 0)
                    {
                        iResult.Index = iGameResult[iGameResult.Count - 1].Index - iGameResult[iGameResult.Count - 1].CrossStage * mDivRange + 1;
                    }
                    else
                    {
                        // For rows 1 to 4, (6 - Index % 6) moves to the bottom of the column; the
                        // code then steps back CrossStage columns and down one. E.g. Index 10 (row
                        // 3) with CrossStage 1 gives 2 + 10 - 6 + 1 = 7, the top of column 1.
                        iResult.Index = (mDivRange - iGameResult[iGameResult.Count - 1].Index % 6) + iGameResult[iGameResult.Count - 1].Index - mDivRange * iGameResult[iGameResult.Count - 1].CrossStage + 1;
                    }
                }
            }
            else
            {
                // A streak that never turned moves to the next column, row 0; e.g. Index 3 gives
                // (3 / 6) * 6 + 1 + 6 = 7, the top of column 1.
                iResult.Move[0] = iGameResult[iGameResult.Count - 1].Move[0] + 1;
                iResult.Move[1] = 0;
                iResult.Index = ((iGameResult[iGameResult.Count - 1].Index / mDivRange) * mDivRange) + 1 + mDivRange;
            }
            // Every new group clears the cross flag.
            tCross = false;
            iResult.Group = iGameResult[iGameResult.Count - 1].Group + 1;
        }
        switch (iKind)
        {
            case 0:
                {
                    mCrossPrint = tCross;
                    break;
                }
            case 1:
                {
                    mBigCross = tCross;
                    break;
                }
            case 2:
                {
                    mSamllCross = tCross;
                    break;
                }
            case 3:
                {
                    mCockRoachCross = tCross;
                    break;
                }
        }
        return iResult;
    }
    /// <summary>
    /// 設定最大顯示行數
    /// </summary>
    /// <param name="iRange"></param>
    private void SetRange(int[] iRange)
    {
        // Copies the given widths into mShowRange, creating it at iRange's length if it is
        // missing; an existing array must be at least as long as iRange.
        if (mShowRange == null)
        {
            mShowRange = new int[iRange.Length];
        }
        for (int i = 0; i < iRange.Length; i++)
        {
            mShowRange[i] = iRange[i];
        }
    }
    /// <summary>
    /// 依遊戲種類確認是否和局
    /// </summary>
    /// <param name="iPrizeKind"></param>
    /// <returns></returns>
    private bool CheckIsDraw(byte iPrizeKind)
    {
        // True only for the tie kinds of the current game type; any other game type never counts a
        // tie.
        if (mNowGameType == 23)  //百家樂
        {
            switch ((HBPrizeKind)iPrizeKind)
            {
                case HBPrizeKind.HBPrizeKind_Tie:
                case HBPrizeKind.HBPrizeKind_Tie_PlayerPair:
                case HBPrizeKind.HBPrizeKind_Tie_BankerPair:
                case HBPrizeKind.HBPrizeKind_Tie_BothPair:
                    {
                        return true;
                    }
            }
        }
        else if (mNowGameType == 24)
        {
            switch ((DTFPrizeKind)iPrizeKind)
            {
                case DTFPrizeKind.DTFPrizeKind_Tie:
                    {
                        return true;
                    }
            }
        }

        return false;
    }
    /// <summary>
    /// 確認後續幾局為和局
    /// </summary>
    /// <param name="iResultData"></param>
    /// <param name="iResult"></param>
    /// <param name="iNowCount"></param>
    /// <param name="DrawCount"></param>
    /// <returns></returns>
    private bool CheckDrawCount(List<byte> iResultData, int iResult, int iNowCount, out int DrawCount)
    {
        // Counts the ties immediately after position iNowCount, stopping at the first non-tie, and
        // returns whether there was at least one; e.g. Banker, Tie, Tie, Player from 0 gives
        // DrawCount 2.
        bool tResult = false;
        DrawCount = 0;
        for (int i = iNowCount + 1; i < iResultData.Count; i++)
        {
            if (!CheckIsDraw(iResultData[i]))
            {
                break;
            }
            else
            {
                tResult = true;
                DrawCount++;
            }
        }
        return tResult;
    }
    /// <summary>
    /// 確認前幾局為和局
    /// </summary>
    /// <param name="iResultData"></param>
    /// <returns></returns>
    private GameResult CheckFirstDrawData(List<byte> iResultData)
    {
        // Handles a history that starts with ties. It counts them (tSum starts at 1 for position
        // 0), takes the first non-tie as the result and adds the ties right after it. E.g. Tie,
        // Tie, Banker, Tie, Player gives Result Banker with Draw 3, covering positions 0 to 3.
        int tSum = 1;
        int tAddCount = 0;
        GameResult tGameResult = new GameResult();
        for (int i = 1; i < iResultData.Count; i++)
        {
            if (!CheckIsDraw(iResultData[i]))
            {
                tGameResult.Result = iResultData[i];
                if (!CheckDrawCount(iResultData, iResultData[i], i, out tAddCount))
                {
                    break;
                }
                else
                {
                    i += tAddCount;
                    break;
                }
            }
            else
            {
                tSum++;
            }
        }
        tSum += tAddCount;
        tGameResult.Draw = tSum;
        return tGameResult;
    }
    /// <summary>
    /// 推算路子
    /// </summary>
    public void GuessRoad()
    {
        // Predicts each derived road's next score if a fixed hypothetical result is appended: 5
        // for type 23, 1 for type 24. The result is positioned on copies of the big-road lists,
        // its groups are counted, and it is scored in check mode so no road list gets new entries;
        // the predictions are then shown. A road gets byte.MaxValue while the hypothetical cell's
        // Index is below mDownThreeRoadSprite[kind][1].
        List<GameResult> tGuessList = new List<GameResult>();
        // Only the lists are new: the GameResult objects are shared with mResult, and only the
        // added hypothetical entry is changed.
        for (int i = 0; i < mResult.Count; i++)
        {
            tGuessList.Add(mResult[i]);
        }
        List<int> tGuessContainer = new List<int>();
        for (int i = 0; i < mContainer.Count; i++)
        {
            tGuessContainer.Add(mContainer[i]);
        }
        GameResult iResult = new GameResult();
        if (mNowGameType == 23)
        {
            iResult.Result = 5;
        }
        else if (mNowGameType == 24)
        {
            iResult.Result = 1;
        }
        iResult = SetResultPosition(iResult, tGuessList, tGuessContainer, mMoveX, mMoveY, 0);
        tGuessContainer.Add(iResult.Index);
        tGuessList.Add(iResult);
        GameResult tGameResultData = tGuessList[tGuessList.Count - 1];

        int[] tGroupCount;
        tGroupCount = new int[tGameResultData.Group + 1];
        for (int i = 0; i < tGuessList.Count; i++)
        {
            tGroupCount[tGuessList[i].Group]++;
        }
        // Slots 0 to 2 map to road kinds 1 to 3, hence i + 1.
        for (int i = 0; i < mGuessBanker.Length; i++)
        {
            mGuessBanker[i] = byte.MaxValue;
            if (tGameResultData.Index < mDownThreeRoadSprite[i + 1][1])
            {
                mGuessBanker[i] = byte.MaxValue;
            }
            else
            {
                // Scores the hypothetical entry, using the copy's last group and its entry count
                // as the 1-based position.
                mGuessBanker[i] = CheckDownThreeRoad(i + 1, (tGroupCount.Length - 1), tGroupCount[tGroupCount.Length - 1], true, tGuessList);
            }
        }

        SetGuessSprite();

    }
    /// <summary>
    /// Fills the ask sprites. A prediction of 0 shows red on the banker side and blue on the player
    /// side, 1 shows the reverse, and byte.MaxValue or anything else clears both.
    /// </summary>
    private void SetGuessSprite()
    {
        for (int i = 0; i < 3; i++)
        {
            if (mGuessBanker[i] == 0)
            {
                mGuessRoadSprite_Banker[i].spriteName = mRedString[i];
                mGuessRoadSprite_Player[i].spriteName = mBlueString[i];
            }
            else if (mGuessBanker[i] == 1)
            {
                mGuessRoadSprite_Banker[i].spriteName = mBlueString[i];
                mGuessRoadSprite_Player[i].spriteName = mRedString[i];
            }
            else
            {
                mGuessRoadSprite_Banker[i].spriteName = "";
                mGuessRoadSprite_Player[i].spriteName = "";
            }
        }
    }
    #endregion

    #region LabelCount
    /// <summary>
    /// Adds one result to the counters. Slot 0 counts banker or dragon wins, 1 player or tiger
    /// wins, 2 ties, 3 banker-pair kinds, 4 player-pair kinds and 5 all rounds. One byte may raise
    /// several slots; e.g. a banker win with both pairs raises 0, 3, 4 and 5.
    /// </summary>
    public void UpdataCountNum(byte iKind)
    {
        if (mNowGameType == 23)
        {
            switch ((HBPrizeKind)iKind)
            {
                case HBPrizeKind.HBPrizeKind_PlayerWin:
                    mCountNum[1]++;
                    break;
                case HBPrizeKind.HBPrizeKind_PlayerW_PlayerPair:
                    mCountNum[1]++;
                    mCountNum[4]++;
                    break;
                case HBPrizeKind.HBPrizeKind_PlayerW_BankerPair:
                    mCountNum[1]++;
                    mCountNum[3]++;
                    break;
                case HBPrizeKind.HBPrizeKind_PlayerW_BothPair:
                    mCountNum[1]++;
                    mCountNum[3]++;
                    mCountNum[4]++;
                    break;
                case HBPrizeKind.HBPrizeKind_BankerWin:
                    mCountNum[0]++;
                    break;
                case HBPrizeKind.HBPrizeKind_BankerW_PlayerPair:
                    mCountNum[0]++;
                    mCountNum[4]++;
                    break;
                case HBPrizeKind.HBPrizeKind_BankerW_BankerPair:
                    mCountNum[0]++;
                    mCountNum[3]++;
                    break;
                case HBPrizeKind.HBPrizeKind_BankerW_BothPair:
                    mCountNum[0]++;
                    mCountNum[3]++;
                    mCountNum[4]++;
                    break;
                case HBPrizeKind.HBPrizeKind_Tie:
                    mCountNum[2]++;
                    break;
                case HBPrizeKind.HBPrizeKind_Tie_PlayerPair:
                    mCountNum[2]++;
                    mCountNum[4]++;
                    break;
                case HBPrizeKind.HBPrizeKind_Tie_BankerPair:
                    mCountNum[2]++;
                    mCountNum[3]++;
                    break;
                case HBPrizeKind.HBPrizeKind_Tie_BothPair:
                    mCountNum[2]++;
                    mCountNum[3]++;
                    mCountNum[4]++;
                    break;
            }
        }
        else if (mNowGameType == 24)
        {
            switch ((DTFPrizeKind)iKind)
            {
                case DTFPrizeKind.DTFPrizeKind_DragonWin:
                    mCountNum[0]++;
                    break;
                case DTFPrizeKind.DTFPrizeKind_TigerWin:
                    mCountNum[1]++;
                    break;
                case DTFPrizeKind.DTFPrizeKind_Tie:
                    mCountNum[2]++;
                    break;
            }
        }
        // Slot 5 counts every byte, ties and unlisted values included.
        mCountNum[5]++;
        UpdateData();
    }
    /// <summary>
    /// Zeroes the counters, then recounts them over the whole history with the same slot meanings
    /// as UpdataCountNum, and sets slot 5 to the list length.
    /// </summary>
    private void SetCountNum(List<byte> iPrizeKind)
    {
        for (int i = 0; i < mCountNum.Length; i++)
        {
            mCountNum[i] = 0;
        }
        if (mNowGameType == 23)
        {
            for (int i = 0; i < iPrizeKind.Count; i++)
            {
                switch ((HBPrizeKind)iPrizeKind[i])
                {
                    case HBPrizeKind.HBPrizeKind_PlayerWin:
                        mCountNum[1]++;
                        break;
                    case HBPrizeKind.HBPrizeKind_PlayerW_PlayerPair:
                        mCountNum[1]++;
                        mCountNum[4]++;
                        break;
                    case HBPrizeKind.HBPrizeKind_PlayerW_BankerPair:
                        mCountNum[1]++;
                        mCountNum[3]++;
                        break;
                    case HBPrizeKind.HBPrizeKind_PlayerW_BothPair:
                        mCountNum[1]++;
                        mCountNum[3]++;
                        mCountNum[4]++;
                        break;
                    case HBPrizeKind.HBPrizeKind_BankerWin:
                        mCountNum[0]++;
                        break;
                    case HBPrizeKind.HBPrizeKind_BankerW_PlayerPair:
                        mCountNum[0]++;
                        mCountNum[4]++;
                        break;
                    case HBPrizeKind.HBPrizeKind_BankerW_BankerPair:
                        mCountNum[0]++;
                        mCountNum[3]++;
                        break;
                    case HBPrizeKind.HBPrizeKind_BankerW_BothPair:
                        mCountNum[0]++;
                        mCountNum[3]++;
                        mCountNum[4]++;
                        break;
                    case HBPrizeKind.HBPrizeKind_Tie:
                        mCountNum[2]++;
                        break;
                    case HBPrizeKind.HBPrizeKind_Tie_PlayerPair:
                        mCountNum[2]++;
                        mCountNum[4]++;
                        break;
                    case HBPrizeKind.HBPrizeKind_Tie_BankerPair:
                        mCountNum[2]++;
                        mCountNum[3]++;
                        break;
                    case HBPrizeKind.HBPrizeKind_Tie_BothPair:
                        mCountNum[2]++;
                        mCountNum[3]++;
                        mCountNum[4]++;
                        break;
                }
            }
        }
        else if (mNowGameType == 24)
        {
            for (int i = 0; i < iPrizeKind.Count; i++)
            {
                switch ((DTFPrizeKind)iPrizeKind[i])
                {
                    case DTFPrizeKind.DTFPrizeKind_DragonWin:
                        mCountNum[0]++;
                        break;
                    case DTFPrizeKind.DTFPrizeKind_TigerWin:
                        mCountNum[1]++;
                        break;
                    case DTFPrizeKind.DTFPrizeKind_Tie:
                        mCountNum[2]++;
                        break;
                }
            }
        }
        mCountNum[5] = (byte)iPrizeKind.Count;
        UpdateData();
    }
    /// <summary>
    /// Copies the six counters into their labels, one label per slot.
    /// </summary>
    private void UpdateData()
    {
        for (int i = 0; i < mCountLabel.Length; i++)
        {
            if (mCountNum[i] != 0)
            {
                mCountLabel[i].text = mCountNum[i].ToString();
            }
            else
            {
                mCountLabel[i].text = "0";
            }
        }
    }
    #endregion

    #region Field

    /// <summary>
    /// Road-map capacity: 18 columns of 6 before the grid shifts left.
    /// </summary>
    private const int TotalRoadMapNum = 108;
    /// <summary>
    /// Every raw prize byte in arrival order, ties included, which feeds the road-map grid; it is
    /// the list object first passed to SetAllRoadData.
    /// </summary>
    private List<byte> mAllResultData;
    private UISprite[] mGuessRoadSprite_Banker;
    private UISprite[] mGuessRoadSprite_Player;
    /// <summary>
    /// Six tallies shown by mCountLabel; UpdataCountNum gives the meaning of each slot.
    /// </summary>
    private byte[] mCountNum;
    private UILabel[] mCountLabel;
    private UILabel[] mRuleLabel;
    /// <summary>
    /// Selects how prize bytes are read: 23 with the Const_Baccarat kinds, 24 with the
    /// Const_DTFight kinds.
    /// </summary>
    private int mNowGameType;
    /// <summary>
    /// Ask-sprite names per derived road, index 0 to 2; SetGuessSprite picks from these and from
    /// mBlueString.
    /// </summary>
    private string[] mRedString = new string[] { 
        "Window_info_big_1",
        "Window_info_small_red_2",
        "Window_info_small_red_3"
    };
    private string[] mBlueString = new string[] { 
        "Window_info_big_2",
        "Window_info_small_blue_2",
        "Window_info_small_blue_3"
    };
    #endregion

    /// <summary>
    /// Finds every zone, template and label by child path, so the prefab must contain them all. The
    /// road-map template has its pair marks DB1 and DB2 turned off so each clone starts without
    /// them, and the ask sprites, rule labels and counter labels start blank or at 0.
    /// </summary>
    private void Awake()
    {
        mCopyObj = transform.Find("BigRoadItem").gameObject;
        mZoneObj = transform.Find("BigRoadList/List").gameObject;
        
        mBigEyeZoneObj = transform.Find("BigEyeRoadList/List").gameObject;
        mBigEyeCopyObj = transform.Find("BigEyeItem").gameObject;
        mSmallEyeZoneObj = transform.Find("SmallEyeRoadList/List").gameObject;
        mSmallEyeCopyObj = transform.Find("SmallEyeItem").gameObject;
        mCockRoachZoneObj = transform.Find("CockRoachRoadList/List").gameObject;
        mCockRoachCopyObj = transform.Find("RoadItem").gameObject;
        mRoadMapZoneObj = transform.Find("RoadMapList/List").gameObject;
        mRoadMapCopyObj = transform.Find("ResultItem").gameObject;
        mRoadMapCopyObj.transform.Find("DB1").gameObject.SetActive(false);
        mRoadMapCopyObj.transform.Find("DB2").gameObject.SetActive(false);
        mGuessBanker = new int[3];

        mGuessRoadSprite_Banker = new UISprite[3];
        mGuessRoadSprite_Player = new UISprite[3];
        mGuessRoadSprite_Banker[0] = transform.Find("AskList/BankerAsk/BigEye").GetComponent<UISprite>();
        mGuessRoadSprite_Banker[1] = transform.Find("AskList/BankerAsk/SmallEye").GetComponent<UISprite>();
        mGuessRoadSprite_Banker[2] = transform.Find("AskList/BankerAsk/CockRoach").GetComponent<UISprite>();

        mGuessRoadSprite_Player[0] = transform.Find("AskList/PlayererAsk/BigEye").GetComponent<UISprite>();
        mGuessRoadSprite_Player[1] = transform.Find("AskList/PlayererAsk/SmallEye").GetComponent<UISprite>();
        mGuessRoadSprite_Player[2] = transform.Find("AskList/PlayererAsk/CockRoach").GetComponent<UISprite>();
        for (int i = 0; i < 3; i++)
        {
            mGuessRoadSprite_Banker[i].spriteName = "";
            mGuessRoadSprite_Player[i].spriteName = "";
        }

        mRuleLabel = new UILabel[6];
        for (int i = 0; i < mRuleLabel.Length; i++)
        {
            mRuleLabel[i] = transform.Find("LabelList/ZoneB/" + (i + 1).ToString()).GetComponent<UILabel>();
            mRuleLabel[i].text = "";
        }
        mCountNum = new byte[6];
        mCountLabel = new UILabel[6];
        for (int i = 0; i < mCountLabel.Length; i++)
        {
            mCountLabel[i] = transform.Find("LabelList/ZoneA/" + (i + 1).ToString()).GetComponent<UILabel>();
            mCountLabel[i].text = "0";
        }
    }
    /// <summary>
    /// Fills rule labels 3 to 5 with limits formatted by Const_Common.TransString: entries 0, 2 and
    /// 4 of iLimiteBet for type 23, and entries 0 to 2 for type 24, so the array must be long
    /// enough for the game type.
    /// </summary>
    public void SetRuleLabel(int[] iChip, int[] iLimiteBet)
    {
        for (int i = 0; i < iChip.Length; i++)
        {
            mRuleLabel[i].text = iChip[0].ToString();
        }

        if (mNowGameType == 23)
        {
            mRuleLabel[3].text = Const_Common.TransString(iLimiteBet[0]);
            mRuleLabel[4].text = Const_Common.TransString(iLimiteBet[2]);
            mRuleLabel[5].text = Const_Common.TransString(iLimiteBet[4]);
        }
        else if (mNowGameType == 24)
        {
            mRuleLabel[3].text = Const_Common.TransString(iLimiteBet[0]);
            mRuleLabel[4].text = Const_Common.TransString(iLimiteBet[1]);
            mRuleLabel[5].text = Const_Common.TransString(iLimiteBet[2]);
        }
    }

    /// <summary>
    /// Must be set before any data arrives; every game-specific switch in this class branches on
    /// it.
    /// </summary>
    public int NowGameType { get { return mNowGameType; } set { mNowGameType = value; } }
}
