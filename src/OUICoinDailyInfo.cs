/*
 * Shows one daily token-progress row: a title, a description, one label per stage threshold with
 * separators between them, and a fill bar for the current score. Setter order matters. Score must
 * be set before Stage and NowScore, since both read the threshold array. Awake must already have
 * found the child objects. Stage clones the Rule and Block templates once per call. NowScore turns
 * the score into a bar fill and shows the Finish marker when the bar is full.
 */
using System;
using UnityEngine;

public class OUICoinDailyInfo : OUIBaseInfo
{
	#region Variable
	private string mGameTitle = String.Empty;
	private string mInfo = String.Empty;

	private UILabel mGameTitleLabel;
	private UILabel mGameInfoLabel;

	private byte mStage;
	/// <summary>
	/// Stage thresholds. The fill calculation walks them in ascending order, and SetStage shows
	/// them as label text.
	/// </summary>
	private int[] mScore;

	private GameObject mRuleLabel;
	private GameObject mBlockLabel;
	private int mNowScore;

	private GameObject mFinish;
	private UISprite mBackground2;
	#endregion

	#region Property
	public string GameTitle
	{
		get
		{
			return mGameTitle;
		}
		set
		{
			GameTitleSet(value);
		}
	}

	public string Info
	{
		get
		{
			return mInfo;
		}
		set
		{
			GameInfoSet(value);
		}
	}

	public byte Stage
	{
		get
		{
			return mStage;
		}
		set
		{
			SetStage(value);
		}
	}

	public int[] Score
	{
		get
		{
			return mScore;
		}
		set
		{
			SetScore(value);
		}
	}

	public int NowScore
	{
		get
		{
			return mNowScore;
		}
		set
		{
			SetNowScore(value);
		}
	}

	public TUI_Shop UI
	{
		get
		{
			return GetUI();
		}
	}
	#endregion
	#region Basic
	protected override void Awake()
	{
		base.Awake();
		mGameTitleLabel = transform.Find("GameTitle").GetComponent<UILabel>();
		mGameInfoLabel = transform.Find("GameInfo").GetComponent<UILabel>();
		mFinish = transform.Find("Finish").gameObject;
		mFinish.SetActive(false);
		mBackground2 = transform.Find("Background2").GetComponent<UISprite>();
		mRuleLabel = transform.Find("Rule").gameObject;
		mBlockLabel = transform.Find("Block").gameObject;
	}
	#endregion
	#region Function
	private void GameTitleSet(string vGameTitle)
	{
		mGameTitle = vGameTitle;

		if (mGameTitleLabel != null)
		{
			mGameTitleLabel.text = mGameTitle;
		}
	}

	private void GameInfoSet(string vGameInfo)
	{
		mInfo = vGameInfo;

		if (mGameInfoLabel != null)
		{
			mGameInfoLabel.text = mInfo;
		}
	}

	private void SetScore(int[] vScore)
	{
		mScore = new int[vScore.Length];
		mScore = vScore;
	}

	/// <summary>
	/// Each stage gets an equal 1/n share of the bar. A passed threshold adds a whole share, and
	/// the first threshold not passed adds the fraction of its span reached. Example with
	/// thresholds 100, 200, 300 and score 150: the first adds 1/3, the second adds 50/100 of 1/3,
	/// so the fill is 0.5.
	/// </summary>
	private void SetNowScore(int vNowScore)
	{
		mNowScore = vNowScore;
		if (mBackground2 != null)
		{
			float mValue = 0;
			for (int i = 0; i < mScore.Length; i++)
			{
				if (mNowScore > mScore[i])
				{
					mValue += (float)(1 / (float)(mScore.Length));
				}
				else
				{
					if (i == 0)
					{
						mValue += (float)((float)mNowScore / (float)mScore[0]) * (float)(1 / (float)(mScore.Length));
						// A tiny but nonzero first-stage fill is raised to 0.01 so some progress
						// stays visible. A score of zero leaves the bar empty.
						if (mValue != 0 && mValue <= 0.01f)
						{
							mValue = 0.01f;
						}
						break;
					}
					else
					{
						int mSub = mNowScore - mScore[i - 1];
						int mSub2 = mScore[i] - mScore[i - 1];
						if (mSub == 0)
						{
							break;
						}
						else
						{
							mValue += (float)((float)mSub / (float)mSub2) * (float)(1 / (float)(mScore.Length));
							break;
						}
					}
				}
			}
			// Reached once the score is at least the last threshold. The fill is capped at 1 and
			// the Finish marker is shown.
			if (mValue >= 1)
			{
				mValue = 1;
				mFinish.SetActive(true);
			}
			mBackground2.fillAmount = mValue;
		}
	}

	private void SetStage(byte vStage)
	{
		mStage = vStage;

		for (int i = 0; i < mStage; i++)
		{
			GameObject mInfoGO = UnityEngine.GameObject.Instantiate(mRuleLabel);
			mInfoGO.name = "Stage" + (i + 1).ToString();
			mInfoGO.transform.parent = this.transform;
			mInfoGO.transform.localScale = Vector3.one;
			// Integer division spreads the labels over a 660-unit span centred on zero. With 3
			// stages they sit at -110, 110 and 330, so the last one is at the right edge.
			mInfoGO.transform.localPosition = new Vector3((int)660 / vStage * (i + 1) - 330, -30, 0);
			mInfoGO.GetComponent<UILabel>().text = mScore[i].ToString();
			// Separators go after every label except the last.
			if (i != mStage - 1)
			{
				GameObject mBlockGO = UnityEngine.GameObject.Instantiate(mBlockLabel);
				mBlockGO.name = "Block" + (i + 1).ToString();
				mBlockGO.transform.parent = this.transform;
				mBlockGO.transform.localScale = Vector3.one;
				mBlockGO.transform.localPosition = new Vector3((int)660 / vStage * (i + 1) - 330, -15, 90);
				mBlockGO.GetComponent<UILabel>().text = "-";
			}
		}
}

	private TUI_Shop GetUI()
	{
		return (TUI_Shop)mUI;
	}
	#endregion
}
