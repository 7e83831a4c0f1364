/*
 * Builds the room list for the select-room screen, making one clickable entry per element of the
 * room data. AddRoom clones the Item template under the RoomList panel and adds an
 * OUISelectRoomInfo to each clone. It fills that component from the data and places the clone
 * using a layout row chosen by the room count. It then starts a coroutine that loads the room's
 * icon. Awake must run first, because AddRoom and the helpers read the UI, the list and the parent
 * that Awake fetches.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;

public class OUISelectRoom : MonoBehaviour
{
    TUI_SelectRoom mUI = null;
    
    GameObject mItem = null;
    GameObject mParent = null;

    /// <summary>
    /// Entries in creation order; AddRoom appends and never clears, so a second call keeps the
    /// earlier entries as well.
    /// </summary>
    List<OUISelectRoomInfo> mInfo = null;
    #region Property
    public GameObject Item
    {
        get { return mItem; }
        set { mItem = value; }
    }
    public List<OUISelectRoomInfo> Info { get { return mInfo; } }
    #endregion Property

    void Awake()
    {
        mUI = (TUI_SelectRoom)GameInfo.UIMgr.GetUI(eUI.SelectRoom);
        mInfo = new List<OUISelectRoomInfo>();
        mParent = mUI.FindChild("Panel_SelectRoom/RoomList").gameObject;
    }

    /// <summary>房間添加</summary>
    public void AddRoom(rSelectRoomData[] vRoomData)
    {        
        // Without a template there is nothing to clone, so no entries are made.
        if (Item == null)
            return;

        // The room count picks the layout row: 3 rooms use row 2, 4 use row 1, 5 use row 3, and 6
        // or any other count use row 0. With 4 rooms, for example, the third room (i = 2) is
        // placed at RoomPos[1][2].
        int iGameKind = 0;
        int iCount = vRoomData.Length;
        switch (iCount)
        {
            case 3:
                iGameKind = 2;
                break;
            case 4:
                iGameKind = 1;
                break;
            case 5:
                iGameKind = 3;
                break;
            case 6:
                iGameKind = 0;
                break;
            default:
                iGameKind = 0;
                break;
        }
        for (int i = 0; i < vRoomData.Length; i++)
        {
            GameObject mObject = GameObject.Instantiate(Item);
            // Parenting comes first so that the scale and position set next are relative to the
            // room list.
            mObject.transform.parent = mParent.transform;
            mObject.transform.localScale = GetItemScale();
            OUISelectRoomInfo mRoomInfo = mObject.AddComponent<OUISelectRoomInfo>();
            // The loop index serves as the ID that SetUI uses in its texture keys and that
            // LoadSpine uses to pick the icon.
            mRoomInfo.ID = i;
            mRoomInfo.RoomKind = vRoomData[i].TableKind;
            mRoomInfo.LimitMinCoin = vRoomData[i].LimitMinCoin;
            mRoomInfo.BaseBet = vRoomData[i].BaseBet;
            mRoomInfo.MaxBet = vRoomData[i].MaxBet;
            mRoomInfo.LimitMaxCoinValue = vRoomData[i].LimitMaxCoin;
            mObject.transform.localPosition = GetItemPos(iGameKind, i);
            // Called after ID is assigned, because the textures it picks depend on it.
            mRoomInfo.SetUI();
            // The icon arrives later, so the entry is already in mInfo before its icon shows.
            StartCoroutine(LoadSpine(mObject, i));
            mInfo.Add(mRoomInfo);
        }
    }

    #region Function

    /// <summary>
    /// All three kinds read the same table, so vIndex must lie within the chosen row. Any other
    /// kind leaves the item at the list's origin.
    /// </summary>
    private Vector3 GetItemPos(int vType, int vIndex)
    {
        Vector3 mPos = Vector3.zero;

        switch ((EGameKind)mUI.GameKind)
        {
            case EGameKind.BrocadeGod:
                //我們如果要加入一個類型為5的房間的話，這邊就可以加入一個type = 5的就好了，然後再到Const_GrabBankerCow那邊加入一個RoomPos[5]就搞定了
                mPos = Const_GrabBankerCow.RoomPos[vType][vIndex];
                break;
            case EGameKind.HorseRace:
                //我們如果要加入一個類型為5的房間的話，這邊就可以加入一個type = 5的就好了，然後再到Const_GrabBankerCow那邊加入一個RoomPos[5]就搞定了
                mPos = Const_GrabBankerCow.RoomPos[vType][vIndex];
                break;
            case EGameKind.PushDoll:
                //我們如果要加入一個類型為5的房間的話，這邊就可以加入一個type = 5的就好了，然後再到Const_GrabBankerCow那邊加入一個RoomPos[5]就搞定了
                mPos = Const_GrabBankerCow.RoomPos[vType][vIndex];
                break;
            default:
                break;
        }

        return mPos;
    }

    private Vector3 GetItemScale()
    {
        Vector3 mScale = Vector3.one;
        switch ((EGameKind)mUI.GameKind)
        {
            case EGameKind.BrocadeGod:
                mScale = new Vector3(1f, 1f, 1f);
                break;
            case EGameKind.HorseRace:
                mScale = new Vector3(1f, 1f, 1f);
                break;
            case EGameKind.PushDoll:
                mScale = new Vector3(1f, 1f, 1f);
                break;
            default:
                mScale = new Vector3(1f, 1f, 1f);
                break;
        }

        return mScale;
    }

    private void SetSpine()
    {
        int iGameKind = mUI.GameKind;
    }

    /// <summary>
    /// Chooses a source for the game kind and waits for the data manager's load coroutine to fill
    /// mObject. HorseRace and PushDoll load a texture named RoomIcon plus the index, while
    /// BrocadeGod loads a bundled object picked by index from the spine tables. Other kinds load
    /// nothing.
    /// </summary>
    private IEnumerator LoadSpine(GameObject vParent, int vIndex)
    {
        TResObject mObject = new TResObject();
        string sPath = string.Empty;
        string sName = string.Empty;
        Vector3 vPos = Vector3.zero;
        Vector3 vScale = Vector3.one;

        switch ((EGameKind)mUI.GameKind)
        {
            case EGameKind.HorseRace:
                sPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HorseRace/Mats/";
                sName = "RoomIcon"+vIndex.ToString();
                vPos = new Vector3(0f, -10f, 0f);
                vScale = new Vector3(20f, 20f, 20f);
                yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(sPath, "Mat_GBHorseRace", sName, mObject));
                break;
            case EGameKind.BrocadeGod:
                sPath = Const_Common.GetGameBundle((int)EGameKind.BrocadeGod, eBundleKind.Spine) + Const_GrabBankerCow.RoomSpinePath[vIndex];
                sName = Const_GrabBankerCow.RoomSpineName[vIndex];
                vPos = new Vector3(0f, -10f, 0f);
                vScale = new Vector3(20f, 20f, 20f);
                yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(sPath, sName, mObject, false, true));
                
                break;
            case EGameKind.PushDoll:
                sPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/PushDots/Mats/";
                sName = "RoomIcon" + vIndex.ToString();
                vPos = new Vector3(0f, -10f, 0f);
                vScale = new Vector3(20f, 20f, 20f);
                yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(sPath, "Mat_Room", sName, mObject));
                break;
            default:

                break;
        }
        
        if (mObject.Obj != null)
        {
            // The RoomIcon child is looked up for every kind, so each room template needs one.
            GameObject mParent = vParent.transform.Find("RoomIcon").gameObject;
            switch ((EGameKind)mUI.GameKind)
            {
                case EGameKind.BrocadeGod:
                    // For BrocadeGod, the loaded object itself is attached under the room at (0,
                    // -10, 0) with scale 20.
                    mParent = mObject.Obj as GameObject;
                    mParent.transform.parent = vParent.transform;
                    mParent.transform.localPosition = vPos;
                    mParent.transform.localScale = vScale;
                    break;
                default:
                    // Other kinds show the texture on the RoomIcon widget at its native pixel
                    // size.
                    Texture2D mMat = mObject.Obj as Texture2D;
                    mParent.GetComponent<UITexture>().mainTexture = mMat;
                    mParent.GetComponent<UITexture>().MakePixelPerfect();
                    break;
            }
        }
    }
    #endregion Function
}
