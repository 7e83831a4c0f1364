/*
 * Holds the player's five card sprites and four calculation labels; the first three labels take
 * chosen values and the fourth shows their sum. SetCalValue writes into the first empty label, and
 * ReMoveValue drops one matching value and repacks the rest. Clear empties every label and resets
 * each card to a hidden card_face sprite.
 */
using UnityEngine;                          //偵錯使用

public class rGrabBankerSelfCardInfo
{
    public eGrabBankerCowKind CardKind;     //牛的種類
    public GameObject CardObj;              //卡牌Object
    public UISprite[] Card = new UISprite[5];   //我的五張牌
    public byte[] CardPoint = new byte[5];
    public GameObject SelectObj;        //選中時要顯示的東西
    public UILabel[] CalFrame = new UILabel[4];     //我的運算窗格
    public rGrabBankerSelfCardInfo()
    {
        CardObj = null;
        SelectObj = null;
        CardKind = eGrabBankerCowKind.None;
    }

    public void SetCalValue(int vValue)
    {
        int vCalValue = 0;
        // Requires a free slot: when all three labels hold text, GetWriteIndex returns -1, and
        // indexing CalFrame with it throws IndexOutOfRangeException.
        int p = GetWriteIndex();//取得可以輸入的格子
        CalFrame[p].text = vValue.ToString();

        // Empty labels count as 0, so after entering 3 and then 7 the sum label reads 10.
        for (int i = 0; i < 3; i++)
        {//前面三格相加
            if (CalFrame[i].text == "")
            {
                vCalValue += 0;
            }
            else
            {
                vCalValue += int.Parse(CalFrame[i].text);
            }
        }
        CalFrame[3].text = vCalValue.ToString();
    }

    private int GetWriteIndex()
    {
        int p = -1;
        for (int i = 0; i < 3; i++)
        {
            if (CalFrame[i].text == "")
            {
                p = i;
                break;
            }
        }
        return p;
    }

    public void Clear()
    {
        for (int i = 0; i < CalFrame.Length; i++)
        {
            CalFrame[i].text = "";
        }

        for (int i = 0; i < Card.Length; i++)
        {
            Card[i].enabled = false;
            Card[i].spriteName = "card_face";
        }
    }

    /// <summary>
    /// Reads the three values, clears all four labels, zeroes the first match and re-adds the rest
    /// through SetCalValue, which packs them to the left and recomputes the sum. For example,
    /// removing 7 from 3, 7, 5 leaves the labels 3, 5 and empty, with a sum of 8. With duplicates
    /// only the first copy is removed, and a stored 0 is also dropped on re-add because 0 marks a
    /// cleared slot. If nothing is re-added, the sum label stays empty rather than showing 0.
    /// </summary>
    public void ReMoveValue(int vValue)
    {
        int[] _tempFrame = new int[3];
        for (int i = 0; i < 3; i++)
        {
            if (CalFrame[i].text == "")
            {
                _tempFrame[i] = 0;
            }
            else
            {
                _tempFrame[i] = int.Parse(CalFrame[i].text);
            }
        }

        for (int i = 0; i < CalFrame.Length; i++)
        {
            CalFrame[i].text = "";
        }

        for (int i = 0; i < 3; i++)
        {
            if (_tempFrame[i] == vValue)
            {
                _tempFrame[i] = 0;
                break;
            }
        }
        for (int i = 0; i < 3; i++)
        {
            if (_tempFrame[i] != 0)
            {
                SetCalValue(_tempFrame[i]);
            }
        }

    }

}
