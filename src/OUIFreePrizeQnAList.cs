/*
 * Breaks a text entry from the game's data strings into display rows for a vertical scrolling
 * list. Setting Page to 1, 2 or 3 sets SerialID, and setting SerialID rebuilds every row.
 * SetSerialID splits the loaded string on newlines and wraps each line into rows no wider than
 * mLength. Each row becomes an rQnAMsg passed to Add, which creates a new item or only widens the
 * wrap content's index range. OnUpdateItem later copies a stored row's Msg into each recycled item
 * as the list scrolls.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;


public class OUIFreePrizeQnAList : OUIBaseList
{
	public int mLength = 50;
	private int mPage;
	private int mSerialID;
	public int QnANum = 45678;

	public TUI_Shop UI
	{
		get
		{
			return GetUI();
		}
	}

	public int Page
	{
		get
		{
			return mPage;
		}
		set
		{
			SetPage(value);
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

	protected override void Awake()
	{
		base.Awake();
		mUI = GameInfo.UIMgr.GetUI(eUI.Shop);
		Bounds = new Vector4(-10f, 0f, 600f, 320f);
		Direction = eDirection.Vertical;
		ItemCount = 8;
		ItemHeight = 40f;
		ItemWidth = 600f;
		FixY = 136f;
	}

	private void SetSerialID(int vSerialID)
	{
		mSerialID = vSerialID;
		Clear();
		// The data string index is QnANum + SerialID - 1, so SerialID 1 reads entry QnANum itself.
		string[] lines = Regex.Split(Const_Common.GetDataString(QnANum + SerialID - 1), "\n", RegexOptions.IgnoreCase);
		byte lineIndex = 0;
		int startIndex = 0;
		int consumed = 0;
		bool lineFinished = true;
		bool hasColor = false;
		Color color = default(Color);
		rQnAMsg vInfo = default(rQnAMsg);
		string pending = string.Empty;
		// A line that overflows keeps lineIndex, and startIndex moves past the consumed
		// characters, so the next pass continues the same line as a new row.
		while (lineIndex < lines.Length)
		{
			int width = 0;
			char[] chars = lines[lineIndex].ToCharArray();
			for (int i = startIndex; i < chars.Length; i++)
			{
				// Width is the character's byte count in Encoding.Default, capped at 2 below, so a
				// single-byte character costs 1 unit and a wider one costs 2.
				int charWidth = Encoding.Default.GetBytes(chars[i].ToString()).Length;
				// A colour tag has the form [RRGGBB] and spans 8 characters. It is kept only if
				// the parsed colour re-encodes to the same upper-case hex. The skipped 8
				// characters still count in consumed so that startIndex stays aligned.
				if (chars[i].ToString() == "[" && i + 7 < chars.Length && chars[i + 7].ToString() == "]")
				{
					color = NGUIText.ParseColor24(lines[lineIndex], i + 1);
					if (NGUIText.EncodeColor24(color) == lines[lineIndex].Substring(i + 1, 6).ToUpper())
					{
						hasColor = true;
						vInfo.Msg = vInfo.Msg + "[" + NGUIText.EncodeColor24(color) + "]";
						i += 8;
						consumed += 8;
					}
					if (i >= chars.Length)
					{
						break;
					}
					charWidth = Encoding.Default.GetBytes(chars[i].ToString()).Length;
				}
				if (charWidth > 2)
				{
					charWidth = 2;
				}
				// Characters outside '@'–'Z' and 'a'–'z' are appended at once, along with any held
				// letters. Letters are held in pending so that a run of them wraps as a whole.
				if (CheckAscII(chars[i]))
				{
					if (width + charWidth > mLength)
					{
						lineFinished = false;
						break;
					}
					width += charWidth;
					consumed++;
					vInfo.Msg += pending;
					vInfo.Msg = string.Concat(vInfo.Msg, chars[i].ToString());
					pending = string.Empty;
					continue;
				}
				// When a letter overflows the row, the held run is dropped and removed from
				// consumed, so the next row starts at the first letter of the run. For example, at
				// width 48 with "ab" held, a 'c' would reach 51, which is over 50, so the next row
				// starts at 'a'.
				if (width + charWidth > mLength)
				{
					if (pending != string.Empty)
					{
						consumed -= pending.Length;
						pending = string.Empty;
					}
					lineFinished = false;
					break;
				}
				width += charWidth;
				consumed++;
				pending += chars[i].ToString();
			}
			if (pending != string.Empty)
			{
				vInfo.Msg += pending;
				pending = string.Empty;
			}
			Add(vInfo, false);
			if (!lineFinished)
			{
				startIndex += consumed;
				lineFinished = true;
				// A continuation row reopens with the last colour tag, so the colour carries
				// across the wrap.
				if (hasColor)
				{
					vInfo.Msg = "[" + NGUIText.EncodeColor24(color) + "]";
				}
				else
				{
					vInfo.Msg = "";
				}
			}
			else
			{
				vInfo.Msg = "";
				hasColor = false;
				startIndex = 0;
				lineIndex++;
			}
			consumed = 0;
		}
		// Reset runs only after every row has been added, because each Add call passes false for
		// sorting.
		Reset();
	}

	/// <summary>
	/// Returns false only for '@' through 'Z' and 'a' through 'z'. Digits, spaces, punctuation and
	/// multi-byte characters all return true.
	/// </summary>
	public bool CheckAscII(char vChar)
	{
		if (vChar >= '@' && vChar <= 'Z')
		{
			return false;
		}
		if (vChar >= 'a' && vChar <= 'z')
		{
			return false;
		}
		return true;
	}

	protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
	{
		base.OnUpdateItem(go, wrapIndex, realIndex);
		rQnAMsg info = GetInfo<rQnAMsg>(realIndex);
		OUIFreePrizeQnAInfo component = go.GetComponent<OUIFreePrizeQnAInfo>();
		if (component != null)
		{
			component.Index = realIndex;
			component.Msg = info.Msg;
		}
	}

	private TUI_Shop GetUI()
	{
		return (TUI_Shop)(object)mUI;
	}

	private void SetPage(int vPage)
	{
		mPage = vPage;
		switch (mPage)
		{
		case 1:
			SerialID = vPage;
			break;
		case 2:
			SerialID = vPage;
			break;
		case 3:
			SerialID = vPage;
			break;
		}
	}

	public void Add(rQnAMsg vInfo, bool vIsSort = true)
	{
		if (mInfo == null)
		{
			mInfo = new System.Collections.Generic.List<object>();
		}
		mInfo.Add(vInfo);
		// Once CheckNeedAddItem reports enough item objects, only the non-repeating wrap range
		// grows to cover the new info count.
		if (!CheckNeedAddItem())
		{
			if (!mWrapContent.isRepeat)
			{
				mWrapContent.minIndex = 0;
				mWrapContent.maxIndex = mInfo.Count - 1;
			}
		}
		else
		{
			OUIFreePrizeQnAInfo item = UnityEngine.Object.Instantiate(Item).AddComponent<OUIFreePrizeQnAInfo>();
			item.List = this;
			item.Msg = vInfo.Msg;
			Add(item, vIsSort);
		}
	}
}
