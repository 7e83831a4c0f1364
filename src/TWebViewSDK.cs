/*
 * Opens the web view screen when the value is exactly "1"; any other value hides its loading
 * indicator and closes it.
 */
using UnityEngine;

public class TWebViewSDK : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }


    private void OpenWebView(string iValue)
    {
        Debug.Log("OpenWebView->" + iValue);

        if (iValue == "1")
        {
            GameInfo.UIMgr.OpenUI(eUI.WebView);
        }
        else
        {
            TUI_WebView iWebView = (TUI_WebView)GameInfo.UIMgr.GetUI(eUI.WebView);

            // Skips hiding and closing when the UI manager returns no web view instance.
            if(iWebView != null)
            {
                GameInfo.UIMgr.HideLoading(iWebView.Shell);
                GameInfo.UIMgr.CloseUI(eUI.WebView);
            }
        }        

    }
}
