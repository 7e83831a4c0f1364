/*
 * Supplies chip denominations for table games. SetBoardGameChip rebuilds the shared
 * TableGame_ChipKindFix within a table's limits, and GetChipList returns the fixed list for some
 * game kinds, so those kinds see the latest SetBoardGameChip result, or ten zeros before any call.
 */
using UnityEngine;


public class Const_BetChip : MonoBehaviour
{
    /// <summary>
    /// 套用遊戲桌檯限額
    /// </summary>
    public static void SetBoardGameChip(int vMin, int vMax)
    {
        // 複製轉帳遊戲用的籌碼陣列
        for (int i = 0; i < TableGame_ChipKind.Length; i++)
        {
            TableGame_ChipKindFix[i] = TableGame_ChipKind[i];
        }

        // Relies on the list rising. It zeroes from the front up to the first chip at or above
        // vMin, then from the back down to the first chip at or below vMax. With vMin 100 and vMax
        // 2000 this leaves 0, 0, 100, 200, 500, 1000, 2000, 0, 0, 0.
        for (int i  = 0 ; i < TableGame_ChipKindFix.Length ; ++i)
        {
            if (TableGame_ChipKindFix[i] >= vMin)
            {
                break;
            }
            else
            {
                TableGame_ChipKindFix[i] = 0;
            }
        }

        for (int i = TableGame_ChipKindFix.Length - 1; i >= 0; --i)
        {
            if (TableGame_ChipKindFix[i] <= vMax)
            {
                break;
            }
            else
            {
                TableGame_ChipKindFix[i] = 0;
            }
        }
    }
    /// <summary>
    /// Returns the static array itself, not a copy, so a caller writing into it changes the list
    /// for every later call.
    /// </summary>
    public static int[] GetChipList(int vGameKind)
    {
        switch (vGameKind)
        {
            case 12:
            case 15:
            {
                if (0 == GameInfo.RoleMgr.VIPLevel)
                    return TableGame_ChipKindForTestPlayer;
                else
                    return TableGame_ChipKind;
            }
            case 10:
            case 13:
            case 17:
            case 20:
            case 23:
            {
                return TableGame_ChipKindFix;
            }
        }
        
        return null;
    }

    /// <summary>
    /// TableGame 籌碼Array
    /// </summary>

    public static int[] Common_ChipKind = { 0, 100, 500, 1000, 5000, 10000, 50000 };

    static int[] TableGame_ChipKind = { 20, 40, 100, 200, 500, 1000, 2000, 5000, 10000, 50000 };
    static int[] TableGame_ChipKindFix = new int[10];
    static int[] TableGame_ChipKindForTestPlayer = { 100, 500, 1000 };
}
