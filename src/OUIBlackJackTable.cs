/*
 * Builds the blackjack table lobby. Awake collects four placeholder anchors and parks a template
 * table off screen. SetTableInfo clones the template for each anchor, binds each clone to a
 * rBlackJackTableInfo through rTableGameObject, and registers a click handler. rTableGameObject
 * fills each clone's title sprite, bet labels and seat icons from that info, and a click sends a
 * join request carrying the table's ID.
 */
using UnityEngine;
using LanmeLor.Memory;
using System.Collections.Generic;

public class rTableGameObject
{
    public GameObject ObjTable;
    UISprite mTitle;
    public UILabel mBaseBetLable;
    public UILabel mIntoLable;
    bool[] IsSeat;
    rBlackJackTableInfo mBlackJackTableInfo;
    List<GameObject> ObjSeat = new List<GameObject>();

    /// <summary>
    /// Write-only; it stores the flags and redraws the seat icons at once.
    /// </summary>
    public bool[] Seat
    {
        set
        {
            IsSeat = value;
            SetSeat(value);
        }
    }

    public rBlackJackTableInfo BlackJackTableInfo
    {
        get { return mBlackJackTableInfo; }
        // The setter refreshes the title and labels straight away, which the constructor relies on
        // when it assigns the info.
        set
        {
            mBlackJackTableInfo = value;
            SetTitle(mBlackJackTableInfo.TableKind);
            SetContent(mBlackJackTableInfo.MinBetCoin, mBlackJackTableInfo.LimitMinCoin);
        }
    }

    public rTableGameObject(GameObject vObj, rBlackJackTableInfo vInfo)
    {
        ObjTable = vObj;
        mTitle = vObj.transform.Find("GameInfo/Board").GetComponent<UISprite>();
        mBaseBetLable = vObj.transform.Find("ID/BaseBetLable").GetComponent<UILabel>();
        mIntoLable = vObj.transform.Find("ID/IntoLable").GetComponent<UILabel>();
        BlackJackTableInfo = vInfo;
        // The first NumPeople of MaxPeople seats are marked taken: MaxPeople 4 with NumPeople 2
        // gives [true, true, false, false].
        IsSeat = new bool[BlackJackTableInfo.MaxPeople];
        for (int i = 0; i < IsSeat.Length; i++)
        {
            IsSeat[i] = false;
            if (i < BlackJackTableInfo.NumPeople)
            {
                IsSeat[i] = true;
            }
            // Each seat index needs a child People/S0n (n = index + 1); if Find returns null,
            // reading .gameObject throws.
            ObjSeat.Add(vObj.transform.Find("People/S0" + (i + 1).ToString()).gameObject);
        }
        SetSeat(IsSeat);
    }

    /// <summary>
    /// A taken seat shows its P0n sprite and an empty seat its A0n sprite. vAry must not be longer
    /// than the seat list built in the constructor.
    /// </summary>
    void SetSeat(bool[] vAry)
    {
        for (int i = 0; i < vAry.Length; i++)
        {
            ObjSeat[i].transform.Find("P0" + (i + 1).ToString()).gameObject.SetActive(vAry[i]);
            ObjSeat[i].transform.Find("A0" + (i + 1).ToString()).gameObject.SetActive(!vAry[i]);
            if (vAry[i])
            {
                // Integer Random.Range excludes the maximum, so this picks a player avatar from 1
                // to 7. The pick is redone on every refresh, so the avatars change each time seats
                // are set.
                int tPlayerIdx = Random.Range(1, 8);
                ObjSeat[i].transform.Find("P0" + (i + 1).ToString()).gameObject.GetComponent<UISprite>().spriteName = "Blackjack_room_player_" + tPlayerIdx.ToString();
            }
        }
    }

    void SetTitle(int vTableKind)
    {
        // The sprite name is built from the table kind: kind 2 gives "Blackjack_title_2".
        mTitle.spriteName = "Blackjack_title_" + vTableKind.ToString();
    }

    void SetContent(int vBaseBet, int vLimitInto)
    {
        mBaseBetLable.text = "底注:" + vBaseBet.ToString();
        mIntoLable.text = "准入:" + vLimitInto.ToString();
    }
}

public class OUIBlackJackTable : MonoBehaviour
{
    TUI_BlackJackTable mUI;
    List<GameObject> mTablePos;
    GameObject mTableObj;
    List<rTableGameObject> mTableObjList;
    // Use this for initialization
    void Awake()
    {
        mUI = (TUI_BlackJackTable)GameInfo.UIMgr.GetUI(eUI.BlackJackTable);
        // Collects the four anchors Table01 to Table04; their count sets how many tables
        // SetTableInfo builds.
        for (int i = 1; i < 5; i++)
        {
            if (mTablePos == null)
            {
                mTablePos = new List<GameObject>();
            }
            GameObject obj = transform.Find("Item/Table0" + i.ToString()).gameObject;
            mTablePos.Add(obj);
        }
        mTableObj = transform.Find("Item/Table_5").gameObject;
        // The template is moved far off screen so that only its clones are visible.
        mTableObj.transform.localPosition = new Vector3(1000f, 1000f, 0f);
    }

    /// <summary>
    /// Reads vList[i] for each anchor, so the list needs at least four entries. Each call appends
    /// new clones to mTableObjList.
    /// </summary>
    public void SetTableInfo(List<rBlackJackTableInfo> vList)
    {

        for (int i = 0; i < mTablePos.Count; i++)
        {
            if (mTableObjList == null)
            {
                mTableObjList = new List<rTableGameObject>();
            }
            rTableGameObject tTable = new rTableGameObject(Instantiate(mTableObj, mTableObj.transform.parent), vList[i]);
            tTable.ObjTable.transform.localPosition = mTablePos[i].transform.localPosition;
            tTable.ObjTable.name = "Table_" + i.ToString();
            mTableObjList.Add(tTable);

            // The wrapper is passed as the click argument so Button_SelectTable can read its table
            // ID.
            mUI.OnUIClick(tTable.ObjTable, Button_SelectTable, tTable);
            
            // Each anchor is hidden once a clone takes over its position.
            mTablePos[i].SetActive(false);
        }
       
    }
    void Button_SelectTable(object vObject)
    {
        rTableGameObject tTable = (rTableGameObject)vObject;
        Send_IntoTable((int)e_GameKind.BlackJack, tTable.BlackJackTableInfo.TableID);
    }


     /// <summary>
     /// Sends nothing when the player is not logged in, the game type or table ID is 0, or the kind
     /// has no case. Otherwise it sends a payload of a single table-ID byte on the message pair
     /// chosen for that kind.
     /// </summary>
     void Send_IntoTable(int vGameType, byte vTableID)
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer tSend = new ByteArrayBuffer();
        if (vGameType == 0)
        {
            return;
        }
        if (vTableID == 00)
        {
            return;
        }
        tSend.WriteByte(vTableID); //桌子id
        switch (vGameType)
        {
            case (int)e_GameKind.BlackJack:
                GameInfo.NetMgr.SendMessage(18, 19, tSend);  //21点
                break;
            case (int)e_GameKind.DragonTigerWar:
                GameInfo.NetMgr.SendMessage(19, 19, tSend);  //龙虎斗
                break;
            case (int)e_GameKind.ColorGame:
                GameInfo.NetMgr.SendMessage(20, 19, tSend);  //颜色
                break;
            case (int)e_GameKind.Bacarat:
                GameInfo.NetMgr.SendMessage(22, 22, tSend);   //bacarat table
                break;
            case (int)e_GameKind.PenguinParty:
                GameInfo.NetMgr.SendMessage(31, 19, tSend);
                break;
            case (int)e_GameKind.OstrichPark:
                GameInfo.NetMgr.SendMessage(33, 1, tSend); //OstrichPark 鸵鸟
                break;

            case (int)e_GameKind.PandaPark:
                GameInfo.NetMgr.SendMessage(34, 1, tSend);//PandaPark 熊猫
                break;

            case (int)e_GameKind.CrocodilePark:
                GameInfo.NetMgr.SendMessage(40, 1, tSend);//CrocodilePark 鳄鱼
                break;

            case (int)e_GameKind.PirateTreasure:           
                GameInfo.NetMgr.SendMessage(44, 1, tSend);   //Pirate Treasure 海盗
                break;
            default:
                return;
        }
    }


}
