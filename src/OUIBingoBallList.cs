/*
 * Keeps a horizontal row of drawn bingo balls, newest at the left. Add freezes the existing balls,
 * lays them out from the right by index, and places a new ball one width left of zero. MoveAllItem
 * then slides every ball one width right over one second and plays each shake animation. The drag
 * callbacks call BoundsControl, which springs the panel back when the row is pulled past its start
 * or its leftmost limit.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


public class OUIBingoBallList:OUIBaseList 
{
    public SpringPanel SprPanel;
    public GameObject BallList_Obj;
    public Vector3 mStartPos = Vector3.zero; //位置

    protected override void Awake()
    {
        base.Awake();

        // Awake and Add both create mInfo when it is missing.
        if (mInfo==null)
            mInfo=new List<object>();


        mUI = GameInfo.UIMgr.GetUI(eUI.Bingo);


        Bounds = new Vector4(0f, 0f,700f, 100f);
        Direction = eDirection.Horizontal;
        // BoundsControl treats nine balls as fitting without scrolling.
        ItemCount = 9;
        ItemHeight = 76f;
        ItemWidth = 76f;
        FixX = 0f;
    }

    /// <summary>
    /// Adds a ball for vNumber and gives it the next index, equal to the count before adding.
    /// </summary>
    public void Add(int vNumber)
    {
        //先停止所有球動畫
        StopBallAmin();
        
        if (mInfo==null)
        {
            mInfo=new List<object>();
        }

        //重置球座標
        ResetPos();

        //建立球
        var temp=GameObject.Instantiate<GameObject>(Item).AddComponent<OUIBingoBallInfo>(); //實體化

        temp.List=this;
        temp.Value = vNumber;

        mContainer.Add(temp);

        //取出Index，從0開始
        var Index = mContainer.Count - 1;

        temp.ID = Index;
        temp.Index = Index;

        // D4 pads the index to four digits, so index 3 is named "0003".
        temp.transform.name = Index.ToString("D4");
        temp.transform.parent = mWrapContent.transform;
        // Starting at -76 means MoveAllItem's one-width shift brings the new ball to x 0.
        temp.transform.localPosition = new Vector3(-ItemWidth, 0f, 0f);
        temp.transform.localEulerAngles = new Vector3(0f, 0f, 0);
        temp.transform.localScale = new Vector3(1f, 1f, 1f);

        //關閉動畫
        temp.AminEnabled(false);
        
        //判斷是否循環
        if (!mWrapContent.isRepeat)
        {
            // Without repeating, the wrap range is widened to cover every ball added so far.
            mWrapContent.minIndex = 0;
            mWrapContent.maxIndex = Index;
        }

        HandleItemDrag();
    }

    public void MoveAllItem()
    {
        for (int i = 0; i < mContainer.Count; i++)
        {
            //將球座標+ItemWidth，僅位作於x
            var x = mContainer[i].transform.localPosition.x;
            var y = mContainer[i].transform.localPosition.y;
            var z = mContainer[i].transform.localPosition.z;

            //開啟
            mContainer[i].transform.gameObject.SetActive(true);

            // Each target is the ball's current x plus ItemWidth, so the whole row shifts one slot
            // right.
            TweenPosition.Begin(mContainer[i].transform.gameObject, 1f, new Vector3(x + ItemWidth, y, z));

            ((OUIBingoBallInfo)mContainer[i]).Play();
        }
        
    }


    #region Bounds 邊界 - 阻止拖拉過頭

    protected override void OnDragFinished()
    {
        base.OnDragFinished();

        BoundsControl();
    }

    protected override void OnStoppedMoving()
    {
        base.OnStoppedMoving();

        BoundsControl();
    }

    protected override void OnMomentumMove()
    {
        base.OnMomentumMove();

        BoundsControl();
    }

    private void BoundsControl()
    {
        if (BallList_Obj == null)
            return;

        // A drag right past mStartPos springs the panel back to the start.
        if (BallList_Obj.transform.localPosition.x > mStartPos.x)
        {
            SprPanel.target = mStartPos;
            SprPanel.enabled = true;

            return;
        }

        if (mContainer.Count > ItemCount)
        {
            // Example: 12 balls and start x 0 give FinalPos 0 - (12 - 9) * 76 = -228, so the row
            // scrolls left three balls' width and no further; with nine or fewer balls no left
            // limit applies.
            var FinalPos = mStartPos.x - (mContainer.Count - ItemCount) * ItemWidth;
            if (BallList_Obj.transform.localPosition.x < FinalPos)
            {
                SprPanel.target = new Vector3(FinalPos, 0f, 0f);
                SprPanel.enabled = true;
            }
        }
    }

    #endregion

    /// <summary>
    /// 停止搖球動畫
    /// </summary>
    private void StopBallAmin()
    {
        // Each ball is reactivated and its Animation disabled, freezing any running shake before
        // positions are reset.
        for (int i = 0; i < mContainer.Count; i++)
        {
            //開啟
            mContainer[i].transform.gameObject.SetActive(true);

            ((OUIBingoBallInfo)mContainer[i]).AminEnabled(false);
        }
    }


    public void Init()
    {
        Clear();

        // After the base Clear, the panel springs back to mStartPos.
        SprPanel.target = mStartPos;
        SprPanel.enabled = true;
    }

    /// <summary>
    /// 重置球座標
    /// </summary>
    public void ResetPos()
    {
        //因為座標與Index相反，因此需要由後往前做排序
        var tempI = mContainer.Count;

        // Example with three balls: index 0 gets x 152, index 1 gets 76 and index 2 gets 0, so the
        // oldest ball sits rightmost while y and z are kept.
        for (int i = 0; i < mContainer.Count; i++)
        {
            tempI--;

            var x = mContainer[i].transform.localPosition.x;
            var y = mContainer[i].transform.localPosition.y;
            var z = mContainer[i].transform.localPosition.z;

            x = ItemWidth * tempI;

            mContainer[i].transform.localPosition = new Vector3(x, y, z);
        }
    }
}
