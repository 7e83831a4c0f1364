/*
 * Drives one row of the auto-play dialog: a check flag toggled by tapping the row and, for numeric
 * rows, an input with up and down buttons that step the value within limits. OUINewSlotAuto
 * assigns the properties right after adding the component, and later reads IsOpen and SetValue.
 * SetValue reads and writes the input that Awake finds, so Awake must have run before it is used.
 */
using UnityEngine;

/// <summary>
///	自動功能設定項目訊息
/// </summary>
public class OUINewSlotAutoItemInfo : MonoBehaviour
{
	/// <summary>
	/// UI物件碼
	/// </summary>
	private TUI_NewSlotAuto mUI			= null;
	/// <summary>
	/// 設定項目類型
	/// </summary>
	private eSlotAutoUseType mUseType	= eSlotAutoUseType.None;
	/// <summary>
	/// 新轉輪自動設定類型
	/// </summary>
	private eSlotAutoType mType			= eSlotAutoType.All;
	/// <summary>
	/// 開啟旗標
	/// </summary>
	private bool mIsOpen				= false;
	/// <summary>
	/// Step per button action; OUINewSlotAuto overwrites it through ChangeValue.
	/// </summary>
	private int mChangeValue			= 100;
	private int mMaxValue				= 100;
	private int mMinValue				= 10;
	/// <summary>
	/// 開啟狀態圖片物件
	/// </summary>
	private UISprite mIsOpenBg = null;
	/// <summary>
	/// 項目標示文字
	/// </summary>
	private UILabel mRuleTitle = null;
	/// <summary>
	/// 設定值
	/// </summary>
	private UIInput mSetValue = null;

	/// <summary>
	/// 旗標
	/// </summary>
	public bool IsOpen
	{
		set {mIsOpen = value;}
		get {return mIsOpen;}
	}
	/// <summary>
	/// 調整的範圍
	/// </summary>
	public int ChangeValue
	{
		set{ SetChangeValue(value); }
		get{ return mChangeValue; }	
	}
	/// <summary>
	/// 最高設定值
	/// </summary>
	public int MaxValue
	{
		set{ SetMaxValue(value); }
		get{ return mMaxValue; }
	}
	/// <summary>
	/// 最低設定值
	/// </summary>
	public int MinValue
	{
		set{ SetMinValue(value); }
		get{ return mMinValue; }
	}
	/// <summary>
	/// 設定值
	/// </summary>
	public int SetValue
	{
		set{ SetInputValue(value); }
		// The value lives only in the input's text and is parsed again on every read.
		get{ return Extension.ToInt(mSetValue.value); }	
	}
	/// <summary>
	/// 項目標示文字
	/// </summary>
	public string RuleTitle
	{
		set{ SetRuleTitle(value);}
		get{ return mRuleTitle.text;}
	}
	/// <summary>
	/// 設定項目類型
	/// </summary>
	public eSlotAutoUseType UseType
	{
		set{ SetUseType(value); }
		get{ return mUseType; }
	}
	/// <summary>
	/// 新轉輪自動設定類型
	/// </summary>
	public eSlotAutoType Type
	{
		set{ SetType(value); }
		get{ return mType; }
	}
	
	private void Awake () 
	{
		mUI			= (TUI_NewSlotAuto)GameInfo.UIMgr.GetUI(eUI.NewSlotAuto);
		mIsOpenBg 	= gameObject.transform.Find("Background").GetComponent<UISprite>();
		mSetValue 	= gameObject.transform.Find("Item_Input/Input").GetComponent<UIInput>();
		mRuleTitle 	= gameObject.transform.Find("Rules").GetComponent<UILabel>();
		GameObject 	mDownButton = gameObject.transform.Find("Item_Input/Input/Button_Down").gameObject;
		GameObject 	mUpButton	= gameObject.transform.Find("Item_Input/Input/Button_UP").gameObject;
		// Tapping anywhere on the row toggles the flag. The click registrations pass 0 and the
		// press registrations pass 3000000, which the handlers cast to an int index.
		mUI.OnUIClick(gameObject , Button_Switch);
		mUI.OnUIClick(mDownButton , Button_Down,0);
		mUI.OnUIClick(mUpButton , Button_UP,0);
		mUI.OnUIEvenPress(mDownButton , Button_Down , 3000000);
		mUI.OnUIEvenPress(mUpButton , Button_UP , 3000000);
	}
	
	void Button_Down(object vObject)
	{
		int mIndex = (int)vObject;
		int mValue = Extension.ToInt(mSetValue.value);
		// Steps down by ChangeValue × (index + 1) and clamps at MinValue. With a step of 10 and
		// index 0, 50 becomes 40, while 15 becomes 5 and is raised to 10. With index 3000000, the
		// value jumps by 30000010 and ends at the limit.
		mValue -= ChangeValue * (mIndex + 1);
		if (mValue <= MinValue)
		{
			mValue = MinValue;
		}
		mSetValue.value = mValue.ToString();
	}
	
	void Button_UP(object vObject)
	{
		int mIndex = (int)vObject;
		int mValue = Extension.ToInt(mSetValue.value);
		// Same step upward, clamped at MaxValue.
		mValue += ChangeValue * (mIndex + 1);
		if (mValue >= MaxValue)
		{
			mValue = MaxValue;
		}
		mSetValue.value = mValue.ToString();
	}
	
	/// <summary>
	/// 改變界面
	/// </summary>
	private void Button_Switch(object vObject)
	{
		if (mIsOpenBg == null)
		{
			return;
		}
		// The sprite is chosen from the old state before the flag flips; setting IsOpen directly
		// changes only the flag, not the sprite.
		if (!mIsOpen)
		{
			mIsOpenBg.spriteName = "check";
		}
		else
		{
			mIsOpenBg.spriteName = "uncheck";
		
		}
		mIsOpen = !mIsOpen;
	}
	/// <summary>
	/// 設定項目標示文字
	/// </summary>
	private void SetRuleTitle(string vRuleTitle)
	{
		if (mRuleTitle == null)
		{
			return;
		}
		mRuleTitle.text = vRuleTitle;
	}
	/// <summary>
	/// 設定最大值
	/// </summary>
	private void SetMaxValue(int vMaxValue)
	{
		// Changing a limit does not re-clamp the current input value.
		mMaxValue = vMaxValue;
	}
	/// <summary>
	/// 設定最小值
	/// </summary>
	private void SetMinValue(int vMinValue)
	{
		mMinValue = vMinValue;
	}
	/// <summary>
	/// 設定改變值
	/// </summary>
	private void SetChangeValue(int vChangeValue)
	{
		mChangeValue = vChangeValue;
	}
	/// <summary>
	/// 設定項目類型
	/// </summary>
	private void SetUseType(eSlotAutoUseType vUseType)
	{
		mUseType = vUseType;
	}
	
	/// <summary>
	/// 設定設定值
	/// </summary>
	private void SetInputValue(int vValue)
	{
		mSetValue.value = vValue.ToString();
	}
	/// <summary>
	/// 設定自動設定類型
	/// </summary>
	private void SetType(eSlotAutoType vType)
	{
		mType = vType;
		// Flag-only rows hide the numeric input and widen the rule label to 560.
		if (mType == eSlotAutoType.OnlyFlag)
		{
			transform.Find("Item_Input").gameObject.SetActive(false);
			transform.Find("Rules").GetComponent<UILabel>().width = 560;
		}
	}	
}
