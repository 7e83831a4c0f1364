/*
 * Animates a loading indicator. Start disables the Point0 to Point2 tweens, and a coroutine then
 * enables them one by one 0.03 s apart to stagger them. Each frame, Update writes TUIMgr.Bar plus
 * a percent sign to the progress label.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OUITalretecLoading : MonoBehaviour
{
    TweenPosition[] mPosition;
    UILabel LoadingProgress;

    TUIMgr TUIMgr = GameInfo.UIMgr;

    void Start()
    {
        mPosition = new TweenPosition[3];
        for( int i = 0; i < mPosition.Length; i++ )
        {
            mPosition[i] = transform.Find("Point" + i).GetComponent<TweenPosition>();
            mPosition[i].enabled = false;
        }

        StartCoroutine(OpenPoint());
        LoadingProgress = transform.Find("LoadingProgress").GetComponent<UILabel>();
    }

    void Update()
    {
        LoadingProgress.text = TUIMgr.Bar + "%";
    }
    public IEnumerator OpenPoint()
    {
        for( int i = 0; i < mPosition.Length; i++ )
        {
            mPosition[i].enabled = true;
            yield return new WaitForSeconds( 0.03f );
        }
    }
}
