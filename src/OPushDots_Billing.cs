/*
 * Shows the round result board: nine labels named 01 to 09, filled from an int array. The board is
 * shown at a fixed spot with an optional sound and hidden by moving it to y 10000. Awake clears
 * and hides it; callers fill it with SetBilling, then call Appear and DisAppear.
 */
using UnityEngine;

public class OPushDots_Billing : MonoBehaviour
{
    #region member
    UILabel[] mBillingLabel;
    Vector3 mPosition = new Vector3(0f, 9f, 0f);

    public TAudio mAud_Billing;
    #endregion

    #region MonoBehaviour
    void Awake()
    {
        mBillingLabel = new UILabel[9];
        for (int i = 0; i < mBillingLabel.Length; i++)
        {
            mBillingLabel[i] 
                = transform.Find((i + 1).ToString("00")).GetComponent<UILabel>();
        }
        Clear();
        DisAppear();
    }
    #endregion

    private void Clear()
    {
        for (int i = 0; i < mBillingLabel.Length; i++)
        {
            mBillingLabel[i].text = string.Empty;
        }
    }

    /// <summary> 開獎結果顯現 </summary>
    public void Appear()
    {
        transform.localPosition = mPosition;
        if (mAud_Billing != null) { mAud_Billing.Play(); }
    }
    /// <summary> 開獎結果消失 </summary>
    public void DisAppear()
    {
        transform.localPosition = new Vector3(0f, 10000f, 0f);
    }
    /// <summary> 設定開獎結果 </summary>
    public void SetBilling(int[] vResult)
    {
        for (int i = 0; i < vResult.Length; i++)
        {
            string vText = vResult[i].ToString();
            switch (i)
            {
                case 0:
                case 2:
                case 4:
                    // Entries 0, 2 and 4 are shown as multipliers only when above 1: 3 gives "X3",
                    // while 1 or less leaves the label blank. Other entries print the plain
                    // number.
                    if (vResult[i] <= 1)
                    {
                        vText = string.Empty;
                    }
                    else
                    {
                        vText = "X" + vText;
                    }
                    break;
                default: break;
            }

            // Entries past the ninth are dropped, and labels beyond a shorter array keep their
            // previous text.
            if (i >= mBillingLabel.Length)
            {
                break;
            }
            mBillingLabel[i].text = vText;
        }
    }

    public void Free()
    {
        for (int i = 0; i < mBillingLabel.Length; i++ )
        {
            mBillingLabel[i] = null;
        }
    }
}
