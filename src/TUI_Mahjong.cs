/*
 * Builds the mahjong table screen. It loads Panel_Mahjong from the language folder under
 * persistentDataPath, finds the player-0 widgets under a PlayerInfo subtree picked by the role's
 * language string, and attaches an OMahjong component fed with the rUI_MahjongData passed to
 * BuildUI. The same data fills the bet range labels, the stored MinCoin and MaxCoin, and the
 * game-type sprite. The loading display stays up until OMahjong reports IsInitFinish; then BuildUI
 * calls DoChangeCoin(null) and hides chat.
 */
using UnityEngine;

public class TUI_Mahjong : TUI_Base
{
	#region mMaxCoin
	private int mMaxCoin;

	/// <summary>
	/// MaxCoin and MinCoin are set only in BuildUI, from MaxBetCoin and MinBetCoin, and read 0
	/// before that.
	/// </summary>
	public int MaxCoin {
		get {
			return this.mMaxCoin;
		}
	}
	#endregion

	#region mMinCoin
	private int mMinCoin;

	public int MinCoin {
		get {
			return this.mMinCoin;
		}
	}
	#endregion

    #region UI Object
    private GameObject mPanel_Mahjong;

    private GameObject mPanel_SelectButton;

	#region mMahjong
	private OMahjong mMahjong;

	public OMahjong MahJong
	{
		get { return this.mMahjong; }
	}
	#endregion

	private GameObject mPanel_EatSelect;

    public GameObject Panel_EatSelect
    {
        get
        {
            return this.mPanel_EatSelect;
        }
    }

    private GameObject mPanel_PairCard;

    public GameObject Panel_PairCard
    {
        get
        {
            return this.mPanel_PairCard;
        }
    }

    private UILabel mLbl_Rate0;

    private UILabel mLbl_Rate1;

    private UISprite mSp_GameType;
    #endregion

    #region Property

	public GameObject Panel_SelectButton
	{
		get
        {
			return this.mPanel_SelectButton;
		}
	}
    #endregion

    public TUI_Mahjong(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        this.mPanel_Mahjong = null;
        this.mMahjong = null;
        this.mPanel_SelectButton = null;
        this.mPanel_EatSelect = null;
        this.mPanel_PairCard = null;
        this.mLbl_Rate0 = null;
        this.mLbl_Rate1 = null;
        this.mSp_GameType = null;
    }

	public override void CloseUI()
    {
        this.mPanel_Mahjong = null;
        this.mMahjong = null;
        this.mPanel_SelectButton = null;
        this.mPanel_EatSelect = null;
        this.mPanel_PairCard = null;
        this.mLbl_Rate0 = null;
        this.mLbl_Rate1 = null;
        this.mSp_GameType = null;

        base.CloseUI();
    }

	public override System.Collections.IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        this.mShell = vShell;
		// vValue is boxed to object so it can be cast to rUI_MahjongData below. A value of any
		// other type makes those casts throw.
		object zValue = vValue;

        TResObject vObject = new TResObject();
        string zPath = string.Empty;

        this.mUIMgr.ShowLoading(this.mShell);

        zPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Mahjong/UIs/Panels/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zPath, "Panel_Mahjong", vObject), null);
		// GameKind is set as soon as the bundle load returns, before the panel is checked, so it
		// changes even when loading fails.
		GameInfo.RoleMgr.GameKind = (byte)GameInfo.GameNameID.GameNameID_18;

        this.mPanel_Mahjong = vObject.Obj as GameObject;
        if (this.mPanel_Mahjong != null)
        {
            this.AddToBone(this.mPanel_Mahjong, "", eBone.Orginal);

			string zString = GameInfo.RoleMgr.LanguageString;
            // zString picks the PlayerInfo variant for the role's language, and all player-0
            // widgets are looked up under it.
            this.mPanel_SelectButton = this.FindChild("Panel_Mahjong/InfoContainer/PlayerInfo" + zString + "/Player0/SelectButton");
            this.mPanel_EatSelect = this.FindChild("Panel_Mahjong/CardContainer/PlayerInfo" + zString + "/Player0/EatSelect");
            this.mPanel_PairCard = this.FindChild("Panel_Mahjong/CardContainer/PlayerInfo" + zString + "/Player0/PairCard");
            this.mLbl_Rate0 = this.FindChild("Panel_Mahjong/InfoContainer/PlayerInfo" + zString + "/Player0/Info/Rate0").GetComponent<UILabel>();
            this.mLbl_Rate1 = this.FindChild("Panel_Mahjong/InfoContainer/PlayerInfo" + zString + "/Player0/Info/Rate1").GetComponent<UILabel>();
            this.mSp_GameType = this.FindChild("Panel_Mahjong/InfoContainer/PlayerInfo" + zString + "/Player0/Info/GameType").GetComponent<UISprite>();

			GameInfo.RoleMgr.GameKind = (byte)GameInfo.GameNameID.GameNameID_18;
			this.GameType = (byte)GameInfo.GameNameID.GameNameID_18;

            // OMahjong is added to the panel root and given the table data. Its IsInitFinish flag
            // is what the wait below polls.
            this.mMahjong = this.mPanel_Mahjong.AddComponent<OMahjong>();
            this.mMahjong.DoInto((rUI_MahjongData)zValue);
            this.FindChild("Panel_Mahjong/InfoContainer/TableInfo/TableID").GetComponent<UILabel>().text = "????";

            // Rate1 shows the minimum bet and Rate0 the maximum.
            this.mLbl_Rate1.text = ((rUI_MahjongData)zValue).MinBetCoin.ToString();
            this.mLbl_Rate0.text = ((rUI_MahjongData)zValue).MaxBetCoin.ToString();

            this.mMaxCoin = ((rUI_MahjongData)zValue).MaxBetCoin;
            this.mMinCoin = ((rUI_MahjongData)zValue).MinBetCoin;

            this.mSp_GameType.spriteName = ((rUI_MahjongData)zValue).GameTypeName;

            this.MoveButton();
        }

        this.SetDepth(this.mShell);

		// This waits every frame until the game component is ready. If the panel failed to load,
		// mMahjong is null and the wait is skipped.
		while (this.mMahjong != null && !this.mMahjong.IsInitFinish) {
			yield return new WaitForEndOfFrame();
		}

		this.mUIMgr.HideLoading(this.mShell);

        vObject.Dispose();

		if(this.mMahjong != null){
			this.mMahjong.DoChangeCoin(null);
        }

		if(GameInfo.ChatMgr != null){
			GameInfo.ChatMgr.Chat.HideChat();
		}
	}

	/// <summary>
	/// True places the select buttons at (0, -65). False moves them 2000 units to the side instead
	/// of deactivating them.
	/// </summary>
	public void SetSelectButton(bool vBool)
    {
		if(vBool)
        {
			this.mPanel_SelectButton.transform.localPosition = new Vector3(0, -65, 0);
		}
        else
        {
			this.mPanel_SelectButton.transform.localPosition = new Vector3(2000, 0, 0);
		}
	}

    void Button_WelcomeMsg(object vObject)
    {
		if(this.mMahjong != null){
			this.mMahjong.DoChangeCoin(null);
        }

		GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
	}

	private void MoveButton()
    {
		// The call and exit buttons are placed 130 apart, centred on x = 0 at y = -240.
		this.FindChild("Panel_Mahjong/InfoContainer/StageKind/Button_CallMan").transform.localPosition = new Vector3(-65, -240, 0);
		this.FindChild("Panel_Mahjong/InfoContainer/StageKind/Button_Exit").transform.localPosition = new Vector3(65, -240, 0);
	}
}
