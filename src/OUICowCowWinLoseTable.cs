/*
 * Keeps a rolling history of up to 12 win/lose records and shows it in a 12-row grid of sprites.
 * Awake binds each row to its sprites once, and AddWinLoseData then appends a record and repaints
 * every filled row.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class OUICowCowWinLoseTable : MonoBehaviour {
    private TUI_CowCowTable mUI;
    private rCowCowWinLoseInfo[] mDetailedTable;
    private GameObject mPanel_WinLose;
    private List<rCowCowWinLose> mWinLoseData;

    void Awake () {
        mUI = (TUI_CowCowTable)GameInfo.UIMgr.GetUI (eUI.CowCowTable);
        // The 12 rows match the history cap in AddWinLoseData, so each kept record has a row.
        mDetailedTable = new rCowCowWinLoseInfo[12];
        mWinLoseData = new List<rCowCowWinLose> ();
        mPanel_WinLose = mUI.FindChild ("Panel_CowCowTable/CowCowContainer/TopInfoContainer/WinLoseTable/Panel_WinLose").gameObject;
        for (int i = 0; i < mDetailedTable.Length; i++) {
            mDetailedTable[i] = new rCowCowWinLoseInfo ();
            for (int j = 0; j < mDetailedTable[i].Result.Length; j++) {
                mDetailedTable[i].Result[j] = mUI.FindChild ("Panel_CowCowTable/CowCowContainer/TopInfoContainer/WinLoseTable/Panel_WinLose/WinLoseContainer/Info" + i.ToString () + "/Result" + j.ToString ()).GetComponent<UISprite> ();
            }
            mDetailedTable[i].Clear ();
        }
    }

    public void SetDetailTable (bool[][] vResult) {
        // Walks the input from its last entry back to its first, starting one zero-delay coroutine
        // per entry.
        for (int i = vResult.Length - 1; i >= 0; i--) {
            GameInfo.CoroutineMgr.StartCoroutine (AddWinLoseData (vResult[i], 0.0f), null);
        }
    }

    public IEnumerator AddWinLoseData (bool[] vResult, float vdelay = 0.0f) {
        yield return new WaitForSeconds (vdelay);
        rCowCowWinLose temp = new rCowCowWinLose ();
        for (int i = 0; i < vResult.Length; i++) {
            temp.WinLose[i] = vResult[i];
        }
        mWinLoseData.Add (temp);
        // Drops the oldest record. For example, the 13th add removes index 0 and every record
        // shifts up one row.
        if (mWinLoseData.Count > 12) {
            mWinLoseData.RemoveAt (0);
        }
        for (int i = 0; i < mWinLoseData.Count; i++) {
            // Only row 0, the oldest kept record, gets true.
            if (i == 0) {
                mDetailedTable[i].SetReuslt (mWinLoseData[i], true);
            }
            else {
                mDetailedTable[i].SetReuslt (mWinLoseData[i], false);
            }
        }
    }
}
