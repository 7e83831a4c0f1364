using UnityEngine;

/// <summary>
/// Press-and-hold: once the widget has been held for Interval ticks (at once when 0) and
/// EVT_Check allows it, EVT_Show gets Value; the release then gives EVT_Hide the same Value.
/// A release before the show fires nothing. Set up through TShell.OnUIPress.
/// </summary>
public class OUIPress : UIEventListener
{
    #region Variable
        private TUI_Base mUI;
        private int mValue;
        /// <summary>
        /// Hold time in DateTime ticks, which are 100 ns each.
        /// </summary>
        private long mInterval;
        private long mTimer;
        private bool mIsPress;
        private bool mIsShow;
        private OnUIPressShowEvent mEVT_Show;
        private OnUIPressHideEvent mEVT_Hide;
        private OnUIPressCheckEvent mEVT_Check;
    #endregion

    #region Get, Set
        public TUI_Base UI
        {
            get { return mUI; }
            set { SetUI(value); }
        }
        public int Value
        {
            get { return mValue; }
            set { SetValue(value); }
        }
        public long Interval
        {
            get { return mInterval; }
            set { SetInterval(value); }
        }
        public OnUIPressShowEvent EVT_Show
        {
            get { return mEVT_Show; }
            set { SetEVT_Show(value); }
        }
        public OnUIPressHideEvent EVT_Hide
        {
            get { return mEVT_Hide; }
            set { SetEVT_Hide(value); }
        }
        public OnUIPressCheckEvent EVT_Check
        {
            get { return mEVT_Check; }
            set { SetEVT_Check(value); }
        }
    #endregion

    #region System
    private void Update()
    {
        if (mIsPress && !mIsShow && System.DateTime.Now.Ticks >= mTimer + mInterval)
            Show();
    }
    #endregion

    #region Implement
        private void OnPress(bool vIsPress)
        {
            mIsPress = vIsPress;
            if (vIsPress)
            {
                mIsShow = false;
                mTimer = System.DateTime.Now.Ticks;
                if (mInterval <= 0)
                    Show();
                return;
            }

            if (!mIsShow)
                return;
            mIsShow = false;
            if (mEVT_Hide != null)
                mEVT_Hide(mValue);
        }
        private void Show()
        {
            // A refused check is asked again on the next frame while the press lasts.
            if (mEVT_Check != null && !mEVT_Check())
                return;
            mIsShow = true;
            if (mEVT_Show != null)
                mEVT_Show(mValue);
        }
    #endregion

    #region Setter
        private void SetUI(TUI_Base vUI) { mUI = vUI; }
        private void SetValue(int vValue) { mValue = vValue; }
        private void SetInterval(long vInterval) { mInterval = vInterval; }
        private void SetEVT_Show(OnUIPressShowEvent vEVT_Show) { mEVT_Show = vEVT_Show; }
        private void SetEVT_Hide(OnUIPressHideEvent vEVT_Hide) { mEVT_Hide = vEVT_Hide; }
        private void SetEVT_Check(OnUIPressCheckEvent vEVT_Check) { mEVT_Check = vEVT_Check; }
    #endregion
}
