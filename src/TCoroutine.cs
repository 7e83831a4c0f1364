using System.Collections;
using UnityEngine;

/// <summary>
/// One coroutine started by TCoroutineMgr. Stop ends it at once; the finish callback is called
/// exactly once, with true when it was stopped and false when the enumerator ran out.
/// </summary>
public class TCoroutine
{
    private TCoroutineMgr mCoroutineMgr;
    private IEnumerator mEnumerator;
    private EVT_Coroutine mEVT_Finish;
    private Coroutine mCoroutine;
    private bool mIsRunning;

    public TCoroutine(TCoroutineMgr vCoroutineMgr, IEnumerator vEnumerator, EVT_Coroutine vEVT_Finish)
    {
        mCoroutineMgr = vCoroutineMgr;
        mEnumerator = vEnumerator;
        mEVT_Finish = vEVT_Finish;
        mCoroutine = null;
        mIsRunning = false;
    }

    public Coroutine Start()
    {
        mIsRunning = true;
        Coroutine rCoroutine = mCoroutineMgr.Mono.StartCoroutine(this.Run());
        // An enumerator that ends on its first step has finished before StartCoroutine returns.
        if (mIsRunning)
            mCoroutine = rCoroutine;
        return rCoroutine;
    }

    public void Stop()
    {
        if (!mIsRunning)
            return;

        if (mCoroutine != null && mCoroutineMgr.Mono != null)
            mCoroutineMgr.Mono.StopCoroutine(mCoroutine);
        this.Finish(true);
    }

    private IEnumerator Run()
    {
        try
        {
            while (mIsRunning && mEnumerator.MoveNext())
                yield return mEnumerator.Current;
        }
        finally
        {
            // Also reached when the enumerator throws (the engine logs it and ends the coroutine).
            if (mIsRunning)
                this.Finish(false);
        }
    }

    private void Finish(bool vManual)
    {
        mIsRunning = false;
        mCoroutine = null;
        mCoroutineMgr.Del(this);
        if (mEVT_Finish != null)
            mEVT_Finish(vManual);
    }
}
