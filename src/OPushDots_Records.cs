/*
 * Manages seven history rows, Record01 to Record07, attaching an OPushDots_Record to each at
 * startup. SetRecord fills the first rows and hides the rest, and the whole panel slides between
 * x=-1000 (hidden) and x=-500 (shown).
 */
using UnityEngine;

public class OPushDots_Records : MonoBehaviour
{

    OPushDots_Record[] mRecords;

    public bool mIsShow = false;

    void Awake()
    {
        mRecords = new OPushDots_Record[7];
        for (int i = 0; i < mRecords.Length; i++)
            mRecords[i] = transform.Find("Record0" + (i + 1).ToString()).gameObject.AddComponent<OPushDots_Record>();

        Clear();
        DisAppear();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Rows with i below vCount are filled and the rest are hidden; for example, vCount 3 fills
    /// rows 0 to 2 and hides rows 3 to 6. Only the first seven entries are ever read.
    /// </summary>
    public void SetRecord(int vCount, rPushDots_History[] vRecord)
    {
        for (int i = 0; i < mRecords.Length; i++)
        {
            if (i < vCount)
                mRecords[i].SetRecord(vRecord[i]);
            else
                mRecords[i].DisAppear();
        }
    }
    public void Clear()
    {
        for (int i = 0; i < mRecords.Length; i++)
            mRecords[i].DisAppear();
    }

    public void Free()
    {
        for ( int i = 0 ; i < mRecords.Length; i ++ )
        {
            mRecords[i].Free();
            mRecords[i] = null;

        }
    }

    public void SetActive()
    {
        // mIsShow changes at once, even though the slide takes 0.2 s.
        if (mIsShow)
            DisAppear();
        else
            Appear();
    }
    public void DisAppear()
    {
        mIsShow = false;
        TweenPosition.Begin(gameObject, 0.2f, new Vector3(-1000f, -90f, 0));
    }
    public void Appear()
    {
        mIsShow = true;
        TweenPosition.Begin(gameObject, 0.2f, new Vector3(-500f, -90f, 0));
    }
}
