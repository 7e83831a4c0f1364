/*
 * Shows a bet rate as one or two digit sprites named B plus the digit, then activates the whole
 * object. CheckShow falls back to a rate of 1 only when the object is not already active in the
 * hierarchy.
 */
using UnityEngine;                          //偵錯使用
public class rGarbBankerBetRate
{
    public GameObject BetRateObj;           //押注倍率Object
    public UISprite Rate0;                  //分開個位數與十位數
    public UISprite Rate1;
    public rGarbBankerBetRate()
    {
        BetRateObj = null;
        Rate0 = null;
        Rate1 = null;
    }

    public void SetRate(byte vRate)
    {
        // With two digits, a rate of 12 makes Rate0 show B2 at x 25 and Rate1 show B1 at x 0, so
        // Rate1 holds the tens digit on the left. With one digit, Rate0 moves to x 10 and Rate1 is
        // hidden.
        if (vRate >= 10)
        {
            Rate0.transform.localPosition = new Vector3(25.0f, 0.0f, 0.0f);
            Rate1.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            Rate0.enabled = true;
            Rate1.enabled = true;

            Rate0.spriteName = "B" + (vRate % 10);
            Rate1.spriteName = "B" + (vRate / 10);

        }
        else
        {
            Rate0.transform.localPosition = new Vector3(10.0f, 0.0f, 0.0f);
            Rate0.enabled = true;
            Rate1.enabled = false;

            Rate0.spriteName = "B" + vRate;

        }
        BetRateObj.SetActive(true);
    }

    public void CheckShow()
    {
        if (BetRateObj.activeInHierarchy)
        {
            return;
        }
        SetRate(1);
    }
}
