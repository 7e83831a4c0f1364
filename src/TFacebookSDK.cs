using Facebook.Unity;
using UnityEngine;

public class TFacebookSDK : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void Facebook_Login(string result)
    {
        // Expects "id|token"; a result without a '|' makes LoginInfo[1] throw IndexOutOfRange
        // before the null check below.
        string[] LoginInfo = result.Split('|');
        // Returns silently when the login screen is not open, so the result is dropped.
        TUI_Login aLogin = (TUI_Login)GameInfo.UIMgr.GetUI(eUI.Login);
        if (aLogin == null)
        {
            return;
        }
        aLogin.FBLogin(LoginInfo[0], LoginInfo[1]);
    }
}
