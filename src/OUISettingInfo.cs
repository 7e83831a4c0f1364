/*
 * Drives a settings button that carries a dot marker and follows the current game kind. Awake
 * hides the dot and hands this component to the slot manager. Update re-binds the click action
 * through the UI given to Init whenever the role manager's game kind differs from the stored one.
 */
using System.Collections;
using UnityEngine;

public class OUISettingInfo : MonoBehaviour
{
    GameObject mGuideLottery = null;		//銀幣探測

    int mGameKind;

    OnUIClickEvent act_SettingInfo = null;
    TUI_Base mUI_Base = null;

    #region Property
    public bool GuideLottery
    {
        get { return mGuideLottery.activeSelf; }
        set { SetGuidePoint(value); }
    }

    public int GameKind
    {
        get { return mGameKind; }
        set { SetGameKind(value); }
    }
    #endregion Property

    #region Function
    public void Init(OnUIClickEvent mAction, TUI_Base mUI)
    {
        act_SettingInfo = mAction;
        mUI_Base = mUI;

    }

    void Awake()
    {
        //銀幣探測
        mGuideLottery = transform.Find("Dot").gameObject;
        mGuideLottery.SetActive(false);
        GameInfo.SlotMgr.mSettingInfo = this;		//設定物件
    }

    void Update()
    {
        // mGameKind starts at 0, so Init must run before the first frame in which the role manager
        // reports a different kind.
        if (GameInfo.RoleMgr.GameKind != GameKind)
        {
            SetGameKind(GameInfo.RoleMgr.GameKind);
        }
    }

    private void SetGameKind(int vValue)
    {
        mUI_Base.OnUIClick(this.gameObject, act_SettingInfo);
        mGameKind = vValue;
    }

    /// <summary>
    /// 設定後才進場
    /// </summary>
    public IEnumerator SetGuideLottery()
    {
        // Shows the dot two seconds after the coroutine starts, unless it is already visible.
        yield return new WaitForSeconds(2f);
        if (mGuideLottery.activeSelf == false)
        {
            SetGuidePoint(true);
        }
    }

    private void SetGuidePoint(bool vDisplay)
    {
        mGuideLottery.SetActive(vDisplay);
    }

    #endregion Function

}
