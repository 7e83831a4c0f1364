/*
 * Repeats an event faster and faster while a widget is held down. OnPress records the press and
 * its start time. Each Update, CheckEven fires EVT_EvenPress with Value whenever the current
 * interval has passed, cuts the interval by a tenth, and raises Value as the interval drops below
 * fractions of the original. Releasing restores the interval and sets Value back to 0. Intervals
 * are DateTime ticks, 10,000,000 per second. Set Interval before pressing, because setting it also
 * records OriginalInterval.
 */
using UnityEngine;

public class OUIEvenPress : UIEventListener
{
    #region Variable
        private TUI_Base mUI;
        private int mValue;
        private long mInterval; // 自動觸發時間間隔
        /// <summary>
        /// Tick time of the press or of the last firing; each wait is measured from here.
        /// </summary>
        private long mTimer; 
        private long mOriginalInterval;
        private bool mIsPress;
        private OnUIEvenPressEvent mEVT_EvenPress;
    #endregion

    #region Get, Set
        public TUI_Base UI
        {
                get { return mUI;}
                set { SetUI(value);}
        }
        public int Value
        {
                get { return mValue;}
                set { SetValue(value);}
        }
        public long Interval
        {
            get { return mInterval; }
            set {SetInterval(value);}
        }
        public long OriginalInterval
        {
            get { return mOriginalInterval; }
            set {SetOriginalInterval(value);}
        }
        public OnUIEvenPressEvent EVT_EvenPress
        {
            get { return mEVT_EvenPress; }
            set {SetEVT_EvenPress(value);}
        }
    #endregion

    #region System
    private void Start () {
    }
    private void Update () 
    {
        if (CheckEven())
        {
            if(mEVT_EvenPress != null)
            {
                mEVT_EvenPress(mValue);
            }
        }
    }
    #endregion
    
    #region Implement
        private void OnPress(bool vIsPress)
        {
            mIsPress = vIsPress;
            if (!vIsPress)
            {
                    // Goes through SetInterval, which sets OriginalInterval as well, so the next
                    // hold starts from the same speed.
                    Interval = mOriginalInterval;
                    mValue = 0;
                    return;
            }
            mTimer = System.DateTime.Now.Ticks;
        }
        private bool CheckEven()
        {
            if (!mIsPress)
            {
                    return false;
            }
            // Deadline for the next firing.
            long c = mTimer + mInterval;
            long n = System.DateTime.Now.Ticks;
            if (c > n)
            {
                    return false;
            }
                // Integer division, so the shrinking stops once the interval is below 10 ticks.
                mInterval -= (mInterval / 10);
            // With a start of 10,000,000 ticks the interval falls to 4,782,969 on the 7th firing,
            // the first below half, so that firing reports 10. The earlier firings keep the value
            // left over, which is 0 after a release.
            CheckValue();
            mTimer = System.DateTime.Now.Ticks;
            return true;
        }
    #endregion
        
    #region Setter
        private void SetUI(TUI_Base vUI)
        {
            mUI = vUI;
        }
            private void SetValue(int vValue)
            {
                    mValue = vValue;
            }
            private void SetInterval(long vInterval)
            {
                    mInterval = vInterval;
                    OriginalInterval = mInterval;
            }
            private void SetOriginalInterval(long vOriginalInterval)
            {
                    mOriginalInterval = vOriginalInterval;
            }
            private void SetEVT_EvenPress(OnUIEvenPressEvent vEVT_EvenPress)
            {
                    mEVT_EvenPress = vEVT_EvenPress;
            }
    #endregion
        
    #region External Function
        private void CheckValue()
        {
            // Checks the smallest fraction first so the fastest tier wins; if no threshold is met,
            // mValue stays unchanged.
            if (mInterval < (mOriginalInterval / 6))
            {
                    mValue = 100;
                    return;
            }
            if (mInterval < (mOriginalInterval / 5))
            {
                    mValue = 50;
                    return;
            }
            if (mInterval < (mOriginalInterval / 4))
            {
                    mValue = 30;
                    return;
            }
            if (mInterval < (mOriginalInterval / 3))
            {
                    mValue = 20;
                    return;
            }
            if (mInterval < (mOriginalInterval / 2))
            {
                    mValue = 10;
                    return;
            }
        }
    #endregion
}
