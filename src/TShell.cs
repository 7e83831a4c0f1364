using UnityEngine;

/// <summary>
/// The root GameObject of one screen. Loaded parts are hung on it (AddToBone), its children are
/// found by path, and the input components (OUIClick, OUIDoubleClick, OUISlide, OUIPress,
/// OUIEvenPress) are added to its widgets and wired to the screen's handlers.
/// </summary>
public class TShell
{
    private GameObject mObject;

    public GameObject Object
    {
        get { return mObject; }
    }
    public Transform Transform
    {
        get { return (mObject != null) ? mObject.transform : null; }
    }
    public string Name
    {
        get { return (mObject != null) ? mObject.name : string.Empty; }
        set { SetName(value); }
    }
    // A hidden screen is deactivated with all its children; TUIMgr still calls its Update.
    public bool Hidden
    {
        get { return (mObject == null) || !mObject.activeSelf; }
        set { SetHidden(value); }
    }

    public TShell(GameObject vObject)
    {
        mObject = vObject;
    }

    /// <summary>
    /// Destroys the screen's GameObject and everything hung on it.
    /// </summary>
    public void Free()
    {
        if (mObject != null)
            UnityEngine.Object.Destroy(mObject);
        mObject = null;
    }

    /// <summary>
    /// Path relative to the shell, e.g. "Panel_MessageBox/Button_Back"; an empty path is the
    /// shell itself. Returns null when nothing is there.
    /// </summary>
    public GameObject FindChild(string vPath)
    {
        if (mObject == null)
            return null;
        if (string.IsNullOrEmpty(vPath))
            return mObject;

        Transform rChild = mObject.transform.Find(vPath);
        if (rChild == null)
            return null;
        return rChild.gameObject;
    }

    /// <summary>
    /// Hangs vObject under the child at vPath (the shell when empty). Orginal keeps the local
    /// position, rotation and scale the object had, Common puts it at the bone's origin with its
    /// own rotation and scale, RestALL also resets rotation and scale.
    /// </summary>
    public bool AddToBone(GameObject vObject, string vPath = "", eBone vBone = eBone.Common)
    {
        if (vObject == null)
            return false;

        GameObject rBone = this.FindChild(vPath);
        if (rBone == null)
            return false;

        Transform rTrans = vObject.transform;
        Vector3 rPosition = rTrans.localPosition;
        Quaternion rRotation = rTrans.localRotation;
        Vector3 rScale = rTrans.localScale;

        rTrans.parent = rBone.transform;

        switch (vBone)
        {
            case eBone.Common:
                rTrans.localPosition = Vector3.zero;
                rTrans.localRotation = rRotation;
                rTrans.localScale = rScale;
                break;
            case eBone.RestALL:
                rTrans.localPosition = Vector3.zero;
                rTrans.localRotation = Quaternion.identity;
                rTrans.localScale = Vector3.one;
                break;
            case eBone.Orginal:
                rTrans.localPosition = rPosition;
                rTrans.localRotation = rRotation;
                rTrans.localScale = rScale;
                break;
        }
        return true;
    }

    /// <summary>
    /// Takes an object hung on this shell off again and destroys it. Objects of other screens are
    /// left alone.
    /// </summary>
    public bool DelToBone(GameObject vObject)
    {
        if (mObject == null || vObject == null)
            return false;
        if (vObject == mObject || !this.CheckIsChild(vObject.transform))
            return false;

        vObject.transform.parent = null;
        UnityEngine.Object.Destroy(vObject);
        return true;
    }

    public GameObject OnUIClick(TUI_Base vUI, GameObject vTarget, OnUIClickEvent vEvent, object vObject)
    {
        if (vTarget == null)
            return null;

        OUIClick rClick = vTarget.GetComponent<OUIClick>();
        if (rClick == null)
            rClick = vTarget.AddComponent<OUIClick>();
        rClick.UI = vUI;
        rClick.Object = vObject;
        rClick.EVT_Click = vEvent;
        return vTarget;
    }

    public GameObject OnUIDoubleClick(TUI_Base vUI, GameObject vTarget, OnUIClickEvent vEvent, object vObject)
    {
        if (vTarget == null)
            return null;

        OUIDoubleClick rClick = vTarget.GetComponent<OUIDoubleClick>();
        if (rClick == null)
            rClick = vTarget.AddComponent<OUIDoubleClick>();
        rClick.UI = vUI;
        rClick.Object = vObject;
        rClick.EVT_Click = vEvent;
        return vTarget;
    }

    public GameObject OnUISlide(TUI_Base vUI, GameObject vTarget, OnUISlideEvent vEvent, Vector3 vCenter, Vector3 vSize)
    {
        if (vTarget == null)
            return null;

        OUISlide rSlide = vTarget.GetComponent<OUISlide>();
        if (rSlide == null)
            rSlide = vTarget.AddComponent<OUISlide>();
        rSlide.UI = vUI;
        rSlide.Center = vCenter;
        rSlide.Size = vSize;
        rSlide.EVT_Slide = vEvent;
        return vTarget;
    }

    public GameObject OnUIPress(TUI_Base vUI, GameObject vTarget, OnUIPressShowEvent vEvent1, OnUIPressHideEvent vEvent2, OnUIPressCheckEvent vEvent3, int vValue, long vInterval = 0L)
    {
        if (vTarget == null)
            return null;

        OUIPress rPress = vTarget.GetComponent<OUIPress>();
        if (rPress == null)
            rPress = vTarget.AddComponent<OUIPress>();
        rPress.UI = vUI;
        rPress.Value = vValue;
        rPress.Interval = vInterval;
        rPress.EVT_Show = vEvent1;
        rPress.EVT_Hide = vEvent2;
        rPress.EVT_Check = vEvent3;
        return vTarget;
    }

    public GameObject OnUIEvenPress(TUI_Base vUI, GameObject vTarget, OnUIEvenPressEvent vEvent, long vInterval = 0L)
    {
        if (vTarget == null)
            return null;

        OUIEvenPress rPress = vTarget.GetComponent<OUIEvenPress>();
        if (rPress == null)
            rPress = vTarget.AddComponent<OUIEvenPress>();
        rPress.UI = vUI;
        // Interval also sets OriginalInterval, the base the speed-up is measured against.
        rPress.Interval = vInterval;
        rPress.EVT_EvenPress = vEvent;
        return vTarget;
    }

    private bool CheckIsChild(Transform vTrans)
    {
        for (Transform rTrans = vTrans; rTrans != null; rTrans = rTrans.parent)
        {
            if (rTrans == mObject.transform)
                return true;
        }
        return false;
    }

    private void SetName(string vName)
    {
        if (mObject != null)
            mObject.name = vName;
    }

    private void SetHidden(bool vHidden)
    {
        if (mObject != null)
            mObject.SetActive(!vHidden);
    }
}
