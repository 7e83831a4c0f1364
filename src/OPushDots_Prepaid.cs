/*
 * Shows the player's current money along with the bet and prepaid amounts; the bet and prepaid
 * labels appear at fixed positions only while the bet is non-zero and are otherwise moved to
 * y=10000.
 */
using UnityEngine;

public class OPushDots_Prepaid : MonoBehaviour
{

    /// <summary>
    /// Fixed on-screen positions that BetNum_Appear restores.
    /// </summary>
    Vector3 mPrePaid_Pos = new Vector3(183f, -190f, 0f);
    Vector3 mBetMoney_Pos = new Vector3(5f, -190f, 0f);

    GameObject mPrepaid_Obj;
    GameObject mBetMoney_Obj;

    UILabel mPrepaid;
    UILabel mNowMoney;
    UILabel mBetMoney;

    void Awake()
    {
        mPrepaid_Obj = transform.Find("PrePaidMoney").gameObject;
        mBetMoney_Obj = transform.Find("BetMoney").gameObject;

        mPrepaid = transform.Find("PrePaidMoney/Money").GetComponent<UILabel>();
        mNowMoney = transform.Find("NowMoney/Value").GetComponent<UILabel>();
        mBetMoney = transform.Find("BetMoney/Value").GetComponent<UILabel>();
        Clear();

        BetNum_DisAppear();
    }

    public void BetNum_Appear()
    {
        mPrepaid_Obj.transform.localPosition = mPrePaid_Pos;
        mBetMoney_Obj.transform.localPosition = mBetMoney_Pos;
    }
    public void BetNum_DisAppear()
    {
        mPrepaid_Obj.transform.localPosition = new Vector3(0f, 10000f, 0f);
        mBetMoney_Obj.transform.localPosition = new Vector3(0f, 10000f, 0f);
    }

    public void SetBetMoney(int vMoney, int vPrePaid)
    {
        // A zero bet hides both amounts, but their labels are still written, so they hold "0"
        // while hidden.
        if (vMoney == 0)
            BetNum_DisAppear();
        else
        {
            BetNum_Appear();
        }
        mPrepaid.text = vPrePaid.ToString();
        mBetMoney.text = vMoney.ToString();
    }
    public void SetNowMoney(int vMoney)
    {
        mNowMoney.text = vMoney.ToString() ;
    }
    /// <summary>
    /// Only the bet and prepaid labels are cleared, and the current-money label keeps its text.
    /// </summary>
    public void Clear()
    {
        mPrepaid.text = string.Empty;
        mBetMoney.text = string.Empty;
    }

    public void Free()
    {
        mPrepaid_Obj = null;
        mBetMoney_Obj = null;
        
        mPrepaid = null;
        mNowMoney = null;
        mBetMoney = null;

    }
}
