using UnityEngine;

/// <summary>
/// One row of the settings' list of downloaded games: the game's name and a button that asks
/// before removing it (the box hands the game to TGameMgr.EVT_Remove_Game).
/// </summary>
public class OUIGameRemoveInfo : OUIBaseInfo
{
    private rGameSet mGame;         // 遊戲
    private UILabel mName;          // 遊戲名稱

    public rGameSet Game
    {
        get { return mGame; }
        set { SetGame(value); }
    }

    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.Setting);
        mName = transform.Find("Name").GetComponent<UILabel>();
        mUI.OnUIClick(transform.Find("Button_Remove").gameObject, Button_Remove);
    }

    private void SetGame(rGameSet vGame)
    {
        mGame = vGame;
        mName.text = Const_Common.GetSlotName(vGame.GameType);
    }

    private void Button_Remove(object vObject)
    {
        rUI_Remove vData = new rUI_Remove();
        vData.Title = "";
        vData.Text = Const_Common.GetSlotName(mGame.GameType);
        vData.GameKind = mGame.ResKind;
        vData.BTN_Confirm = GameInfo.GameMgr.EVT_Remove_Game;
        vData.BTN_Cancel = GameInfo.GameMgr.EVT_Remove_Cancel;
        GameInfo.UIMgr.OpenUI<rUI_Remove>(eUI.Remove, vData);
    }
}
