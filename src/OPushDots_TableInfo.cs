/*
 * Writes the table's bet limits into a single label.
 */
using UnityEngine;

public class OPushDots_TableInfo : MonoBehaviour
{

    UILabel mBetInfo;
    void Awake()
    {
        mBetInfo = transform.Find("BetInfo").GetComponent<UILabel>();
    }
    public void SetBetInfo(int vMin, int vMax)
    {
        // Max is written first, so SetBetInfo(100, 5000) shows "5000/100".
        string vMinName = string.Format("{0}/{1}", vMax, vMin);
        mBetInfo.text = vMinName;
    }
    public void Free()
    {
        mBetInfo = null;
    }
}
