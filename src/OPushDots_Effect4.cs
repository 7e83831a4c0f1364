/*
 * Shows three betting-phase banners (wait to start, please bet, please wait) and a countdown
 * number inside the please-bet banner. Each banner's child is chosen by adding the role manager's
 * language string to its prefix. A banner is shown at the origin and hidden by moving it to y
 * 10000. Awake shows only the wait-start banner, and on every frame outside BetTime the other two
 * are hidden again and the please-bet sound is stopped.
 */
using UnityEngine;

public class OPushDots_Effect4 : MonoBehaviour
{
    #region member
    GameObject mWaitStartEff;
    GameObject mPleaseBetEff;
    GameObject mPlzWaitBetEff;
    OUICountDownNum mNum_CountDown;

    public TAudio mAud_PlzBet;
    public TAudio mAud_CountDonw;
    #endregion

    #region MonoBehaviour
    void Awake()
    {
        mWaitStartEff = transform.Find("A01" + GameInfo.RoleMgr.LanguageString).
            gameObject;
        mPleaseBetEff = transform.Find("A02" + GameInfo.RoleMgr.LanguageString).
            gameObject;
        mPlzWaitBetEff = transform.Find("A03" + GameInfo.RoleMgr.LanguageString).
            gameObject;
        // The countdown component is added to the Num child of the please-bet banner, so it moves
        // with that banner.
        mNum_CountDown = transform.Find("A02" + GameInfo.RoleMgr.LanguageString + "/Num").
            gameObject.AddComponent<OUICountDownNum>();
        mNum_CountDown.Init("EU_0", eNumKind.ALL, 0, 0);
        
        ShowWaitStart();
        HidePleaseBet();
        HidePlzWaitBet();
    }
    void Update() { Show(); }
    #endregion

    private void Show()
    {
        TUI_PushDots vUI = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (vUI == null)
        {
            return;
        }

        if (vUI.PushDots == null)
        {
            return;
        }

        // The wait-start banner is not touched here; only its own Show and Hide calls move it.
        if (vUI.PushDots.Stage != Const_PushDots.Stage.BetTime)
        {
            HidePleaseBet();
            HidePlzWaitBet();
        }
    }

    public void ShowWaitStart()
    {
        mWaitStartEff.transform.localPosition = Vector3.zero;
    }
    public void HideWaitStart()
    {
        mWaitStartEff.transform.localPosition = new Vector3(0, 10000, 0);
    }
    public void ShowPleaseBet()
    {
        mPleaseBetEff.transform.localPosition = Vector3.zero;
        if (mAud_PlzBet != null) { mAud_PlzBet.Play(); }
    }
    public void HidePleaseBet()
    {
        mPleaseBetEff.transform.localPosition = new Vector3(0, 10000, 0);
        if (mAud_PlzBet != null) { mAud_PlzBet.Stop(); }
    }
    public void ShowPlzWaitBet()
    {
        mPlzWaitBetEff.transform.localPosition = Vector3.zero;
    }
    public void HidePlzWaitBet()
    {
        mPlzWaitBetEff.transform.localPosition = new Vector3(0, 10000, 0);
    }
    public void SetCountDown(float vSec)
    {
        mNum_CountDown.SetCountDown(vSec);
        // The countdown sound is handed over only while the counter has none, so a clip already
        // set on it is kept.
        if (mNum_CountDown.mAud_CountDown == null)
        {
            mNum_CountDown.mAud_CountDown = mAud_CountDonw;
        }
    }

    public void Free()
    {
        mNum_CountDown = null;
        mWaitStartEff = null;
        mPleaseBetEff = null;
        mPlzWaitBetEff = null;
    }
}
