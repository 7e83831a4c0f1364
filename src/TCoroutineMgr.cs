using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the game's coroutines on the start MonoBehaviour. Each one is wrapped in a TCoroutine,
/// which can be stopped and tells its callback whether it ended by itself or was stopped.
/// </summary>
public class TCoroutineMgr
{
    private MonoBehaviour mMono;
    private List<TCoroutine> mList;

    public MonoBehaviour Mono
    {
        get { return mMono; }
    }
    // Coroutines started and not yet finished or stopped.
    public int Count
    {
        get { return (mList != null) ? mList.Count : 0; }
    }

    public TCoroutineMgr(MonoBehaviour vMono)
    {
        GameInfo.CoroutineMgr = this;

        mMono = vMono;
        mList = new List<TCoroutine>();
    }

    public void Free()
    {
        if (GameInfo.CoroutineMgr == this) GameInfo.CoroutineMgr = null;

        // Stopping takes each entry out of the list, so it is walked from the end.
        for (int i = mList.Count - 1; i >= 0; i--)
        {
            if (i < mList.Count)
                mList[i].Stop();
        }
        mList.Clear();
        mMono = null;
    }

    /// <summary>
    /// The returned Coroutine can be yielded to wait for the end. vCallback gets false when the
    /// enumerator ran out and true when the coroutine was stopped.
    /// </summary>
    public Coroutine StartCoroutine(IEnumerator vEnumerator, EVT_Coroutine vCallback = null)
    {
        TCoroutine rCoroutine;
        return this.StartCoroutine(out rCoroutine, vEnumerator, vCallback);
    }

    /// <summary>
    /// Same as above, handing out the TCoroutine so the caller can Stop it later.
    /// </summary>
    public Coroutine StartCoroutine(out TCoroutine vCoroutine, IEnumerator vEnumerator, EVT_Coroutine vCallback = null)
    {
        vCoroutine = null;
        if (mMono == null || vEnumerator == null)
            return null;

        vCoroutine = new TCoroutine(this, vEnumerator, vCallback);
        mList.Add(vCoroutine);
        return vCoroutine.Start();
    }

    public void Del(TCoroutine vCoroutine)
    {
        if (mList != null)
            mList.Remove(vCoroutine);
    }
}
