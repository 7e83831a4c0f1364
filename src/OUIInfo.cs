/*
 * Runs the player-info panel: a gift button with a badge dot and animation, an optional
 * phone-verification button, and an optional row of three game-kind selector buttons. Awake caches
 * the child objects by path. The UI setter must be assigned after Awake, because it registers the
 * phone and selector click handlers only when Awake found those objects. Start launches a web
 * request that fetches the gift list and writes its length to GameInfo.RoleMgr.GiftCount, while
 * the badge dot and animation are toggled through the GifrCount setter. Selector clicks update
 * RoleMgr.ShowGameKind and restyle the buttons through SetSelectObj.
 */
using UnityEngine;
using System.Collections;
using LanmeLor.Memory;

/// <summary>
/// 玩家資訊
/// </summary>
public class OUIInfo : MonoBehaviour {
    private TUI_Base mUI;
    private UISprite mDot;
    private int mGiftCount = 0;
    private Animator mAniGift;
    private GameObject mPhone;
    private GameObject mGameSelect;
    private UIButton[] mGameSelectObj;

    public TUI_Base UI {
        get { return mUI; }
        set { SetUI(value); }
    }
    public int GifrCount {
        get { return mGiftCount; }
        set { SetGiftCount(value); }
    }

    void Awake() {
        // Anchors the container to the grandparent transform, so this object is expected to sit
        // two levels below the panel that sizes it.
        transform.Find("Container").GetComponent<UIWidget>().SetAnchor(transform.parent.parent);
        mDot = transform.Find("Container/Button_Gift/Dot").GetComponent<UISprite>();
        mAniGift = transform.Find("Container/Button_Gift").GetComponent<Animator>();
        transform.Find("Container/Button_Gift").GetComponent<UIWidget>().SetAnchor(transform.parent.parent);
        // The phone button and the GameSelect row are optional children; when they are absent
        // their fields stay null and Updatephone, SetUI and MoveObject skip them.
        if (transform.Find("Container/Button_Phone") != null) {
            mPhone = transform.Find("Container/Button_Phone").gameObject;
            mPhone.SetActive(false);
        }
        if (transform.Find("Container/GameSelect") != null) {
            mGameSelect = transform.Find("Container/GameSelect").gameObject;
            // MoveObject acts only when its argument is 1, and then only moves the phone button if
            // one was found above.
            MoveObject(FrameworkEnum.GAME_SERVER_KIND_COWKIN);
            if (mGameSelect == null) {
                return;
            }
            mGameSelect.SetActive(false);
            // The array order fixes the indices SetSelectObj uses: 0 is Experience, 1 is Slot and
            // 2 is Table, matching the sprite numbers UI_Button1 to UI_Button3.
            mGameSelectObj = new UIButton[3];
            mGameSelectObj[0] = mGameSelect.transform.Find("Button_Experience").GetComponent<UIButton>();
            mGameSelectObj[1] = mGameSelect.transform.Find("Button_Slot").GetComponent<UIButton>();
            mGameSelectObj[2] = mGameSelect.transform.Find("Button_Table").GetComponent<UIButton>();
        }
    }
	// Use this for initialization
	void Start () {
        GameInfo.CoroutineMgr.StartCoroutine(Request_Gift());
        if (GameInfo.RoleMgr.OD.MasterID > 0) {
            transform.Find("Container/Button_Gift").gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update(){
    }

    /// <summary>
    /// Shows the phone button only when MasterID is not positive and the phone-auth check reports
    /// no verification.
    /// </summary>
    void Updatephone() {
        if (mPhone == null)
            return;
        if (GameInfo.RoleMgr.OD.MasterID > 0) {
            mPhone.SetActive(false);
            return;
        }
        if (!Const_Common.CheckIsPhoneAuth())
            mPhone.SetActive(true);
        else
            mPhone.SetActive(false);
    }
    /// <summary>
    /// 設置UI介面
    /// </summary>
    /// <param name="vUI"></param>
    private void SetUI(TUI_Base vUI) {
        mUI = vUI;
        if (mUI != null) {
            // Handler paths are rooted at Panel_Info; the byte passed with each selector button
            // comes back boxed as the handler's object argument.
            mUI.OnUIClick("Panel_Info/Container/Button_Gift", Button_Gift);
            if (mPhone != null)
                mUI.OnUIClick("Panel_Info/Container/Button_Phone", Button_Phone);
            if (mGameSelect != null) {
                mUI.OnUIClick("Panel_Info/Container/GameSelect/Button_Experience", Button_GameSelect, (byte)FrameworkEnum.GAME_SERVER_KIND_COWKIN);
                mUI.OnUIClick("Panel_Info/Container/GameSelect/Button_Slot", Button_GameSelect, (byte)FrameworkEnum.GAME_SERVER_KIND_SLOT);
                mUI.OnUIClick("Panel_Info/Container/GameSelect/Button_Table", Button_GameSelect, (byte)FrameworkEnum.GAME_SERVER_KIND_TABLE);
            }
        }
    }

    private void SetGiftCount(int vGiftCount) {
        mGiftCount = vGiftCount;
        // The animator is switched off first and switched on again only for a positive count. For
        // example, 3 shows the dot and animates it, while 0 or a negative value hides the dot and
        // leaves the animation off.
        mAniGift.enabled = false;
        if (mGiftCount > 0) {
            mDot.gameObject.SetActive(true);
            mAniGift.enabled = true;
        }
        else
            mDot.gameObject.SetActive(false);
    }

    /// <summary>
    /// 顯示禮物盒
    /// </summary>
    void Button_Gift(object vObject) {
        // The gift box opens only when CheckPhoneAuth returns true and CheckAskPhoneAuth returns
        // false.
        if (!Const_Common.CheckPhoneAuth()) {
            return;
        }
        if (Const_Common.CheckAskPhoneAuth()) {
            return;
        }
        GameInfo.UIMgr.OpenUI(eUI.GiftBox);
    }

    void Button_Phone(object vObject) {
        Const_Common.AskPhoneAuth();
    }

    private void Button_GameSelect(object vObject) {
        // The argument must be the boxed byte registered in SetUI; unboxing any other type throws
        // InvalidCastException.
        byte vKind = (byte)vObject;
        // Clicks do nothing when the Game UI is not open or when the chosen kind is already shown.
        if ((TUI_Game)GameInfo.UIMgr.GetUI(eUI.Game) == null)
            return;
        if (vKind == GameInfo.RoleMgr.ShowGameKind)
            return;
        switch (vKind) {
            case FrameworkEnum.GAME_SERVER_KIND_SLOT:
                // Slot and Table need phone authorization, but Experience does not. SetSelectObj
                // takes a button index, so Slot and Table pass their kind value as the index,
                // while Experience passes 0.
                if (Const_Common.CheckPhoneAuth()) {
                    GameInfo.RoleMgr.ShowGameKind = FrameworkEnum.GAME_SERVER_KIND_SLOT;
                    SetSelectObj(vKind);
                }
                break;
            case FrameworkEnum.GAME_SERVER_KIND_TABLE:
                if (Const_Common.CheckPhoneAuth()) {
                    GameInfo.RoleMgr.ShowGameKind = FrameworkEnum.GAME_SERVER_KIND_TABLE;
                    SetSelectObj(vKind);
                }
                break;
            case FrameworkEnum.GAME_SERVER_KIND_COWKIN:
                GameInfo.RoleMgr.ShowGameKind = FrameworkEnum.GAME_SERVER_KIND_COWKIN;
                SetSelectObj(0);
                break;
            default:
                GameInfo.BubbleMsgMgr.AddMsg("Error Game Select", "[FFFF00]");
                break;
        }
    }

    /// <summary>
    /// Shows the selector row, resets all three buttons to their "_P" sprites, then gives only the
    /// chosen index its "_N" sprite. For example, 1 gives UI_Button1_P, UI_Button2_N and
    /// UI_Button3_P, while a value above 2 leaves all three on "_P" and logs a debug message.
    /// </summary>
    public void SetSelectObj(byte vKind) {
        if (mGameSelect != null)
            mGameSelect.SetActive(true);
        for (int i = 0; i < mGameSelectObj.Length; i++) {
            mGameSelectObj[i].normalSprite = string.Format("UI_Button{0}_P", (i + 1));
        }

        if (vKind <= 2)
            mGameSelectObj[vKind].normalSprite = string.Format("UI_Button{0}_N", (vKind + 1));
        else
            GameInfo.DebugMgr.AddMsg("SelectObj Error");
    }

    public IEnumerator Request_Gift() {
        TResObject vObject = new TResObject();

        // The request hash is PlayerID, "Detail" and API_KEY joined together and then passed
        // through ToMD5. It goes in the Hash query parameter alongside the same PlayerID and
        // action.
        string vKey = string.Format("{0}{1}{2}", GameInfo.RoleMgr.PlayerID, "Detail", FrameworkEnum.API_KEY);
        string vUrl = string.Format("http://{0}/DC_Slot/Gift.aspx?PlayerID={1}&Action={2}&Hash={3}",
                                    GameInfo.GameMgr.GetWebServerIP(),
                                    GameInfo.RoleMgr.PlayerID,
                                    "Detail",
                                    vKey.ToMD5());
        // Waits for the nested Poster coroutine to finish before vObject is read.
        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(vUrl, vObject));

        if (!vObject.IsErr) {
            rGiftPacket vRes = Tools.DeserializeObject<rGiftPacket>(vObject.Text);
            // The gift count changes only when there was no request error and the server result
            // code is 0; otherwise the previous count stays.
            if (vRes.Result.Result == 0) {
                GameInfo.RoleMgr.GiftCount = vRes.Gift.Length;
            }
        }

        vObject.Dispose();
    }

    /// <summary>
    /// 移動按鈕
    /// </summary>
    /// <param name="vKind"></param>
    private void MoveObject(byte vKind) {
        // Only kind 1 has a layout change; every other kind leaves the buttons where they are.
        switch (vKind) {
            case 1:
                if (mPhone != null)
                    mPhone.transform.localPosition = new Vector3(84f, 208f);
                break;
        }
    }

    void Button_Roulette(object vObjec) {
        // The roulette requires MasterID not positive, activity 27 active, VIP level of at least
        // 2, and server time past LoginTrunSlotTime. Each failed check returns early, and only the
        // VIP and time checks show a message.
        if (GameInfo.RoleMgr.OD.MasterID > 0)
            return;

        //輪盤轉輪屏蔽
        if (!TActivityMgr.IsInActivity_ByActID(27))
            return;

        byte vNeedLV = 2;
        if (GameInfo.RoleMgr.VIPLevel < vNeedLV) {
            // Builds the prompt text from data strings, naming the VIP tier at index vNeedLV of
            // VIPNAME.
            string vLevel = Const_Common.GetDataString(60004) + "「" + Const_Common.GetDataString(Const_Common.VIPNAME[vNeedLV]) + "」?";
            GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg(Const_Common.GetDataString(60003), vLevel, 0, Const_Common.Button_Cancel_HaveBtnMsg, Const_Common.Button_GuideVIP, Const_Common.GetDataString(40001), Const_Common.GetDataString(60007)));
            return;
        }

        if (GameInfo.GameMgr.ServerTime < GameInfo.RoleMgr.OD.LoginTrunSlotTime) {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.P007_Err03_06));
            return;
        }
        ByteArrayBuffer vDataBuffer = new ByteArrayBuffer();
        // The request carries an empty buffer and sub-id 3 under PROD_BUYBACK_COMMON.
        GameInfo.NetMgr.SendMessage((byte)EVENT_ID.PROD_BUYBACK_COMMON, 3, vDataBuffer);
    }

    void Updata_Roulette() {
    }
}
