using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Class for SportGameScoresdata, just control the base ui things
/// </summary>
public class OUISportGameScoredata : MonoBehaviour {
    #region API Functions

    /// <summary>
    /// when unity start to run
    /// </summary>
    private void Awake()
    {
        // The cast throws if GetUI returns a different type; a null result is allowed and leaves
        // mUI null.
        mUI = (TUI_SportGame)GameInfo.UIMgr.GetUI(eUI.SportGame);

        // Init has no yield before its end, so StartCoroutine runs it to completion inside Awake;
        // the labels are cached and Finish is true before Awake returns.
        StartCoroutine(Init());
    }

    /// <summary>
    /// Init
    /// </summary>
    IEnumerator Init()
    {
        // Init UI elements
        mTeamA = transform.Find("TeamA").GetComponent<UILabel>();
        mTeamB = transform.Find("TeamB").GetComponent<UILabel>();
        mScoreA = transform.Find("ScoreA").GetComponent<UILabel>();
        mScoreB = transform.Find("ScoreB").GetComponent<UILabel>();
        mGameTime = transform.Find("Time").GetComponent<UILabel>();

        // Set only after all five labels are found; if any child is missing, GetComponent throws
        // first and Finish stays false.
        mFinish = true;
        yield break;
    }

    #endregion

    #region Private  Functions

    /// <summary>
    /// set teamname a text
    /// </summary>
    private void SetTeamA(string vTeamName)
    {
        if (mTeamA == null)
        {
            // A setter may run before Init has cached this label, so it is looked up here on first
            // use instead of throwing.
            mTeamA = transform.Find("TeamA").GetComponent<UILabel>();
        }
        mTeamA.text = vTeamName;
    }
    /// <summary>
    /// set teamname b text
    /// </summary>
    private void SetTeamB(string vTeamName)
    {
        if (mTeamB == null)
        {
            mTeamB = transform.Find("TeamB").GetComponent<UILabel>();
        }
        mTeamB.text = vTeamName;
    }
    /// <summary>
    /// set scorea text
    /// </summary>
    private void SetScoreA(string vScore)
    {
        if (mScoreA == null)
        {
            mScoreA = transform.Find("ScoreA").GetComponent<UILabel>();
        }
        mScoreA.text = vScore;
    }
    /// <summary>
    /// set scoreb text
    /// </summary>
    private void SetScoreB(string vScore)
    {
        if (mScoreB == null)
        {
            mScoreB = transform.Find("ScoreB").GetComponent<UILabel>();
        }
        mScoreB.text = vScore;
    }
    /// <summary>
    /// set gametime text
    /// </summary>
    private void SetGameTime(string vTime)
    {
        if (mGameTime == null)
        {
            mGameTime = transform.Find("Time").GetComponent<UILabel>();
        }
        mGameTime.text = vTime;
    }
    /// <summary>
    /// get teamname a text
    /// </summary>
    public string GetTeamAName()
    {
        // Unlike the setters there is no lazy lookup here; this throws if called before Init has
        // cached mTeamA.
        return mTeamA.text;
    }
    /// <summary>
    /// get teamname b text
    /// </summary>
    public string GetTeamBName()
    {
        return mTeamB.text;
    }
    #endregion

    #region Public Members
    /// <summary>
    /// set teamname a text
    /// </summary>
    public string TeamA
    {
        // The team and score properties are write-only; names can be read back only through
        // GetTeamAName and GetTeamBName.
        set { SetTeamA(value); }
    }
    /// <summary>
    /// set teamname b text
    /// </summary>
    public string TeamB
    {
        set { SetTeamB(value); }
    }
    /// <summary>
    /// set scorea text
    /// </summary>
    public string ScoreA
    {
        set { SetScoreA(value); }
    }
    /// <summary>
    /// set scoreb text
    /// </summary>
    public string ScoreB
    {
        set { SetScoreB(value); }
    }
    /// <summary>
    /// set gametime text
    /// </summary>
    public string GameTime
    {
        set { SetGameTime(value); }
    }
    /// <summary>
    /// get is finished
    /// </summary>
    public bool Finish
    {
        get { return mFinish; }
    }

    /// <summary>
    /// the id of current UI element
    /// </summary>
    public int ID 
    {
        // ID is only stored and returned; this class never reads it, so its meaning comes from the
        // caller.
        get { return mID; }
        set { mID = value; }
    }

    #endregion


    TUI_SportGame mUI;

    bool mFinish = false;
    int mID;

    // Reference
    UILabel mTeamA;
    UILabel mTeamB;
    UILabel mScoreA;
    UILabel mScoreB;
    UILabel mGameTime;
}
