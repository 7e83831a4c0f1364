/*
 * Defines a row with Kind, Index and four ItemID/ItemNum pairs, and binds the TLoader base to that
 * row type.
 */
using UnityEngine;


public struct rKeepLogInItem
{
    public ushort ID;
    public byte Kind;  //출석
    public byte Index; //날짜 번호
    public int ItemID1;
    public int ItemNum1;
    public int ItemID2;
    public int ItemNum2;
    public int ItemID3;
    public int ItemNum3;
    public int ItemID4;
    public int ItemNum4;

    /// <summary>
    /// Copies each argument into the field at the same position; all eleven fields must be set, as
    /// a struct constructor requires.
    /// </summary>
    public rKeepLogInItem(ushort vID, byte vKind, byte vIndex, int vItemID1, int vItemNum1, int vItemID2, int vItemNum2, int vItemID3, int vItemNum3, int vItemID4, int vItemNum4)
    {
        this.ID = vID;
        this.Kind = vKind;
        this.Index = vIndex;
        this.ItemID1 = vItemID1;
        this.ItemNum1 = vItemNum1;
        this.ItemID2 = vItemID2;
        this.ItemNum2 = vItemNum2;
        this.ItemID3 = vItemID3;
        this.ItemNum3 = vItemNum3;
        this.ItemID4 = vItemID4;
        this.ItemNum4 = vItemNum4;
    }
}

public class Data_KeepLogInItem : TLoader<rKeepLogInItem>
{
}
