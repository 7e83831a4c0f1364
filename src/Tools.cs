/*
 * Gathers static helpers: an Android inline web view opened through Prime31 and the UI manager,
 * and PNG screenshots taken in coroutines and written with Save. It also covers whole-file save
 * and load, and WWW requests whose result is put into a TResObject. Further helpers handle bit
 * flags in a byte or byte array, width-aware symbol layout of text, LitJson wrappers, a byte XOR,
 * and countdown text. The screenshot overloads need a MonoBehaviour to run their coroutine. The
 * Poster coroutines must be started by the caller, who then reads IsErr or Text.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Text;
using System.IO;
using UnityEngine;

using Ionic.Zlib;

public static class Tools
{
    static string _errorMessage;

    public static void TouchID()
    {
    }

    /// <summary>
    /// 打開網頁
    /// </summary>
    public static void openWeb(string url, rWebviewInfo rWebviewInfo = null)
    {
        // The URL is set before the WebView UI opens, and the inline view is then shown over the
        // rectangle the UI was given.
        Prime31.EtceteraAndroid.inlineWebViewSetUrl(url);
        if (rWebviewInfo == null)
        {
            // When no layout is passed, a fixed default rectangle is used. Position and size are
            // cast to int below, so fractions are dropped.
            rWebviewInfo = new rWebviewInfo(128, 25, 656, 670);
        }
        GameInfo.UIMgr.OpenUI<rWebviewInfo>(eUI.WebView, rWebviewInfo);
        Prime31.EtceteraAndroid.inlineWebViewShow(url, (int)rWebviewInfo.BGPos.x, (int)rWebviewInfo.BGPos.y, (int)rWebviewInfo.BGSize.x, (int)rWebviewInfo.BGSize.y);
    }

    public static void closeWeb()
    {
        Prime31.EtceteraAndroid.inlineWebViewClose();
    }

    public static void openApp(string vName)
    {
    }

    public static void ScreenShot(MonoBehaviour vMono, string vPath, string vFileName, Rect vRect, EVT_ScreenShot vCallback = null)
    {
        // vPath and vFileName are joined by plain concatenation, so vPath must end with a
        // separator. Any existing file is deleted before capture starts.
        if (!Directory.Exists(vPath))
        {
            Directory.CreateDirectory(vPath);
        }
        if (File.Exists(vPath + vFileName))
        {
            File.Delete(vPath + vFileName);
        }
        vMono.StartCoroutine(ScreenShot(vPath, vFileName, vRect, vCallback));
    }

    static IEnumerator ScreenShot(string vPath, string vFileName, Rect vRect, EVT_ScreenShot vCallback)
    {
        // ReadPixels copies from the active render target. Waiting for the end of the frame means
        // that target holds the fully drawn screen.
        yield return new WaitForEndOfFrame();
        // The texture is sized from the truncated rect, and the rect's region is copied to its
        // origin. Apply uploads the pixels before encoding.
        Texture2D tShotImage = new Texture2D((int)vRect.width, (int)vRect.height, TextureFormat.RGB24, false);
        tShotImage.ReadPixels(vRect, 0, 0);
        tShotImage.Apply();

        byte[] bytes = tShotImage.EncodeToPNG();
        Save(vPath, vFileName, bytes);

        if (vCallback != null)
        {
            vCallback(tShotImage);
        }
    }

    public static void ScreenShot(MonoBehaviour vMono, string vPath, string vFileName, Rect vRect, float vViewSize, Transform vParent, EVT_ScreenShot vCallback = null)
    {
        if (!Directory.Exists(vPath))
        {
            Directory.CreateDirectory(vPath);
        }
        if (File.Exists(vPath + vFileName))
        {
            File.Delete(vPath + vFileName);
        }

        vMono.StartCoroutine(ScreenShot(vPath, vFileName, vRect, vViewSize, vParent, vCallback));
    }

    static IEnumerator ScreenShot(string vPath, string vFileName, Rect vRect, float vViewSize, Transform vParent, EVT_ScreenShot vCallback)
    {
        yield return new WaitForEndOfFrame();

        // A temporary orthographic camera is placed at the parent's local origin. It shows
        // vViewSize scaled by the parent's local x scale, so the capture follows the parent's
        // zoom.
        GameObject tObject = new GameObject("Screenshot");
        Camera tCamera = tObject.AddComponent<Camera>();

        tCamera.transform.parent = vParent;
        tCamera.transform.localPosition = Vector3.zero;
        tCamera.transform.localEulerAngles = Vector3.zero;
        tCamera.transform.localScale = Vector3.one;

        tCamera.GetComponent<Camera>().orthographic = true; //改為正交攝影機
        tCamera.GetComponent<Camera>().nearClipPlane = -10;
        tCamera.GetComponent<Camera>().farClipPlane = 10;
        tCamera.GetComponent<Camera>().depth = 0; //設定攝影機拍攝優先權重
        tCamera.GetComponent<Camera>().orthographicSize = vViewSize * vParent.localScale.x;

        // The active render target is saved so it can be restored after reading. Setting the
        // camera's texture as active makes ReadPixels read what this camera drew rather than the
        // screen.
        var tPreRT = RenderTexture.active; //當前的RenderTextures，將截取的圖設置到RenderTextures，可以後續製作成material，quad...等等的物件，且截取的圖可不顯示
        tCamera.targetTexture = new RenderTexture((int)vRect.width, (int)vRect.height, 24); //指定Render的影像資訊(寬,高,ZBuffer值)
        RenderTexture.active = tCamera.targetTexture;
        tCamera.Render();
        Texture2D tShotImage = new Texture2D((int)vRect.width, (int)vRect.height, TextureFormat.RGB24, false);
        tShotImage.ReadPixels(vRect, 0, 0); //保留攝影機拍攝到的RGB值
        tShotImage.Apply();
        // Restoring the previous target keeps later rendering and reads unaffected.
        RenderTexture.active = tPreRT;

        byte[] bytes = tShotImage.EncodeToPNG(); //將截的圖轉成PNG並進行儲存
        Save(vPath, vFileName, bytes);

        // The camera object is removed only after the file is written. The callback then gets the
        // captured texture.
        UnityEngine.Object.Destroy(tObject);
        if (vCallback != null)
        {
            vCallback(tShotImage);
        }
    }

    public static void Save(string vPath, string vFileName, byte[] vData, int vXor = 0)
    {
        if (!Directory.Exists(vPath))
        {
            Directory.CreateDirectory(vPath);
        }

        if (File.Exists(vPath + vFileName))
        {
            File.Delete(vPath + vFileName);
        }

        // The file is created fresh and the whole array is written in one call. vXor plays no part
        // here.
        using (FileStream tFS = new FileStream(vPath + vFileName, FileMode.Create, FileAccess.Write))
        {
            try
            {
                tFS.Seek(0, SeekOrigin.Begin);
                tFS.Write(vData, 0, vData.Length);
            }
            finally
            {
                tFS.Close();
            }
        }
    }

    public static byte[] Load(string vPath, string vFileName, int vXor = 0, bool vIsDel = false)
    {
        // A missing directory or file returns null rather than an empty array.
        if (!Directory.Exists(vPath))
            return null;

        if (!File.Exists(vPath + vFileName))
            return null;

        byte[] result = null;
        // The whole file is read into one array sized to the stream length.
        using (FileStream tFS = new FileStream(vPath + vFileName, FileMode.Open, FileAccess.Read))
        {
            try
            {
                tFS.Seek(0, SeekOrigin.Begin);
                result = new byte[tFS.Length];
                int tSize = (int)tFS.Length;
                tFS.Read(result, 0, tSize);
            }
            finally
            {
                tFS.Close();
            }
        }

        // When vIsDel is set, the file is deleted only after the stream has closed and the data is
        // in memory.
        if (vIsDel == true)
        {
            File.Delete(vPath + vFileName);
        }

        return result;
    }

    //使用WWW的方法
    public static IEnumerator Poster(string vUrl, TResObject vObject)
    {
        // The result object is reset first, so a failed request leaves no text from an earlier
        // call.
        vObject.Clear();

        // Uri throws on a malformed address before any request is made.
        Uri url = new Uri(vUrl);
        using (WWW vBundle = new WWW(url.AbsoluteUri))
        {
            // The error is checked on each pass so that a failed request stops the coroutine
            // early. Yielding the WWW resumes the coroutine once the request completes.
            while (!vBundle.isDone)
            {
                if (vBundle.error != null)
                {
                    vObject.IsErr = true;
                    GameInfo.DebugMsg(vBundle.error);
                    yield break;
                }

                yield return vBundle;
            }

            // An error that shows up only on completion is caught here. The coroutine then sets
            // IsErr, logs the error, and exits without setting Text.
            if (vBundle.error != null)
            {
                vObject.IsErr = true;
                GameInfo.DebugMsg(vBundle.error);
                yield break;
            }

            // Text is set only on success, so callers check IsErr before reading it.
            vObject.Text = vBundle.text;
        }
    }

    //使用WWW的方法
    public static IEnumerator Poster(string vUrl, WWWForm vForm, TResObject vObject)
    {
        vObject.Clear();

        Uri url = new Uri(vUrl);
        // Same flow as the GET version, but the form fields are sent as a POST body.
        using (WWW vBundle = new WWW(url.AbsoluteUri, vForm))
        {
            while (!vBundle.isDone)
            {
                if (vBundle.error != null)
                {
                    vObject.IsErr = true;
                    GameInfo.DebugMsg(vBundle.error);
                    yield break;
                }

                yield return vBundle;
            }

            if (vBundle.error != null)
            {
                vObject.IsErr = true;
                GameInfo.DebugMsg(vBundle.error);
                yield break;
            }

            vObject.Text = vBundle.text;
        }
    }

    /// <summary>
    /// 返回iByte中左位的字节
    /// </summary>
    /// <param name="iByte">待判的字节</param>
    /// <param name="iIndex">1表示左位</param>
    /// <param name="iSetValue">设定标志，0或1</param>
    public static void Set_Mark(ref byte iByte, int iIndex, byte iSetValue)
    {
        // Index 0 is the least significant bit. Values above 8 do nothing, while 8 and negative
        // values fall to the default and act on bit 7.
        if (iIndex > 8)
        {
            return;
        }

        // A zero iSetValue ANDs with a mask that clears the bit, and any other value ORs the bit
        // in. Clearing index 2 of 5 ANDs with 251, giving 1.
        byte tNum;
        if (iSetValue == 0)
        {
            switch (iIndex)
            {
                case 0: tNum = 254; break;
                case 1: tNum = 253; break;
                case 2: tNum = 251; break;
                case 3: tNum = 247; break;
                case 4: tNum = 239; break;
                case 5: tNum = 223; break;
                case 6: tNum = 191; break;
                case 7: tNum = 127; break;
                default: tNum = 127; break;
            }
            iByte = (byte)(iByte & tNum);
        }
        else
        {
            switch (iIndex)
            {
                case 0: tNum = 1; break;
                case 1: tNum = 2; break;
                case 2: tNum = 4; break;
                case 3: tNum = 8; break;
                case 4: tNum = 16; break;
                case 5: tNum = 32; break;
                case 6: tNum = 64; break;
                case 7: tNum = 128; break;
                default: tNum = 128; break;
            }
            iByte = (byte)(iByte | tNum);
        }
    }

    /// <summary>
    /// 返回iByte中左位的字节
    /// </summary>
    /// <param name="iByte">待判的字节</param>
    /// <param name="iIndex">1表示左位</param>
    public static byte Get_Mark(byte iByte, int iIndex)
    {
        // The result is the masked bit, not 0 or 1. Index 3 of 15 returns 8, so callers test for
        // nonzero.
        if (iIndex > 8)
        {
            return 0;
        }

        byte tNum;
        switch (iIndex)
        {
            case 0: tNum = 1; break;
            case 1: tNum = 2; break;
            case 2: tNum = 4; break;
            case 3: tNum = 8; break;
            case 4: tNum = 16; break;
            case 5: tNum = 32; break;
            case 6: tNum = 64; break;
            case 7: tNum = 128; break;
            default: tNum = 128; break;
        }

        // Values above 8 return 0. The value 8 and negative indices read bit 7.
        return (byte)(iByte & tNum);
    }

    /// <summary>
    /// 返回iByte中左位的字节
    /// </summary>
    /// <param name="iBytes">待判的字节</param>
    /// <param name="iIndex">1表示左位</param>
    /// <param name="iSetValue">设定标志，0或1</param>
    public static void Set_ArrayMark(ref byte[] iBytes, int iIndex, byte iSetValue)
    {
        // The flat bit index splits into a byte and a bit within it. Index 13 gives byte 1, bit 5
        // and mask 32. A byte index past the array end throws IndexOutOfRangeException.
        int tIndex = iIndex / 8;
        int tIndex2 = iIndex % 8;
        int tNum;
        if (iSetValue == 0)
        {
            switch (tIndex2)
            {
                case 0: tNum = 254; break;
                case 1: tNum = 253; break;
                case 2: tNum = 251; break;
                case 3: tNum = 247; break;
                case 4: tNum = 239; break;
                case 5: tNum = 223; break;
                case 6: tNum = 191; break;
                default: tNum = 127; break;
            }
            // The array is changed in place: the chosen byte has its bit cleared, or set for any
            // nonzero iSetValue.
            iBytes[tIndex] = (byte)(iBytes[tIndex] & tNum);
        }
        else
        {
            switch (tIndex2)
            {
                case 0: tNum = 1; break;
                case 1: tNum = 2; break;
                case 2: tNum = 4; break;
                case 3: tNum = 8; break;
                case 4: tNum = 16; break;
                case 5: tNum = 32; break;
                case 6: tNum = 64; break;
                default: tNum = 128; break;
            }
            iBytes[tIndex] = (byte)(iBytes[tIndex] | tNum);
        }
    }

    /// <summary>
    /// 返回iByte中左位的字节
    /// </summary>
    /// <param name="iBytes">待判的字节</param>
    /// <param name="iIndex">1表示左位</param>
    public static byte Get_ArrayMark(byte[] iBytes, int iIndex)
    {
        int tIndex = iIndex / 8;
        int tIndex2 = iIndex % 8;
        int tNum;
        switch (tIndex2)
        {
            case 0: tNum = 1; break;
            case 1: tNum = 2; break;
            case 2: tNum = 4; break;
            case 3: tNum = 8; break;
            case 4: tNum = 16; break;
            case 5: tNum = 32; break;
            case 6: tNum = 64; break;
            default: tNum = 128; break;
        }

        // Like Get_Mark, this returns the masked value, so bit 5 set in byte 1 returns 32.
        return (byte)(iBytes[tIndex] & tNum);
    }

    /// <summary>
    /// 取得直字串字的長度
    /// </summary>
    /// <param name="vStr"></param>
    /// <returns></returns>
    public static int GetStringLength(string vStr)
    {
        if (vStr == null)
        {
            return 0;
        }

        int tLength = 0;
        // Each character counts as its byte length in Encoding.Default, capped at 2. A one-byte
        // character counts 1 and any wider one counts 2. A null string gives 0.
        char[] tArrStr = vStr.ToCharArray();
        for (int i = 0; i < tArrStr.Length; i++)
        {
            int tByte = Encoding.Default.GetBytes(tArrStr[i].ToString()).Length;
            if (tByte > 2)
            {
                tByte = 2;
            }
            tLength = tLength + tByte;
        }

        return tLength;
    }

    /// <summary>
    /// 字元轉換成空白
    /// </summary>
    /// <param name="vMsg"></param>
    /// <returns></returns>
    public static string ChangeToWord(string vMsg)
    {
        if (vMsg == null)
        {
            return string.Empty;
        }

        // Each symbol in Const_Common.SYMBOL, in array order, is replaced with two spaces.
        for (int i = 0; i < Const_Common.SYMBOL.Length; i++)
        {
            vMsg = vMsg.Replace(Const_Common.SYMBOL[i].Symbol, "  ");
        }

        return vMsg;
    }

    /// <summary>
    /// 空白轉換成符號
    /// </summary>
    /// <param name="vMsg"></param>
    /// <returns></returns>
    public static string ChangeToSymbol(string vMsg)
    {
        if (vMsg == null)
        {
            return string.Empty;
        }
        // Wraps the counting overload and discards the symbol count.
        int vSymbolCnt = 0;
        return ChangeToSymbol(vMsg, ref vSymbolCnt);
    }

    /// <summary>
    /// 空白轉換成符號
    /// </summary>
    /// <param name="vMsg"></param>
    /// <returns></returns>
    public static string ChangeToSymbol(string vMsg, ref int vSymbolCnt)
    {
        if (vMsg == null)
        {
            return string.Empty;
        }
        string tString = string.Empty;
        vSymbolCnt = 0;

        //---------- 把 (中文名稱) 移除
        vMsg = System.Text.RegularExpressions.Regex.Replace(vMsg, @"\[[^]]+\]", "");

        // Bracketed segments such as "[x]" are removed first, so "a[x]b" becomes "ab". Each pass
        // then finds the earliest symbol, adds padding for the text before it and the symbol
        // itself, and cuts the message through that symbol. Text after the last symbol is dropped,
        // so the output holds only spaces and symbols.
        while (true)
        {
            int tLength;
            int tMin = -1;
            string tSymbolStr = string.Empty;

            //---------- 找出最前面的符號
            for (int i = 0; i < Const_Common.SYMBOL.Length; i++)
            {
                // Because only a strictly smaller index replaces the current pick, a tie at the
                // same position goes to the symbol listed first in SYMBOL.
                int tIndex = vMsg.IndexOf(Const_Common.SYMBOL[i].Symbol);
                if (tIndex != -1)
                {
                    if (tMin == -1)
                    {
                        tMin = tIndex;
                        tSymbolStr = Const_Common.SYMBOL[i].Symbol;
                    }
                    else if (tIndex < tMin)
                    {
                        tMin = tIndex;
                        tSymbolStr = Const_Common.SYMBOL[i].Symbol;
                    }
                }
            }

            // vSymbolCnt ends as the number of symbols placed. It was reset to 0 above, so a
            // message without symbols gives 0.
            if (string.IsNullOrEmpty(tSymbolStr) == false)
            {
                vSymbolCnt++;
            }

            //---------- 轉換
            if (tMin == -1)
            {
                break;
            }
            else
            {
                // The padding is twice GetStringLength of the preceding text. If "ab" precedes
                // symbol S, the output gains four spaces and then S.
                tLength = GetStringLength(vMsg.Substring(0, tMin));
                for (int i = 0; i < (tLength * 2); i++)
                {
                    tString += " ";
                }
            }
            // Appends the symbol and starts the next pass from the text after it.
            tString += tSymbolStr;

            //---------- 刪除
            vMsg = vMsg.Remove(0, tMin + tSymbolStr.Length);
        }

        return tString;
    }


    /// <summary>
    /// Json轉物件
    /// </summary>
    public static T DeserializeObject<T>(string vJson)
    {
        // LitJson maps the JSON text to T, and SerializeObject below does the reverse.
        return LitJson.JsonMapper.ToObject<T>(vJson);
    }

    public static string SerializeObject(System.Object obj)
    {
        return LitJson.JsonMapper.ToJson(obj);
    }

    /// <summary>
    /// XOR加密
    /// </summary>
    public static byte[] XOR(byte[] vData, int vKey)
    {
        // A null array returns null and key 0 returns the input untouched. Otherwise the array is
        // changed in place and the same array is returned.
        if (vData == null)
        {
            return null;
        }
        if (vKey == 0)
        {
            return vData;
        }

        // BitConverter yields the key's four bytes, and every data byte is XORed with each of them
        // in turn. The net effect is one XOR with the four bytes combined. Key 0x01020304 XORs
        // each byte with 1^2^3^4 = 4, so a second call with the same key restores the data.
        Byte[] vByte = BitConverter.GetBytes(vKey);
        for (int nIdx = 0; nIdx < vData.Length; nIdx++)
        {
            for (int nIdx2 = 0; nIdx2 < vByte.Length; nIdx2++)
            {
                vData[nIdx] = Convert.ToByte(vData[nIdx] ^ vByte[nIdx2]);
            }
        }

        return vData;
    }

    /// <summary>
    /// 取的時間差
    /// </summary>
    /// <param name="vTime1"></param>
    /// <param name="vTime2"></param>
    /// <returns></returns>
    public static TimeSpan Time_Disparity(DateTime vTime1, DateTime vTime2)
    {
        // The result is vTime1 minus vTime2, which is negative when vTime1 is earlier.
        return vTime1.Subtract(vTime2);
    }

    /// <summary>
    /// 時間差換成字串
    /// </summary>
    /// <param name="vTime1"></param>
    /// <param name="vTime2"></param>
    /// <returns></returns>
    public static string Time_String(DateTime vTime1, DateTime vTime2)
    {
        TimeSpan vSpan = Tools.Time_Disparity(vTime1, vTime2);
        // Only the largest nonzero unit picks the template. 1 day 3 hours uses the day text with
        // days, hours and minutes. A span under one minute, or a negative one, returns an empty
        // string.
        if (vSpan.Days > 0)
        {
            return string.Format(Const_Common.GetDataString((int)eDataTextCommon.RULE_DAYDOWN), vSpan.Days, vSpan.Hours, vSpan.Minutes);
        }
        else if (vSpan.Hours > 0)
        {
            return string.Format(Const_Common.GetDataString((int)eDataTextCommon.RULE_HOURDOWN), vSpan.Hours, vSpan.Minutes);
        }
        else if (vSpan.Minutes > 0)
        {
            return string.Format(Const_Common.GetDataString((int)eDataTextCommon.RULE_MINUTEDOWN), vSpan.Minutes);
        }
        return "";
    }

    /// <summary>
    /// 時間差換成字串
    /// </summary>
    /// <param name="vTime1"></param>
    /// <param name="vTime2"></param>
    /// <returns></returns>
    public static string Time_StringDay(DateTime vTime1, DateTime vTime2)
    {
        TimeSpan vSpan = Tools.Time_Disparity(vTime1, vTime2);
        // Any positive span shows Days + 1. Half a day shows 1, and 1 day 2 hours shows 2. A span
        // of zero or less returns an empty string.
        if (vSpan.TotalDays > 0)
        {
            return string.Format(Const_Common.GetDataString((int)eDataTextCommon.RULE_DAYDOWN_V2), vSpan.Days + 1);
        }
        return "";
    }

    /// <summary>
    /// 時間差換成字串
    /// </summary>
    /// <param name="vTime"></param>
    /// <returns></returns>
    public static string Time_StringRule(DateTime vTime)
    {
        // Counts down to vTime from the server time.
        TimeSpan vSpan = Tools.Time_Disparity(vTime, GameInfo.GameMgr.ServerTime);
        string vString = string.Empty;

        // Only the largest nonzero unit is shown, plus 1. 2 hours 10 minutes shows 3 hours, and
        // exactly 2 hours also shows 3.
        if (vSpan.Days > 0)
        {
            vString = string.Format("剩餘{0}天", vSpan.Days + 1);
        }
        else if (vSpan.Hours > 0)
        {
            vString = string.Format("剩餘{0}時", vSpan.Hours + 1);
        }
        else if (vSpan.Minutes > 0)
        {
            vString = string.Format("剩餘{0}分", vSpan.Minutes + 1);
        }
        else if (vSpan.Seconds > 0)
        {
            vString = string.Format("剩餘{0}秒", vSpan.Seconds + 1);
        }
        else
        {
            // Reached when the days, hours, minutes and seconds parts are all zero or below, so a
            // deadline less than a second away also counts as expired.
            vString = "已過期";
        }

        return vString;
    }

}
