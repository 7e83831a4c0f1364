/*
 * Reads token prize rows, skipping any whose ActNum TActivityMgr does not report as a running
 * activity. From the rest it finds the highest Index, a kind's stage count and per-stage scores.
 */
using UnityEngine;


public class Data_ViewProductTokenPrize : TLoader<rViewProductTokenPrize>
{
    rViewProductTokenPrize vData;

    /// <summary>
    /// Keeps the largest Index among active rows; the result is 0 when none are active.
    /// </summary>
    public byte GetTotalKind()
    {
        byte vTotalKind = 0;

        for (int i = 0; i < Count; i++)
        {
            vData = GetDataByIndex(i);
            if( TActivityMgr.IsInActivity_ByActID( vData.ActNum ) == false )
                continue;

            if (vData.Index != vTotalKind)
            {
                if( vData.Index > vTotalKind )
                {
                    vTotalKind = vData.Index;
                }
            }
        }

        return vTotalKind;
    }

    /// <summary>
    /// Takes StageNum from the first active row whose Index is vKind, or 0 when there is none.
    /// </summary>
    public byte GetTotalStage(byte vKind)
    {
        byte vTotalStage = 0;

        for (int i = 0; i < Count; i++)
        {
            vData = GetDataByIndex(i);
            if( TActivityMgr.IsInActivity_ByActID( vData.ActNum ) == false )
                continue;

            if (vData.Index == vKind)
            {
                vTotalStage = vData.StageNum;
                break;
            }
        }

        return vTotalStage;
    }

    public rTokenPrizeData_Client GetPrizeData( rTokenPrizeData_Client vClientData, byte vKind)
    {
        int iTokenSource = 0;
        // iTokenSource carries over between stages, so each stage takes the first active row of
        // the kind whose Source exceeds the previous stage's. Sources 10, 20 and 30 fill three
        // stages with 10, 20 and 30. A stage with no larger Source keeps its old score, GameInfo
        // and GameName come from the last row taken, and StageScore is written in place.
        for (int StageIdx = 0; StageIdx < vClientData.StageScore.Length; StageIdx++)
        {
            for (int i = 0; i < Count; i++)
            {
                vData = GetDataByIndex(i);
                if( TActivityMgr.IsInActivity_ByActID( vData.ActNum ) == false )
                    continue;

                if (vData.Index == vKind)
                {
                    if (vData.Source > iTokenSource)
                    {
                        iTokenSource = vData.Source;
                        vClientData.StageScore[StageIdx] = vData.Source;
                        vClientData.GameInfo = vData.GameInfo;
                        vClientData.GameName = vData.GameName;
                        break;
                    }
                }
            }
        }

        return vClientData;
    }
}
