/*
 * On Awake, fetches the Setting UI from GameInfo.UIMgr, attaches a new OUIGameRemoveList to its
 * Panel_List child and hands it the Item_Game object as Item; GameRemoveList exposes that list.
 */
using UnityEngine;

public class OUIGameRemove : MonoBehaviour 
{
    #region Variable
    private TUI_Setting mUI;
    private int mKindNum;
    private OUIGameRemoveList mGameRemoveList;
    #endregion
    #region Get, Set
    public OUIGameRemoveList GameRemoveList
    {
        get {return mGameRemoveList;}
    }
    #endregion
    /// <summary>
    /// Runs before any Start; the Setting UI must already be registered, or the cast or FindChild
    /// fails.
    /// </summary>
    private void Awake()
    {
        // Get UI
        this.mUI = (TUI_Setting)GameInfo.UIMgr.GetUI(eUI.Setting);

        // Get RemoveList
         // Find children list base 
        this.mGameRemoveList = mUI.FindChild("Panel_Setting/Panel_GameRemove/Container/Panel_List").AddComponent<OUIGameRemoveList>();
        this.mGameRemoveList.Item = mUI.FindChild("Panel_Setting/Item_Game");     // Find Game list Item;
    }
    private void Start () 
    {
    }
    private void Update () 
    {
    }
}
