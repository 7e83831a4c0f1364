/*
 * Builds a column-based trend grid from a table's list of prize kinds and draws it with cloned
 * sprites. SetResultData clears the table's derived lists and folds each run of draws into a
 * neighbouring result. It then places each result with SetResultPosition, tracks the widest column
 * with SetStage, counts results per group with SetGroupData, and renders them with
 * SetResultPicture. Placement reads the table's earlier results, its list of occupied cells and
 * the component's own crossing flag, so results must be placed in order, on one table at a time.
 * GameType picks which prize-kind enum the classification helpers cast to: 23 or 24.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One cell of the grid: a non-draw result, the number of draws folded into it, and where it sits.
/// </summary>
public class GameResult
{
    /// <summary>
    /// Prize kind byte. The default 0xff stays only when a run holds nothing but draws; TrendKind
    /// then maps it to 2, which gets a blank sprite.
    /// </summary>
    public int Result;
    public int Draw;
    /// <summary>
    /// One-based cell number counted down each column of mDivRange rows: column c, row r (both
    /// zero-based) gives c*6 + r + 1.
    /// </summary>
    public int Index;
    /// <summary>
    /// How many steps right this result lies from the point where its streak left its column; it
    /// stays 0 while the streak goes down.
    /// </summary>
    public int CrossStage;
    /// <summary>
    /// Move[0] is the zero-based column and Move[1] the zero-based row. Both are multiplied by
    /// MoveX and MoveY when the sprite is drawn.
    /// </summary>
    public int[] Move;
    /// <summary>
    /// Streak number, starting at 1 and increased by one each time the winning side changes.
    /// </summary>
    public int Group;

    public GameResult()
    {
        Result = 0xff;
        Draw = 0;
        Index = 0;
        CrossStage = 0;
        Group = 0;
        Move = new int[2];
    }
}

public class ResultInfo
{
    public List<GameResult> Result;
    /// <summary>
    /// Index of every placed result. SetResultPosition checks it to see whether the cell below is
    /// already taken.
    /// </summary>
    public List<int> Container;
    public ResultInfo()
    {
        Result = new List<GameResult>();
        Container = new List<int>();
    }
}

/// <summary>
/// Per-table input data, derived grid data and display settings shared by every method of
/// OUIResultData.
/// </summary>
public class BaccaratTalbeInfo
{
    /// <summary>
    /// Only reset here, by ResetAll.
    /// </summary>
    public byte PrizeNum;
    /// <summary>
    /// Raw prize kinds in play order; SetResultData rebuilds all derived data from this list.
    /// </summary>
    public List<byte> PrizeData;
    public ResultInfo ResultDataInfo;
    /// <summary>
    /// Count of results per group, indexed by group number; index 0 is never filled because groups
    /// start at 1.
    /// </summary>
    public int[] GroupCount;
    public GameObject ZoneObj;
    /// <summary>
    /// Template that SetResultPicture clones for every drawn cell.
    /// </summary>
    public GameObject CopyObj;
    public float MoveX;
    public float MoveY;
    /// <summary>
    /// Number of columns the zone can show; SetResultData passes it to SetResultPicture as
    /// iPrintRange.
    /// </summary>
    public byte TotalPrintRange;
    /// <summary>
    /// Highest column used so far, raised by SetStage.
    /// </summary>
    public byte NowPrintRange;
    public bool CheckCross;

    public BaccaratTalbeInfo()
    {
        PrizeNum = 0;
        PrizeData = new List<byte>();
        ResultDataInfo = new ResultInfo();
        GroupCount = null;
        ZoneObj = null;
        CopyObj = null;
        MoveX = 0f;
        MoveY = 0f;
        TotalPrintRange = 0;
        NowPrintRange = 0;
        CheckCross = false;
    }
}

public class OUIResultData : MonoBehaviour 
{
    public int GameType { get { return mGameType; } set { mGameType = value; } }

    /// <summary>
    /// Rows per column. Some placement formulas use the literal 6, which equals this value.
    /// </summary>
    private readonly int mDivRange = 6;
    /// <summary>
    /// Sprite names for the two sides. After the baccarat swap, TrendKind 0 draws mBankerString and
    /// TrendKind 1 draws mPlayerString.
    /// </summary>
    public string mBankerString = string.Empty;
    public string mPlayerString = string.Empty;
    /// <summary>
    /// Set while a streak runs to the right. It lives on the component, not the table, so it
    /// carries from one placement to the next.
    /// </summary>
    private bool mCheckCross;
    private int mGameType;

    /// 取得圖路共用資料
    public BaccaratTalbeInfo SetResultData(BaccaratTalbeInfo iTableInfo, int iAddKind = 0)
    {
        GameResult iSaveInfo = new GameResult();
        int iDrawNumber = 0;

        // The derived lists are rebuilt from scratch on every call, so they must be empty before
        // the first placement.
        iTableInfo.ResultDataInfo.Container.Clear();
        iTableInfo.ResultDataInfo.Result.Clear();
        iTableInfo.NowPrintRange = 0;

        for (int i = 0; i < iTableInfo.PrizeData.Count; i++)
        {
            iSaveInfo = new GameResult();
            // The draw branch below is reached only when PrizeData[0] is a draw. Every later draw
            // is skipped by the advance of i in either branch.
            if (CheckIsDraw(iTableInfo.PrizeData[i]) != true)
            {
                if (CheckDrawCount(iTableInfo.PrizeData, iTableInfo.PrizeData[i], i, out iDrawNumber) == true)
                {
                    iSaveInfo.Result = iTableInfo.PrizeData[i];
                    // Skip the draws that follow this result so they are not placed as cells of
                    // their own. For [B, T, T, P], B gets Draw 2 and i jumps to 2; the loop's i++
                    // then lands on P.
                    i += iDrawNumber;
                    iSaveInfo.Draw = iDrawNumber;

                }
                else
                {
                    iSaveInfo.Result = iTableInfo.PrizeData[i];
                    iSaveInfo.Draw = 0;
                }
                iSaveInfo = SetResultPosition(iSaveInfo, iTableInfo);
                iTableInfo = SetStage(iSaveInfo, iTableInfo);
                iTableInfo.ResultDataInfo.Container.Add(iSaveInfo.Index);
                iTableInfo.ResultDataInfo.Result.Add(iSaveInfo);
            }
            else
            {
                // Leading draws: the first non-draw and all draws on both sides of it become one
                // cell. The loop's i++ then resumes right after them.
                iSaveInfo = CheckFirstDrawData(iTableInfo.PrizeData);
                i += iSaveInfo.Draw;
                iSaveInfo = SetResultPosition(iSaveInfo, iTableInfo);
                iTableInfo = SetStage(iSaveInfo, iTableInfo);
                iTableInfo.ResultDataInfo.Container.Add(iSaveInfo.Index);
                iTableInfo.ResultDataInfo.Result.Add(iSaveInfo);
            }
        }
        // Counts need the final Group values, so this runs after all results are placed.
        iTableInfo = SetGroupData(iTableInfo);
        SetResultPicture(iTableInfo, iTableInfo.TotalPrintRange, iAddKind);
        return iTableInfo;
    }

    /// 檢查是否為和局
    /// 和局就回傳true true is draw
    private bool CheckIsDraw(byte iPrizeKind)
    {
        if (GameType == 23)
        {
            Const_Baccarat.eHBPrizeKind prizeKind = (Const_Baccarat.eHBPrizeKind)iPrizeKind;
            if (prizeKind == Const_Baccarat.eHBPrizeKind.HBPrizeKind_Tie)
            {
                return true;
            }
            else if (prizeKind == Const_Baccarat.eHBPrizeKind.HBPrizeKind_TiePlayerPair ||
              prizeKind == Const_Baccarat.eHBPrizeKind.HBPrizeKind_TieBankerPair ||
              prizeKind == Const_Baccarat.eHBPrizeKind.HBPrizeKind_TiePerfectPair)
            {
                return true;
            }
        }
        else if (GameType == 24)
        {
            Const_DTFight.eDTFPrizeKind prizeKind = (Const_DTFight.eDTFPrizeKind)iPrizeKind;
            if (prizeKind == Const_DTFight.eDTFPrizeKind.DTFPrizeKind_Tie)
            {
                return true;
            }
        }

        return false;
    }

    /// 檢查是否有和局
    /// 結果
    /// 目前圈數
    /// 和局次數
    /// 有和局回傳true True is Is consecutive draw
    private bool CheckDrawCount(List<byte> iResultData, int iResult, int iNowCount, out int DrawCount)
    {
        bool iCheck = false;
        DrawCount = 0;
        for (int i = iNowCount + 1; i < iResultData.Count; i++)
        {
            if (CheckIsDraw(iResultData[i]) == true)
            {
                iCheck = true;
                DrawCount++;
            }
            else
            {
                break;
            }
        }
        return iCheck;
    }

    /// 檢查和局後是否有結果
    /// 有就記錄結果及和局次數
    /// 沒就只記錄和局次數
    /// 結果圈數
    /// 結果及和局計數
    private GameResult CheckFirstDrawData(List<byte> iResultData)
    {
        int iCount = 1;
        int iDrawCount = 0;
        GameResult iSaveInfo = new GameResult();
        for (int i = 1; i < iResultData.Count; i++)
        {
            if (CheckIsDraw(iResultData[i]) != true)
            {
                iSaveInfo.Result = iResultData[i];
                if (CheckDrawCount(iResultData, iResultData[i], i, out iDrawCount) == true)
                {
                    i = iDrawCount + i;
                    break;
                }
                break;
            }
            iCount++;
        }
        iCount = iCount + iDrawCount;
        iSaveInfo.Draw = iCount;

        return iSaveInfo;
    }


    /// <summary>
    /// Returns true when the new result is on the same side as the previous one, meaning the streak
    /// goes on. A previous kind outside the listed cases, such as 0xff, or any other GameType
    /// always starts a new streak.
    /// </summary>
    private bool CheckRsult(int iBeforeResult, int iNowResult)
    {
        byte Kind = 3;
        if (GameType == 23)
        {
            Kind = TrendKind((byte)iNowResult);
            Const_Baccarat.eHBPrizeKind iBeforePrizeKind = (Const_Baccarat.eHBPrizeKind)iBeforeResult;
            switch (iBeforePrizeKind)
            {
                case Const_Baccarat.eHBPrizeKind.HBPrizeKind_Banker:
                case Const_Baccarat.eHBPrizeKind.HBPrizeKind_BankerDragon:
                case Const_Baccarat.eHBPrizeKind.HBPrizeKind_PerfectPair:
                case Const_Baccarat.eHBPrizeKind.HBPrizeKind_BankerPair:
                    if (Kind == 1)
                    {
                        return true;
                    }
                    break;
                case Const_Baccarat.eHBPrizeKind.HBPrizeKind_Player:
                case Const_Baccarat.eHBPrizeKind.HBPrizeKind_PlayerDragon:
                case Const_Baccarat.eHBPrizeKind.HBPrizeKind_PlayerPair:
                case Const_Baccarat.eHBPrizeKind.HBPrizeKind_EitherPair:
                    if (Kind == 0)
                    {
                        return true;
                    }
                    break;
            }
        }
        else if (GameType == 24)
        {
            Kind = TrendKind((byte)iNowResult);
            Const_DTFight.eDTFPrizeKind iBeforePrizeKind = (Const_DTFight.eDTFPrizeKind)iBeforeResult;
            switch (iBeforePrizeKind)
            {
                case Const_DTFight.eDTFPrizeKind.DTFPrizeKind_DragonWin:
                    if (Kind == 0)
                    {
                        return true;
                    }
                    break;
                case Const_DTFight.eDTFPrizeKind.DTFPrizeKind_TigerWin:
                    if (Kind == 1)
                    {
                        return true;
                    }
                    break;
            }

        }

        return false;
    }

    /// <summary>
    /// Places iResult relative to the last placed result. Same side: go down a row, or go right at
    /// the bottom row, when the cell below is taken, or when already going right. Other side: start
    /// at the top of the next column and open a new group.
    /// </summary>
    public GameResult SetResultPosition(GameResult iResult, BaccaratTalbeInfo iTableInfo)
    {
        // First result always goes to the top-left cell and clears any crossing left over from an
        // earlier table.
        if (iTableInfo.ResultDataInfo.Result.Count == 0)
        {
            iResult.Index = 1;
            iResult.Move[0] = 0;
            iResult.Move[1] = 0;
            iResult.Group = 1;

            mCheckCross = false;

            return iResult;
        }
        if (CheckRsult(iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Result, iResult.Result))
        {
            // Previous cell is in the bottom row (Index 6, 12, …), so the streak turns right:
            // Index 6 gives 12, with CrossStage 1.
            if (iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Index % mDivRange == 0 &&
               iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Index != 0)
            {
                iResult.Move[0] = iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Move[0] + 1;
                iResult.Move[1] = iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Move[1];
                iResult.Index = iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Index + mDivRange;
                iResult.CrossStage = iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].CrossStage + 1;

                iTableInfo.CheckCross = true;
                mCheckCross = true;
            }
            else if (iTableInfo.ResultDataInfo.Container.Exists(x => x == iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Index + 1) || mCheckCross)
            {
                iResult.Move[0] = iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Move[0] + 1;
                iResult.Move[1] = iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Move[1];
                iResult.Index = iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Index + mDivRange;
                iResult.CrossStage = iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].CrossStage + 1;

                iTableInfo.CheckCross = true;
                mCheckCross = true;
            }
            else
            {
                iResult.Move[0] = iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Move[0];
                iResult.Move[1] = iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Move[1] + 1;
                iResult.Index = iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Index + 1;

            }
            // A continued streak stays in the previous result's group.
            iResult.Group = iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Group;
        }
        else
        {
            // The previous streak went right, so the new column is measured from the column where
            // that streak turned rather than from the last cell.
            if (iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].CrossStage != 0)
            {
                // A turned streak that is still in the top row: its index formula gives the top of
                // the next column, e.g. 13 gives (13/6)*6 + 7 = 19.
                if (iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Index % 6 == 1)
                {
                    iResult.Move[0] = iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Move[0] + 1;
                    iResult.Move[1] = 0;
                    iResult.Index = (((iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Index) / 6) * 6) + 1 + 6;
                }
                else
                {
                    // Go back to the column where the streak turned, then one step right. Move[0]
                    // 2 with CrossStage 2 gives column 1.
                    iResult.Move[0] = iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Move[0] - iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].CrossStage + 1;
                    iResult.Move[1] = 0;

                    if (iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Index % 6 == 0)
                    {
                        // Bottom-row case: 18 with CrossStage 2 gives 18 − 12 + 1 = 7, the top of
                        // column 1.
                        iResult.Index = iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Index - (iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].CrossStage * 6) + 1;
                    }
                    else
                    {
                        // Round up to the bottom of the column, undo the turned steps, then step
                        // to the next top cell. 21 with CrossStage 2 gives 3 + 21 − 12 + 1 = 13,
                        // the top of column 2, which matches Move[0] = 3 − 2 + 1 = 2.
                        iResult.Index = (6 - (iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Index % 6)) + iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Index - (6 * iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].CrossStage) + 1;
                    }
                }
            }
            else
            {
                iResult.Move[0] = iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Move[0] + 1;
                iResult.Move[1] = 0;
                // Top of the next column. Index 3 gives 0*6 + 1 + 6 = 7.
                iResult.Index = (((iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Index) / 6) * 6) + 1 + 6;
            }
            // A side change always ends any rightward run.
            iTableInfo.CheckCross = false;
            mCheckCross = false;
            iResult.Group = iTableInfo.ResultDataInfo.Result[iTableInfo.ResultDataInfo.Result.Count - 1].Group + 1;
        }

        return iResult;
    }
    /// <summary>
    /// Keeps NowPrintRange at the largest column seen. The column is cast to byte before the
    /// comparison.
    /// </summary>
    private BaccaratTalbeInfo SetStage(GameResult iResult, BaccaratTalbeInfo iTableInto)
    {
        byte iStage = (byte)iResult.Move[0];
        if (iStage > iTableInto.NowPrintRange)
            iTableInto.NowPrintRange = iStage;
        return iTableInto;
    }

    /// <summary>
    /// Rebuilds GroupCount from scratch. It stays null when there are no results.
    /// </summary>
    private BaccaratTalbeInfo SetGroupData(BaccaratTalbeInfo iTableInto)
    {
        if (iTableInto.GroupCount != null)
            iTableInto.GroupCount = null;

        if (iTableInto.ResultDataInfo.Result.Count == 0)
            return iTableInto;

        GameResult iSaveResult = iTableInto.ResultDataInfo.Result[iTableInto.ResultDataInfo.Result.Count - 1];

        // Groups only increase, so the last result has the highest group. Groups 1, 1, 2 give [0,
        // 2, 1].
        iTableInto.GroupCount = new int[iSaveResult.Group + 1];
        for (int i = 0; i < iTableInto.ResultDataInfo.Result.Count; i++)
        {
            iTableInto.GroupCount[iTableInto.ResultDataInfo.Result[i].Group]++;
        }

        return iTableInto;
    }

    /// 顯示結果圖片
    public void SetResultPicture(BaccaratTalbeInfo iTableInfo, byte iPrintRange, int iAddKind = 0)
    {
        GameObject iResultZone = null;
        GameObject iResultCopy = null;
        List<GameResult> iResultData = new List<GameResult>();
        string iBankerString = string.Empty;
        string iPlayerString = string.Empty;
        bool iCheckDraw = false;

        iResultZone = iTableInfo.ZoneObj;
        iResultCopy = iTableInfo.CopyObj;
        iResultData = iTableInfo.ResultDataInfo.Result;
        if (iResultData.Count == 0)
            return;

        iBankerString = mBankerString;
        iPlayerString = mPlayerString; 
        iCheckDraw = true;

        // 單一個count 更改
        if (iAddKind == 2)
        {
            // Cells are named by their result index at creation, so the last cell is found by the
            // name Count − 1.
            iResultZone.transform.Find((iResultData.Count - 1).ToString() + "/DrawCount").GetComponent<UISprite>().spriteName = "DrawCount" + iResultData[iResultData.Count - 1].Draw;
            return;
        }

        int iSetPoint = 0;
        int iSetStartNumber = 0;
        bool iCheckInit = false;
        if (iAddKind == 1)
        {
            if (iTableInfo.NowPrintRange > iPrintRange)
            {
                // Number of columns scrolled off the left edge. A NowPrintRange of 25 with 20
                // visible columns gives 5, so column 5 is drawn at x 0.
                iSetPoint = iTableInfo.NowPrintRange - iPrintRange;
                iCheckInit = true;
            }
            if (iCheckInit != true)
                iSetStartNumber = iResultData.Count - 1;
        }
        else
        {
            if (iTableInfo.NowPrintRange > iPrintRange)
            {
                iSetPoint = iTableInfo.NowPrintRange - iPrintRange;
                iCheckInit = true;
            }
        }
        // 初始畫面才需要消除重畫
        if (iCheckInit == true)
        {
            foreach (Transform child in iResultZone.transform)
            {
                // Unity's Destroy removes the objects at the end of the frame, not at once.
                GameObject.Destroy(child.gameObject);
            }
        }

        for (int i = iSetStartNumber; i < iResultData.Count; i++)
        {
            GameResult iTempInfo = iResultData[i];
            // Columns scrolled off the left edge are not drawn.
            if (iTempInfo.Move[0] < iSetPoint)
                continue;

			GameObject gameObj = Instantiate(iResultCopy);
            if (iCheckDraw == true)
            {
                if (iTempInfo.Draw != 0)
                {
                    gameObj.transform.Find("DrawCount").GetComponent<UISprite>().spriteName = "DrawCount" + iTempInfo.Draw;
                }
                else
                {
                    // An empty sprite name hides the draw counter on cells that have no draws.
                    gameObj.transform.Find("DrawCount").GetComponent<UISprite>().spriteName = "";
                }
            }
            byte iKind = TrendKind((byte)iTempInfo.Result);
            // Baccarat kinds are 0 for player and 1 for banker, so they are swapped to match the sprites below.
            if (GameType == 23 && iKind < 2)
                iKind = (byte)(1 - iKind);
            if (iKind == 0)
            {
                gameObj.GetComponent<UISprite>().spriteName = iBankerString;
            }
            else if (iKind == 1)
            {
                gameObj.GetComponent<UISprite>().spriteName = iPlayerString;
            }
            else
            {
                gameObj.GetComponent<UISprite>().spriteName = "";
            }
            gameObj.transform.parent = iResultZone.transform;
            // Lets the iAddKind 2 path find this cell again by its result index.
            gameObj.gameObject.name = i.ToString();
            gameObj.transform.localScale = iResultCopy.transform.localScale;
            // x is shifted left by the scrolled columns; y comes from the row alone.
            gameObj.transform.localPosition = new Vector3((iResultData[i].Move[0] - iSetPoint) * iTableInfo.MoveX, iResultData[i].Move[1] * iTableInfo.MoveY);
        }
    }

    /// <summary>
    /// Maps a prize kind to a side: baccarat player kinds and dragon win give 0; banker kinds and
    /// tiger win give 1; ties and 0xff give 2. Any other GameType returns 0.
    /// </summary>
    private byte TrendKind(byte iPrizeKind)
    {
        byte iResult = 0;
        if (GameType == 23)
        {
            Const_Baccarat.eHBPrizeKind prizeKind = (Const_Baccarat.eHBPrizeKind)iPrizeKind;

            switch (prizeKind)
            {
                case Const_Baccarat.eHBPrizeKind.HBPrizeKind_Banker:
                case Const_Baccarat.eHBPrizeKind.HBPrizeKind_BankerPair:
                case Const_Baccarat.eHBPrizeKind.HBPrizeKind_BankerDragon:
                case Const_Baccarat.eHBPrizeKind.HBPrizeKind_PerfectPair:
                    iResult = 1;
                    break;
                case Const_Baccarat.eHBPrizeKind.HBPrizeKind_Player:
                case Const_Baccarat.eHBPrizeKind.HBPrizeKind_PlayerPair:
                case Const_Baccarat.eHBPrizeKind.HBPrizeKind_PlayerDragon:
                case Const_Baccarat.eHBPrizeKind.HBPrizeKind_EitherPair:
                    iResult = 0;
                    break;
                default:
                    iResult = 2;
                    break;
            }
        }
        else if (GameType == 24)
        {
            Const_DTFight.eDTFPrizeKind prizeKind = (Const_DTFight.eDTFPrizeKind)iPrizeKind;

            switch (prizeKind)
            {
                case Const_DTFight.eDTFPrizeKind.DTFPrizeKind_DragonWin:
                    iResult = 0;
                    break;
                case Const_DTFight.eDTFPrizeKind.DTFPrizeKind_TigerWin:
                    iResult = 1;
                    break;
                default:
                    iResult = 2;
                    break;
            }
        }

        return iResult;
    }

    /// <summary>
    /// iKind 0 also clears the prize list and all derived results. Every kind destroys the drawn
    /// cells. NowPrintRange and GroupCount are left as they are.
    /// </summary>
    public BaccaratTalbeInfo ResetAll(BaccaratTalbeInfo iTableInfo, int iKind)
    {
        if (iKind == 0)
        {
            iTableInfo.PrizeNum = 0;
            iTableInfo.PrizeData.Clear();
            iTableInfo.ResultDataInfo.Result.Clear();
            iTableInfo.ResultDataInfo.Container.Clear();
            iTableInfo.CheckCross = false;
        }

        foreach (Transform child in iTableInfo.ZoneObj.transform)
        {
            Destroy(child.gameObject);
        }

        return iTableInfo;
    }
}
