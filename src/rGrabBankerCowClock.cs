/*
 * Runs a countdown shown as one or two clock digit sprites. SetTime picks a start value and
 * visibility from the game status. UpdateTime subtracts Time.deltaTime, so it must be called each
 * frame, and SetTimer redraws the digits after each step. When the count runs out the clock is
 * hidden, which stops further updates.
 */
using UnityEngine;

//--計時器資訊
public class rGrabBankerCowClock
{
    public GameObject Clock;            //計時器物件
    public UISprite Number0;            //第0位數值
    public UISprite Number1;            //第1位數值
    public float Timer;                 //目前計時器秒數
    public rGrabBankerCowClock()
    {
        Clock = null;
        Number0 = null;
        Number1 = null;
        Timer = 0;
    }


    public void UpdateTime()
    {
        // Updates stop while Clock is missing or inactive, so Timer keeps its value while the
        // clock is hidden.
        if (Clock == null)
        {
            return;
        }
        if (!Clock.activeInHierarchy)
        {
            return;
        }
        // Timer can dip below zero on the last frame. For example, with 0.01 left and a 0.02 frame
        // it becomes -0.01 and still draws Clock0; the next call then takes the else branch and
        // hides the clock.
        if (Timer > 0)
        {
            Timer -= Time.deltaTime;
            SetTimer();
        }
        else
        {
            Clock.SetActive(false);
        }
    }

    private void SetTimer()
    {
        // For 12.7, (int)Timer is 12, so Number0 shows Clock2 at x 10 and Number1 shows Clock1 at
        // x -12. Below 10 only Number0 is drawn, centred at x 0.
        if (Timer >= 10)
        {
            Number0.transform.localPosition = new Vector3(10.0f, 0.0f, 0.0f);
            Number1.transform.localPosition = new Vector3(-12.0f, 0.0f, 0.0f);
            Number1.enabled = true;
            Number0.spriteName = "Clock" + (int)(Timer) % 10;
            Number1.spriteName = "Clock" + (int)(Timer) / 10;

        }
        else
        {
            Number0.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            Number1.enabled = false;
            Number0.spriteName = "Clock" + (int)(Timer % 10);
        }
    }

    public void SetTime(eGradBankerCowStatus vStatus)
    {
        // GrabBanker and BetRate start a 5 count, and SelectCard, Banlance and PlayerGB start a 10
        // count. None, Wait, NewGame and SendCard hide the clock with Timer set to 0. Any other
        // value leaves both the clock and Timer unchanged.
        switch (vStatus)
        {
            case eGradBankerCowStatus.None:
                Clock.SetActive(false);
                Timer = 0;
                break;
            case eGradBankerCowStatus.Wait:
                Clock.SetActive(false);
                Timer = 0;
                break;
            case eGradBankerCowStatus.NewGame:
                Clock.SetActive(false);
                Timer = 0;
                break;
            case eGradBankerCowStatus.GrabBanker:
                Clock.SetActive(true);
                Timer = 5;
                break;
            case eGradBankerCowStatus.BetRate:
                Clock.SetActive(true);
                Timer = 5;
                break;
            case eGradBankerCowStatus.SendCard:
                Clock.SetActive(false);
                Timer = 0;
                break;
            case eGradBankerCowStatus.SelectCard:
                Clock.SetActive(true);
                Timer = 10;
                break;
            case eGradBankerCowStatus.Banlance:
                Clock.SetActive(true);
                Timer = 10;
                break;
            case eGradBankerCowStatus.PlayerGB:
                Clock.SetActive(true);
                Timer = 10;
                break;
            default:
                break;
        }

    }

}
