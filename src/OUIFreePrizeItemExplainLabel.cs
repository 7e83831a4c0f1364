/*
 * Shows the whole detail text of an exchange record in one label fixed at width 435. Setting
 * SerialID looks up the record, fetches its localized detail string, writes it and moves the
 * scroll view back to its start. Awake must have run first.
 */
using UnityEngine;

public class OUIFreePrizeItemExplainLabel : MonoBehaviour
{
    #region Variable
    private int mSerialID;
    private UILabel mLebel;
    #endregion
    #region Property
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
    protected void Awake()
    {
		mLebel = transform.Find("Label").GetComponent<UILabel>();
		mLebel.width = 435;
	}
	#endregion
	#region Function
	private void SetSerialID(int vSerialID)
	{
        mSerialID = vSerialID;
		string mContent = Const_Common.GetDataGameString(GameInfo.DataMgr.Data_Exchange.GetDataBySerialID(mSerialID).Detail);
		
		mLebel.text = mContent;
		transform.GetComponent<UIScrollView>().ResetPosition();
	}
	#endregion
}
