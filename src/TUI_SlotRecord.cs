/*
 * Shows the slot record dialog. BuildUI loads Panel_SlotRecord from the lobby bundle, finds the
 * Save label and the record container, gives the list its item template and wires the close
 * button. Setting SaveNum writes the value and refreshes the label as "n/3", so it must only be
 * used after BuildUI has found the label.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TUI_SlotRecord : TUI_Base
{
    private GameObject mPanel_SlotRecord;
    private OUISlotRecordList mRecordList;
    private UILabel mSaveLabel;
    private byte    mSaveNum;



    public OUISlotRecordList RecordList { get { return mRecordList; } }

    /// <summary>
    /// Goes through SetSaveNum, so every assignment also rewrites the label.
    /// </summary>
    public byte         SaveNum     { get { return mSaveNum; } set { SetSaveNum(value); } }


    public TUI_SlotRecord(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank) 
    {
        mPanel_SlotRecord       = null;
        mRecordList             = null;
    }


    public override void CloseUI()
    {
        mPanel_SlotRecord = null;
        mRecordList = null;
        
        base.CloseUI();
    }


    /// <summary>
    /// Takes no value; the list is created empty, with only its item template assigned.
    /// </summary>
    public override IEnumerator BuildUI(TShell vShell) 
    {
        mShell = vShell;        
        TResObject vObject = new TResObject();        
        mUIMgr.ShowLoading(mShell);

        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask(), null);

        string zBundle          = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundle, "Panel_SlotRecord", vObject), null);
        mPanel_SlotRecord = vObject.Obj as GameObject;

        if (mPanel_SlotRecord != null)
        {
            AddToBone(mPanel_SlotRecord);
            mSaveLabel              = mPanel_SlotRecord.transform.Find("Save").GetComponent<UILabel>();
            mRecordList             = mPanel_SlotRecord.transform.Find("PrizeRecord/PrizeContent").gameObject.AddComponent<OUISlotRecordList>();
            // The item object inside the panel is given to the list as its template.
            mRecordList.Item        = mPanel_SlotRecord.transform.Find("Item").gameObject;


            OnUIClick("Panel_SlotRecord/Button_Close", Button_Back);
        }

        SetEventMask(mPanel_SlotRecord);
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);
        vObject.Dispose();
    }
    
    private void Button_Back(object vObject)
    {        
        mUIMgr.CloseUI(mUI);
    }


    /// <summary>
    /// Stores the count and shows it over a fixed total of 3, e.g. 2 shows "2/3"; it needs
    /// mSaveLabel from BuildUI.
    /// </summary>
    public void SetSaveNum(byte iNum)
    {
        mSaveNum = iNum;
        mSaveLabel.text = string.Format("{0}/{1}", iNum, 3);

    }
}
