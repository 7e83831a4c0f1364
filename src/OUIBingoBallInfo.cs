/*
 * Shows one bingo ball: Awake fetches the Animation, two child sprites and a number label at fixed
 * child paths, and each assignment to Value writes the number and picks matching background and
 * letter sprites by 15-number band. Play restarts the "Ball_A" clip, and AminEnabled switches the
 * Animation component on or off. Awake has to run before Value is set, because SetNumber uses the
 * references it fetches.
 */
using UnityEngine;

public class OUIBingoBallInfo:OUIBaseInfo 
{
    private Animation mAmin;//動畫
    private UISprite mColor; //底色
    private UISprite mKind; //B/I/N/G/O

    private UILabel mNumber; //號碼

    private GameObject mBall_Obj;

    private Vector3 mPos=Vector3.zero; //位置
    
    private int mValue;
    /// <summary>
    /// The two arrays are parallel: index k serves values 15k+1 through 15k+15, so both must keep
    /// the same order.
    /// </summary>
    private string[] mBallColor = new string[] { "Ball_Red", "Ball_Yellow", "Ball_Green", "Ball_Orange", "Ball_Blue" };
    private string[] mBallWord = new string[] { "Ball_Red_B", "Ball_Yellow_I", "Ball_Green_N", "Ball_Orange_G", "Ball_Blue_O" };
    public int mNowPos=0;

    /// <summary>
    /// Reading returns the stored number; assigning goes through SetNumber, so the label and both
    /// sprites refresh on every set.
    /// </summary>
    public int Value { 
        get { return mValue; }
        set {SetNumber(value); }
    }

    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.Bingo);

        mBall_Obj = transform.Find("02").gameObject;

        mAmin = transform.GetComponent<Animation>();

        mColor = transform.Find("01").GetComponent<UISprite>(); //底色
        mKind = transform.Find("02/01").GetComponent<UISprite>(); //B/I/N/G/O

        mNumber = transform.Find("02/N").GetComponent<UILabel>(); //號碼

        // With WrapMode.Once a clip plays a single time, and Stop leaves the ball still until Play
        // is called.
        mAmin.wrapMode = WrapMode.Once;
        mAmin.Stop();

        //初始化
        mBall_Obj.transform.localEulerAngles = Vector3.zero;
    }

    /// <summary>
    /// 設定
    /// </summary>
    /// <param name="value">號碼</param>
    private void SetNumber(int value)
    {
        mValue=value;

        //號碼
        mNumber.text = mValue.ToString();

        //設定底色
        mColor.spriteName = GetColorName();

        //設定開獎文字種類
        mKind.spriteName = GetBallWord();
    }

    /// <summary>
    /// 取出底色
    /// </summary>
    private string GetColorName()
    {
        // Example: 37 fails the first two tests and passes the third, giving "Ball_Green"; values
        // of 15 or less, including 0 and negatives, take the first band, and values above 75 get
        // an empty name.
        if (mValue <=  15)
            return mBallColor[0];
        if (mValue > 15 && mValue <= 30)
            return mBallColor[1];
        if (mValue > 30 && mValue<= 45)
            return mBallColor[2];
        if (mValue > 45 && mValue <= 60)
            return mBallColor[3];
        if (mValue > 60 && mValue <= 75)
            return mBallColor[4];
        return "";
    }

    /// <summary>
    /// 取出文字
    /// </summary>
    private string GetBallWord()
    {
        // Uses the same bands as GetColorName so letter and color agree: 37 gives "Ball_Green_N".
        if (mValue <= 15)
            return mBallWord[0];
        if (mValue > 15 && mValue <= 30)
            return mBallWord[1];
        if (mValue > 30 && mValue <= 45)
            return mBallWord[2];
        if (mValue > 45 && mValue <= 60)
            return mBallWord[3];
        if (mValue > 60 && mValue <= 75)
            return mBallWord[4];
        return "" ;
    }


    /// <summary>
    /// 搖球動畫
    /// </summary>
    public void Play()
    {
        // The component is switched on first because the list disables it on each ball; stopping
        // before playing restarts the clip from its start.
        AminEnabled(true);
        mAmin.Stop("Ball_A");
        mAmin.Play("Ball_A");
    }

    public void AminEnabled(bool vEnabled)
    {
        mAmin.enabled = vEnabled;
    }
}
