/*
 * Fills the hundred-table lobby view of four rooms, each with a minimum-coin label and a grid of
 * win/lose marks. Awake caches the labels and mark sprites by hierarchy path. SetInfo fills the
 * labels and grids from table data, and Rcv_WinInfo decodes grids from a server message. Both draw
 * through SetIsWin, which shows V or X per cell. Only the CowCowTable kind changes anything;
 * DragonTiger and BaccaratTable cases fall through.
 */
using System;
using UnityEngine;


using LanmeLor;

public class OUIHundredTable : MonoBehaviour
{
    private TUI_HundredTable mUI;

    private UISprite[][][]      mIsWin;


    private UILabel[]           mRule;//渣金額
    // Use this for initialization
    void Awake()
    {
        mUI = (TUI_HundredTable)GameInfo.UIMgr.GetUI(eUI.HundredTable);

        mIsWin = new UISprite[4][][];
        mRule  = new UILabel[4];

        for (int i = 0; i < mIsWin.Length; i++)
        {
            // Twelve row slots are allocated, but only rows 0 to 10 are looked up and filled, and
            // SetIsWin reads only those 11.
            mIsWin[i] = new UISprite[12][];
            
            for(int k = 0; k < 11; k++){
                mIsWin[i][k] = new UISprite[4];
                for(int q = 0; q < mIsWin[i][k].Length; q++){
                    mIsWin[i][k][q] = mUI.FindChild("Panel_HundredTable/Room/" + i + "/ResultContainer/Result" + k + "/" + q).GetComponent<UISprite>();
                }
            }
        }

        
       

        for (int i = 0; i < mRule.Length; i++)
        {
            mRule[i]        = mUI.FindChild("Panel_HundredTable/Room/" + i + "/Rule/Label").GetComponent<UILabel>();
        }
    }
    /// <summary>
    /// vIndex picks the room (0 to 3); vIsWin needs at least 11 rows, each at least as long as the
    /// room's four sprites.
    /// </summary>
    public void SetIsWin(int vIndex, bool[][] vIsWin)
    {   
        for(int z = 0; z < 11; z++)
        {
            for (int j = 0 ; j < mIsWin[vIndex][z].Length; j++)
            {
                if (vIsWin[z][j])
                    mIsWin[vIndex][z][j].spriteName = "V";
                else
                    mIsWin[vIndex][z][j].spriteName = "X";
            }
        }
    }
    
    public void SetInfo(rHundredTable vData)
    {
        eHundredTable tKind = mUI.GameKind;
        switch (tKind)
        {
            case eHundredTable.DragonTiger:
                break;

            case eHundredTable.CowCowTable:
                // Assumes no more than four tables, the number of labels cached in Awake.
                for (int i = 0; i < vData.TableData.Length; i++)
                {
                    mRule[i].text = "准入" + vData.TableData[i].LimitMinCoin;
                }
                for (int i = 0; i < vData.TableData.Length; i++)
                {
                    SetIsWin(i, vData.TableData[i].IsWin);
                }
                break;
        }
    }

    //输赢结果
    public void Rcv_WinInfo(LanmeLor.Memory.ByteArrayBuffer vMsg, eHundredTable vKind)
    {
        // A non-zero first byte is treated as failure: the grids stay unchanged and the
        // auto-refresh timer is not reset.
        Byte OK = vMsg.ReadByte();
        if (OK != 0)
        {
            Debug.Log("要求輸贏錯誤");
            return;
        }
        switch (vKind)
        {
            case eHundredTable.DragonTiger:
                break;

            case eHundredTable.CowCowTable:
                Byte tNum = vMsg.ReadByte();
                // Each table takes 12 × 4 bools in the message; all 12 rows are read, so the read
                // position moves past each table's block, even though only 11 rows are drawn.
                for (int i = 0; i < tNum; i++)
                {
                    bool[][] vIsWin;
                    vIsWin = new bool[12][];
                    
                    for(int k = 0; k < vIsWin.Length; k++){
                        vIsWin[k] = new bool[4];
                        for(int q = 0; q < vIsWin[k].Length; q++){
                            vIsWin[k][q] = vMsg.ReadBool();
                        }
                    }
                    SetIsWin(i, vIsWin);
                }
                break;

            case eHundredTable.BaccaratTable:
                break;
            default:
                break;
        }
        // Set for every kind once the status byte is zero.
        mUI.AutoRefreshTime = 60;
    }
}
