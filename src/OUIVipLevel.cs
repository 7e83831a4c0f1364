/*
 * Drives a VIP level panel. Awake finds child widgets by fixed hierarchy paths, attaches an
 * OUISymbol to the "Model" child and wires the upgrade button. Start then loads the player's head
 * picture and starts two coroutines that fill in the badges, the progress text and the banner
 * texture. Start relies on the fields Awake sets. The upgrade button opens the recharge UI only
 * when the phone-auth check passes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OUIVipLevel : MonoBehaviour
{
	private TUI_VipLevel mUI;

	private UITexture NowLevel;

	private UITexture NextLevel;

	private UITexture BannerBG;

	private UILabel HintChat;

	private UILabel HintBar;

	private UILabel ContentTitle;

	private OUISymbol mSymbol;

	public OUISymbol Symbol
	{
		get
		{
			return mSymbol;
		}
	}

	private void Awake()
	{
		mUI = (TUI_VipLevel)GameInfo.UIMgr.GetUI(eUI.VipLevel);
		// A new OUISymbol is added here, and its UI and GameType are set right away so they are in
		// place before Start calls LoadHeadPic.
		mSymbol = ((Component)base.transform.Find("Model")).gameObject.AddComponent<OUISymbol>();
		mSymbol.UI = mUI;
		mSymbol.GameType = GameInfo.RoleMgr.GameKind;
		NowLevel = ((Component)base.transform.Find("Vip_Hint/Vip_HintMark/Mark_Now")).gameObject.GetComponent<UITexture>();
		NextLevel = ((Component)base.transform.Find("Vip_Hint/Vip_HintMark/Mark_Next")).gameObject.GetComponent<UITexture>();
		BannerBG = ((Component)base.transform.Find("Banner_BG")).gameObject.GetComponent<UITexture>();
		HintChat = ((Component)base.transform.Find("Vip_Hint/Vip_HintChat/Content")).gameObject.GetComponent<UILabel>();
		HintBar = ((Component)base.transform.Find("Vip_Hint/Vip_HintBar/Content")).gameObject.GetComponent<UILabel>();
		ContentTitle = ((Component)base.transform.Find("Vip_Content/Title")).gameObject.GetComponent<UILabel>();
		mUI.OnUIClick(((Component)base.transform.Find("Button_Upgrade")).gameObject, Button_LevelUp, null);
	}

	private void Start()
	{
		if (mSymbol != null)
		{
			mSymbol.LoadHeadPic(GameInfo.RoleMgr.PlayerID, false);
		}
		if (NowLevel != null && NextLevel != null)
		{
			// Both coroutines run on the shared CoroutineMgr rather than on this behaviour.
			GameInfo.CoroutineMgr.StartCoroutine(LoadBage(GameInfo.RoleMgr.VIPLevel), null);
		}
		if (BannerBG != null)
		{
			GameInfo.CoroutineMgr.StartCoroutine(LoadBanner(), null);
		}
	}

	private void Button_LevelUp(object vObject)
	{
		if (Const_Common.CheckPhoneAuth())
		{
			GameInfo.UIMgr.OpenUI<rUI_Shop>(eUI.Recharge, new rUI_Shop(1, 5));
		}
	}

	private IEnumerator LoadBage(int vLevel)
	{
		// Waits for all badges to load so that GetPlayerBage can return them.
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HeadPicMgr.LoadAllBage(), null);
		Texture2D tBage = (Texture2D)GameInfo.HeadPicMgr.GetPlayerBage(vLevel);
		NowLevel.mainTexture = tBage;
		// Level 5 and above counts as the top tier: both marks show the current badge, the
		// progress bar's parent is hidden, and the coroutine ends before the next-level lookup.
		if (vLevel >= 5)
		{
			NextLevel.mainTexture = tBage;
			HintChat.text = "已达到最高VIP";
			HintBar.text = "";
			((Component)HintBar.parent).gameObject.SetActive(false);
			ContentTitle.text = "目前已达到最高VIP！";
			yield break;
		}
		Texture2D tNextBage = (Texture2D)GameInfo.HeadPicMgr.GetPlayerBage(vLevel + 1);
		NextLevel.mainTexture = tNextBage;
		// The data row is indexed by the role's VIP level plus one. The remaining amount is its
		// StoredPoint minus MarketingPoint, so 500 and 320 give 180.
		rShowMeMoney tShowMeMoney = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByIndex(GameInfo.RoleMgr.VIPLevel + 1);
		HintChat.text = "再充值" + (tShowMeMoney.StoredPoint - GameInfo.RoleMgr.Base.MarketingPoint) + "元，即可升级";
		UILabel hintBar = HintBar;
		TManBaseType bAse = GameInfo.RoleMgr.Base;
		// Shows progress as current/target, for example "320/500".
		hintBar.text = bAse.MarketingPoint + "/" + tShowMeMoney.StoredPoint;
		UILabel contentTitle = ContentTitle;
		bAse = GameInfo.RoleMgr.Base;
		contentTitle.text = "累积充值" + bAse.MarketingPoint.ToString() + "元";
	}

	private IEnumerator LoadBanner()
	{
		TResObject tResObj = new TResObject();
		string tStr = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
		// The texture is read from tResObj only after the load coroutine has finished.
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(tStr, "Mat_VipBanner", "Vip_background", tResObj), null);
		Texture tex = tResObj.Obj as Texture;
		BannerBG.mainTexture = tex;
	}
}
