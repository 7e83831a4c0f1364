/*
 * Shows a player-information panel, either for the local player or for another player's record.
 * Both BuildUI overloads create an event mask and load the same Panel_UserInfo bundle object. They
 * then call Initial with an array of rPerson rows from one of three builders. GetPersonInfo_IOS
 * and GetPersonInfo() fill rows from the local RoleMgr, through constant row tables and the kind
 * switch in GetInfoValue. GetPersonInfo(rAllRecordType) fills rows from the record that was passed
 * in. Initial attaches an OUIPerson component to the person panel and gives it the name, ID and
 * gold or VIP values.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;


public class TUI_UserInfo : TUI_Base
{
    private UnityEngine.GameObject mPanel_Person;                   //人物介面
    private UnityEngine.GameObject mPanel_UserInfo;                 //UI參與物件

    /// <summary>
    /// Created by Initial; it is null until a BuildUI has loaded the panel, and again after
    /// CloseUI.
    /// </summary>
    private OUIPerson mOPerson;                                     //玩家訊息

    public UnityEngine.GameObject Panel_UserInfo
    {
        get { return mPanel_UserInfo; }
    }

    public OUIPerson Person { get { return mOPerson; } }

    public TUI_UserInfo(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
			: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_UserInfo = null;
        mPanel_Person = null;

        mOPerson = null;
    }

    /// <summary>
    /// Clears the cached panel and component references before the base class closes the UI.
    /// </summary>
    public override void CloseUI()
    {
        mPanel_UserInfo = null;
        mPanel_Person = null;

        mOPerson = null;

        base.CloseUI();
    }

    /// <summary>
    /// vValue must be an rAllRecordType. When its PlayerID matches the logged-in player, the local
    /// data is shown just as in the parameterless overload, with IOSCheck choosing the row builder.
    /// Otherwise the record's own name, ID and rows are used, with the self flag false.
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue )
    {
        mShell = vShell;
        object zValue = vValue;

        mUIMgr.ShowLoading(mShell);

        TResObject lObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        //載入UI介面
        string lBundle = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(lBundle, "Panel_UserInfo", lObject));
        mPanel_UserInfo = lObject.Obj as UnityEngine.GameObject;
        if (mPanel_UserInfo != null)
        {
            AddToBone(mPanel_UserInfo, string.Empty, eBone.Orginal);

            if (GameInfo.RoleMgr.PlayerID == (((rAllRecordType)zValue)).PlayerID)
            {
                if (GameInfo.ClientSW.IOSCheck)
                    Initial(GetPersonInfo_IOS(), GameInfo.RoleMgr.NickName, GameInfo.RoleMgr.PlayerID, true);
                else
                    Initial(GetPersonInfo(), GameInfo.RoleMgr.NickName, GameInfo.RoleMgr.PlayerID, true);
            }
            else
            {
                Initial(GetPersonInfo((rAllRecordType)zValue), (((rAllRecordType)zValue)).NickName, (((rAllRecordType)zValue)).PlayerID, false);
            }
        }

        // Runs after the load even if the panel failed to load, in which case a null panel is
        // passed.
        SetEventMask(mPanel_UserInfo);          //執行事件遮罩

        //設定UI層級關係
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);

        //release unused object
        lObject.Dispose();
    }

    /// <summary>
    /// Always shows the logged-in player. GameInfo.ClientSW.IOSCheck chooses the fixed iOS row
    /// layout over the filtered one.
    /// </summary>
    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;
        mUIMgr.ShowLoading(mShell);

        TResObject lObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        //載入UI介面
        string lBundle = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(lBundle, "Panel_UserInfo", lObject));
        mPanel_UserInfo = lObject.Obj as UnityEngine.GameObject;
        if (mPanel_UserInfo != null)
        {
            AddToBone(mPanel_UserInfo, string.Empty, eBone.Orginal);
            if (GameInfo.ClientSW.IOSCheck)
                Initial(GetPersonInfo_IOS(), GameInfo.RoleMgr.NickName, GameInfo.RoleMgr.PlayerID, true);
            else
                Initial(GetPersonInfo(), GameInfo.RoleMgr.NickName, GameInfo.RoleMgr.PlayerID, true);
        }

        SetEventMask(mPanel_UserInfo);          //執行事件遮罩

        //設定UI層級關係
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);

        //release unused object
        lObject.Dispose();
    }

    /// <summary>
    /// FindChild needs the panel to be loaded already, so this is only called from inside the
    /// BuildUI null checks. For the local player, the box money, gold and VIP level come from
    /// RoleMgr. For another player, gold is blanked and the VIP level is parsed from the text of
    /// row index 2 with Extension.ToInt and narrowed to a byte, so the array must have at least
    /// three rows.
    /// </summary>
    public void Initial(rPerson[] iPersonAy, string iName, int iPlayerID, bool ibSelf)
    {
        mPanel_Person = FindChild("Panel_UserInfo/Panel_Person");

		mOPerson = mPanel_Person.AddComponent<OUIPerson>();
        mOPerson.Name = iName;
        mOPerson.PlayerID = iPlayerID;
        if (ibSelf)
        {
            mOPerson.GoldBox = GameInfo.RoleMgr.BoxMoney.ToString();
            mOPerson.GoldNum = GameInfo.RoleMgr.GMoney;
            mOPerson.VipLevel = GameInfo.RoleMgr.VIPLevel;
        }
        else
        {
            mOPerson.GoldBox = "";
            mOPerson.GoldNum = 0;
            mOPerson.VipLevel = (byte)(Extension.ToInt(iPersonAy[2].Text));
        }

        OnUIClick("Panel_UserInfo/Button_Back", Button_Back);
    }

    /// <summary>
    /// Always returns six slots. When the first element of MastNickName.Text equals 0, rows 0 to 4
    /// show level, gold, weekly top gold, weekly income and online time. Otherwise only rows 0 and
    /// 1 are set, showing gold and the master's name. The remaining slots are left as the array
    /// created them.
    /// </summary>
    private rPerson[] GetPersonInfo(rAllRecordType vData)
    {
        rPerson[] aPersonAy = new rPerson[6];

        // Logs the length of the master nickname text as a warning each time this is called.
        Debug.LogWarning(vData.MastNickName.Text.Length);
        if (vData.MastNickName.Text[0] == 0)
        {
            aPersonAy[0].ColorCode = "[6ADCEC]";
            aPersonAy[0].Title = "等級";
            // GetLvIcon adds one more to the level it is given; here it gets the record's Lv
            // unchanged.
            aPersonAy[0].IconName = GetLvIcon(vData.Lv);
            aPersonAy[0].Kind = ePerson.LV;
            aPersonAy[0].Text = vData.Lv.ToString();

            aPersonAy[1].ColorCode = "[FFFF00]";
            aPersonAy[1].Title = "金幣";
            aPersonAy[1].IconName = "UI_info0518_coin";
            aPersonAy[1].Kind = ePerson.MONEY;
            aPersonAy[1].Text = vData.GMoney.ToString();

            aPersonAy[2].Title = "每周最高金幣";
            aPersonAy[2].Kind = ePerson.WEEKMAXMONEY;
            aPersonAy[2].Text = vData.Week_MaxGmoney.ToString();

            aPersonAy[3].Title = "每周金幣收入";
            aPersonAy[3].Kind = ePerson.WEEKINCOME;
            aPersonAy[3].Text = vData.Week_GmoneyIncome.ToString();

            aPersonAy[4].Title = "上線時間";
            aPersonAy[4].Kind = ePerson.ONLINETIME;
            aPersonAy[4].Text = GameInfo.RoleMgr.GetOnlineTimeStr(vData.OnLineTime);
        }
        else
        {
            aPersonAy[0].ColorCode = "[FFFF00]";
            aPersonAy[0].Title = Const_Common.GetDataString(45023);
            aPersonAy[0].IconName = "UI_info0518_coin";
            aPersonAy[0].Kind = ePerson.MONEY;
            aPersonAy[0].Text = vData.GMoney.ToString();

            aPersonAy[1].ColorCode = "[FFFF00]";
            aPersonAy[1].Title = Const_Common.GetDataString(45027);
            aPersonAy[1].Kind = ePerson.KEEPER_MASTER;
            aPersonAy[1].Text = vData.MastNickName.ToString();
        }

        return aPersonAy;
    }

    /// <summary>
    /// Picks the keeper row table when the player's MasterID is greater than 0, and the normal
    /// PERSON table otherwise. Each table row becomes an rPerson through GetInfoValue. Rows whose
    /// text comes out null or empty are dropped, so the result can be shorter than the table. For
    /// example, a KEEPER3 row is left out when GetKeeperName(2) returns an empty string.
    /// </summary>
    private rPerson[] GetPersonInfo()
    {
        List<rPerson> lPersonAy = new List<rPerson>();
        // The list is new, so it is already empty before Clear runs.
        lPersonAy.Clear();
        if (GameInfo.RoleMgr.OD.MasterID > 0)
        {
            for (int i = 0; i < Const_Common.PERSON_KEEPER.Length; i++)
            {
                rPerson lPerson = GetInfoValue(Const_Common.PERSON_KEEPER[i].ColorCode,
                    Const_Common.GetDataString(Const_Common.PERSON_KEEPER[i].Title), string.Empty,
                    Const_Common.PERSON_KEEPER[i].IconName, Const_Common.PERSON_KEEPER[i].Kind);
                //process the case that there is no any keeper
                if (!string.IsNullOrEmpty(lPerson.Text))
                {
                    // Rows keep the table order. STOREPOINT and BETPOINT rows never set text when
                    // VIPStoredValue is null, so they are dropped here.
                    lPersonAy.Add(lPerson);
                }
            }
        }
        else
        {
            for (int i = 0; i < Const_Common.PERSON.Length; i++)
            {
                rPerson lPerson = GetInfoValue(Const_Common.PERSON[i].ColorCode,
                    Const_Common.GetDataString(Const_Common.PERSON[i].Title), string.Empty,
                    Const_Common.PERSON[i].IconName, Const_Common.PERSON[i].Kind);
                //process the case that there is no any keeper
                if (!string.IsNullOrEmpty(lPerson.Text))
                {
                    lPersonAy.Add(lPerson);
                }
            }
        }

        return lPersonAy.ToArray();
    }

    /// <summary>
    /// Unlike GetPersonInfo(), this keeps exactly one row per PERSON_IOS entry, in table order, and
    /// drops none. The switch copies the one in GetInfoValue but has no keeper cases, so any keeper
    /// kind, like any other unlisted kind, shows "-".
    /// </summary>
    private rPerson[] GetPersonInfo_IOS()
    {
        rPerson[] lPersonAy = new rPerson[Const_Common.PERSON_IOS.Length];
        for (int i = 0; i < lPersonAy.Length; i++)
        {
            lPersonAy[i].ColorCode = Const_Common.PERSON_IOS[i].ColorCode;
            lPersonAy[i].Title = Const_Common.GetDataString(Const_Common.PERSON_IOS[i].Title);
            lPersonAy[i].IconName = Const_Common.PERSON_IOS[i].IconName;
            lPersonAy[i].Kind = Const_Common.PERSON_IOS[i].Kind;
            switch (lPersonAy[i].Kind)
            {
                case ePerson.PLAYERID:
                    lPersonAy[i].Text = GameInfo.RoleMgr.PlayerID.ToString();                    
                    break;
                case ePerson.LV:
                    lPersonAy[i].Text = GameInfo.RoleMgr.LV.ToString();
                    // The icon key is the level plus two, because GetLvIcon adds another one: LV 5
                    // calls GetLvIcon(6), which looks up level key 7.
                    lPersonAy[i].IconName = GetLvIcon(GameInfo.RoleMgr.LV + 1);
                    break;
                case ePerson.DIAMOND:
                    lPersonAy[i].Text = GameInfo.RoleMgr.Diamond.ToString();
                    break;
                case ePerson.MONEY:
                    lPersonAy[i].Text = GameInfo.RoleMgr.GMoney.ToString();
                    break;
                case ePerson.MONTH:
                    lPersonAy[i].Text = GameInfo.RoleMgr.GetMONTHDayStr();
                    break;
                case ePerson.MONTH_B:
                    lPersonAy[i].Text = GameInfo.RoleMgr.GetMONTH_BDayStr();
                    break;
                case ePerson.POINT:
                    lPersonAy[i].Text = (GameInfo.RoleMgr.ViewProduct).ToString();
                    break;
                case ePerson.STOREPOINT:
                    if (GameInfo.RoleMgr.OD.VIPStoredValue != null)
                    {
                        // Adds the first two stored-value entries together. If VIPStoredValue is
                        // null, this row keeps the table's title and has no text.
                        lPersonAy[i].Text = (GameInfo.RoleMgr.OD.VIPStoredValue.Stored[0]
                           + GameInfo.RoleMgr.OD.VIPStoredValue.Stored[1]).ToString();
                        // The title names the previous and current server months. For example, a
                        // server time in January builds "12、1" followed by data string 45028,
                        // since AddMonths(-1) moves back across the year boundary.
                        lPersonAy[i].Title = GameInfo.GameMgr.ServerTime.AddMonths(-1).Month.ToString() +
                                               "、" + GameInfo.GameMgr.ServerTime.Month.ToString() +
                                               Const_Common.GetDataString(45028);
                    }
                    break;
                case ePerson.BETPOINT:
                    if (GameInfo.RoleMgr.OD.VIPStoredValue != null)
                    {
                        lPersonAy[i].Text = (GameInfo.RoleMgr.OD.VIPStoredValue.Points[0]
                           + GameInfo.RoleMgr.OD.VIPStoredValue.Points[1]).ToString();
                        lPersonAy[i].Title = GameInfo.GameMgr.ServerTime.AddMonths(-1).Month.ToString() +
                                               "、" + GameInfo.GameMgr.ServerTime.Month.ToString() +
                                               Const_Common.GetDataString(45029);
                    }
                    break;
                case ePerson.WEEKMAXMONEY:
                    lPersonAy[i].Text = GameInfo.RoleMgr.Week_MaxGmoney.ToString();
                    break;
                case ePerson.WEEKINCOME:
                    lPersonAy[i].Text = GameInfo.RoleMgr.Week_GmoneyIncome.ToString();
                    break;
                case ePerson.ONLINETIME:
                    lPersonAy[i].Text = GameInfo.RoleMgr.GetOnlineTimeStr(GameInfo.RoleMgr.OD.OnLineTime);
                    break;
                default:
                    lPersonAy[i].Text = "-";
                    break;
            }            
        }
        return lPersonAy;
    }

    /// <summary>
    /// iText is accepted but never read; the text always comes from the switch on iKind. Kinds that
    /// are not listed get "-". STOREPOINT and BETPOINT leave the text unset when no stored-value
    /// data exists, which makes GetPersonInfo() drop that row.
    /// </summary>
    private rPerson GetInfoValue(string iColorCode, string iTitle, string iText, string iIconName, ePerson iKind)
    {
        rPerson lPerson = new rPerson();
        lPerson.ColorCode = iColorCode;
        lPerson.Title = iTitle;
        lPerson.IconName = iIconName;
        lPerson.Kind = iKind;
        switch (iKind)
        {
            case ePerson.PLAYERID:
                lPerson.Text = GameInfo.RoleMgr.PlayerID.ToString();
                break;
            case ePerson.LV:
                lPerson.Text = GameInfo.RoleMgr.LV.ToString();
                lPerson.IconName = GetLvIcon(GameInfo.RoleMgr.LV + 1);
                break;
            case ePerson.DIAMOND:
                lPerson.Text = GameInfo.RoleMgr.Diamond.ToString();
                break;
            case ePerson.MONEY:
                lPerson.Text = GameInfo.RoleMgr.GMoney.ToString();
                break;
            case ePerson.MONTH:
                lPerson.Text = GameInfo.RoleMgr.GetMONTHDayStr();
                break;
            case ePerson.MONTH_B:
                lPerson.Text = GameInfo.RoleMgr.GetMONTH_BDayStr();
                break;
            case ePerson.POINT:
                // This is the only builder that casts ViewProduct to Int64 before formatting.
                // GetPersonInfo_IOS formats the value as it is.
                lPerson.Text = ((Int64)GameInfo.RoleMgr.ViewProduct).ToString();
                break;
            case ePerson.STOREPOINT:
                if (GameInfo.RoleMgr.OD.VIPStoredValue != null)
                {
                    lPerson.Text = (GameInfo.RoleMgr.OD.VIPStoredValue.Stored[0]
                       + GameInfo.RoleMgr.OD.VIPStoredValue.Stored[1]).ToString();
                    lPerson.Title = GameInfo.GameMgr.ServerTime.AddMonths(-1).Month.ToString() +
                                           "、" + GameInfo.GameMgr.ServerTime.Month.ToString() +
                                           Const_Common.GetDataString(45028);
                }
                break;
            case ePerson.BETPOINT:
                if (GameInfo.RoleMgr.OD.VIPStoredValue != null)
                {
                    lPerson.Text = (GameInfo.RoleMgr.OD.VIPStoredValue.Points[0]
                       + GameInfo.RoleMgr.OD.VIPStoredValue.Points[1]).ToString();
                    lPerson.Title = GameInfo.GameMgr.ServerTime.AddMonths(-1).Month.ToString() +
                                           "、" + GameInfo.GameMgr.ServerTime.Month.ToString() +
                                           Const_Common.GetDataString(45029);
                }
                break;
            case ePerson.WEEKMAXMONEY:
                lPerson.Text = GameInfo.RoleMgr.Week_MaxGmoney.ToString();
                break;
            case ePerson.WEEKINCOME:
                lPerson.Text = GameInfo.RoleMgr.Week_GmoneyIncome.ToString();
                break;
            case ePerson.ONLINETIME:
                lPerson.Text = GameInfo.RoleMgr.GetOnlineTimeStr(GameInfo.RoleMgr.OD.OnLineTime);
                break;
            // KEEPER1 to KEEPER5 map to keeper indexes 0 to 4; an empty name returned here causes
            // GetPersonInfo() to drop the row.
            case ePerson.KEEPER_MASTER:
                lPerson.Text = GameInfo.RoleMgr.GetMasterName();
                break;
            case ePerson.KEEPER1:
                lPerson.Text = GameInfo.RoleMgr.GetKeeperName(0);
                break;
            case ePerson.KEEPER2:
                lPerson.Text = GameInfo.RoleMgr.GetKeeperName(1);
                break;
            case ePerson.KEEPER3:
                lPerson.Text = GameInfo.RoleMgr.GetKeeperName(2);
                break;
            case ePerson.KEEPER4:
                lPerson.Text = GameInfo.RoleMgr.GetKeeperName(3);
                break;
            case ePerson.KEEPER5:
                lPerson.Text = GameInfo.RoleMgr.GetKeeperName(4);
                break;
            default:
                lPerson.Text = "-";
                break;
        }

        return lPerson;
    }

    /// <summary>
    /// Looks up Data_Level with the key vLv + 1 and returns that entry's icon name.
    /// </summary>
    private string GetLvIcon(int vLv)
    {
       return GameInfo.DataMgr.Data_Level.GetDataByKey(vLv + 1).LvIconName;
    }

    /// <summary>
    /// Closes this UI through the manager using its own eUI id.
    /// </summary>
    private void Button_Back(System.Object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }
}
