/*
 * Turns an exchange record's detail text into rows for a wrapped scroll list. SetSerialID clears
 * the list, splits the text on newlines and cuts each line into rows that fit 41 width units. An
 * NGUI [RRGGBB] colour tag is carried onto continuation rows. Each row goes through Add, which
 * creates a row object while the list has room and otherwise only stores the data and widens the
 * wrap range.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;
using System.Text;

public class OUIFreePrizeItemExplainList : OUIBaseList
{
	#region Variable
	private int mSerialID;
    #endregion
    #region Property
    public TUI_Shop UI
    {
        get
        {
            return GetUI();
        }
    }
    public int SerialID
    {
        get
        {
            return mSerialID;
        }
        set
        {
            SetSerialID(value);
        }
    }
	#endregion
	#region Basic
    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.Shop);

        Bounds = new Vector4(0, 0, 450, 250);
        Direction = eDirection.Vertical;
        ItemCount = 8;
        ItemHeight = 30;
        ItemWidth = 430;
        FixX = (float)-125;
        FixY = (float)106;
    }

	/// <summary>
	/// Refills a recycled row object with the text of the row data at realIndex as the list
	/// scrolls.
	/// </summary>
	protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
	{
		base.OnUpdateItem(go, wrapIndex, realIndex);
		rExplain mInfo = GetInfo<rExplain>(realIndex);
		OUIFreePrizeItemExplainInfo mScript = go.GetComponent<OUIFreePrizeItemExplainInfo>();
		
		if (mScript != null)
		{
			mScript.Index = realIndex;
            mScript.Msg = mInfo.Explain;
		}
	}
	#endregion
	#region Function
	private void SetSerialID(int vSerialID)
	{
        mSerialID = vSerialID;
        Clear();

		//關於繁中換行
		string[] mContent = Regex.Split(Const_Common.GetDataGameString(GameInfo.DataMgr.Data_Exchange.GetDataBySerialID(mSerialID).Detail), "\n", RegexOptions.IgnoreCase);
		byte timesToLoop = 0;
		int beforFirstIndex = 0;
		int currentIndex = 0;
		bool isToBack = true;
		bool isChangeColor = false;
		Color mColor=new Color();
		rExplain mGive = new rExplain();
		// Each pass emits one row. timesToLoop only advances when a source line has been fully
		// used, and beforFirstIndex marks where the next row of the same line starts.
		while (timesToLoop < mContent.Length)
        {
			int mStrLength = 0;
			char[] eachArray = mContent[timesToLoop].ToCharArray();
			//一行完整字串迴圈字元
			for (int j = beforFirstIndex; j < eachArray.Length; j++)
			{
				// Width is the byte count in the default encoding, capped at 2 below, so
				// single-byte characters count 1 and wider ones 2. Twenty two-unit characters fill
				// 40 units, and a 21st would exceed 41.
				int CharNum = Encoding.Default.GetBytes(eachArray[j].ToString()).Length;//中文字是兩個位元組所以會是等於2，反之則等於1

				//check字串有無指定顏色
				if (eachArray[j].ToString() =="[")
                {
					// A tag needs ']' seven characters after '[' and six characters that survive
					// parsing and re-encoding as a colour. It is copied into the row, skipped, and
					// counted in currentIndex so continuation rows start after it.
					if(j + 7 < eachArray.Length && eachArray[j+7].ToString() == "]")
                    {
						mColor = NGUIText.ParseColor24(mContent[timesToLoop], j + 1);
						if (NGUIText.EncodeColor24(mColor) == mContent[timesToLoop].Substring((j + 1), 6).ToUpper())
						{
							isChangeColor = true;
							mGive.Explain = mGive.Explain + "[" + NGUIText.EncodeColor24(mColor) + "]";
							j += 8;
							currentIndex += 8;
							if (j >= eachArray.Length)
							{
								break;
							}
						}
					}


					// Width is recomputed for the character that follows a recognised tag.
					CharNum = Encoding.Default.GetBytes(eachArray[j].ToString()).Length;//中文字是兩個位元組所以會是等於2，反之則等於1

				}
				if (CharNum > 2)
				{
					CharNum = 2;
				}

				if (mStrLength + CharNum > 41)//根據UILABEL自動換行的設定一行超過41換下一行
				{
					// Row full: the rest of this line starts the next row.
					isToBack = false;
					break;
				}
				else
				{
					mStrLength += CharNum;
					currentIndex += 1;
					mGive.Explain += eachArray[j];
				}

			}
			
			Add(mGive, false);
			if (!isToBack)
			{
				// Continuation rows reopen with the active colour tag so the colour carries on.
				beforFirstIndex += currentIndex;//換行時起始點要+之前字體最後位置
				isToBack = true;
				if (isChangeColor)
				{
					mGive.Explain = "[" + NGUIText.EncodeColor24(mColor) + "]";
				}
				else
				{
					mGive.Explain = "";
				}
					
			}
			else
            {  //換行
                mGive.Explain = "";
				isChangeColor = false;
				beforFirstIndex = 0;		//重新初始
				timesToLoop++;
			}
				currentIndex = 0;			//重新初始

		}
		Reset();
	}

	private TUI_Shop GetUI()
	{
		return (TUI_Shop)mUI;
	}

    /// <summary>
    /// When every row object is in use the data is still kept. A non-repeating wrap then gets
    /// minIndex 0 and maxIndex set to the last data index, so scrolling can reach every row.
    /// </summary>
    public void Add(rExplain vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }
        mInfo.Add(vInfo);

        if (!CheckNeedAddItem())
        {
            //代表超過最大能容納量
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
                //這邊要自己做修正Min,Max
            }
            return;
        }
        GameObject mGO = GameObject.Instantiate(Item);
		OUIFreePrizeItemExplainInfo mInfoScript = mGO.AddComponent<OUIFreePrizeItemExplainInfo>();
        mInfoScript.List = this;
        mInfoScript.Msg = vInfo.Explain;
        Add(mInfoScript, vIsSort);
    }
    #endregion
}
