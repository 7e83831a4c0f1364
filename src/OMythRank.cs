/*
 * Shows a six-row ranking panel whose rows slide up into place one after another. InitSet must run
 * first: it finds the frame, fills the four header labels from the string table, and caches each
 * row's widgets into mRankObj. ShowRankUI moves each row back to its start position and fills it
 * from mRankData. mRankData holds player IDs, scores, coins and the last hitter. Update then
 * raises every row whose delay has passed until it reaches its end position.
 */
using UnityEngine;

public class OMythRank : MonoBehaviour
{
	/// <summary>
	/// Each row starts exactly 410 units (Rank_MovePos) below its entry in RankEnd_Pos, for example
	/// -326 versus 84.
	/// </summary>
	public static Vector3[] RankBegin_Pos = new Vector3[6]
	{
		new Vector3(0f, -326f, 0f),
		new Vector3(0f, -375f, 0f),
		new Vector3(0f, -424f, 0f),
		new Vector3(0f, -473f, 0f),
		new Vector3(0f, -520f, 0f),
		new Vector3(0f, -568f, 0f)
	};

	public static Vector3[] RankEnd_Pos = new Vector3[6]
	{
		new Vector3(0f, 84f, 0f),
		new Vector3(0f, 35f, 0f),
		new Vector3(0f, -14f, 0f),
		new Vector3(0f, -63f, 0f),
		new Vector3(0f, -110f, 0f),
		new Vector3(0f, -158f, 0f)
	};

	/// <summary>
	/// Row i starts moving once mWaiting passes its delay, so rows start 0.1 s apart.
	/// </summary>
	public static float[] Rank_WaitTime = new float[6] { 0.15f, 0.25f, 0.35f, 0.45f, 0.55f, 0.65f };

	/// <summary>
	/// Update moves rows at Rank_MovePos / 0.2 = 2050 units per second, so each row arrives 0.2 s
	/// after it starts.
	/// </summary>
	public static float Rank_MovePos = 410f;

	protected TUI_Base mUI;

	public rMythRankData mRankData;

	private GameObject[] mRankBase;

	private GameObject mRankFrame;

	private rMythRankObj[] mRankObj;

	/// <summary>
	/// Seconds since ShowRankUI; it drives the staggered start of the rows.
	/// </summary>
	private float mWaiting;

	public TUI_MythSlot BaseUI => (TUI_MythSlot)mUI;

	public rMythRankObj[] RankObj
	{
		get
		{
			return mRankObj;
		}
		set
		{
			mRankObj = value;
		}
	}

	public GameObject RankFrame => mRankFrame;

	private void Awake()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
		mWaiting += Time.deltaTime;
		for (int i = 0; i < 6; i++)
		{
			if (!(mWaiting < Rank_WaitTime[i]))
			{
				float num = mRankBase[i].transform.localPosition.y + Rank_MovePos / 0.2f * Time.deltaTime;
				// Clamps the row at its end position, so later frames leave it in place.
				if (num > RankEnd_Pos[i].y)
				{
					num = RankEnd_Pos[i].y;
				}
				mRankBase[i].transform.localPosition = new Vector3(0f, num, 0f);
			}
		}
	}

	public void InitSet()
	{
		mUI = GameInfo.UIMgr.GetUI(eUI.MythSlot);
		Animation component = GetComponent<Animation>();
		component.wrapMode = WrapMode.Once;
		component.Stop();
		component.enabled = false;
		mRankData = new rMythRankData(vBool: true);
		mRankBase = new GameObject[6];
		mRankObj = new rMythRankObj[6];
		mRankFrame = base.transform.Find("frame").gameObject;
		mRankFrame.SetActive(value: true);
		mRankFrame.transform.localPosition = new Vector3(0f, -74f, 0f);
		mRankFrame.transform.localScale = new Vector3(1f, 1f, 1f);
		SetWrods();
		for (int i = 0; i < 6; i++)
		{
			// Rows are children "01" to "06", and each row's widgets are its children "01" to
			// "09".
			mRankBase[i] = base.transform.Find((i + 1).ToString("00")).gameObject;
			mRankBase[i].SetActive(value: true);
			mRankObj[i].Background = base.transform.Find((i + 1).ToString("00") + "/01").GetComponent<UISprite>();
			// Only the first two rows have a crown sprite. CrownPic stays unset for the others,
			// and every use is guarded by the same index check.
			if (i == 0 || i == 1)
			{
				mRankObj[i].CrownPic = base.transform.Find((i + 1).ToString("00") + "/02").GetComponent<UISprite>();
			}
			mRankObj[i].RankNum = base.transform.Find((i + 1).ToString("00") + "/03").GetComponent<UILabel>();
			mRankObj[i].HeadPic = base.transform.Find((i + 1).ToString("00") + "/04").GetComponent<UITexture>();
			mRankObj[i].FramePic = base.transform.Find((i + 1).ToString("00") + "/05").GetComponent<UISprite>();
			mRankObj[i].Name = base.transform.Find((i + 1).ToString("00") + "/06").GetComponent<UILabel>();
			mRankObj[i].Name.width = 180;
			mRankObj[i].Score = base.transform.Find((i + 1).ToString("00") + "/07").GetComponent<UILabel>();
			mRankObj[i].GetCoin = base.transform.Find((i + 1).ToString("00") + "/08").GetComponent<UILabel>();
			mRankObj[i].LastHitPic = base.transform.Find((i + 1).ToString("00") + "/09").GetComponent<UISprite>();
		}
	}

	private void SetWrods()
	{
		UILabel component = mRankFrame.transform.Find("L_01").GetComponent<UILabel>();
		component.text = Const_Common.GetDataString(50512);
		component.MakePixelPerfect();
		UILabel component2 = mRankFrame.transform.Find("L_02").GetComponent<UILabel>();
		component2.text = Const_Common.GetDataString(50513);
		component2.MakePixelPerfect();
		UILabel component3 = mRankFrame.transform.Find("L_03").GetComponent<UILabel>();
		component3.text = Const_Common.GetDataString(50514);
		component3.MakePixelPerfect();
		UILabel component4 = mRankFrame.transform.Find("L_04").GetComponent<UILabel>();
		component4.text = Const_Common.GetDataString(50515);
		component4.MakePixelPerfect();
	}

	public void ShowRankUI()
	{
		base.gameObject.SetActive(value: true);
		BaseUI.Slot.mAud_ShowRank.Play();
		// Resetting the timer restarts the staggered slide from the start positions.
		mWaiting = 0f;
		if (!mRankFrame.activeSelf)
		{
			mRankFrame.SetActive(value: true);
		}
		for (int i = 0; i < 6; i++)
		{
			if (!mRankBase[i].activeSelf)
			{
				mRankBase[i].SetActive(value: true);
			}
			mRankBase[i].transform.localPosition = RankBegin_Pos[i];
			// A RankList entry above zero is a player ID; zero or less leaves the row blank.
			if (mRankData.RankList[i] > 0)
			{
				mRankObj[i].Background.enabled = true;
				if (i == 0 || i == 1)
				{
					mRankObj[i].CrownPic.enabled = true;
				}
				mRankObj[i].RankNum.text = (i + 1).ToString();
				// The head picture is copied from that seat's icon texture, and the frame
				// highlight is shown only for the local player.
				OMythPlayer playerInfo = BaseUI.Slot.GetPlayerInfo(mRankData.RankList[i]);
				mRankObj[i].HeadPic.mainTexture = playerInfo.PlayerIcon.Icon.mainTexture;
				mRankObj[i].FramePic.enabled = false;
				if (playerInfo.IsSelf)
				{
					mRankObj[i].FramePic.enabled = true;
				}
				mRankObj[i].Name.text = playerInfo.NickName;
				mRankObj[i].Score.text = mRankData.TotalScore[i].ToString();
				// The coin amount is shown with a "$" prefix.
				mRankObj[i].GetCoin.text = "$" + mRankData.ExtraCoin[i];
				mRankObj[i].LastHitPic.enabled = false;
				// The last-hit marker appears on the row whose ID equals LastHit.
				if (mRankData.RankList[i] == mRankData.LastHit)
				{
					mRankObj[i].LastHitPic.enabled = true;
				}
			}
			else
			{
				mRankObj[i].Background.enabled = false;
				if (i == 0 || i == 1)
				{
					mRankObj[i].CrownPic.enabled = false;
				}
				mRankObj[i].RankNum.text = "";
				mRankObj[i].HeadPic.mainTexture = null;
				mRankObj[i].FramePic.enabled = false;
				mRankObj[i].Name.text = "";
				mRankObj[i].Score.text = "";
				mRankObj[i].GetCoin.text = "";
				mRankObj[i].LastHitPic.enabled = false;
			}
		}
	}

	public void HideRankUI()
	{
		if (base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(value: false);
		}
	}
}
