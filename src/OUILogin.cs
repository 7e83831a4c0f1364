/*
 * Builds the server-selection list on the login screen. Awake loads the server entries whose
 * Internal value is 99 and clones the first IP button so there is one button per entry. It lays
 * the buttons out in two columns, binds each one to Button_SetIP with its index, then wires the
 * recent and manual-input buttons and a vertical scroll view. Each handler copies an IP, a server
 * name and a web IP into the TUI_Login and hides the IP container.
 */
using UnityEngine;
using System.Collections.Generic;

public class OUILogin : MonoBehaviour{

    private TUI_Login mUI;
    private UIButton[] mButton_ServerIP;
    /// <summary>
    /// Filled by Load_ServerList in Awake and cleared in OnDestroy.
    /// </summary>
    public List<rServerIPList> mServerList;

    void Awake(){
        mUI = (TUI_Login)GameInfo.UIMgr.GetUI(eUI.Login);
        Load_ServerList();
        // Load_ServerList always assigns a list, so this block runs. With zero entries it makes no
        // clones and binds no IP buttons, so the template is not wired.
        if (mServerList != null) {
            GameObject vTempObj = mUI.FindChild("Panel_Login/Container_IP/Container1/ButtonIPs/Button_IP01").gameObject;
            // Makes Count minus 1 clones because the template serves as the first button. Clones
            // are named from Button_IP02 upward so the path lookups below find them; three servers
            // give Button_IP02 and Button_IP03.
            for(int i = 0; i < mServerList.Count - 1; i++) {
                GameObject vTempObj1 = Instantiate(vTempObj);
                vTempObj1.name = "Button_IP" + (i + 2).ToString("00");
                vTempObj1.transform.parent = vTempObj.transform.parent;
                vTempObj1.transform.localPosition = new Vector3(0f, 0f, 0f);
                vTempObj1.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                vTempObj1.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            mButton_ServerIP = mUI.FindChild("Panel_Login/Container_IP/Container1/ButtonIPs").GetComponentsInChildren<UIButton>();
            for (int i = 0; i < mServerList.Count; i++) {
                // Even indices go in the left column at x -170 and odd ones in the right column at
                // x 170, with each pair 90 units lower than the last, starting at y 85. For
                // example, index 3 lands at (170, -5).
                if(i % 2 == 0)
                    mButton_ServerIP[i].transform.localPosition = new Vector3(-170, 85 - (90 * (i / 2)), 0f);
                else
                    mButton_ServerIP[i].transform.localPosition = new Vector3(170, 85 - (90 * (i / 2)), 0f);
                mUI.FindChild("Panel_Login/Container_IP/Container1/ButtonIPs/Button_IP" + (i + 1).ToString("00")).AddComponent<UIDragScrollView>();
                mUI.OnUIClick("Panel_Login/Container_IP/Container1/ButtonIPs/Button_IP" + (i + 1).ToString("00"), Button_SetIP, i);
                UILabel vNeedObj = mButton_ServerIP[i].transform.Find("Label").GetComponent < UILabel>();
                if (vNeedObj != null) {
                    // A name of one character or fewer is replaced by the IP in square brackets.
                    if (mServerList[i].Name.Length > 1)
                        vNeedObj.text = mServerList[i].Name;
                    else
                        vNeedObj.text = "[" + mServerList[i].ServerIP + "]";
                }
            }
            // Button_SelectIP tweens this object's parent to the origin over 0.2 seconds.
            mUI.OnUIClick("Panel_Login/Container_IP/Button", Button_SelectIP, 0);
        }
        mUI.OnUIClick("Panel_Login/Container_IP/Button_Recent", Button_Recent);
        mUI.OnUIClick("Panel_Login/Container_IP/Container0/Item_IP/Button_InPut", Button_InPut);
        BoxCollider vCollider = gameObject.AddComponent<BoxCollider>();
        // The collider is 720 by 720 and centred 100 units below this object.
        vCollider.center = new Vector3(0f, -100f, 0f);
        vCollider.size = new Vector3(720f, 720f, 0f);

        UIScrollBar vScrollBar = mUI.FindChild("Panel_Login/Container_IP/Scroll Bar").GetComponent<UIScrollBar>();
        UIScrollView vScrollView = mUI.FindChild("Panel_Login/Container_IP/Container1").AddComponent<UIScrollView>();
        vScrollView.dragEffect = UIScrollView.DragEffect.None;
        vScrollView.movement = UIScrollView.Movement.Vertical;
        vScrollView.showScrollBars = UIScrollView.ShowCondition.Always;
        vScrollView.verticalScrollBar = vScrollBar;
        mUI.FindChild("Panel_Login/Container_IP/Container1").AddComponent<UIDragScrollView>();
    }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnDestroy() {
        mButton_ServerIP = null;
        if (mServerList != null) {
            mServerList.Clear();
            mServerList = null;
        }
    }

    private void Load_ServerList() {
        mServerList = new List<rServerIPList>();
        rServerIP vServerIP;
        rServerIPList vServerIPList;
        for (int i = 0; i < GameInfo.DataMgr.Data_ServerIP.Count; i++) {
            vServerIP = GameInfo.DataMgr.Data_ServerIP.GetDataByIndex(i);
            // Only entries whose Internal value is 99 are listed; the rest are skipped.
            if (vServerIP.Internal == 99) {
                vServerIPList = new rServerIPList();
                vServerIPList.Name = vServerIP.ServerName;
                vServerIPList.ServerIP = vServerIP.ServerIP;
                vServerIPList.WebIP = vServerIP.WebIP;
                mServerList.Add(vServerIPList);
            }
        }
    }

    void Button_SetIP (object vObject){
        int vIndex = (int)vObject;
        // The index is the boxed int bound to this button in Awake, so it is also the position of
        // its entry in mServerList.
        mUI.IP = mServerList[vIndex].ServerIP;
        mUI.ServerName = mServerList[vIndex].Name;
        mUI.WebIP = mServerList[vIndex].WebIP;
        mUI.Container_IP.SetActive(false);
    }

    void Button_SelectIP(object vObject) {
        TweenPosition.Begin(transform.parent.gameObject, 0.2f, Vector3.zero);
    }

    void Button_Recent(object vObject) {
        mUI.IP = mUI.RecentIP;
        mUI.ServerName = mUI.RecentServerName;
        mUI.WebIP = mUI.RecentWebIP;
        mUI.Container_IP.SetActive(false);
    }

    void Button_InPut(object vObject) {
        // Manual input keeps the IP already entered, uses that IP as the server name, and sets a
        // fixed web IP.
        mUI.IP = mUI.IP;
        mUI.ServerName = mUI.IP;
        mUI.WebIP = "192.168.41.91";
        mUI.Container_IP.SetActive(false);
    }
}
