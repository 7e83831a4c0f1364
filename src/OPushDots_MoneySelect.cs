/*
 * Runs a four-option money picker: SetUI registers the four option buttons plus confirm and cancel
 * on the given UI, and clicking an option stores it and moves the highlight marker onto that row.
 * Confirm sends the stored choice to the server as one byte and closes the panel, while Cancel
 * only closes it. The panel and the marker are both hidden by moving them to y=10000 instead of
 * being deactivated. Awake must find the "Select" and Money01 to Money04 children before SetUI or
 * SetMoney are called.
 */
using LanmeLor.Memory;
using UnityEngine;

public class OPushDots_MoneySelect : MonoBehaviour
{

    /// <summary>
    /// Marker position for each option row, indexed by the 0-based value passed to Button_Select.
    /// </summary>
    Vector3[] mSelect_Pos = {
                                new Vector3(-131f, 97f,0f ),
                                new Vector3(-131f, 36f,0f ),
                                new Vector3(-131f, -26.5f,0f ),
                                new Vector3(-131f, -90.5f,0f )
                            };

    protected TUI_Base mUI = null;
    public TUI_Base UI
    {
        get { return mUI; }

        set
        {
            SetUI(value);
        }
    }

    private GameObject mSelect;
    private UILabel[] mMoney;


    /// <summary>
    /// Stores the 1-based option, with 0 meaning nothing has been picked since Awake or Appear;
    /// Button_Comfirm sends this value as it stands.
    /// </summary>
    int mSelectIdx = 0;
    void Awake()
    {
        mSelect = transform.Find("Select").gameObject;
        mMoney = new UILabel[4];
        for (int i = 0; i < mMoney.Length; i++)
        {
            mMoney[i] = transform.Find("Background/Money" + (i + 1).ToString("00")).GetComponent<UILabel>();
            mMoney[i].text = string.Empty;
        }

        mSelectIdx = 0;
        HideSelect();
        DisAppear();
    }

    void SetUI(TUI_Base vUI)
    {
        mUI = vUI;
        for (int i = 0; i < 4; i++)
        {
            // The loop index is passed as the click argument, and Button_Select unboxes it as an
            // int.
            mUI.OnUIClick("Panel_PushDots/UI_M/05/Btn_Select" + (i + 1).ToString("00") , Button_Select, i);
        }
        mUI.OnUIClick("Panel_PushDots/UI_M/05/Button01", Button_Comfirm, null);
        mUI.OnUIClick("Panel_PushDots/UI_M/05/Button02", Button_Cancel, null);
    }

    public void Appear()
    {
        mSelectIdx = 0;
        HideSelect();

        transform.localPosition = Vector3.zero;
    }

    public void DisAppear()
    {
        HideSelect();
        transform.localPosition = new Vector3(0f, 10000f, 0f);
    }

    void HideSelect()
    {
        mSelect.transform.localPosition = new Vector3(0f, 10000f, 0f);
    }

    void SetSelect(int vIndex)
    {
        mSelect.transform.localPosition = mSelect_Pos[vIndex];
    }
    
    public void SetMoney(int[] vMoney)
    {
        // Entries beyond the four labels are ignored, and a shorter array leaves the remaining
        // labels unchanged.
        for (int i = 0; i < vMoney.Length; i++)
        {
            if( i >= mMoney.Length )
                return;
            mMoney[i].text = vMoney[i].ToString();
        }
    }

    public void Free()
    {
        mSelect = null;
        for( int i = 0 ; i < mMoney.Length ; i ++ )
            mMoney[i] = null;

        mUI = null;
    }

    void Button_Select(object vObject)
    {
        int vIdx = (int)vObject;
        // For example, Btn_Select02 passes i=1, which stores 2 and moves the marker to
        // mSelect_Pos[1] (y=36).
        mSelectIdx = vIdx+1;
        SetSelect(vIdx);
    }
    void Button_Comfirm(object vObject)
    {
        ByteArrayBuffer vBuffer = new ByteArrayBuffer();
        // The byte holds 0 to 4.
        vBuffer.WriteByte((byte)mSelectIdx);
        GameInfo.NetMgr.SendMessage((byte)33, (byte)4, vBuffer);
        DisAppear();
    }

    void Button_Cancel(object vObject)
    {
        DisAppear();
    }
}
