using UnityEngine;

/// <summary>
/// One partner of the chat window's partner list: the name, a red dot for unread whispers and
/// the selection mark. Tapping the row selects the partner.
/// </summary>
public class OUIChatWindowsPlayerInfo : OUIBaseInfo
{
    private rChatPlayerItem mPlayer;    // 玩家
    private bool mIsSelect;             // 是否被選擇
    private UILabel mName;              // 暱稱
    private GameObject mReddog;         // 小紅點
    private GameObject mSelect;         // 選擇框

    public rChatPlayerItem Player
    {
        get { return mPlayer; }
        set { SetPlayer(value); }
    }

    public int PlayerID
    {
        get { return mPlayer.PlayerID; }
    }

    public string Name
    {
        get { return mPlayer.Name; }
    }

    public bool IsSelect
    {
        get { return mIsSelect; }
        set { SetIsSelect(value); }
    }

    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.ChatWindows);
        mName = transform.Find("Name").GetComponent<UILabel>();
        mReddog = transform.Find("Red_dog").gameObject;
        mSelect = transform.Find("Select").gameObject;
        mUI.OnUIClick(gameObject, Button_Select);
    }

    private void SetPlayer(rChatPlayerItem vPlayer)
    {
        mPlayer = vPlayer;
        mName.text = vPlayer.Name;
        mReddog.SetActive(vPlayer.IsReddog);
    }

    private void SetIsSelect(bool vIsSelect)
    {
        mIsSelect = vIsSelect;
        mSelect.SetActive(vIsSelect);
    }

    private void Button_Select(object vObject)
    {
        ((OUIChatWindowsPlayerList)List).Select(mPlayer, true);
    }
}
