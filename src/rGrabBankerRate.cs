/*
 * Shows a grab-banker rate by activating its object and swapping the background and digit sprites.
 * CheckShow shows the rate-0 state only when the object is not yet active.
 */
using UnityEngine;                          //偵錯使用

public class rGrabBankerRate
{
    public GameObject GrabBankerOjb;        //搶莊祿Object
    public UISprite Background;             //背景圖檔位址
    public UISprite Rate;                   //搶莊率^為0時不得搶莊
    public rGrabBankerRate()
    {
        GrabBankerOjb = null;
        Rate = null;
        Background = null;
    }

    public void SetGrabRate(byte vRate)
    {
        GrabBankerOjb.SetActive(true);
        // Zero shows the NoGet background and hides the digit; any other rate shows GrabRateY with
        // a digit sprite, such as Y3 for 3.
        if (vRate == 0)
        {
            Background.spriteName = "NoGet";
            Rate.enabled = false;
        }
        else
        {
            Background.spriteName = "GrabRateY";
            Rate.enabled = true;
            Rate.spriteName = "Y" + vRate;
        }
        // Resizes both sprites to the pixel size of their new images after the names change.
        Background.MakePixelPerfect();
        Rate.MakePixelPerfect();
    }

    public void CheckShow()
    {
        if (GrabBankerOjb.activeInHierarchy)
        {
            return;
        }
        SetGrabRate(0);
    }
}
