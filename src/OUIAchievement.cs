/*
 * Runs a paged grid of achievement tiles inside the user-info panel. Each page shows nine tiles
 * and is addressed by a main kind and a sub page; page counts and per-tile records come from
 * GameInfo.AchievementMgr.OtherSaveData, and tile state comes from the role's RewardMarK and
 * EffortMarK bit marks. Awake looks up the widgets and wires the clicks and slides. Paging runs
 * the Switch coroutine, which loads the page texture, slides the container out, redraws the tiles
 * through SetAchievementPic and slides it back. Tile clicks either open a prize preview or send a
 * claim; the public GetAchievementPrize coroutine then plays the reveal effect, opens the prize UI
 * and releases the claim lock.
 */
using System;
using System.Collections;
using LanmeLor.Memory;
using UnityEngine;

public class OUIAchievement : MonoBehaviour {
  public OUIAchievementList AchievementList {
    get { return mAchievementList; }
  }

  public String AchTitle {
    get { return mAchTitle; }
    set { SetAchTitle(value); }
  }

  public int AchMainNum {
    get { return mAchMainNum; }
    set { SetAchMainNum(value); }
  }

  public int AchSubNum {
    get { return mAchSubNum; }
    set { SetAchSubNum(value); }
  }

  void Awake() {
    // All FindChild paths below are relative to the user-info UI fetched here.
    mUI = (TUI_UserInfo) GameInfo.UIMgr.GetUI(eUI.UserInfo);

    mContainer = mUI.FindChild("Panel_UserInfo/Panel_Achievement/Container_Block/Panel_Block/Container");
    mUITitle = mUI.FindChild("Panel_UserInfo/Panel_Achievement/Container_Block/Title/Value").GetComponent<UILabel>();
    mUINum = mUI.FindChild("Panel_UserInfo/Panel_Achievement/Container_Block/Num/Value").GetComponent<UILabel>();

    mAchievementList = mUI.FindChild("Panel_UserInfo/Panel_Achievement/Container_List/Panel_List").AddComponent<OUIAchievementList>();
    mAchievementList.Item = mUI.FindChild("Panel_UserInfo/Item_Achievement");

    // The grid is fixed at nine tiles; "Block0" + (i + 1) yields Block01 to Block09 only because i
    // + 1 stays a single digit.
    mIconAry = new UITexture[9];
    mNewAry = new UISprite[9];
    mBGAry = new UISprite[9];

    for (Int32 i = 0; i < 9; i++) {
      mIconAry[i] = mContainer.transform.Find("Block0" + (i + 1) + "/Icon").GetComponent<UITexture>();
      mNewAry[i] = mContainer.transform.Find("Block0" + (i + 1) + "/New").GetComponent<UISprite>();
      mBGAry[i] = mContainer.transform.Find("Block0" + (i + 1) + "/Background").GetComponent<UISprite>();
    }

    mUI.OnUIClick("Panel_UserInfo/Panel_Achievement/Container_Block/Button_L", Button_L);
    mUI.OnUIClick("Panel_UserInfo/Panel_Achievement/Container_Block/Button_R", Button_R);
    // Sliding the block area pages through EVT_Move, just as the arrow buttons do.
    mUI.OnUISlide("Panel_UserInfo/Panel_Achievement/Container_Block", EVT_Move, new Vector3(0, 0, 0), new Vector3(250, 200, 0));

    for (Int32 i = 0; i < 9; i++) {
      // Each tile passes its 1-based index as a Byte, and Button_GetAchievement subtracts 1 from
      // it.
      mUI.OnUIClick("Panel_UserInfo/Panel_Achievement/Container_Block/Panel_Block/Container/Block0" + (i + 1), Button_GetAchievement, (Byte)(i + 1));
      mUI.OnUISlide("Panel_UserInfo/Panel_Achievement/Container_Block/Panel_Block/Container/Block0" + (i + 1), EVT_Move, new Vector3(0, 0, 0), new Vector3(60, 60, 0));
    }

  }

  private void Start() {
    // Since mAchMainNum starts at 1, the setter returns early when FixSubNum also gives page 1, so
    // Start launches Switch itself to draw the first page.
    AchMainNum = 1;
    AchSubNum = FixSubNum(AchMainNum, 1);
    GameInfo.CoroutineMgr.StartCoroutine(Switch(mContainer, AchMainNum, AchSubNum, false), null);
  }

  void Update() {
  }

  void SetAchTitle(string vAchTitle) {
    mAchTitle = vAchTitle;
    if (mUITitle != null)
      mUITitle.text = vAchTitle;
  }

  void SetAchMainNum(Int32 vAchMainNum) {
    // Changing the main kind jumps to the first page that holds an earned but unclaimed tile; the
    // early return avoids re-sliding to the same page.
    Int32 vSubNum = FixSubNum(vAchMainNum, 1);

    if ((mAchMainNum == vAchMainNum) && (AchSubNum == vSubNum))
      return;
    mAchMainNum = vAchMainNum;
    AchSubNum = vSubNum;
    GameInfo.CoroutineMgr.StartCoroutine(Switch(mContainer, mAchMainNum, AchSubNum, false), null);
  }

  void SetAchSubNum(Int32 vAchSubNum) {
    mAchSubNum = vAchSubNum;
    if (mUINum != null)
      mUINum.text = vAchSubNum.ToString("D3");
  }

  void SetAchievementPic(Texture vTex, int vMain, int vSub) {
    rAchievementData_Save vData = GameInfo.AchievementMgr.OtherSaveData[vMain - 1].SubData[vSub - 1].Data[0];
    GameInfo.DataMgr.Data_Achievement.GetDataByKey(vData.ID);

    for (Int32 i = 0; i < 9; i++) {
      vData = GameInfo.AchievementMgr.OtherSaveData[vMain - 1].SubData[vSub - 1].Data[i];
      mIconAry[i].mainTexture = vTex;

      // A clear reward bit means unclaimed: the icon is hidden, the background is fully shown, and
      // New appears only if the effort bit says the tile was earned.
      if (Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.RewardMarK, vData.Effort_Mark) == 0) {
        mIconAry[i].gameObject.SetActive(false);
        TweenAlpha.Begin(mBGAry[i].gameObject, 0, 255);
        mBGAry[i].fillAmount = 1;

        if (Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.EffortMarK, vData.Effort_Mark) > 0) {
          mNewAry[i].gameObject.SetActive(true);
        } else {
          mNewAry[i].gameObject.SetActive(false);
        }
      } else {
        mIconAry[i].gameObject.SetActive(true);
        mNewAry[i].gameObject.SetActive(false);
      }
    }

    // This may switch on the first tile's New marker when the page bonus is ready to claim.
    CheckAchievementFinish(vMain, vSub);
  }

  /// <summary>
  /// Scans pages in order over tile records 0 to 8 only and returns the 1-based page of the first
  /// tile with its effort bit set and reward bit clear. For example, if page 1 is fully claimed and
  /// page 2 has such a tile, it returns 2; otherwise it returns vSub.
  /// </summary>
  Int32 FixSubNum(int vMain, int vSub) {
    rAchievement_OtherSave vSaveData = GameInfo.AchievementMgr.OtherSaveData[vMain - 1];

    for (int i = 0; i < vSaveData.SubData.Length; i++) {
      for (int x = 0; x < 9; x++) {
        rAchievementData_Save vData = vSaveData.SubData[i].Data[x];
        byte vReward = Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.RewardMarK, vData.Effort_Mark);
        int vEffort = Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.EffortMarK, vData.Effort_Mark);

        if ((vReward == 0) && (vEffort > 0)) {
          return (i + 1);
        }
      }
    }

    return vSub;
  }

  void Button_L(System.Object vObject) {
    if (mIsSwitching)
      return;
    if (mIsGetAchievement)
      return;

    // Setting AchSubNum only updates the label, and the Switch call below redraws the page. Going
    // back from page 1 wraps to the last page.
    if (AchSubNum > 1)
      AchSubNum--;
    else
      AchSubNum = GameInfo.AchievementMgr.OtherSaveData[AchMainNum - 1].SubData.Length;
    GameInfo.CoroutineMgr.StartCoroutine(Switch(mContainer, AchMainNum, AchSubNum, false), null);
  }

  void Button_R(System.Object vObject) {
    if (mIsSwitching)
      return;
    if (mIsGetAchievement)
      return;

    if (AchSubNum < GameInfo.AchievementMgr.OtherSaveData[AchMainNum - 1].SubData.Length)
      AchSubNum++;
    else
      AchSubNum = 1;
    // Passing true makes Switch move the old page to -640 and bring the new one in from +640.
    GameInfo.CoroutineMgr.StartCoroutine(Switch(mContainer, AchMainNum, AchSubNum, true), null);
  }

  void Button_GetAchievement(System.Object vObject) {
    // vObject is the Byte registered in Awake, in the range 1 to 9.
    Byte vIdx = (Byte)vObject;
    rAchievementData_Save vData = GameInfo.AchievementMgr.OtherSaveData[mAchMainNum - 1].SubData[mAchSubNum - 1].Data[vIdx - 1];
    byte vReward = Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.RewardMarK, vData.Effort_Mark);
    int vEffort = Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.EffortMarK, vData.Effort_Mark);

    if (mIsGetAchievement == true)
      return;

    // Once all nine tiles are claimed and the bonus entry Data[9] is not, a click on any tile
    // claims the bonus instead.
    if (CheckAchievementFinish(mAchMainNum, mAchSubNum)) {
      vData = GameInfo.AchievementMgr.OtherSaveData[mAchMainNum - 1].SubData[mAchSubNum - 1].Data[9];
      SendAchievement(vData);
      return;
    }

    // Claimed or not-yet-earned tiles open a preview showing current progress against the target;
    // an earned, unclaimed tile sends a claim.
    if ((vReward > 0) || (vEffort == 0)) {
      UInt32 vNowValue = GameInfo.AchievementMgr.GetNowConditionValue(vData.ConditionKind);
      rUI_GetAchPrize vAchievement = new rUI_GetAchPrize(vData.ID, vNowValue, (UInt32)vData.ConditionValue, vData.Prize, false);
      GameInfo.UIMgr.OpenUI(eUI.GetAchPrize, vAchievement);
    } else {
      SendAchievement(vData);
    }
  }

  void EVT_Move(bool vIsLeft) {
    if (vIsLeft == true) {
      Button_L(null);
    } else {
      Button_R(null);
    }
  }

  /// <summary>
  /// The three prize slots are filled in place in a new array, which relies on rAchievement_Prize
  /// being a value type.
  /// </summary>
  public IEnumerator GetAchievementPrize(UInt16 vMark) {
    rAchievementData_Load vData = GameInfo.DataMgr.Data_Achievement.GetDatabyMark(vMark);
    rAchievement_Prize[] vPrize = new rAchievement_Prize[3];

    vPrize[0].ItemID = vData.ItemID1;
    vPrize[0].ItemNum = vData.ItemNum1;
    vPrize[1].ItemID = vData.ItemID2;
    vPrize[1].ItemNum = vData.ItemNum2;
    vPrize[2].ItemID = vData.ItemID3;
    vPrize[2].ItemNum = vData.ItemNum3;

    // Sequence 10 is the page bonus and has no tile of its own; sequences 1 to 9 map to tile index
    // Sequence - 1.
    if (vData.Effort_Sequence != 10) {
      float vTimer = 5;
      float vStop = 2;
      byte vIdx = (Byte)(vData.Effort_Sequence - 1);
      GameInfo.CoroutineMgr.StartCoroutine(Load_Effect("Effect_GetEffort", vTimer, vIdx), null);

      TweenAlpha.Begin(mBGAry[vIdx].gameObject, 2, 0);
      mIsEffectOff = false;

      // The background drains over vStop seconds as fillAmount = zTime / vTime, one step per
      // frame. For example, after 0.5 s the fill is 1.5 / 2 = 0.75, and it is forced to 0 when
      // time runs out.
      float vTime = vStop;
      float zTime = vStop;
      mBGAry[vIdx].fillAmount = 1;

      // New is hidden only if the claimed record belongs to the page on screen and its reward bit
      // is now set.
      if (CheckAchievementReceive(vData)) {
        mNewAry[vData.Effort_Sequence - 1].gameObject.SetActive(false);
      }

      while (mIsEffectOff == false) {
        zTime -= Time.deltaTime;
        float vPer = zTime / vTime;
        mBGAry[vIdx].fillAmount = vPer;

        if (zTime <= 0) {
          mIsEffectOff = true;
          mBGAry[vIdx].fillAmount = 0;
        }

        yield return new WaitForEndOfFrame();
      }
    }

    UInt32 vNowValue = GameInfo.AchievementMgr.GetNowConditionValue(vData.ConditionKind);
    // Which dialog opens depends only on the Kind of the first prize item.
    if (GameInfo.DataMgr.Data_ItemData.GetDataByKey(vPrize[0].ItemID).Kind != 4) {
      rUI_GetAchPrize vAchievement = new rUI_GetAchPrize(vData.ID, vNowValue, (UInt32)vData.ConditionValue, vPrize, true);
      GameInfo.UIMgr.OpenUI(eUI.GetAchPrize, vAchievement);
    } else {
      rUI_GetLucky vGetLucky = new rUI_GetLucky(vPrize);
      GameInfo.UIMgr.OpenUI(eUI.GetLuck, vGetLucky);
    }

    if (CheckAchievementReceive(vData)) {
      mIconAry[vData.Effort_Sequence - 1].gameObject.SetActive(true);
    }
    
    // Clearing the claim lock re-enables paging and tile clicks; the bonus marker and the list
    // entry for this main kind are then refreshed.
    mIsGetAchievement = false;
    CheckAchievementFinish(mAchMainNum, mAchSubNum);
    mAchievementList.UpdateItem(vData.MainKind);
  }

  /// <summary>
  /// The title comes from the first tile's Effort_Kind. The texture loads before any motion, and
  /// the container moves out for 0.1 s, jumps to the opposite edge, is redrawn, then tweens back.
  /// mIsSwitching clears as soon as the return tween starts, not when it ends.
  /// </summary>
  IEnumerator Switch(GameObject vContainer, int vMain, int vSub, bool vIsLeft) { 
    mIsSwitching = true;
    rAchievementData_Save vSaveData = GameInfo.AchievementMgr.OtherSaveData[vMain - 1].SubData[vSub - 1].Data[0];
    rEffortPic vPicData = GameInfo.DataMgr.Data_EffortPic.GetDataByKey((Int32)vSaveData.Effort_Kind);
    AchTitle = vPicData.Pic_Name;
    using (TResObject vObject = new TResObject()) {
      string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
      yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, "Mat_Achievement", vPicData.Effort_Pic, vObject), null);

      if (vIsLeft == true) {
        TweenPosition.Begin(vContainer, 0.1f, new Vector3(-640, 0, 0));
        yield return new WaitForSeconds(0.1f);
        vContainer.transform.localPosition = new Vector3(640, 0, 0);
        SetAchievementPic(vObject.Obj as Texture, vMain, vSub);
        TweenPosition.Begin(vContainer, 0.1f, new Vector3(0, 0, 0));
      } else {
        TweenPosition.Begin(vContainer, 0.1f, new Vector3(640, 0, 0));
        yield return new WaitForSeconds(0.1f);
        vContainer.transform.localPosition = new Vector3(-640, 0, 0);
        SetAchievementPic(vObject.Obj as Texture, vMain, vSub);
        TweenPosition.Begin(vContainer, 0.1f, new Vector3(0, 0, 0));
      }
    }
    mIsSwitching = false;
    yield break;
  }

  /// <summary>
  /// A claim is sent only when the effort bit is set; mIsGetAchievement then blocks paging and
  /// clicks until GetAchievementPrize clears it. The message carries the record ID as a ushort.
  /// </summary>
  void SendAchievement(rAchievementData_Save vData) {
    int vEffort = Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.EffortMarK, vData.Effort_Mark);
    if (vEffort > 0) {
      mIsGetAchievement = true;
      ByteArrayBuffer vBuffer = new ByteArrayBuffer();
      vBuffer.WriteUShort(vData.ID);
      GameInfo.NetMgr.SendMessage((Byte)eNetCSMD.MessageData, (Byte)eNetCSMDSub.OuterUpdateAgtAchievementData, vBuffer);
    }
  }

  /// <summary>
  /// Loads the effect bundle and parents it to tile vIdx's background, keeping its angles and
  /// scale. It starts at y 40, tweens to y -40 over 2 s, draws at sorting order 1 and is destroyed
  /// after vTime seconds. If the load does not yield a GameObject, nothing happens.
  /// </summary>
  IEnumerator Load_Effect(string vName, float vTime, Byte vIdx = 0) { 
    using (TResObject vObj = new TResObject()) {
      string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/UIs/Effects/";
      yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, false, true), null);

      GameObject vFetter = vObj.Obj as GameObject;
      if (vFetter != null) {
        Vector3 vPos = vFetter.transform.localPosition;
        Vector3 vAngle = vFetter.transform.localEulerAngles;
        Vector3 vScale = vFetter.transform.localScale;

        vFetter.transform.parent = mBGAry[vIdx].transform;
        vFetter.transform.localPosition = new Vector3(0, 40, 0);
        vFetter.transform.localEulerAngles = vAngle;
        vFetter.transform.localScale = vScale;

        TweenPosition.Begin(vFetter, 2f, new Vector3(0, -40, 0));

        vFetter.GetComponent<Renderer>().sortingOrder = 1;

        UnityEngine.Object.Destroy(vFetter, vTime);
      }
    }
  }

  /// <summary>
  /// Returns true only when all nine tiles are claimed and the bonus Data[9] is not; in that case
  /// it also calls CheckAchievementAllClearByID. The first tile's New marker is set from the result
  /// only when all nine are claimed, and is left untouched otherwise.
  /// </summary>
  bool CheckAchievementFinish(int vMain, int vSub) {
    rAchievementData_Save vData;
    bool vIsChk = true;

    for (int i = 0; i < 9; i++) {
      vData = GameInfo.AchievementMgr.OtherSaveData[vMain - 1].SubData[vSub - 1].Data[i];
      byte vReward = Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.RewardMarK, vData.Effort_Mark);

      if (vReward == 0) {
        vIsChk = false;
        break;
      }
    }

    if (vIsChk == true) { 
      vData = GameInfo.AchievementMgr.OtherSaveData[vMain - 1].SubData[vSub - 1].Data[9];
      byte vReward = Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.RewardMarK, vData.Effort_Mark);
      if (vReward == 0) {
        GameInfo.AchievementMgr.CheckAchievementAllClearByID(vData.ID);
        vIsChk = true;
      } else {
        vIsChk = false;
      }

      mNewAry[0].gameObject.SetActive(vIsChk);
    }

    return vIsChk;
  }

  /// <summary>
  /// True only for a non-bonus record on the page currently shown whose reward bit is set; vEffort
  /// here holds the reward bit.
  /// </summary>
  bool CheckAchievementReceive(rAchievementData_Load vData) {
    if ((vData.MainKind == AchMainNum) && (vData.SubKind == AchSubNum)) {
      byte vEffort = Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.RewardMarK, vData.Effort_Mark);

      if ((vEffort > 0) && (vData.Effort_Sequence != 10))
        return true;
    }
    return false;
  }

  private TUI_UserInfo mUI;

  private GameObject mContainer;

  private UITexture[] mIconAry;
  private UISprite[] mNewAry;
  private UISprite[] mBGAry;

  private UILabel mUITitle;
  private UILabel mUINum;

  private OUIAchievementList mAchievementList;

  private String mAchTitle = String.Empty;
  /// <summary>
  /// Both default to 1 so that the early return in SetAchMainNum works on the first Start.
  /// </summary>
  private int mAchMainNum = 1;
  private int mAchSubNum = 1;

  /// <summary>
  /// Set for the whole of Switch; the paging buttons ignore input while it is true.
  /// </summary>
  private bool mIsSwitching;
  private bool mIsGetAchievement;
  /// <summary>
  /// Ends the background drain loop in GetAchievementPrize.
  /// </summary>
  private bool mIsEffectOff;
}
