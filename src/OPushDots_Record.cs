/*
 * Fills one history row with two tile sprites and three result icons, where each icon name is a
 * base name from mResultName plus the role's language suffix, and SetRecord shows the row at the
 * position it had in the scene.
 */
using UnityEngine;

public class OPushDots_Record : MonoBehaviour
{

    Vector3 mPosition = Vector3.zero;

    UISprite mMahjong_L;
    UISprite mMahjong_R;

    UISprite mResult01;
    UISprite mResult02;
    UISprite mResult03;

    /// <summary>
    /// Result values 0, 1 and 2 index this array.
    /// </summary>
    string[] mResultName = new string[] { "EU_14", "EU_13", "EU_12" };

    void Awake()
    {
        // The scene position is saved before DisAppear moves the row away, and Appear restores it.
        mPosition = transform.localPosition;
        mMahjong_L = transform.Find("Mahjong_L").GetComponent<UISprite>();
        mMahjong_R = transform.Find("Mahjong_R").GetComponent<UISprite>();

        mResult01 = transform.Find("02").GetComponent<UISprite>();
        mResult02 = transform.Find("03").GetComponent<UISprite>();
        mResult03 = transform.Find("04").GetComponent<UISprite>();

        DisAppear();
    }

    public void SetRecord(rPushDots_History vRecord)
    {


        mMahjong_L.spriteName = Const_PushDots.mCardName[vRecord.Mahjong_L];
        mMahjong_R.spriteName = Const_PushDots.mCardName[vRecord.Mahjong_R];
        // For example, Result1=1 gives "EU_13" followed by LanguageString.
        mResult01.spriteName = mResultName[vRecord.Result1] + GameInfo.RoleMgr.LanguageString;
        mResult02.spriteName = mResultName[vRecord.Result2] + GameInfo.RoleMgr.LanguageString;
        mResult03.spriteName = mResultName[vRecord.Result3] + GameInfo.RoleMgr.LanguageString;
        Appear();
    }
    public void Appear()
    {
        transform.localPosition = mPosition;
    }
    public void DisAppear()
    {
        transform.localPosition = new Vector3(0, 10000f, 0);
    }
    public void Free()
    {
        mMahjong_L = null;
        mMahjong_R = null;

        mResult01 = null;
        mResult02 = null;
        mResult03 = null;
    }
}
