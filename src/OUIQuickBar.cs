/*
 * Runs a collapsible quick bar of menu buttons for the game screens. Awake caches the buttons and
 * hides three red-dot objects. Once the UI property is set, SetUI binds each button's click
 * handler through TUI_Base. Every frame, Update compares the stored game kind with
 * GameInfo.RoleMgr.GameKind; on a change, SetGameKind rebinds the Setting button to the current
 * game's screen, copies that game's item rate, opens or collapses the bar and refreshes the
 * view-product dot. Button_Arrow slides the inner container between x 450 (open) and 558 (closed),
 * and the SetGuideLottery coroutine opens the bar and shows the lottery dot.
 */
using System.Collections;
using UnityEngine;
using System.Linq.Expressions;
using System;

public class OUIQuickBar : MonoBehaviour {

    /// <summary>UI主題</summary>
    private TUI_Base mUI;
    /// <summary>選單按鈕陣列</summary>
    private UIButton[] mButtonAry;
    /// <summary>遊戲種類</summary>
    private int mGameKind;
    /// <summary>遊戲活動中</summary>
    private bool mIsActivity;
    /// <summary>打開中</summary>
    private bool mIsOpen;
    /// <summary>計時</summary>
    private long mTimer;
    /// <summary>互動紅點</summary>
    private GameObject mCommunity_Dot;
    /// <summary>互動訊息通知</summary>
    private bool mIsCommunity;
    /// <summary>查看商品紅點</summary>
    private GameObject mViewPoint_Dot;
    /// <summary>道具倍率</summary>
    private UInt16 mGameRate;
    /// <summary>抽獎提示</summary>
    private GameObject mGuideLottery;

    /// <summary>UI主題</summary>
    public TUI_Base UI
    {
        get { return mUI; }
        set { SetUI(value); }
    }
    /// <summary>遊戲種類</summary>
    public int GameKind
    {
        get { return mGameKind; }
        set { SetGameKind(value); }
    }
    /// <summary>遊戲活動中</summary>
    public bool IsActivity
    {
        get { return mIsActivity; }
        set { mIsActivity = value; }
    }
    /// <summary>互動訊息通知</summary>
    public bool IsCommunity
    {
        get { return mIsCommunity; }
        set { SetCommunity(value); }
    }
    /// <summary>道具倍率</summary>
    public UInt16 GameRate
    {
        get { return mGameRate; }
        set { mGameRate = value; }
    }
    /// <summary>抽獎提示</summary>
    public bool GuideLottery
    {
        get { return mGuideLottery.activeSelf; }
        set { SetGuidePoint(value); }
    }

    /// <summary>
    /// Runs before any property setter can be used, so the dots and button array exist before
    /// GuideLottery, Update_Dot or SetGameKind touch them; each path must exist in the prefab or
    /// Find returns null and the chained call throws.
    /// </summary>
    private void Awake()
    {
        //border對齊設定
        transform.Find("Container").GetComponent<UIWidget>().SetAnchor(transform.parent.parent);
        // The order of this array is the hierarchy order that GetComponentsInChildren returns, and
        // Update_Dot indexes into it.
        mButtonAry = transform.Find("Container/Container").GetComponentsInChildren<UIButton>();
        mCommunity_Dot = transform.Find("Container/Container/Button_Community/Dot").gameObject;
        mCommunity_Dot.SetActive(false);
        mGuideLottery = transform.Find("Container/Container/Button_Setting/Dot").gameObject;
        mGuideLottery.SetActive(false);
        mViewPoint_Dot = transform.Find("Container/Container/Button_ViewProduct/Dot").gameObject;
        mViewPoint_Dot.SetActive(false);
    }

    private void Start()
    {

    }

    /// <summary>依語系設定圖片</summary>
    private void SetPic() {
        string pic = string.Empty;
        UISprite Background = null;

        //查看商品
        pic = "btnShop2" + GameInfo.RoleMgr.LanguageString;
        transform.Find("Container/Container/Button_ViewProduct").GetComponent<UIButton>().normalSprite = pic;
        Background = transform.Find("Container/Container/Button_ViewProduct/Background").GetComponent<UISprite>();
        Background.name = pic;

        //商城
        pic = "btnShop" + GameInfo.RoleMgr.LanguageString;
        transform.Find("Container/Container/Button_Shop").GetComponent<UIButton>().normalSprite = pic;
        Background = transform.Find("Container/Container/Button_Shop/Background").GetComponent<UISprite>();
        Background.name = pic;

        //精品
        pic = "btnJingpin" + GameInfo.RoleMgr.LanguageString;
        transform.Find("Container/Container/Button_Real").GetComponent<UIButton>().normalSprite = pic;
        Background = transform.Find("Container/Container/Button_Real/Background").GetComponent<UISprite>();
        Background.name = pic;

        //排行
        pic = "btnTrophy" + GameInfo.RoleMgr.LanguageString;
        transform.Find("Container/Container/Button_Rank").GetComponent<UIButton>().normalSprite = pic;
        Background = transform.Find("Container/Container/Button_Rank/Background").GetComponent<UISprite>();
        Background.name = pic;

        //背包
        pic = "btnItem" + GameInfo.RoleMgr.LanguageString;
        transform.Find("Container/Container/Button_Item").GetComponent<UIButton>().normalSprite = pic;
        Background = transform.Find("Container/Container/Button_Item/Background").GetComponent<UISprite>();
        Background.name = pic;

        //設定
        pic = "btnSetting" + GameInfo.RoleMgr.LanguageString;
        transform.Find("Container/Container/Button_Setting").GetComponent<UIButton>().normalSprite = pic;
        Background = transform.Find("Container/Container/Button_Setting/Background").GetComponent<UISprite>();
        Background.name = pic;

        // At this point Background still points at the Setting button's sprite, so only that
        // sprite is resized: LangKind 1 gives 94x94, 2 gives 114x94, and any other kind keeps the
        // prefab size.
        switch (GameInfo.LangKind)
        {
            case 1:
                //語系-簡中
                Background.SetDimensions(94, 94);
                break;
            case 2:
                //語系-越南
                Background.SetDimensions(114, 94);
                break;
        }

    }

    private void Update()
    {
        // mGameKind starts at 0, so nothing happens until the role reports another kind. UI must
        // be assigned before that first change, because SetGameKind calls mUI.
        if (GameKind != GameInfo.RoleMgr.GameKind)
        {
            //更換游戲種類
            SetGameKind(GameInfo.RoleMgr.GameKind);
        }
    }

    /// <summary>更新紅點顯示</summary>
    /// <param name="vIndex">指定按鈕</param>
    /// <param name="vFlag">顯示</param>
    public void Update_Dot(int vIndex, bool vFlag)
    {
        // vIndex must lie inside mButtonAry, and that button needs a child named "Dot", or the
        // call throws.
        mButtonAry[vIndex].transform.Find("Dot").gameObject.SetActive(vFlag);
    }

    /// <summary>自動隱藏</summary>
    private bool CheckNeedHide()
    {
        //打開中
        if (!mIsOpen) { return false; }

        //還在計時中
        if (mTimer > DateTime.Now.Ticks) { return false; }

        return true;
    }

    private void SetUI(TUI_Base vUI)
    {
        // Assigning null only clears the reference; handlers bound earlier are not removed here.
        mUI = vUI;

        if (mUI != null)
        {
            //關閉側邊欄
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Arrow", Button_Arrow, null);
            //商城
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Shop", Button_Shop, null);
            //精品
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Real", Button_Real, null);
            //排行榜
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Rank", Button_Rank, null);
            //查看商品
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_ViewProduct", Button_ViewProduct, null);
            //背包
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Item", Button_Item, null);
            //設定
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", Button_Setting, null);
            //互動
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Community", Button_Community, null);
            // When IOSCheck is set, the view-product button is hidden, although its handler stays
            // bound.
            if(GameInfo.ClientSW.IOSCheck == true)
            {
                mUI.FindChild("Panel_QuickBar/Container/Container/Button_ViewProduct").SetActive(false);
            }
        }
    }

    private void SetGameKind(int vValue)
    {
        mGameKind = vValue;
        // Each kind change clears the activity flag; Button_Item later passes it to the item
        // screen.
        mIsActivity = false;

        switch (mGameKind)
        {
            case 1:
                // Kind 1 points Setting back to this bar's own handler, resets the rate to 0 and
                // drops the lottery hint.
                mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", Button_Setting);
                GameRate = 0;
                if (mGuideLottery.activeSelf) { mGuideLottery.SetActive(false); }
                break;
            case 110:
                {
                    // Each slot kind fetches its screen from UIMgr, casts it to the concrete type,
                    // routes Setting to that screen's handler and copies its ExchengRate. The cast
                    // throws if GetUI returns a different type.
                    TUI_NewHeroSlot tUI = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
                    mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI.Button_Setting);
                    GameRate = tUI.HeroSlot.ExchengRate;
                }
                break;
            case 111:
                {
                    TUI_GibowSlot tUI = (TUI_GibowSlot)GameInfo.UIMgr.GetUI(eUI.GibowSlot);
                    mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI.Button_Setting);
                    GameRate = tUI.Slot.ExchengRate;
                }
                break;
            case 112:
                {
                    TUI_FruitSlot tUI = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
                    mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI.Button_Setting);
                    GameRate = tUI.Slot.ExchengRate;
                }
                break;
            case 113:
                {
                    TUI_OceanSlot tUI = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
                    mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI.Button_Setting);
                    GameRate = tUI.Slot.ExchengRate;
                }
                break;
            case 114:
                {
                    TUI_TSGirlsSlot tUI = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
                    mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI.Button_Setting);
                    GameRate = tUI.Slot.ExchengRate;
                }
                break;
            case 115:
                {
                    TUI_FlowerSlot tUI = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
                    mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI.Button_Setting);
                    GameRate = tUI.Slot.ExchengRate;
                }
                break;
            case 116:
                {
                    TUI_TreasureSlot tUI = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
                    mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI.Button_Setting);
                    GameRate = tUI.Slot.ExchengRate;
                }
                break;
            case 15:
                // Kind 15 only fetches the screen; the Setting binding and GameRate keep their
                // previous values.
                TUI_RedDog tUIRedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
                break;
            case 117:
                {
                    TUI_MythSlot tUI = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
                    mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI.Button_Setting);
                    GameRate = tUI.Slot.ExchengRate;
                }
                break;
            case 16:
                {
                    // Kinds 16 and 119 rebind Setting but do not touch GameRate, so the rate from
                    // the previous kind remains.
                    TUI_Bingo tUI = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
                    mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI.Button_Setting);
                }
                break;
            case 119:
                {
                    TUI_SanGoSlot tUI = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
                    mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI.Button_Setting);
                }
                break;
            case 118:
                {
                    TUI_SouthSlot tUI = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
                    mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI.Button_Setting);
                    GameRate = tUI.Slot.ExchengRate;
                }
                break;
            case 120:
                {
                    TUI_JokerSlot tUI = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
                    mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI.Button_Setting);
                    GameRate = tUI.Slot.ExchengRate;
                }
                break;
            case 121:
                {
                    TUI_HulaSlot tUI = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
                    mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI.Button_Setting);
                    GameRate = tUI.Slot.ExchengRate;
                }
                break;
            case 122:
                {
                    TUI_SkySonSlot tUI = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
                    mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI.Button_Setting);
                    GameRate = tUI.Slot.ExchengRate;
                }
                break;
            case 123:
                {
                    TUI_MowCowSLot tUI = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
                    mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI.Button_Setting);
                    GameRate = tUI.Slot.ExchengRate;
                }
                break;
            case 124:
                {
                    TUI_IslandSlot tUI = (TUI_IslandSlot)GameInfo.UIMgr.GetUI(eUI.IslandSlot);
                    mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI.Button_Setting);
                    GameRate = tUI.Slot.ExchengRate;
                }
                break;
            // Unlisted kinds leave the Setting binding and rate unchanged.
            default:
                break;
        }

        // Only kind 1 opens the bar. Every other kind collapses it, and collapsing also hides the
        // lottery dot.
        if(mGameKind == 1)
        {
            Button_Arrow(true);
        }
        else
        {
            Button_Arrow(false);
        }

        SetViewDotVisible();
    }

    /// <summary>設定VIP紅點</summary>
    public void SetViewDotVisible()
    {
        SetViewPoint(CheckViewPoint());
    }

    /// <summary>拓展按鈕</summary>
    private void Button_Arrow(object vObject)
    {
        if (vObject != null)
        {
            mIsOpen = (bool)vObject;
            if (mIsOpen)
            {
                //手機版遊戲首頁按鈕預設開啟
                TweenPosition.Begin(transform.Find("Container/Container").gameObject, 0.1f, new Vector3(450f, -25f, 0f));
            }
            else
            {
                // Closing the bar removes the lottery hint because the dot sits on a button that
                // slides away.
                if (mGuideLottery.activeSelf) {
                    SetGuidePoint(false);
                }

                //手機版遊戲首頁按鈕關閉
                TweenPosition.Begin(transform.Find("Container/Container").gameObject, 0.1f, new Vector3(558f, -25f, 0f));
            }
        }
        else
        {
            mIsOpen = !mIsOpen;
            if (mIsOpen)
            {
                //手機版遊戲首頁按鈕預設開啟
                TweenPosition.Begin(transform.Find("Container/Container").gameObject, 0.1f, new Vector3(450f, -25f, 0f));
            }
            else
            {
                if (mGuideLottery.activeSelf)
                {
                    SetGuidePoint(false);
                }

                //手機版遊戲首頁按鈕關閉
                TweenPosition.Begin(transform.Find("Container/Container").gameObject, 0.1f, new Vector3(558f, -25f, 0f));
            }
        }
        
    }

    /// <summary>商店</summary>
    private void Button_Shop(object vObject)
    {
        GameInfo.GameMgr.OpenShop(null);
    }

    /// <summary>精品</summary>
    private void Button_Real(object vObject)
    {
        GameInfo.UIMgr.OpenUI(eUI.Activity);

    }

    /// <summary>排行榜</summary>
    private void Button_Rank(object vObject)
    {
        GameInfo.UIMgr.OpenUI(eUI.Rank);
    }

    /// <summary>查看商品</summary>
    private void Button_ViewProduct(object vObject)
    {
        // Opens the shop screen with the argument pair (2, 0).
        GameInfo.UIMgr.OpenUI<rUI_Shop>(eUI.Shop, new rUI_Shop(2, 0));
    }

    /// <summary>聊天室</summary>
    private void Button_Community(object vObject)
    {
        GameInfo.ChatMgr.OpenCommonChatWin();
        // Opening the chat clears the unread dot.
        SetCommunity(false);
    }

    /// <summary>背包</summary>
    private void Button_Item(object vObject)
    {
        // Passes the current kind, activity flag and item rate so the item screen can act in the
        // game's context.
        GameInfo.UIMgr.OpenUI<rUI_Item>(eUI.Item, new rUI_Item(GameKind, mIsActivity, mGameRate));
    }

    /// <summary>設定</summary>
    private void Button_Setting(object vObject)
    {
        GameInfo.UIMgr.OpenUI<rUI_GameSetting>(eUI.Setting, new rUI_GameSetting(0, 0));
    }

    /// <summary>聊天室紅點</summary>
    private void SetCommunity(bool vBool)
    {
        mCommunity_Dot.SetActive(vBool);
    }

    /// <summary>抽獎機會提示</summary>
    public IEnumerator SetGuideLottery()
    {
        yield return new WaitForSeconds(2);

        //主選單已縮起來時展開
        if (transform.Find("Container/Container").gameObject.transform.localPosition.x != 450)
        {
            Button_Arrow(true);
        }

        if (!mGuideLottery.activeSelf)
        {
            SetGuidePoint(true);
        }
    }

    /// <summary>查看商品紅點</summary>
    private void SetViewPoint(bool vBool)
    {
        mViewPoint_Dot.SetActive(vBool);
    }

    /// <summary>設定指示</summary>
    private void SetGuidePoint(bool vDisplay)
    {
        mGuideLottery.SetActive(vDisplay);
    }

    /// <summary>VIP商店按鈕提示設定</summary>
    private bool CheckViewPoint()
    {
        // Reads activity record 21. The int cast drops any fraction of the start value; on the OLE
        // date scale that fraction is the time of day, so 45000.75 becomes 45000.
        rActivity vAct = GameInfo.DataMgr.Data_Activity.GetDataByKey(21);
        double startTime = (int)TActivityMgr.GetStartTime(vAct);
        double endTime = TActivityMgr.GetEndTime(vAct);

        //活動時間未到
        if (GameInfo.GameMgr.ServerTime.ToOADate() < startTime) { return false; }
        //活動時間已過
        if (GameInfo.GameMgr.ServerTime.ToOADate() > endTime) { return false; }

        //未達到VIP1角色等級的玩家不判斷
        if (GameInfo.RoleMgr.Base.ViewProduct < 1) { return false; }

        return true;
    }
}
