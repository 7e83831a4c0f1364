/*
 * Draws an in-game debug overlay with Unity's immediate-mode GUI. A top bar of buttons opens a
 * menu of checkboxes, and each ticked entry shows a draggable window that reads live state from
 * the managers reachable through GameInfo and from whichever game UI is open. Each window is a
 * __DebugWindowInfo pairing a body-drawing callback with a side-button callback. OnGUI walks three
 * dictionaries of these on every call and hands each to DrawWindow, which draws the body and then
 * a column of buttons to its left. Page choices, the message logs with their scroll counters and a
 * shared text field live in fields across frames. The constructor must run before OnGUI, since it
 * registers the instance in GameInfo.DebugMgr and fills the dictionaries.
 */
using LanmeLor.Memory;
using Facebook.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Profiling;
using static Const_Mahjong;
using static Const_Net;

public class TDebugMgr
{
	/// <summary>
	/// Identifies each debug window. A member's numeric value is its dictionary key in
	/// InitDebugWindow and is passed on as the window ID to GUILayout.Window and to the drawing
	/// callback. NONE = 0 has no dictionary entry, so no window uses ID 0.
	/// </summary>
	private enum eDebugWindow
	{
		NONE = 0,
		/// <summary> 訊息框 </summary>
		MSG, 
		/// <summary> 網路訊息 </summary>
		NET,
		/// <summary> 基礎訊息 </summary>
		BASE,
		HEROSLOT,
		GIBOWSLOT,
		/// <summary> 水果機 </summary>
		FRUITSLOT,
		/// <summary> 21點</summary>
		BLACKJACK,
		/// <summary> 百家樂 </summary>
		BACCARAT,
		/// <summary> 球骰子 </summary>
		SICBO,
		OCEAN,
		NIUNIU,
		/// <summary> TheSuperGirls</summary>
		TsGirlsSlot,
		FLOWERSLOT,
		LUCKYCARD,
		TREASURESLOT,
		MYTHSLOT,
		REDDOG,
		SANGOSLOT,
		SOUTHSLOT,
		JOKERSLOT,
		MAHJONG,

		HULASLOT,
		/// <summary> NormalUI01 </summary>
		NormalUI01,

		SKYSON,

		HORESRACE,

		ASKGOD,

		BASKETBALL,

		MOWCOW,
		//下載檔案相關
		UPDATEFILE,

		ISLAND,
		/// <summary> JumboWinSlot </summary>
		JUMBOWINSLOT,

		/// <summary> COWCOWTABLE </summary>
		COWCOWTABLE,
		/// <summary> GRABBANKERCOW </summary>
		GBCOW,
		/// <summary> 總動員對戰 </summary>
		DTFIGHT
	}

	/// <summary>
	/// Tab values for windows with several pages; mPage_Base, mPage_Hero, mPage_OC and mPage_NUI
	/// each hold one. Each window's switch acts only on its own members, so when the field holds
	/// another window's value nothing is drawn below the tabs.
	/// </summary>
	private enum eDebugPage
	{
		NONE = 0,
		Device,
		Player,
		Facebook,
		UIPage,
		Game,
		HeroSlot,
		HeroMovie,
		HeroRecord,
		OCRecord,
		OCAnimation,
		RouleUI,
		HeroMsg,
		MahjongData,
		MahjongDebug,
		MahjongMaskDebug,
		SkySon,
		HorseRace,
		AskGod,
		Basketball,
	}

	/// <summary>
	/// Draws a window's extra side buttons. It receives the window's own info so the buttons can be
	/// placed from info.Rect after the window has been dragged.
	/// </summary>
	private delegate void EVT_Button( __DebugWindowInfo info );
	/// <summary>
	/// Mutable per-window record. OnGUI's menu toggles write Enabled, DrawWindow writes Rect back
	/// after each GUILayout.Window call, and DrawButton clears Enabled when the close button is
	/// hit.
	/// </summary>
	private class __DebugWindowInfo
	{
		/// <summary>
		/// Every shorter overload chains to the six-argument constructor with enabled set to false,
		/// so a window built with any of them starts hidden.
		/// </summary>
		public __DebugWindowInfo(string title, GUI.WindowFunction drawFunc)
			: this(title, drawFunc, null, new Rect(), false, null) { }

		public __DebugWindowInfo(string title, GUI.WindowFunction drawFunc, Rect rect)
			: this(title, drawFunc, null, rect, false, null) { }

		public __DebugWindowInfo(string title, GUI.WindowFunction drawFunc, GUI.WindowFunction disableFunc)
			: this(title, drawFunc, disableFunc, new Rect(), false, null) { }

		public __DebugWindowInfo(string title, GUI.WindowFunction drawFunc, GUI.WindowFunction disableFunc, Rect rect, EVT_Button button)
			: this(title, drawFunc, disableFunc, rect, false, button) { }

		public __DebugWindowInfo(string title, GUI.WindowFunction drawFunc, GUI.WindowFunction disableFunc, Rect rect, bool enabled, EVT_Button button)
		{
			this.Title = title;
			this.DrawFunc = drawFunc;
			this.DisableFunc = disableFunc;
			this.Rect = rect;
			this.Enabled = enabled;
			this.Button = button;
		}

		public String Title;
		public Rect Rect;
		public GUI.WindowFunction DrawFunc;
		public GUI.WindowFunction DisableFunc;
		public EVT_Button Button;
		/// <summary>
		/// The true initializer runs first, then the constructor body overwrites it with the
		/// enabled argument, so the starting value always comes from the constructor.
		/// </summary>
		public Boolean Enabled = true;
	}

	/// <summary>
	/// Reference width for OnGUI's scale factor. Content is laid out as if the screen were this
	/// many units wide and is scaled up on wider screens.
	/// </summary>
	private Int32 mWidth = 960;
	private Int32 mHeight = 640;

	private MonoBehaviour mMono;
	/// <summary>
	/// mIsShow shows the menu row: the SlotGame/TableGame buttons, FPS, ping, text field and
	/// toggles. The two flags below pick which dictionary's toggles fill it, and the button logic
	/// keeps at most one of them true.
	/// </summary>
	private Boolean mIsShow = false;

 	private Boolean mIsShowSlotGame = false;

    private Boolean mIsShowTableGame = false;

	/// <summary>
	/// Text typed into the menu's text field, kept between frames and exposed read-only through
	/// Password.
	/// </summary>
	private String mPassword = System.String.Empty;

	/// <summary>
	/// Created on the first OnGUI call and reused after that. GetGUIStyle changes its text colour
	/// in place just before each stat box is drawn.
	/// </summary>
	private GUIStyle mStyle;

    /// <summary>
    /// Windows grouped by menu tab: general tools, slot games and table games. All three are drawn
    /// on every OnGUI call, so an enabled window stays on screen after its tab or the whole menu is
    /// hidden.
    /// </summary>
    private Dictionary<int, __DebugWindowInfo> mWindowTable;
    private Dictionary<int, __DebugWindowInfo> mSlotGame;
    private Dictionary<int, __DebugWindowInfo> mTableGame;
    /// <summary>
    /// Log lines added by AddMsg, each prefixed with its running number; null until the first
    /// AddMsg.
    /// </summary>
    private List<String> mMessage;
	/// <summary>
	/// Copies of log lines that contained the download marker, with the marker removed; also
	/// created on first use.
	/// </summary>
	private List<String> mDownloadMessage;
	/// <summary>
	/// mMaxSaveLine bounds how long the main log grows before AddMsg wipes it. mMaxShowLine is how
	/// many lines the log windows show once a log is longer, and it is also the floor for
	/// scrolling.
	/// </summary>
	private Int32 mMaxSaveLine = 50;
	private Int32 mMaxShowLine = 28;
	/// <summary>
	/// Running number of the last added line, which doubles as the scroll position. The log windows
	/// start at this value minus mMaxShowLine and always run to the last entry.
	/// </summary>
	private Int32 mMessageLine = 0;
	private Int32 mDownloadMessageLine = 0;
	/// <summary>
	/// Current tab of the Base, HeroSlot, Ocean/Mahjong/SkySon and UI01 windows. mPage_OC is
	/// written by three windows, so a tab picked in one changes what the others' switches find.
	/// </summary>
	private eDebugPage mPage_Base = eDebugPage.Device;
    private eDebugPage mPage_Hero = eDebugPage.HeroSlot;
	private eDebugPage mPage_OC = eDebugPage.OCRecord;
	private eDebugPage mPage_NUI = eDebugPage.RouleUI;
    public String Password
	{
		get { return this.mPassword; }
	}
	/// <summary>
	/// Shared text field content. Button_GibowSlot reads it as an item ID and Button_JumboSlot
	/// parses it as a float, so text typed in either window's field feeds the other's buttons as
	/// well.
	/// </summary>
	private String mItemIDText = String.Empty;

    /// <summary>
    /// Lines listed by the Ocean window only while no Ocean UI is open; they are added from outside
    /// this class and released in Free.
    /// </summary>
    public List<String> mOcLottery;

	/// <summary>
	/// Five editable strings, each starting as "1". Button_JumboSlot shows them as text fields and
	/// passes the array to the slot's TestCover coroutine.
	/// </summary>
	public String[] vSaveIndex = new String[5];


	/// <summary>
	/// Registers this instance globally first, then builds the window dictionaries. OnGUI draws
	/// nothing unless mWindowTable is non-null, and this call is what sets it.
	/// </summary>
	public TDebugMgr(MonoBehaviour vMono)
	{
        GameInfo.DebugMgr = this;
        this.mMono = vMono;
        mOcLottery = new List<String>();
        this.InitDebugWindow();
		for (int i = 0; i < vSaveIndex.Length; i++)
			vSaveIndex[i] = "1";
	}

	/// <summary>
	/// Detaches the instance from GameInfo and the MonoBehaviour and releases mOcLottery. After
	/// this call mOcLottery is null, and Window_OceanSlot reads it whenever no Ocean UI is open.
	/// </summary>
	public void Free()
	{
        mOcLottery.Clear();
        mOcLottery.TrimExcess();
        mOcLottery = null;
		if (GameInfo.DebugMgr != null)
			GameInfo.DebugMgr = null;
		if (this.mMono != null)
			this.mMono = null;
	}
       
    // 初始化各個子視窗數值
	private void InitDebugWindow()
	{
        // Every window gets the same starting rect, 400 by 450 at (200, 50). Each one starts
        // disabled because the five-argument constructor passes enabled as false, so only a menu
        // toggle turns a window on.
        this.mWindowTable = new Dictionary<Int32, __DebugWindowInfo>() {
            { (Int32)eDebugWindow.MSG, new __DebugWindowInfo("Window_Msg", this.Window_Msg, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_Msg) },
			{ (Int32)eDebugWindow.NET, new __DebugWindowInfo("Window_Net", this.Window_Net, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_Net) },
			{ (Int32)eDebugWindow.BASE, new __DebugWindowInfo("Window_Base", this.Window_Base, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_Base) },
			{ (Int32)eDebugWindow.NormalUI01, new __DebugWindowInfo("Window_UI01", this.Window_UI01, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_UI01) },
			{ (Int32)eDebugWindow.UPDATEFILE, new __DebugWindowInfo("Windows_UpdateFile", this.Windows_UpdateFile, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_UpdateFile) },
        };
        // Slot-game windows, listed when the SlotGame menu button is active. Each value pairs a
        // body drawer with the callback that draws its side buttons.
        this.mSlotGame = new Dictionary<int, __DebugWindowInfo>(){
            { (Int32)eDebugWindow.HEROSLOT, new __DebugWindowInfo("Window_HeroSlot", this.Window_HeroSlot, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_HeroSlot) },
            { (Int32)eDebugWindow.GIBOWSLOT, new __DebugWindowInfo("Window_GibowSlot", this.Window_GibowSlot, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_GibowSlot) },
            { (Int32)eDebugWindow.FRUITSLOT, new __DebugWindowInfo("Window_FruitSlot", this.Window_FruitSlot, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_FruitSlot) },
            { (Int32)eDebugWindow.OCEAN, new __DebugWindowInfo("Window_Ocean", this.Window_OceanSlot, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_OceanSlot) },
			{ (Int32)eDebugWindow.NIUNIU, new __DebugWindowInfo("Window_NiuNiu", this.Window_NiuNiu, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_NiuNiu) },
			{ (Int32)eDebugWindow.TsGirlsSlot, new __DebugWindowInfo("Window_TsGirlsSlot", this.Window_TsGirlsSlot, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_TsGirlsSlot) },
			{ (Int32)eDebugWindow.FLOWERSLOT, new __DebugWindowInfo("Window_FlowerSlot", this.Window_FlowerSlot, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_FlowerSlot) },
			{ (Int32)eDebugWindow.TREASURESLOT, new __DebugWindowInfo("Window_TreasureSlot", this.Window_TreasureSlot, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_TreasureSlot) },
            { (Int32)eDebugWindow.MYTHSLOT, new __DebugWindowInfo("Window_MythSlot", this.Window_MythSlot, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_MythSlot) },
            { (Int32)eDebugWindow.SOUTHSLOT, new __DebugWindowInfo("Window_SouthSlot", this.Window_SouthSlot, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_SouthSlot) },
			{ (Int32)eDebugWindow.SANGOSLOT, new __DebugWindowInfo("Window_SangoSlot", Window_SanGoSlot, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), Button_SanGoSlot) },
            { (Int32)eDebugWindow.JOKERSLOT, new __DebugWindowInfo("Window_JokerSlot", this.Window_JokerSlot, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_JokerSlot) },
            { (Int32)eDebugWindow.HULASLOT, new __DebugWindowInfo("Window_HulaSlot", this.Window_HulaSlot, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_HulaSlot) },
			{ (Int32)eDebugWindow.SKYSON, new __DebugWindowInfo("Window_SkySon", this.Window_SkySon, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_SkySonSlot) },
            { (Int32)eDebugWindow.MOWCOW, new __DebugWindowInfo("Window_MowCow", this.Window_MowCow, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_MowCowSlot) },
            { (Int32)eDebugWindow.ISLAND, new __DebugWindowInfo("Window_Island", this.Window_Island, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_Island) },
			{ (Int32)eDebugWindow.JUMBOWINSLOT, new __DebugWindowInfo("Window_JumboSlot", this.Window_JumboSlot, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_JumboSlot) },
        };

        // Table-game windows, listed when the TableGame menu button is active, built the same way
        // as the slot list.
        this.mTableGame = new Dictionary<int, __DebugWindowInfo>(){
            { (Int32)eDebugWindow.BLACKJACK, new __DebugWindowInfo("Window_BlackJack", this.Window_BlackJack, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_BlackJack) },
			{ (Int32)eDebugWindow.BACCARAT, new __DebugWindowInfo("Window_Baccarat", this.Window_Baccarat, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_Baccarat) },
			{ (Int32)eDebugWindow.SICBO, new __DebugWindowInfo("Window_SicBo", this.Window_SicBo, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_SicBo)},
            { (Int32)eDebugWindow.NIUNIU, new __DebugWindowInfo("Window_NiuNiu", Window_NiuNiu, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), Button_NiuNiu)},
            { (Int32)eDebugWindow.LUCKYCARD, new __DebugWindowInfo("Window_Scratch", this.Window_Scratch, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_Scratch) },
			{ (Int32)eDebugWindow.REDDOG, new __DebugWindowInfo("Window_RedDog", this.Window_RedDog, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_RedDog) },
			{ (Int32)eDebugWindow.MAHJONG, new __DebugWindowInfo("Window_Mahjong", this.Window_Mahjong, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_RedDog) },
			{ (Int32)eDebugWindow.HORESRACE, new __DebugWindowInfo("Window_HorseRace", Window_HorseRace, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), Button_HorseRace) },
			{ (Int32)eDebugWindow.ASKGOD, new __DebugWindowInfo("Window_AskGod", Window_AskGod, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), Button_AskGod) },
			{ (Int32)eDebugWindow.BASKETBALL, new __DebugWindowInfo("Window_Basketball", Window_Basketball, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), Button_Basketball) },
			{ (Int32)eDebugWindow.COWCOWTABLE, new __DebugWindowInfo("Window_CowCowTable", this.Window_CowCowTable, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_CowCowTable) },
			{ (Int32)eDebugWindow.GBCOW, new __DebugWindowInfo("Window_GBCow", this.Window_GBCow, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_GBCow) },
			{ (Int32)eDebugWindow.DTFIGHT, new __DebugWindowInfo("Window_DTFIGHT", this.Window_DTF, null, new Rect(200.0f, 50.0f, 400.0f, 450.0f), this.Button_GBCow) },

		};
	}

	/// <summary>
	/// Draws one window if it is enabled, storing the rect GUILayout.Window returns so a drag
	/// carries over to the next frame, then draws its side buttons. A disabled window only runs
	/// DisableFunc. Every entry built in InitDebugWindow leaves DisableFunc null, so a disabled
	/// window draws nothing.
	/// </summary>
	private void DrawWindow(Int32 windowID, __DebugWindowInfo info)
	{
		if(info == null)
        {
			return;
        }
		
		if (info.Enabled)
		{
			// GUILayout.Window calls DrawFunc with windowID. The returned rect includes any move
			// made through GUI.DragWindow inside the body and any height the layout needed.
			info.Rect = GUILayout.Window(windowID, info.Rect, info.DrawFunc, info.Title);
			// The buttons are drawn after the window call, so they use this frame's rect and move
			// with the window when it is dragged.
			this.DrawButton(windowID, info);			
		}
		else
        {
			if (info.DisableFunc != null)
            {
				info.DisableFunc(windowID);
			}
		}
	}

	/// <summary>
	/// Side buttons sit in a 72-wide column just left of the window, each 36 units tall. The close
	/// button is at the window's top and the callback's buttons go from y + 36 downward. For a
	/// window at (200, 50) the close button covers x 128..200, y 50..86.
	/// </summary>
	private void DrawButton(Int32 windowID, __DebugWindowInfo info)
	{
		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 0.0f, 72.0f, 36.0f), "x"))
		{
			// Clearing Enabled hides the window from the next DrawWindow call and unticks its menu
			// toggle, because both read this same field.
			info.Enabled = false;
		}
		
		if(info.Button != null)
        {
			info.Button(info);
		}
	}

    /// <summary>
    /// Builds the whole overlay for the current GUI event. It scales the GUI matrix, draws the
    /// Debug Menu bar and, when the menu is open, the stats and toggles, then every window in all
    /// three dictionaries.
    /// </summary>
    public void OnGUI()
    {
		if (this.mStyle == null)
		{
			this.mStyle = new GUIStyle();
			this.mStyle.alignment = TextAnchor.MiddleCenter;
		}

		// Scale factor from the real screen width to the 960-unit reference, clamped to at least
		// 1. A 1920-wide screen draws at 2x, while an 800-wide screen stays at 1x instead of
		// shrinking to about 0.83.
		Single vRat = Screen.width / (Single)this.mWidth;		

		if (vRat < 1.0f)
			vRat = 1.0f;

		// A uniform scale on GUI.matrix applies to every Rect and layout drawn after it in this
		// call, including the windows and their side buttons.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity, Vector3.one * vRat);

		GUILayout.BeginVertical();

		if (this.mWindowTable != null)
		{
			// While a game list is showing, this click closes that list instead of toggling the
			// menu. From a game list it therefore takes two clicks to hide the menu.
			if (GUI.Button(new Rect(0.0f, 0.0f, 92.0f, 22.0f), "Debug Menu"))
			{
				// 當遊戲顯示時
				if ( this.mIsShowSlotGame || this.mIsShowTableGame)
				{
					this.mIsShowSlotGame = false;
					this.mIsShowTableGame = false;
				}
				else
				{
					this.mIsShow = !this.mIsShow;
				}
			}
			if( this.mIsShow == true )
			{
				// SlotGame and TableGame each toggle their own list and switch the other off when
				// turning theirs on, so at most one list shows.
				if (GUI.Button(new Rect(96.0f, 0.0f, 92.0f, 22.0f), "SlotGame"))
				{
					this.mIsShowSlotGame = !this.mIsShowSlotGame;
					if(this.mIsShowSlotGame == true)
                    {
						this.mIsShowTableGame = false;
					}
				}

                if (GUI.Button(new Rect(200.0f, 0.0f, 92.0f, 22.0f), "TableGame"))
                {
                    this.mIsShowTableGame = !this.mIsShowTableGame;
					if (this.mIsShowTableGame == true)
					{
						this.mIsShowSlotGame = false;
					}
                }

                // FPS box coloured by GetGUIStyle kind 1. The value is truncated to an int for the
                // thresholds, so 25.9 counts as 25 and shows red.
                if (GameInfo.FPSMgr != null)
				{
					Single fps = GameInfo.FPSMgr.FPS;
					GUILayout.Box(fps.ToString("F2"), this.GetGUIStyle(this.mStyle, 1, GameInfo.FPSMgr.FPS));
				}

				// Ping box coloured by kind 2 from LastPingTick, shown with an ms suffix.
				if (GameInfo.NetMgr != null)
				{
					Int64 fps = GameInfo.NetMgr.LastPingTick;		
					GUILayout.Box(fps.ToString() +  " ms" , this.GetGUIStyle(this.mStyle, 2, GameInfo.NetMgr.LastPingTick));
				}

				// TextField returns the edited text on each event, so assigning it back is what
				// keeps typed characters.
				this.mPassword = GUILayout.TextField(this.mPassword);

				// Only one dictionary's toggles appear at a time. Each toggle writes straight into
				// Enabled, so a window appears in the same OnGUI call that ticks it, because the
				// draw loops run below.
				if (this.mIsShowSlotGame)
                {
					foreach (KeyValuePair<int, __DebugWindowInfo> vPair in this.mSlotGame)
					{
						vPair.Value.Enabled = GUILayout.Toggle(vPair.Value.Enabled, vPair.Value.Title);
					}
				}
				else if (this.mIsShowTableGame)
                {
					foreach (KeyValuePair<int, __DebugWindowInfo> vPair in this.mTableGame)
					{
						vPair.Value.Enabled = GUILayout.Toggle(vPair.Value.Enabled, vPair.Value.Title);
					}
				}
				else
                {
					foreach (KeyValuePair<int, __DebugWindowInfo> vPair in this.mWindowTable)
					{
						vPair.Value.Enabled = GUILayout.Toggle(vPair.Value.Enabled, vPair.Value.Title);
					}
				}
			}
			else
            {
				// With the menu closed both list flags are reset, so reopening the menu always
				// starts on the general-window toggles.
				mIsShowSlotGame = false;
				mIsShowTableGame = false;
            }			

			// Windows are drawn whether or not the menu is open, so hiding the menu leaves enabled
			// windows on screen.
			foreach (KeyValuePair<int, __DebugWindowInfo> vPair in this.mWindowTable)
			{
				this.DrawWindow(vPair.Key, vPair.Value);
			}

			if (this.mSlotGame != null)
			{
				foreach (KeyValuePair<int, __DebugWindowInfo> vPair in this.mSlotGame)
				{
					this.DrawWindow(vPair.Key, vPair.Value);
				}				
			}
            if(this.mTableGame != null)
            {
				foreach (KeyValuePair<int, __DebugWindowInfo> vPair in this.mTableGame)
				{
					this.DrawWindow(vPair.Key, vPair.Value);
				}
			}
		}

        GUILayout.EndVertical();
	}

	/// <summary>
	/// The Int64 and float overloads cast to Int32 and defer to the Int32 version; the float cast
	/// drops the fraction.
	/// </summary>
	private GUIStyle GetGUIStyle(GUIStyle vStyle, Int32 vKind, Int64 vValue)
	{
		return this.GetGUIStyle(vStyle, vKind, (Int32)vValue);
	}

	private GUIStyle GetGUIStyle(GUIStyle vStyle, Int32 vKind, Single vValue)
	{
		return this.GetGUIStyle(vStyle, vKind, (Int32)vValue);
	}

	/// <summary>
	/// Sets the shared style's text colour by thresholds and returns the same object, so callers
	/// see the last colour set. Kind 1 (frame rate): 50 and up yellow, 26..49 white, 25 and below
	/// red. Kind 2 (ping in ms): up to 200 green, 201..500 white, 501..999 yellow, 1000 and up red.
	/// Other kinds leave the colour unchanged. For example 60 fps gives yellow and a 350 ms ping
	/// gives white.
	/// </summary>
	private GUIStyle GetGUIStyle(GUIStyle vStyle, Int32 vKind, Int32 vValue)
	{
		switch (vKind)
		{
			case 1:
				if (vValue >= 50)
				{
					vStyle.normal.textColor = Color.yellow;
				}
				else if (vValue > 25 && vValue < 50)
				{
					vStyle.normal.textColor = Color.white;
				}
				else if (vValue <= 25)
				{
					vStyle.normal.textColor = Color.red;
				}

				return vStyle;
			case 2:
				if (vValue <= 200)
				{
					vStyle.normal.textColor = Color.green;
				}
				else if (vValue > 200 && vValue <= 500)
				{
					vStyle.normal.textColor = Color.white;
				}
				else if (vValue > 500 && vValue < 1000)
				{
					vStyle.normal.textColor = Color.yellow;
				}
				else if (vValue >= 1000)
				{
					vStyle.normal.textColor = Color.red;
				}
				return vStyle;

			default:
				return vStyle;
		}
	}

	/// <summary>
	/// Joins the log into one newline-separated string drawn as a single label. With at most
	/// mMaxShowLine (28) entries, all are shown. Otherwise it starts at mMessageLine - 28 and runs
	/// to the end: 40 entries with mMessageLine at 40 show indexes 12..39, and one press of the
	/// down button (mMessageLine 39) shows 11..39.
	/// </summary>
	private void Window_Msg(Int32 aID)
	{
		GUILayout.BeginHorizontal();		

		// Before the first AddMsg, mMessage is null. The exception that raises here is caught and
		// logged, and the horizontal group is still closed below.
		try
		{
			String vMsg = String.Empty;

			if (this.mMessage.Count <= this.mMaxShowLine)
			{
				for (Int32 i = 0; i < this.mMessage.Count; i++)
				{
					if (i == 0)
					{
						vMsg = this.mMessage[i];
					}
					else
					{
						vMsg = vMsg + "\n" + this.mMessage[i];
                    }					
				}
			}
			else
			{
				for (Int32 i = this.mMessageLine - this.mMaxShowLine; i < this.mMessage.Count; i++)
				{
					if (i == this.mMessageLine - this.mMaxShowLine)
					{
						vMsg = this.mMessage[i];
					}
					else
					{
						vMsg = vMsg + "\n" + this.mMessage[i];
					}
				}
			}

			// The text goes into a fixed rect inside the window rather than through layout, so its
			// length does not change the window's layout size.
			GUI.Label(new Rect(5, 15, 400, 450), vMsg);
		}
		catch (Exception e)
		{
			Debug.Log(e.Message);
		}

		GUILayout.EndHorizontal();

		// DragWindow with no argument makes the whole window area a drag handle; most windows
		// below end with the same call.
		GUI.DragWindow();
	}

	/// <summary>
	/// Read-only snapshot of the network manager, the change-hall data and the HTTP location.
	/// Whenever NetMgr exists it also reads GameInfo.RoleMgr and NetMgr.Socket without checks.
	/// Without NetMgr it prints placeholder labels.
	/// </summary>
	private void Window_Net(Int32 aID)
	{
		if (GameInfo.NetMgr != null)
		{
			GUILayout.Label("IP Address: " + GameInfo.NetMgr.LocalIP);
			GUILayout.Label("Connect IP: " + GameInfo.NetMgr.IP);
			GUILayout.Label("WebIP: " + GameInfo.RoleMgr.WebIP);
			GUILayout.Label("Connected: " + GameInfo.NetMgr.Socket.Connected.ToString());
			GUILayout.Label("SessionID: " + GameInfo.NetMgr.Socket.SessionID.ToString());
			GUILayout.Label("SerialID: " + GameInfo.NetMgr.SerialID.ToString());
			// Status indexes NETSTATUS directly, so it has to be within that array's bounds.
			GUILayout.Label("Net Status: " + Const_Net.NETSTATUS[GameInfo.NetMgr.Status]);
			GUILayout.Label("TmpMsg IsUsed: " + GameInfo.NetMgr.TmpMsg.IsUsed.ToString());
			GUILayout.Label("TmpMsg MainNo: " + GameInfo.NetMgr.TmpMsg.MainNo.ToString());
			GUILayout.Label("TmpMsg SubNo: " + GameInfo.NetMgr.TmpMsg.SubNo.ToString());
			GUILayout.Label("TmpMsg SerialNo: " + GameInfo.NetMgr.TmpMsg.SerialNo.ToString());
			GUILayout.Label("LastPingTick: " + GameInfo.NetMgr.LastPingTick.ToString() + " ms");
			GUILayout.Label("CheckConnectTick: " + GameInfo.NetMgr.CheckConnectTick.ToString());

			if (GameInfo.GameMgr != null)
			{
				if (GameInfo.GameMgr.ChangeHallData.ChangeHallEvent != null)
				{
					GUILayout.Label("ChangeHallEvent ::Get");
				}
				else
				{
					GUILayout.Label("ChangeHallEvent ::Null");
				}

				GUILayout.Label("ToServerIP: " + GameInfo.GameMgr.ChangeHallData.ToServerIP);
				GUILayout.Label("GameKind: " + GameInfo.GameMgr.ChangeHallData.GameKind);
			}

			if (GameInfo.HTTPMgr != null)
			{
				GUILayout.Label("HTTPLocation" + GameInfo.HTTPMgr.GetHTTPLocation());
			}
		}
		else
		{
			GUILayout.Label("IP Address: null");
			GUILayout.Label("Connect IP: null");
			GUILayout.Label("Connected: null");
			GUILayout.Label("SessionID: null");
			GUILayout.Label("SerialID: null");
			GUILayout.Label("Net Status: null");
			GUILayout.Label("TmpMsg IsUsed: null");
			GUILayout.Label("TmpMsg MainNo: null");
			GUILayout.Label("TmpMsg SubNo: null");
			GUILayout.Label("IsCanPing: null");
			GUILayout.Label("RunPingTick: null");
			GUILayout.Label("LastPingTick: null");
		}

		GUI.DragWindow();
	}

	/// <summary>
	/// Five tab buttons set mPage_Base, and the switch prints that page. Button_Base reads the same
	/// field, so the side buttons change with the tab.
	/// </summary>
	private void Window_Base(Int32 aID)
	{
		GUILayout.BeginHorizontal();

		if (GUILayout.Button("Device", GUILayout.MaxWidth(80.0f)))
		{
			this.mPage_Base = eDebugPage.Device;
		}

		if (GUILayout.Button("UIPage", GUILayout.MaxWidth(80.0f)))
		{
			this.mPage_Base = eDebugPage.UIPage;
		}

		if (GUILayout.Button("Player", GUILayout.MaxWidth(80.0f)))
		{
			this.mPage_Base = eDebugPage.Player;
		}

		if (GUILayout.Button("Facebook", GUILayout.MaxWidth(80.0f)))
		{
			this.mPage_Base = eDebugPage.Facebook;
		}

		if (GUILayout.Button("Game", GUILayout.MaxWidth(80.0f)))
		{
			this.mPage_Base = eDebugPage.Game;
		}

		GUILayout.EndHorizontal();

		switch (this.mPage_Base)
		{
			case eDebugPage.Device:
				{					
					GUILayout.Label("OS: " + SystemInfo.operatingSystem);
					GUILayout.Label("DeviceID: " + SystemInfo.deviceUniqueIdentifier);
					GUILayout.Label("DeviceName: " + SystemInfo.deviceName);
					GUILayout.Label("DeviceModel: " + SystemInfo.deviceModel);
					GUILayout.Label("DeviceType: " + SystemInfo.deviceType.ToString());
					GUILayout.Label("CPU: " + SystemInfo.processorType);
					GUILayout.Label("CPU Count: " + SystemInfo.processorCount.ToString());
					GUILayout.Label("GPUID: " + SystemInfo.graphicsDeviceID.ToString());
					GUILayout.Label("GPU: " + SystemInfo.graphicsDeviceName);
					GUILayout.Label("GPUMemory: " + SystemInfo.graphicsMemorySize.ToString() + " MB");
					GUILayout.Label("Reserved Memory: " + SystemInfo.systemMemorySize.ToString() + " MB");
					// GetTotalReservedMemory returns bytes, and dividing twice by 1024 gives whole
					// megabytes; for example, 536,870,912 bytes shows as 512.
					GUILayout.Label("Used Memory: " + (Profiler.GetTotalReservedMemory() / 1024 / 1024).ToString() + " MB");
					GUILayout.Label("Screen Height: " + Screen.height.ToString());
					GUILayout.Label("Screen Width: " + Screen.width.ToString());
					GUILayout.Label("Game Height: " + GameInfo.UIMgr.GameScreenSize.x.ToString());
					GUILayout.Label("Game Width: " + GameInfo.UIMgr.GameScreenSize.y.ToString());
					GUILayout.Label("Screen Dpi: " + Screen.dpi.ToString());

					// The Common UI may not be open, so the TopBar ratio line only appears when
					// both the UI and its TopBar exist.
					TUI_Common vUI = GameInfo.UIMgr.GetUI(eUI.Common) as TUI_Common;

					if (vUI != null && vUI.TopBar != null)
					{
						GUILayout.Label("TopBar Ratio: " + vUI.TopBar.mRate.ToString());
					}
				}
				break;
			case eDebugPage.UIPage:
				{
					GUILayout.Label("CoroutineCount: " + GameInfo.CoroutineMgr.Count.ToString());
					GUILayout.Label("UICount: " + GameInfo.UIMgr.UICount.ToString());
					GUILayout.Label("UIStack: " + GameInfo.UIMgr.UIStack.ToString());
					GUILayout.Label("LastPage: " + GameInfo.UIMgr.LastPage.ToString());
					GUILayout.Label("NowPage: " + GameInfo.UIMgr.NowPage.ToString());
					GUILayout.Label("UIPageList: " + GameInfo.UIMgr.GetUIPageList());
					GUILayout.Label("AtlasList: " + GameInfo.UIMgr.GetAtlasList());
				}
				break;
			case eDebugPage.Player:
				{
					GUILayout.Label("IsLogin: " + GameInfo.RoleMgr.IsLogin.ToString());
					GUILayout.Label("ServerTime: " + GameInfo.GameMgr.ServerTime.ToString());
					GUILayout.Label("補幣時間: " + GameInfo.RoleMgr.ShowMoneyTime.ToDateTime().ToString());
					GUILayout.Label("Account: " + GameInfo.RoleMgr.Base.Account);
					GUILayout.Label("ManID: " + GameInfo.RoleMgr.Base.ManID.ToString());
					GUILayout.Label("PlayerID: " + GameInfo.RoleMgr.Base.PlayerID.ToString());
					GUILayout.Label("Name: " + GameInfo.RoleMgr.Base.NickName);
					GUILayout.Label("FBID: " + GameInfo.RoleMgr.Base.FBID);
					GUILayout.Label("GMoney: " + GameInfo.RoleMgr.GMoney.ToString());
					GUILayout.Label("EXP: " + GameInfo.RoleMgr.EXP.ToString());
					GUILayout.Label("LV: " + GameInfo.RoleMgr.LV.ToString());
					GUILayout.Label("VIPLevel: " + GameInfo.RoleMgr.VIPLevel.ToString());
					if (Const_Common.CheckIsPhoneAuth())
					{
						GUILayout.Label("手機認證成功");
					}
					else
					{
						GUILayout.Label("尚未手機認證");
					}
				}
				break;
			case eDebugPage.Facebook:
				{
					GUILayout.Label("IsLoggedIn: " + GameInfo.FBMgr.IsLoggedIn.ToString());
					GUILayout.Label("AppID: " + GameInfo.FBMgr.AppID);
					GUILayout.Label("UserID: " + GameInfo.FBMgr.UserID);
					GUILayout.Label("Token: " + GameInfo.FBMgr.Token);
				}
				break;
			case eDebugPage.Game:
				{
					GUILayout.Label("Lobby: "   + GameInfo.GameMgr.Game.Lobby.ToString());
                    GUILayout.Label("HeroSlot: " + GameInfo.GameMgr.Game.HeroSlot.ToString());
                    GUILayout.Label("GibowSlot: " + GameInfo.GameMgr.Game.GibowSlot.ToString());
					GUILayout.Label("FruitSlot: " + GameInfo.GameMgr.Game.FruitSlot.ToString());
					GUILayout.Label("BlackJack: " + GameInfo.GameMgr.Game.BlackJack.ToString());
					GUILayout.Label("Baccarat: " + GameInfo.GameMgr.Game.Baccarat.ToString());
					GUILayout.Label("SicBo:" + GameInfo.GameMgr.Game.Sicbo.ToString());
					GUILayout.Label("NiuNiu:" + GameInfo.GameMgr.Game.NiuNiu.ToString());
					break;

				}
		}
			GUI.DragWindow();
	}

	/// <summary>
	/// The only tab is RouleUI. It lists each entry of RoleMgr.SaveTable as game kind, region ID,
	/// table ID and save time, and prints nothing when the table is null.
	/// </summary>
	private void Window_UI01(Int32 aID)
	{
		GUILayout.BeginHorizontal();

		if (GUILayout.Button("RouleUI", GUILayout.MaxWidth(80.0f)))
		{
			this.mPage_NUI = eDebugPage.RouleUI;
		}
		GUILayout.EndHorizontal();

		switch (this.mPage_NUI)
		{
			case eDebugPage.RouleUI:
				{
					if (GameInfo.RoleMgr.SaveTable != null)
					{
						for (int i = 0; i < GameInfo.RoleMgr.SaveTable.Length; i++)
						{
							GUILayout.Label(String.Format("遊戲{0}-RegID{1}-TableID{2}-SaveTime{3}",
								GameInfo.RoleMgr.SaveTable[i].SaveTableGameKind,
								GameInfo.RoleMgr.SaveTable[i].SaveTableRegID,
								GameInfo.RoleMgr.SaveTable[i].SaveTableID,
								GameInfo.RoleMgr.SaveTable[i].SaveTime));
						}
					}
				}
				break;
		}
		GUI.DragWindow();
	}

	/// <summary>
	/// Three tabs pick what to print from the open hero slot UI. Nothing below the tabs is drawn
	/// while that UI or its HeroSlot is missing, but the tabs still switch.
	/// </summary>
	private void Window_HeroSlot(Int32 aID)
	{
		GUILayout.BeginHorizontal();

		if (GUILayout.Button("Slot", GUILayout.MaxWidth(80.0f)))
		{
			this.mPage_Hero = eDebugPage.HeroSlot;
		}

		if (GUILayout.Button("Movie", GUILayout.MaxWidth(80.0f)))
		{
			this.mPage_Hero = eDebugPage.HeroMovie;
		}

        if(GUILayout.Button("HeroMsg", GUILayout.MaxWidth(80.0f)))
        {
			this.mPage_Hero = eDebugPage.HeroMsg;
		}

		GUILayout.EndHorizontal();

		TUI_NewHeroSlot vUI = GameInfo.UIMgr.GetUI(eUI.HeroSlot) as TUI_NewHeroSlot;

		if (vUI != null && vUI.HeroSlot != null)
		{
			switch (this.mPage_Hero)
			{
				case eDebugPage.HeroSlot:
					{
						GUILayout.Label("Status: " + vUI.HeroSlot.Stage.ToString());
						GUILayout.Label("NowMode: " + vUI.HeroSlot.Mode.ToString());
						GUILayout.Label("NextMode: " + vUI.HeroSlot.NextMode.ToString());
						GUILayout.Label("EndingMode: " + vUI.HeroSlot.EndingStage.ToString());
						// Every entry of DebugRecordList gets its own indexed label, so a long
						// list makes the auto-sized window taller.
						for (Int32 i = 0; i < vUI.HeroSlot.DebugRecordList.Count; i++)
						{
							GUILayout.Label(i + ": " + vUI.HeroSlot.DebugRecordList[i]);
						}
					}
					break;
				case eDebugPage.HeroMovie:
					{
						GUILayout.Label("機台階段: " + vUI.HeroSlot.Stage.ToString());
						GUILayout.Label("NowVideoID: " + vUI.HeroSlot.NowVideoID.ToString());
						GUILayout.Label("NextVideoID: " + vUI.HeroSlot.NextVideoID.ToString());
						GUILayout.Label("StoryID: " + vUI.HeroSlot.StoryID.ToString());
						GUILayout.Label("已經發送給Server啟動次數: " + vUI.HeroSlot.SendStartCount.ToString());
						GUILayout.Label("已經發送給Server停止次數: " + vUI.HeroSlot.SendStopCount.ToString());
						GUILayout.Label("Length: " + vUI.HeroSlot.Movie.Length.ToString());
						GUILayout.Label("CanBalanceTimer: : " + vUI.HeroSlot.Movie.CanBalanceTimer.ToString());
						GUILayout.Label("影片已經開始撥放時間: : " + vUI.HeroSlot.Movie.MoviePlayTime.ToString());
						GUILayout.Label("影片是否結束: : " + vUI.HeroSlot.Movie.MIsPlaying.ToString());
						GUILayout.Label("影片切換狀態: : " + vUI.HeroSlot.Movie.MovieStage.ToString());
						GUILayout.Label("影片結束時間: : " + vUI.HeroSlot.Movie.StopTimer.ToString());
						GUILayout.Label("所有影片是否撥放完畢: : " + vUI.HeroSlot.Movie.AllMovieIsEnd.ToString());
						GUILayout.Label("SaveTimer: : " + vUI.HeroSlot.Movie.SaveTimer.ToString());
					}
					break;
                case eDebugPage.HeroMsg:
                    {
						GUILayout.Label("是否有收到進入啟動協定: " + vUI.HeroSlot.bIntoStart.ToString());
						GUILayout.Label("是否有收到進入停止協定: " + vUI.HeroSlot.bIntoStopDown.ToString());
						GUILayout.Label("收到的啟動Coin = : " + vUI.HeroSlot.StartCoin.ToString());
						GUILayout.Label("收到的啟動Prize: " + vUI.HeroSlot.StartPrize.ToString());
						GUILayout.Label("收到的啟動Rate: " + vUI.HeroSlot.StartRate.ToString());
						GUILayout.Label("收到的停止StopHaveCoin: " + vUI.HeroSlot.StopHaveCoin.ToString());
						GUILayout.Label("收到的停止StopGetCoin: " + vUI.HeroSlot.StopGetCoin.ToString());
						GUILayout.Label("收到的停止StopPrize1: " + vUI.HeroSlot.StopPrize1.ToString());
						GUILayout.Label("收到的停止StopMode: " + vUI.HeroSlot.StopMode.ToString());
						GUILayout.Label("收到的停止StopStatus1: " + vUI.HeroSlot.StopStatus1.ToString());
						GUILayout.Label("收到的停止StopStatus2: " + vUI.HeroSlot.StopStatus2.ToString());
						GUILayout.Label("收到的停止StopEnding: " + vUI.HeroSlot.StopEnding.ToString());
						GUILayout.Label("收到的停止StopBonusCount: " + vUI.HeroSlot.StopBonusCount.ToString());
					}
					break;
			}
		}
		GUI.DragWindow();
	}
	/// <summary>
	/// Prints the auto-play stages (DebugAutoStage with 0 and 1), the offline flag, item marks read
	/// from Slot_ObjMark at positions 0, 1, 8, 9 and 10, the item timer fields and the prize rate.
	/// All of it appears only while the Gibow UI and its Slot exist.
	/// </summary>
	private void Window_GibowSlot(Int32 aID)
    {
		GUILayout.BeginHorizontal();
		GUILayout.EndHorizontal();

		TUI_GibowSlot vUI = GameInfo.UIMgr.GetUI(eUI.GibowSlot) as TUI_GibowSlot;

        if (vUI != null && vUI.Slot != null)
        {
			GUILayout.Label("AutoStart:" + vUI.Slot.DebugAutoStage(0));
			GUILayout.Label("AutoStop:" + vUI.Slot.DebugAutoStage(1));
			GUILayout.Label("IsOffLineStage:" + vUI.Slot.IsOffLineStage);
			GUILayout.Label("彩7超激爆卡:" + Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Slot_ObjMark, 0));
			GUILayout.Label("彩bar超激爆卡:" + Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Slot_ObjMark, 1));
			GUILayout.Label("激爆加乘卡10％:" + Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Slot_ObjMark, 8));
			GUILayout.Label("激爆加乘卡50％:" + Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Slot_ObjMark, 9));
			GUILayout.Label("激爆加乘卡100％:" + Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Slot_ObjMark, 10));
			GUILayout.Label("Slot_ObjTimeMode:" + GameInfo.RoleMgr.Base.Slot_ObjTimeMode);
			GUILayout.Label("Slot_ObjTimeExp:" + GameInfo.RoleMgr.Base.Slot_ObjTimeExp);
			GUILayout.Label("中獎金額:" + vUI.Slot.PrizeRate);
		}

		GUI.DragWindow();
	}
	/// <summary>
	/// The same readout as the Gibow window without the item marks, for the fruit slot UI.
	/// </summary>
	private void Window_FruitSlot(Int32 aID)
	{
        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        TUI_FruitSlot vUI = GameInfo.UIMgr.GetUI(eUI.FruitSlot) as TUI_FruitSlot;

        if (vUI != null && vUI.Slot != null)
        {
            GUILayout.Label("AutoStart:" + vUI.Slot.DebugAutoStage(0));
            GUILayout.Label("AutoStop:" + vUI.Slot.DebugAutoStage(1));
            GUILayout.Label("IsOffLineStage:" + vUI.Slot.IsOffLineStage);
            GUILayout.Label("Slot_ObjTimeMode:" + GameInfo.RoleMgr.Base.Slot_ObjTimeMode);
            GUILayout.Label("Slot_ObjTimeExp:" + GameInfo.RoleMgr.Base.Slot_ObjTimeExp);
            GUILayout.Label("中獎金額:" + vUI.Slot.PrizeRate);
        }

        GUI.DragWindow();
	}

	/// <summary>
	/// Prints seat, table, stage, acting seat and whether the player can act, while the BlackJack
	/// UI and its BJ object exist.
	/// </summary>
	private void Window_BlackJack(Int32 aID)
	{
		GUILayout.BeginHorizontal();
		GUILayout.EndHorizontal();

		TUI_BlackJack vUI = GameInfo.UIMgr.GetUI(eUI.BlackJack) as TUI_BlackJack;

		if (vUI != null && vUI.BJ != null)
		{
			GUILayout.Label("MineSeatIdx:" + vUI.BJ.MineSeatIdx);
			GUILayout.Label("TableID:" + vUI.BJ.TableID);
			GUILayout.Label("BJStage:" + vUI.BJ.BJStage);
			GUILayout.Label("NowActionSeatIdx:" + vUI.BJ.mNowActionSeatIdx);

			if (vUI.BJ.CanAction)
				GUILayout.Label("CanDoAction:True");
			else
				GUILayout.Label("CanDoAction:False");
		}

		GUI.DragWindow();
	}

	/// <summary>
	/// Counts chips on the table and in the object pool; the third label is their sum, so 12 on the
	/// table plus 38 pooled shows 50.
	/// </summary>
	private void Window_Baccarat(Int32 aID)
	{
		GUILayout.BeginHorizontal();
		GUILayout.EndHorizontal();

		TUI_Baccarat vUI = GameInfo.UIMgr.GetUI(eUI.Baccarat) as TUI_Baccarat;

		if (vUI != null && vUI.BCT != null)
		{
			GUILayout.Label("桌面上籌碼:" + vUI.BCT.FlyCoin.mChipList.Count);
			GUILayout.Label("物件池籌碼:" + vUI.BCT.FlyCoin.mObjPool.Pool.Count);
			GUILayout.Label("全面籌碼:" + (vUI.BCT.FlyCoin.mObjPool.Pool.Count + vUI.BCT.FlyCoin.mChipList.Count));
		}

		GUI.DragWindow();
	}

	/// <summary>
	/// Shows the timing values that Button_SicBo steps, so each press shows up here on the next
	/// draw.
	/// </summary>
	private void Window_SicBo(Int32 aID)
	{
		GUILayout.BeginHorizontal();
		GUILayout.EndHorizontal();

		TUI_SicBo vUI = GameInfo.UIMgr.GetUI(eUI.SicBo) as TUI_SicBo;

		if (vUI != null && vUI.SB != null)
		{
			GUILayout.Label("MineSeatIdx:" + vUI.SB.MineSeatIdx);
			GUILayout.Label("TableID:" + vUI.SB.TableID);
			GUILayout.Label("AutoContinueBet:" + vUI.SB.IsAutoBet);
			GUILayout.Label("ChipBackTime:" + vUI.SB.ChipBackTime);
			GUILayout.Label("ShakeSpeed:" + vUI.SB.ShakeSpeed);
			GUILayout.Label("OpenDiceTime:" + vUI.SB.OpenDiceTime);
			GUILayout.Label("WaitEffectTime:" + vUI.SB.WaitEffectTime);
			GUILayout.Label("DiceHideTime:" + vUI.SB.DiceHideTime);
			GUILayout.Label("DiceHideTime:" + vUI.SB.DiceSoundTime);
		}

		GUI.DragWindow();
	}


	/// <summary>
	/// The Slot and Other tabs write mPage_OC, and the Other page adds the offline flag. While no
	/// Ocean UI is open, the mOcLottery lines are listed instead.
	/// </summary>
	private void Window_OceanSlot(Int32 aID)
	{
		GUILayout.BeginHorizontal();

		if (GUILayout.Button("Slot", GUILayout.MaxWidth(80.0f)))
		{
			this.mPage_OC = eDebugPage.OCRecord;
		}

		if (GUILayout.Button("Other", GUILayout.MaxWidth(80.0f)))
		{
			this.mPage_OC = eDebugPage.OCAnimation;
		}

		GUILayout.EndHorizontal();

		TUI_OceanSlot vUI = GameInfo.UIMgr.GetUI(eUI.OceanSlot) as TUI_OceanSlot;

		if (vUI != null && vUI.Slot != null)
		{
			switch (this.mPage_OC)
			{
				case eDebugPage.OCRecord:
					{
						GUILayout.Label("Stage:" + vUI.Slot.Stage);
						GUILayout.Label("Temp Stage:" + vUI.Slot.TempStage);
						GUILayout.Label("DoInTo:" + vUI.Slot.GetDoInto());
					}
					break;
				case eDebugPage.OCAnimation:
					GUILayout.Label("Stage:" + vUI.Slot.Stage);
					GUILayout.Label("Temp Stage:" + vUI.Slot.TempStage);
					GUILayout.Label("DoInTo:" + vUI.Slot.GetDoInto());
                    GUILayout.Label("IsOffLine: " + vUI.Slot.IsOffLine);
                    break;
			}			
		}
        // These lines only show while the Ocean UI is absent, so with the UI open they are hidden
        // even when the list is filled.
        if (vUI == null && this.mOcLottery.Count > 0)
        {
            for(int i = 0;i< this.mOcLottery.Count;i++)
            GUILayout.Label(this.mOcLottery[i]);
        }
        GUI.DragWindow();
	}

	/// <summary>
	/// Prints seat, table, continue-bet flag, total bet and the commanding flag when the NiuNiu UI
	/// and its base object exist.
	/// </summary>
	private void Window_NiuNiu(Int32 aID)
	{
		GUILayout.BeginHorizontal();
		GUILayout.EndHorizontal();

		TUI_NiuNiu vUI = GameInfo.UIMgr.GetUI(eUI.NiuNiu) as TUI_NiuNiu;

		if (vUI != null)
		{
			if (vUI.NiuNiuBase != null)
			{
				ONiuNiu vNN = vUI.NiuNiuBase;

				GUILayout.Label("MineSeatIdx:" + vNN.MineSeatIdx);
				GUILayout.Label("TableID:" + vNN.TableID);
				GUILayout.Label("ContinueBet:" + vNN.IsContinueBet);
				GUILayout.Label("BetMoney:" + vNN.BetData.TotalMoney);
				GUILayout.Label("Commanding:" + vNN.mIsCommanding);
			}
		}

		GUI.DragWindow();
    }
	/// <summary>
	/// The three mode buttons call DebugChangeMode with 1, 2 and 3; below them come stage, cycle
	/// and the lottery values.
	/// </summary>
	private void Window_TsGirlsSlot(Int32 aID)
	{
		GUILayout.BeginHorizontal();

		TUI_TSGirlsSlot vUI = GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot) as TUI_TSGirlsSlot;

		// GUILayout.Button is evaluated before the null checks, so the buttons are laid out on
		// every event even with no UI, keeping the controls the same between IMGUI's layout and
		// repaint passes. With no UI a click does nothing.
		if (GUILayout.Button("Game", GUILayout.MaxWidth(80.0f)) && vUI != null && vUI.Slot != null)
		{
			vUI.Slot.DebugChangeMode(1);
		}

		if (GUILayout.Button("Bonus1", GUILayout.MaxWidth(80.0f)) && vUI != null && vUI.Slot != null)
		{
			vUI.Slot.DebugChangeMode(2);
		}

		if (GUILayout.Button("Bonus2", GUILayout.MaxWidth(80.0f)) && vUI != null && vUI.Slot != null)
		{
			vUI.Slot.DebugChangeMode(3);
		}

		GUILayout.EndHorizontal();

		if (vUI != null && vUI.Slot != null)
		{
			GUILayout.Label("Stage:" + vUI.Slot.Stage);
			GUILayout.Label("Cycle:" + vUI.Slot.Cycle);
			String vMsg = "";
			// Each lottery value is followed by ", ", so three values 3, 7, 1 print as "3, 7, 1,
			// ".
			for (int i = 0; i < vUI.Slot.Lottery.Lottery.Length; i++)
			{
				vMsg = vMsg + vUI.Slot.Lottery.Lottery[i] + ", ";
			}
			GUILayout.Label(vMsg);
		}
		GUI.DragWindow();
	}

	/// <summary>
	/// Shows the debug prize kind and mode that Button_FlowerSlot steps, the current mode and prize
	/// fields, then every debug record.
	/// </summary>
	private void Window_FlowerSlot(Int32 aID)
    {
		GUILayout.BeginHorizontal();
		GUILayout.EndHorizontal();

		TUI_FlowerSlot vUI = GameInfo.UIMgr.GetUI(eUI.FlowerSlot) as TUI_FlowerSlot;

        if (vUI != null && vUI.Slot != null)
		{
			GUILayout.Label("DebugPrizeKind:" + vUI.Slot.mDebugPrizeKind);
			GUILayout.Label("DebugMode:" + vUI.Slot.mDebugMode);
			GUILayout.Label("DebugLind:" + vUI.Slot.mDebugLind);
			GUILayout.Label("NowMode:" + vUI.Slot.NowMode);
			GUILayout.Label("GameMode:" + vUI.Slot.GameMode);
			GUILayout.Label("Prize:" + vUI.Slot.Prize);
			GUILayout.Label("Pic:" + vUI.Slot.Pic);
			GUILayout.Label("Rate:" + vUI.Slot.Rate);
			GUILayout.Label("Line:" + vUI.Slot.Line);
			GUILayout.Label("Order:" + vUI.Slot.Order);
			for (Int32 i = 0; i < vUI.Slot.DebugRecordList.Count; i++)
			{
				GUILayout.Label(i+": " + vUI.Slot.DebugRecordList[i]);
			}
		}

		GUI.DragWindow();
	}

	private void Window_Scratch(Int32 aID)
	{
        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        TUI_FlowerSlot vUI = GameInfo.UIMgr.GetUI(eUI.FlowerSlot) as TUI_FlowerSlot;

        if (vUI != null && vUI.Slot != null)
        {
            GUILayout.Label("DebugPrizeKind:" + vUI.Slot.mDebugPrizeKind);
            GUILayout.Label("DebugMode:" + vUI.Slot.mDebugMode);
            GUILayout.Label("DebugLind:" + vUI.Slot.mDebugLind);
            GUILayout.Label("NowMode:" + vUI.Slot.NowMode);
            GUILayout.Label("GameMode:" + vUI.Slot.GameMode);
            GUILayout.Label("Prize:" + vUI.Slot.Prize);
            GUILayout.Label("Pic:" + vUI.Slot.Pic);
            GUILayout.Label("Rate:" + vUI.Slot.Rate);
            GUILayout.Label("Line:" + vUI.Slot.Line);
            GUILayout.Label("Order:" + vUI.Slot.Order);            
        }

        GUI.DragWindow();
    }
	/// <summary>
	/// Prints the treasure slot's light, prize and reel state, then one label per light cycle.
	/// </summary>
	private void Window_TreasureSlot(Int32 aID)
	{
		GUILayout.BeginHorizontal();
		GUILayout.EndHorizontal();

		TUI_TreasureSlot vUI = GameInfo.UIMgr.GetUI(eUI.TreasureSlot) as TUI_TreasureSlot;

		if (vUI != null && vUI.Slot != null)
		{
			GUILayout.Label("SpeedCheckTime:" + vUI.Slot.TreasutrLight.SpeedCheckTime);
			GUILayout.Label("TreasureStatus:" + vUI.Slot.TreasureStatus);
			GUILayout.Label("mStepTime:" + vUI.Slot.TreasutrLight.mStepTime);
			GUILayout.Label("啟動後收到的金錢:" + vUI.Slot.ServerSendMoney);
			GUILayout.Label($"第{vUI.Slot.PrizeData.PrizeKind}個位置:");
			GUILayout.Label("中獎金額:" + vUI.Slot.GetPrizeMoney);
			GUILayout.Label("下方燈左:" + vUI.Slot.PrizeData.PrizeLight1);
			GUILayout.Label("下方燈右:" + vUI.Slot.PrizeData.PrizeLight2);
			GUILayout.Label("BarKind:" + vUI.Slot.PrizeSymBoldata.PrizeKind);
			GUILayout.Label("Bar中獎金額:" + vUI.Slot.GetSymbolPrize);
			GUILayout.Label("OnceMore保留金額:" + vUI.Slot.TreasureMachine.OnceMoreSaveMoney);
			GUILayout.Label("滾輪kind:" + vUI.Slot.PrizeSymBoldata.PrizeKind);
			GUILayout.Label("滾輪1kind:" + vUI.Slot.TreasureBar.BarPrizeKind);
			GUILayout.Label("滾輪2kind:" + vUI.Slot.TreasureBar1.BarPrizeKind);
			GUILayout.Label("滾輪3kind:" + vUI.Slot.TreasureBar2.BarPrizeKind);
			GUILayout.Label("送燈總金額:" + vUI.Slot.TotalRunLightMoney);
			GUILayout.Label("送燈:" + vUI.Slot.TreasureLightData.PrizeLightCycle);


			// Entry i reads PrizeKind[i] and PrizeCoin[i], so both arrays need at least
			// PrizeLightCycle entries; labels count from 1.
			for ( int i=0; i< vUI.Slot.TreasureLightData.PrizeLightCycle; i++)
			{
				GUILayout.Label($"第{i+1}送燈第{vUI.Slot.TreasureLightData.PrizeKind[i]}個位置{ vUI.Slot.TreasureLightData.PrizeCoin[i]}摳摳");

			}

			GUILayout.Label("獲得彩金:" + vUI.Slot.LottoryMoney);
			GUILayout.Label("創造金幣:" + vUI.Slot.TreasutrLight.TotalCoinCreated);
		}

		GUI.DragWindow();
	}

	private void Window_MythSlot(Int32 aID)
    {
		GUILayout.BeginHorizontal();
		GUILayout.EndHorizontal();

		// Called before the early return below, so the window can still be dragged when the Myth
		// UI is missing.
		GUI.DragWindow();

		TUI_MythSlot vUI = GameInfo.UIMgr.GetUI(eUI.MythSlot) as TUI_MythSlot;
		// With no Myth UI or Slot, the body ends after the empty horizontal group and drag handle.
		if (vUI == null || vUI.Slot == null) return;

		GUILayout.Label("NowMode:" + vUI.Slot.NowGameKind + "。NexMode:" + vUI.Slot.NexGameKind);
		GUILayout.Label("Stage:" + vUI.Slot.GameStage);
		GUILayout.Label("CanATK:" + vUI.Slot.bIsCanATK);
		GUILayout.Label("SendandRcv:" + vUI.Slot.SendandRcv);

		GUILayout.Label("PrizeKind:" + vUI.Slot.PrizeResult.PrizeKind + "。PrizeNum:" + vUI.Slot.PrizeResult.PrizeNum);
		GUILayout.Label("Rate:" + vUI.Slot.PrizeRate);
		GUILayout.Label("Temple1:" + vUI.Slot.PrizeResult.TempleOne + "。Temple2:" + vUI.Slot.PrizeResult.TempleTwo);

		GUILayout.Label("IsAuto:" + vUI.Slot.IsAuto + "。isStop:" + vUI.Slot.AutoStop);

		GUILayout.Label("Boss:" + vUI.Slot.BossInfo.Kind + "。HP:" + vUI.Slot.BossInfo.HPTotal);

		// The rank frame's active state, position and scale are printed only while the rank
		// panel's GameObject is active.
		if (vUI.Slot.RankInfo.gameObject.activeSelf)
		{
			GUILayout.Label("Rank:" + vUI.Slot.RankInfo.RankFrame.activeSelf + "。" + vUI.Slot.RankInfo.RankFrame.transform.localPosition + "。" + vUI.Slot.RankInfo.RankFrame.transform.localScale);
		}
		// Walks the first six rank slots and skips entries of zero or less. The entry equal to
		// LastHit ends with a star instead of a period. RankList, TotalScore and ExtraCoin each
		// need at least six entries.
		for (int i = 0; i < 6; i++)
		{
			if (vUI.Slot.RankInfo.mRankData.RankList[i] > 0)
			{
				string vRankIdx = vUI.Slot.RankInfo.mRankData.RankList[i].ToString();
				string vScore = vUI.Slot.RankInfo.mRankData.TotalScore[i].ToString();
				string vMion = vUI.Slot.RankInfo.mRankData.ExtraCoin[i].ToString();
				if (vUI.Slot.RankInfo.mRankData.RankList[i] == vUI.Slot.RankInfo.mRankData.LastHit)
				{
					GUILayout.Label("RankIdx:" + vRankIdx + "，S:" + vScore + "，M:" + vMion + "☆");
				}
				else
				{
					GUILayout.Label("RankIdx:" + vRankIdx + "，S:" + vScore + "，M:" + vMion + ".");
				}
			}
		}
	}

	/// <summary>
	/// Prints the last sent and received debug strings kept by the RedDog object.
	/// </summary>
	private void Window_RedDog(Int32 aID)
    {
		GUILayout.BeginHorizontal();
		GUILayout.EndHorizontal();

		GUI.DragWindow();

		TUI_RedDog vUI = GameInfo.UIMgr.GetUI(eUI.RedDog) as TUI_RedDog;

		if (vUI != null && vUI.RedDog != null)
        {
			GUILayout.Label(vUI.RedDog.ForDebugSend);
			GUILayout.Label(vUI.RedDog.ForDebugRecive);
		}

    }

	/// <summary>
	/// Shows the DebugSoundIdx and DebugMode that Button_SanGoSlot steps, the status and mode
	/// fields, and each reel's StopRolling state.
	/// </summary>
	private void Window_SanGoSlot(Int32 aID)
    {
        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        TUI_SanGoSlot vUI = GameInfo.UIMgr.GetUI(eUI.SanGoSlot) as TUI_SanGoSlot;
        if (vUI != null && vUI.Slot != null)
        {
            GUILayout.Label("DebugSoundIdx:" + vUI.Slot.DebugSoundIdx);
            GUILayout.Label("SanGoStatus:" + vUI.Slot.DebugMode);
            GUILayout.Label("SanGoStatus:" + vUI.Slot.SanGoStatus);
            GUILayout.Label("NextMode:" + vUI.Slot.NextMode);
            GUILayout.Label("SanGoGameKind:" + vUI.Slot.SanGoGameKind);
            GUILayout.Label("Coin:" + vUI.Slot.Coin);
            GUILayout.Label("ServerSendMoney:" + vUI.Slot.ServerSendMoney);
            GUILayout.Label("滾輪狀態:" + vUI.Slot.SendandRcv);
            GUILayout.Label("AutoStartDelay:" + vUI.Slot.AutoStartDelay);


            if (vUI.Slot.KeepAutoStart == true)
			{
                GUILayout.Label("KeepAutoStart 可自動啟動");
            }
            else
            {
                GUILayout.Label("KeepAutoStart 管制中");
            }
            // StageOver picks entry 0 or 1 of Const_SanGo.DebugString for the Bonus1 line.
            if (vUI.Slot.Bonus1.StageOver == true)
			{
				GUILayout.Label("Bonus1運行:" + Const_SanGo.DebugString[0]);
            }
            else
            {
                GUILayout.Label("Bonus1運行:" + Const_SanGo.DebugString[1]);
            }

            // Bonus2 is reported as a success whenever BonusMoney is above zero.
            if ( vUI.Slot.Bonus2.BonusMoney > 0)
			{
                GUILayout.Label("Bonus2懸賞成功");
            }
            else
            {
                GUILayout.Label("Bonus2 FAIL");
            }
            GUILayout.Label("Bonus3城堡血量:" + vUI.Slot.Bonus3.TotalHp);

            if (vUI.Slot.SanGoBar != null)
            {
                for (int i = 0; i < vUI.Slot.SanGoBar.Length; i++)
                {
                    GUILayout.Label("Bar" + (i + 1) + " :" + vUI.Slot.SanGoBar[i].StopRolling);
                }
            }
        }

		GUI.DragWindow();
	}

	/// <summary>
	/// Prints the bet multiple and mode, then three machine flags as yes/no lines. The third is
	/// mIsRevesel, which Button_SouthSlot flips. After those come the prize fields and debug
	/// records.
	/// </summary>
	private void Window_SouthSlot(Int32 aID)
	{
        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        TUI_SouthSlot vUI = GameInfo.UIMgr.GetUI(eUI.SouthSlot) as TUI_SouthSlot;

        if (vUI != null && vUI.Slot != null)
        {
			GUILayout.Label("BetMultiple " + vUI.Slot.BetMultiple);
			

			GUILayout.Label("NowMode:" + vUI.Slot.NowMode);
            // 1G連  YES
			if (vUI.Slot.Machine.IsButterFlyLoop == true)
			{
                GUILayout.Label("1G連:  YES");
            }
            else
            {
                GUILayout.Label("1G連:  No");
            }
            //準備進去BONUS YES
            if (vUI.Slot.Machine.IsTopFlashLoop == true)
            {
                GUILayout.Label("準備進去BONUS YES");
            }
            else
            {
                GUILayout.Label("準備進去BONUS NO");
            }
            // 子輪停止逆
            if (vUI.Slot.mIsRevesel == true)
            {
                GUILayout.Label("滾輪停止逆");
            }
            else
            {
                GUILayout.Label("滾輪正常停");
            }
            GUILayout.Label("Prize:" + vUI.Slot.Prize);
			GUILayout.Label("Pic:" + vUI.Slot.Pic);
			GUILayout.Label("Rate:" + vUI.Slot.Rate);
			GUILayout.Label("Line:" + vUI.Slot.Line);
			GUILayout.Label("Order:" + vUI.Slot.Order);
			for (Int32 i = 0; i < vUI.Slot.DebugRecordList.Count; i++)
			{
				GUILayout.Label(i + ": " + vUI.Slot.DebugRecordList[i]);
			}
		}

		GUI.DragWindow();
	}

	/// <summary>
	/// Prize kind and mode are printed through Const_Joker lookup arrays. When changed from
	/// Button_JokerSlot, the indexes stay within 0..7 and up to 3.
	/// </summary>
	private void Window_JokerSlot(Int32 aID)
	{
        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        TUI_JokerSlot vUI = GameInfo.UIMgr.GetUI(eUI.JokerSlot) as TUI_JokerSlot;

        if (vUI != null && vUI.Slot != null)
        {
            GUILayout.Label("mDebugPrizeKind:" + Const_Joker.mPrizeString[vUI.Slot.mDebugPrizeKind]);
            GUILayout.Label("mDebugPrizeKind:" + vUI.Slot.mDebugPrizeKind);
            GUILayout.Label("mDebugMode:" + Const_Joker.mModeString[vUI.Slot.mDebugMode]);
            GUILayout.Label("NowMode:" + vUI.Slot.NowMode);
            GUILayout.Label("Prize:" + vUI.Slot.Prize);
            GUILayout.Label("Pic:" + vUI.Slot.Pic);
            GUILayout.Label("Rate:" + vUI.Slot.Rate);
            GUILayout.Label("Line:" + vUI.Slot.Line);
            GUILayout.Label("Order:" + vUI.Slot.Order);
			if (vUI.Slot.Machine.IsSuperBonus)
			{
				GUILayout.Label("SuperBonus:");
			}
            else
            {
				GUILayout.Label("Bonus:");
			}
			if (vUI.Slot.Machine.IsShowEffect)
			{
				GUILayout.Label("Effect Show Off:");
			}
			else
			{
				GUILayout.Label("Effect Show Ready:");
			}
			for ( Int32 i = 0; i < vUI.Slot.DebugRecordList.Count; i++)
            {
                GUILayout.Label(i + ": " + vUI.Slot.DebugRecordList[i]);
            }
        }

        GUI.DragWindow();
	}

	/// <summary>
	/// The Data, Debug and MaskDebug tabs write mPage_OC, the field the Ocean and SkySon windows
	/// also use. The Exit button calls TestUseExit only when the Mahjong UI and its MahJong object
	/// exist, and it is laid out either way.
	/// </summary>
	private void Window_Mahjong(Int32 aID)
	{
		GUILayout.BeginHorizontal();

		if (GUILayout.Button("Data", GUILayout.MaxWidth(80.0f)))
		{
			this.mPage_OC = eDebugPage.MahjongData;
		}
		if (GUILayout.Button("Debug", GUILayout.MaxWidth(80.0f)))
		{
			this.mPage_OC = eDebugPage.MahjongDebug;
		}
		if (GUILayout.Button("MaskDebug", GUILayout.MaxWidth(80.0f)))
		{
			this.mPage_OC = eDebugPage.MahjongMaskDebug;
		}

		TUI_Mahjong vUI = GameInfo.UIMgr.GetUI(eUI.Mahjong) as TUI_Mahjong;


		if (GUILayout.Button("Exit", GUILayout.MaxWidth(80.0f)) && vUI != null && vUI.MahJong != null)
		{
			vUI.MahJong.TestUseExit();
		}

		GUILayout.EndHorizontal();

		if (vUI != null && vUI.MahJong != null)
		{
			switch (this.mPage_OC)
			{
				case eDebugPage.MahjongData:
					{
						GUILayout.Label("現在動作的位置 " + vUI.MahJong.ActSeat);
						// Card values are cast to int to index MahjongDebugList, so each card
						// shown must be a valid index into that list.
						GUILayout.Label("mActCard:" + Const_Mahjong.MahjongDebugList[(int)vUI.MahJong.ActCard]);
						GUILayout.Label("現在的動作 " + vUI.MahJong.ActKind);
						GUILayout.Label("牌局狀態 " + vUI.MahJong.Stage);
						GUILayout.Label("我的位置 " + vUI.MahJong.MineSeat);

						for (int i = 0; i < vUI.MahJong.BanDropCard.Count; i++)
						{
							GUILayout.Label("不能打的牌1 = :" + Const_Mahjong.MahjongDebugList[(int)vUI.MahJong.BanDropCard[i]]);
						}

						for (int i = 0; i < vUI.MahJong.NeedDropCard.Count; i++)
						{
							GUILayout.Label("能打的牌1 = :" + Const_Mahjong.MahjongDebugList[(int)vUI.MahJong.NeedDropCard[i]]);
						}
					}
					break;
				case eDebugPage.MahjongDebug:
					{
						// The fixed indexes 0 to 16 mean HandCardData.CardType must hold at least
						// 17 entries.
						GUILayout.Label("手牌0 = :" + Const_Mahjong.MahjongDebugList[(int)vUI.MahJong.PlayerAction.HandCardData.CardType[0]]);
						GUILayout.Label("手牌1 = :" + Const_Mahjong.MahjongDebugList[(int)vUI.MahJong.PlayerAction.HandCardData.CardType[1]]);
						GUILayout.Label("手牌2 = :" + Const_Mahjong.MahjongDebugList[(int)vUI.MahJong.PlayerAction.HandCardData.CardType[2]]);
						GUILayout.Label("手牌3 = :" + Const_Mahjong.MahjongDebugList[(int)vUI.MahJong.PlayerAction.HandCardData.CardType[3]]);
						GUILayout.Label("手牌4 = :" + Const_Mahjong.MahjongDebugList[(int)vUI.MahJong.PlayerAction.HandCardData.CardType[4]]);
						GUILayout.Label("手牌5 = :" + Const_Mahjong.MahjongDebugList[(int)vUI.MahJong.PlayerAction.HandCardData.CardType[5]]);
						GUILayout.Label("手牌6 = :" + Const_Mahjong.MahjongDebugList[(int)vUI.MahJong.PlayerAction.HandCardData.CardType[6]]);
						GUILayout.Label("手牌7 = :" + Const_Mahjong.MahjongDebugList[(int)vUI.MahJong.PlayerAction.HandCardData.CardType[7]]);
						GUILayout.Label("手牌8 = :" + Const_Mahjong.MahjongDebugList[(int)vUI.MahJong.PlayerAction.HandCardData.CardType[8]]);
						GUILayout.Label("手牌9 = :" + Const_Mahjong.MahjongDebugList[(int)vUI.MahJong.PlayerAction.HandCardData.CardType[9]]);
						GUILayout.Label("手牌10 = :" + Const_Mahjong.MahjongDebugList[(int)vUI.MahJong.PlayerAction.HandCardData.CardType[10]]);
						GUILayout.Label("手牌11 = :" + Const_Mahjong.MahjongDebugList[(int)vUI.MahJong.PlayerAction.HandCardData.CardType[11]]);
						GUILayout.Label("手牌12 = :" + Const_Mahjong.MahjongDebugList[(int)vUI.MahJong.PlayerAction.HandCardData.CardType[12]]);
						GUILayout.Label("手牌13 = :" + Const_Mahjong.MahjongDebugList[(int)vUI.MahJong.PlayerAction.HandCardData.CardType[13]]);
						GUILayout.Label("手牌14 = :" + Const_Mahjong.MahjongDebugList[(int)vUI.MahJong.PlayerAction.HandCardData.CardType[14]]);
						GUILayout.Label("手牌15 = :" + Const_Mahjong.MahjongDebugList[(int)vUI.MahJong.PlayerAction.HandCardData.CardType[15]]);
						GUILayout.Label("手牌16 = :" + Const_Mahjong.MahjongDebugList[(int)vUI.MahJong.PlayerAction.HandCardData.CardType[16]]);
					}
					break;
				case eDebugPage.MahjongMaskDebug:
					{
						// One row per card index below MaxCard, pairing that index's HaveCal and
						// HaveMask values.
						for (Int32 i = 0; i < Const_Mahjong.MaxCard; i++)
						{
							GUILayout.Label("有算到的" + i + " :" + vUI.MahJong.PlayerAction.mDebugData.HaveCal[i] +
								"       有開啟的" + i + " :" + vUI.MahJong.PlayerAction.mDebugData.HaveMask[i]);
						}

					}
					break;

			}
		}


		GUI.DragWindow();
	}

	private void Window_HulaSlot(Int32 aID)
	{
        GUILayout.BeginHorizontal();
        GUILayout.EndHorizontal();

        // The drag handle is set first so the window stays draggable through the early returns
        // below.
        GUI.DragWindow();

        TUI_HulaSlot vUI = GameInfo.UIMgr.GetUI(eUI.HulaSlot) as TUI_HulaSlot;
        if (vUI == null || vUI.Slot == null) return;
        // Both sub-machines are checked too, because ShowStep is read from each of them further
        // down.
        if (vUI.Slot.mSlotBonus == null || vUI.Slot.mSlotNormal == null) return;

        GUILayout.Label("Stage:" + vUI.Slot.GameStage);
        GUILayout.Label("SendandRcv:" + vUI.Slot.SendandRcv);
        GUILayout.Label("NowMode:" + vUI.Slot.NowGameKind + "。NexMode:" + vUI.Slot.NexGameKind);
        GUILayout.Label("PrizeRate:"+vUI.Slot.PrizeRate+ "。PrizeKind:" + vUI.Slot.PrizeResult.PrizeKind);

		String[] vPrize = new String[3] { "", "", "" };

		// Lottery holds 15 values printed as three rows of five: pass i reads i, i+5 and i+10, so
		// i = 2 adds entries 2, 7 and 12.
		for (Int32 i = 0; i < 5; i++)
		{
			vPrize[0] += vUI.Slot.PrizeResult.Lottery[i + 0] + ",";
			vPrize[1] += vUI.Slot.PrizeResult.Lottery[i + 5] + ",";
			vPrize[2] += vUI.Slot.PrizeResult.Lottery[i + 10] + ",";
		}
		GUILayout.Label("Prize00-04:" + vPrize[0]);
		GUILayout.Label("Prize05-09:" + vPrize[1]);
		GUILayout.Label("Prize10-14:" + vPrize[2]);

		GUILayout.Label("NorStep:" + vUI.Slot.mSlotNormal.ShowStep);
		GUILayout.Label("BonStep:" + vUI.Slot.mSlotBonus.ShowStep);

		GUILayout.Label("IsAuto:" + vUI.Slot.IsAuto + "。isStop:" + vUI.Slot.AutoStop);

		// mLineNumber is indexed by clip name, and the wrap mode, enabled flag and normalized time
		// of all five states are read without checks, so all five clips must exist.
		AnimationState R1 = vUI.Slot.mLineNumber["UI_L_A1"];
        AnimationState R2 = vUI.Slot.mLineNumber["UI_L_A2"];
        AnimationState R3 = vUI.Slot.mLineNumber["UI_L_A3"];
        AnimationState R4 = vUI.Slot.mLineNumber["UI_L_A4"];
        AnimationState R5 = vUI.Slot.mLineNumber["UI_L_A5"];

        GUILayout.Label("Line:" + vUI.Slot.mLineNumber.enabled);
        GUILayout.Label("Line:" + R1.wrapMode + "," + R2.wrapMode + "," + R3.wrapMode + "," + R4.wrapMode + "," + R5.wrapMode);
        GUILayout.Label("Line:" + R1.enabled + "," + R2.enabled + "," + R3.enabled + "," + R4.enabled + "," + R5.enabled);
        GUILayout.Label("Line:" + R1.normalizedTime + "," + R2.normalizedTime + "," + R3.normalizedTime + "," + R4.normalizedTime + "," + R5.normalizedTime);
    }

	/// <summary>
	/// The Data button sets mPage_OC to SkySon, but this window prints the same fields whatever the
	/// page.
	/// </summary>
	private void Window_SkySon(Int32 aID)
	{
		GUILayout.BeginHorizontal();
		GUI.DragWindow();

		if (GUILayout.Button("Data", GUILayout.MaxWidth(80.0f)))
		{
			this.mPage_OC = eDebugPage.SkySon;
		}

		TUI_SkySonSlot vUI = GameInfo.UIMgr.GetUI(eUI.SkySonSlot) as TUI_SkySonSlot;

		GUILayout.EndHorizontal();

		if (vUI != null && vUI.Slot != null)
		{
	
			GUILayout.Label("DebugPrizeKind : " + vUI.Slot.mDebugPrizeKind);
			GUILayout.Label("Pic : " + vUI.Slot.Pic);
			GUILayout.Label("prize : " + vUI.Slot.Prize);

			GUILayout.Label("LedKind : " + vUI.Slot.mDebugShineKind);
			GUILayout.Label("Line : " + vUI.Slot.Line);
			GUILayout.Label("Mode : " + vUI.Slot.GameMode);
			GUILayout.Label("NowMode : " + vUI.Slot.NowMode);
			for (Int32 i = 0; i < vUI.Slot.DebugRecordList.Count; i++)
			{
				GUILayout.Label(i + ": " + vUI.Slot.DebugRecordList[i]);
			}
		}

	}

	/// <summary>
	/// Shows MowCow status, debug prize kind and mode, prize fields and the rain time that
	/// Button_MowCowSlot steps by 0.1.
	/// </summary>
	private void Window_MowCow(Int32 aID)
    {
        GUILayout.BeginHorizontal();
		GUI.DragWindow();

        TUI_MowCowSLot vUI = GameInfo.UIMgr.GetUI(eUI.MowCowSlot) as TUI_MowCowSLot;
        
        GUILayout.EndHorizontal();

        if (vUI != null && vUI.Slot != null)
        {
			GUILayout.Label("Status:" + vUI.Slot.Status);
			GUILayout.Label("DebugPrizeKind:" + vUI.Slot.mDebugPrizeKind);
			GUILayout.Label("DebugMode:" + vUI.Slot.mDebugMode);
			GUILayout.Label("NowMode:" + vUI.Slot.NowMode);
			GUILayout.Label("GameMode:" + vUI.Slot.GameMode);
			GUILayout.Label("Prize:" + vUI.Slot.Prize);
			GUILayout.Label("Pic:" + vUI.Slot.Pic);
			GUILayout.Label("Rate:" + vUI.Slot.Rate);
			GUILayout.Label("Line:" + vUI.Slot.Line);
			GUILayout.Label("Order:" + vUI.Slot.Order);
			GUILayout.Label("流星雨時間:" + vUI.Slot.Machine.m_SetRainTime);
		}

	}

	/// <summary>
	/// The same readout as MowCow without the rain time, for the island slot.
	/// </summary>
	private void Window_Island(Int32 aID)
    {
        GUILayout.BeginHorizontal();
		GUI.DragWindow();

        TUI_IslandSlot vUI = GameInfo.UIMgr.GetUI(eUI.IslandSlot) as TUI_IslandSlot;

        GUILayout.EndHorizontal();

        if (vUI != null && vUI.Slot != null)
        {
			GUILayout.Label("Status:" + vUI.Slot.Status);
			GUILayout.Label("DebugPrizeKind:" + vUI.Slot.mDebugPrizeKind);
			GUILayout.Label("DebugMode:" + vUI.Slot.mDebugMode);
			GUILayout.Label("NowMode:" + vUI.Slot.NowMode);
			GUILayout.Label("GameMode:" + vUI.Slot.GameMode);
			GUILayout.Label("Prize:" + vUI.Slot.Prize);
			GUILayout.Label("Pic:" + vUI.Slot.Pic);
			GUILayout.Label("Rate:" + vUI.Slot.Rate);
			GUILayout.Label("Line:" + vUI.Slot.Line);
			GUILayout.Label("Order:" + vUI.Slot.Order);
		}

	}

	/// <summary>
	/// Maps Stage to a label, and stages outside the listed six print none. Cycle is indexed 0..3,
	/// so it needs at least four entries.
	/// </summary>
	private void Window_JumboSlot(Int32 aID)
	{
		GUILayout.BeginHorizontal();
		GUI.DragWindow();

		TUI_JumboWinSlot vUI = GameInfo.UIMgr.GetUI(eUI.JumboWinSlot) as TUI_JumboWinSlot;

		GUILayout.EndHorizontal();

		if (vUI != null && vUI.Slot != null && vUI.Slot.LottoryData != null)
		{
			if (vUI.Slot.Stage == OJumboWinSlot.eGameStage.Bet)
			{
				GUILayout.Label("<<下注>>");
			}
			else if (vUI.Slot.Stage == OJumboWinSlot.eGameStage.Start)
			{
				GUILayout.Label("<<啟動>>");
			}
			else if (vUI.Slot.Stage == OJumboWinSlot.eGameStage.Balance)
			{
				GUILayout.Label("<<結算>>");
			}
			else if (vUI.Slot.Stage == OJumboWinSlot.eGameStage.Goal)
			{
				GUILayout.Label("<<Goal>>");
			}
			else if (vUI.Slot.Stage == OJumboWinSlot.eGameStage.End)
			{
				GUILayout.Label("<<End>>");
			}
			else if (vUI.Slot.Stage == OJumboWinSlot.eGameStage.Stop)
			{
				GUILayout.Label("<<停止>>");
			}
			GUILayout.Label(String.Format("總轉次:{0}  轉次:{1}", vUI.Slot.LottoryData.TotalCycle, vUI.Slot.LottoryData.Cycle[0]));
			GUILayout.Label(String.Format("總獲得金額:{0}  總獲得賠率:{1}", vUI.Slot.LottoryData.TotalWinMoney, vUI.Slot.LottoryData.TotalOdds));
			GUILayout.Label(String.Format("Now轉次:{0}  Array[0]轉次:{1} : Array[1]轉次:{2} : Array[2]轉次:{3} : Array[3]轉次:{4}"
					, vUI.Slot.LottoryData.NowCycle, vUI.Slot.LottoryData.Cycle[0], vUI.Slot.LottoryData.Cycle[1], vUI.Slot.LottoryData.Cycle[2], vUI.Slot.LottoryData.Cycle[3]));
			GUILayout.Label("自動轉可啟動時間判斷:" + vUI.Slot.AutoStartDelay);
			if ((Byte)vUI.Slot.NowGameStatus == 1)
			{
				GUILayout.Label("目前的遊戲狀態:<<一般模式>>");
			}
			else if (vUI.Slot.LottoryData.GameState == 2)
			{
				GUILayout.Label("目前的遊戲狀態:<<FREEGAME>>");
			}
			else
			{
				GUILayout.Label("目前的遊戲狀態:" + vUI.Slot.NowGameStatus);

			}
			if (vUI.Slot.LottoryData.GameState == 1)
			{
				GUILayout.Label("下一轉的遊戲狀態:<<一般模式>>");
			}
			else if (vUI.Slot.LottoryData.GameState == 2)
			{
				GUILayout.Label("下一轉的遊戲狀態:<<FREEGAME>>");
			}
			else
			{
				GUILayout.Label("下一轉的遊戲狀態:<<ERRRROR>>");

			}
			GUILayout.Label("FreeGame剩餘次數:" + vUI.Slot.LottoryData.FreeGamecount);
			// Each reel's target stop index is printed beside the SaveData index at the same
			// position, so SaveIndex must be at least as long as BarStopIndex.
			for (Int32 i = 0; i < vUI.Slot.LottoryData.BarStopIndex.Length; i++)
			{
				GUILayout.Label(String.Format("第{0}滾輪要停的位置在{1} 停下來的位置要加2 保留位置{2}", i + 1, vUI.Slot.LottoryData.BarStopIndex[i], vUI.Slot.SaveData.SaveIndex[i]));
			}
			// Only lines that won money are listed, numbered from 1.
			for (Int32 i = 0; i < vUI.Slot.LineMoney.Length; i++)
			{
				if (vUI.Slot.LineMoney[i] > 0)
				{
					GUILayout.Label(String.Format("第{0}條線獲得{1}", i + 1, vUI.Slot.LineMoney[i]));
				}
			}
		}
	}

	/// <summary>
	/// Prints the join-time seconds, the race status and whether the race is restored midway.
	/// </summary>
	private void Window_HorseRace(Int32 aID)
	{
		GUILayout.BeginHorizontal();
		TUI_HorseRace vUI = GameInfo.UIMgr.GetUI(eUI.HorseRace) as TUI_HorseRace;
        GUILayout.EndHorizontal();

		if (vUI != null && vUI.HorseRace != null)
		{
			GUILayout.Label("中場入桌秒數: " + vUI.GetTime);
			GUILayout.Label("現在狀態為: " + vUI.HorseRace.NowStatus);
			GUILayout.Label("是否要還原賽事: " + vUI.HorseRace.IsHalfway);
			GUILayout.Label("現在狀態: " + vUI.HorseRace.NowStatus);
		}

		GUI.DragWindow();

	}

	/// <summary>
	/// Shows the prize kind that Button_AskGod steps and the status kind.
	/// </summary>
	private void Window_AskGod(Int32 aID)
	{
		GUILayout.BeginHorizontal();
		TUI_AskGod vUI = GameInfo.UIMgr.GetUI(eUI.AskGod) as TUI_AskGod;
		GUILayout.EndHorizontal();

		if (vUI != null && vUI.AskGod != null)
		{
			GUILayout.Label("獎項: " + vUI.AskGod.Rcv_Prize);
			GUILayout.Label("StatusKind: " + vUI.AskGod.StatusKind);
		}

		GUI.DragWindow();
	}

	/// <summary>
	/// Shows the prize, the status and the five timing values that Button_Basketball steps by 0.1.
	/// </summary>
	private void Window_Basketball(Int32 aID)
	{
		GUILayout.BeginHorizontal();
		TUI_Basketball vUI = GameInfo.UIMgr.GetUI(eUI.Basketball) as TUI_Basketball;
		GUILayout.EndHorizontal();

		if (vUI != null && vUI.Basketball != null)
		{
			GUILayout.Label("獎項: " + vUI.Basketball.Rcv_Prize);
			GUILayout.Label("StatusKind: " + vUI.Basketball.StatusKind);

			GUILayout.Label("Time1:(開始撥投球) " + vUI.Basketball.Time1);
			GUILayout.Label("Time2:(撥放投球結果) " + vUI.Basketball.Time2);
			GUILayout.Label("Time3:(顯示成功與否) " + vUI.Basketball.Time3);
			GUILayout.Label("Time4:(送協定) " + vUI.Basketball.Time4);
			GUILayout.Label("Time5:(結算) " + vUI.Basketball.Time5);
		}

		GUI.DragWindow();
	}

	/// <summary>
	/// Prints the banker's picture ID and one line per top player's picture ID.
	/// </summary>
	private void Window_CowCowTable(Int32 aID)
	{
		GUILayout.BeginHorizontal();
		TUI_CowCowTable vUI = GameInfo.UIMgr.GetUI(eUI.CowCowTable) as TUI_CowCowTable;
		GUILayout.EndHorizontal();

		if (vUI != null && vUI.CowCowTable != null)
		{
			GUILayout.Label("莊家的頭圖ID:" + vUI.CowCowTable.BankerInfo.PicID);

			for (Int32 i = 0; i < vUI.CowCowTable.SymPIcID.Count; i++)
            {
				GUILayout.Label("TOP玩家{"+ i + "}的頭圖ID:" + vUI.CowCowTable.SymPIcID[i]);
			}	
		}

		GUI.DragWindow();
	}

	private void Window_GBCow(Int32 aID)
	{
		GUILayout.BeginHorizontal();
		TUI_GrabBankerCow vUI = GameInfo.UIMgr.GetUI(eUI.GrabBankerCow) as TUI_GrabBankerCow;
		GUILayout.EndHorizontal();

		if (vUI != null && vUI.GrabBankerCow != null)
		{
			GUILayout.Label("現在狀態是:" + vUI.GrabBankerCow.Status);
		}

		GUI.DragWindow();
	}

	/// <summary>
	/// The same chip count readout as the Baccarat window, for the DTFight UI.
	/// </summary>
	private void Window_DTF(Int32 aID)
    {
        GUILayout.BeginHorizontal();

        TUI_DTFight vUI = GameInfo.UIMgr.GetUI(eUI.DTFight) as TUI_DTFight;

        GUILayout.EndHorizontal();
        if (vUI != null && vUI.DTF != null)
        {
			GUILayout.Label("桌面上籌碼:" + vUI.DTF.FlyCoin.mChipList.Count);
			GUILayout.Label("物件池籌碼:" + vUI.DTF.FlyCoin.mObjPool.Pool.Count);
			GUILayout.Label("全面籌碼:" + (vUI.DTF.FlyCoin.mObjPool.Pool.Count + vUI.DTF.FlyCoin.mChipList.Count));
		}
		GUI.DragWindow();
	}

	/// <summary>
	/// The same windowed view as Window_Msg over mDownloadMessage and mDownloadMessageLine. With 30
	/// entries and the counter at 30 it shows indexes 2..29.
	/// </summary>
	private void Windows_UpdateFile(Int32 aID)
	{
		GUILayout.BeginHorizontal();
		try
		{
			String vMsg = String.Empty;

			if (this.mDownloadMessage == null)
				return;
			if (this.mDownloadMessage.Count <= this.mMaxShowLine)
			{
				for (Int32 i = 0; i < this.mDownloadMessage.Count; i++)
				{
					if (i == 0)
					{
						vMsg = this.mDownloadMessage[i];
					}
					else
					{
						vMsg = vMsg + "\n" + this.mDownloadMessage[i];
					}
				}
			}
			else
			{
				for (Int32 i = this.mDownloadMessageLine - this.mMaxShowLine; i < this.mDownloadMessage.Count; i++)
				{
					if (i == this.mDownloadMessageLine - this.mMaxShowLine)
					{
						vMsg = this.mDownloadMessage[i];
					}
					else
					{
						vMsg = vMsg + "\n" + this.mDownloadMessage[i];
					}
				}
			}

			GUI.Label(new Rect(5, 15, 400, 450), vMsg);
		}
		catch (Exception e)
		{
			Debug.Log(e.Message);
		}

		GUILayout.EndHorizontal();

		GUI.DragWindow();
	}

	/// <summary>
	/// Up and down move the log's start line through AddLine and DelLine, and Clear empties it.
	/// Open Slot resets all UI and opens JumboWinSlot with fixed region 1, table 1, both rates at 1
	/// and five bet steps from 50 to 500.
	/// </summary>
	private void Button_Msg(__DebugWindowInfo info)
	{
		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36.0f, 72.0f, 36.0f), "↑"))
		{
			this.AddLine();
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 72.0f, 72.0f, 36.0f), "↓"))
		{
			this.DelLine();
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 108.0f, 72.0f, 36.0f), "Clear"))
		{
			this.ClearMsg();
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 144.0f, 72.0f, 36.0f), "Open Slot"))
		{
			Byte vRegID = 1;
			UInt16 vTableID = 1;

			rStore vEquip = new rStore();
			rUI_SlotData vData = new rUI_SlotData();
			vData.RegID = vRegID;
			vData.TableID = vTableID;

			vData.CoinRate = 1;

			vData.ExchengRate = 1;
			vData.SmallMoney = 0;
			vData.GameType = 125;
			
			vData.BetCoin = new UInt16[5] { 50, 100, 200, 350, 500 };
			
			// The introduction formats the joined data strings 40011 and 40012 with 1 and the
			// exchange rate as arguments.
			vData.Introduction = vData.Introduction + String.Format((Const_Common.GetDataString(40011) + Const_Common.GetDataString(40012)), 1, vData.ExchengRate);

			if (vEquip.SmallMoney > 0)
			{
				vData.Introduction = vData.Introduction + String.Format(Const_Common.GetDataString(40014), vData.SmallMoney);
			}
			GameInfo.UIMgr.ResetALL();
			GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.JumboWinSlot, vData);
		}

	}

    /// <summary>
    /// Connect reuses the IP and port NetMgr already holds; Ping flips IsCanPing on each press.
    /// </summary>
    private void Button_Net(__DebugWindowInfo info)
	{
		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36.0f, 72.0f, 36.0f), "Connect"))
		{
			GameInfo.NetMgr.Socket.Connect(GameInfo.NetMgr.IP, GameInfo.NetMgr.Port);
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 72.0f, 72.0f, 36.0f), "Disconnect"))
		{
			GameInfo.NetMgr.Socket.Close();
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 108.0f, 72.0f, 36.0f), "Ping"))
		{
			GameInfo.NetMgr.IsCanPing = !GameInfo.NetMgr.IsCanPing;
		}
	}

	/// <summary>
	/// The buttons shown follow mPage_Base. UIPage gets asset unload, GC, UI reset and UI toggles;
	/// Player gets one server request; the third page gets three native dialog or notification
	/// calls; other pages show none.
	/// </summary>
	private void Button_Base(__DebugWindowInfo info)
	{
		switch (this.mPage_Base)
		{
			case eDebugPage.UIPage:
				{
					if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36.0f, 72.0f, 36.0f), "Unload"))
					{
						Resources.UnloadUnusedAssets();
					}

					if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 72.0f, 72.0f, 36.0f), "GC"))
					{
						GC.Collect();
					}

					if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 108.0f, 72.0f, 36.0f), "ResetALL"))
					{
						GameInfo.UIMgr.ResetALL();
					}

					if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 144.0f, 72.0f, 36.0f), "UI_Contract"))
					{
						// Toggle pattern used by several buttons here: opens the UI when GetUI
						// returns null, otherwise closes it.
						if (GameInfo.UIMgr.GetUI(eUI.Contract) == null)
						{
							GameInfo.UIMgr.OpenUI(eUI.Contract);
						}
						else
						{
							GameInfo.UIMgr.CloseUI(eUI.Contract);
						}
					}

					if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 180.0f, 72.0f, 36.0f), "UI_News"))
					{
						if (GameInfo.UIMgr.GetUI(eUI.News) == null)
						{
							GameInfo.UIMgr.OpenUI(eUI.News);
						}
						else
						{
							GameInfo.UIMgr.CloseUI(eUI.News);
						}
					}

					if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 216.0f, 72.0f, 36.0f), "UI_TopMessage"))
					{
                        GameInfo.BubbleMsgMgr.AddMsg("1234567890這是測試標題這是測試標題", "[FFFF00]");
					}

					if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 252.0f, 72.0f, 36.0f), "TouchID"))
					{
						Tools.TouchID();
					}

					if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 288.0f, 72.0f, 36.0f), "UI_LoginPrize"))
					{
						if (GameInfo.UIMgr.GetUI(eUI.LoginPrize) == null)
						{
							GameInfo.UIMgr.OpenUI(eUI.LoginPrize);
						}
						else
						{
							GameInfo.UIMgr.CloseUI(eUI.LoginPrize);
						}
					}
				}
				break;
			case eDebugPage.Player:
				{
					if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36.0f, 72.0f, 36.0f), "補幣"))
					{
						GameInfo.RoleMgr.Send_ShowMeTheMoney();
					}
				}
				break;
			case eDebugPage.Facebook:
				{
					if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36.0f, 72.0f, 36.0f), "Feed_Article"))
					{
						// AndroidJavaClass binds a Java class through JNI and the using block
						// disposes it; these calls only work in an Android player.
						using (var dialog = new AndroidJavaClass("com.diamond.notifi.MyDialog"))
						{
							dialog.CallStatic("Show", new object[]
							{
							"這是標題", "這是內文"
							});
						}
					}

					if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 72.0f, 72.0f, 36.0f), "Feed_Pic"))
					{
						using (var localNotification = new AndroidJavaClass("com.diamond.notifi.LocalNotification"))
						{
							localNotification.CallStatic("Add", new object[]
							{
							5,
							"這是標題 - 100",
							"這是內文 - 100",
							"icon",
							100
							});
						}
					}

					if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 108.0f, 72.0f, 36.0f), "Login"))
					{
						using (var localNotification = new AndroidJavaClass("com.diamond.notifi.LocalNotification"))
						{
							localNotification.CallStatic("Add", new object[]
							{
							5,
							"這是標題 - 200",
							"這是內文 - 200",
							"icon",
							200
							});
						}
					}
				}
				break;
		}
	}

	/// <summary>
	/// The first button opens the Roule UI with fixed region, table and gold values, or closes it
	/// if open. The next sends a raw message, and the rest drive the open Roule UI.
	/// </summary>
	private void Button_UI01(__DebugWindowInfo info)
	{
		switch (this.mPage_NUI)
		{
			case eDebugPage.RouleUI:
				{
					if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36.0f, 72.0f, 36.0f), "開轉"))
					{
						UInt16 vRegID = 12016;
						UInt16 vTableID = 41002;
						Int32 vGoldNow = 3000;
						if (GameInfo.UIMgr.GetUI(eUI.Roule) == null)
						{
							GameInfo.UIMgr.OpenUI<rUI_Roule>(eUI.Roule, new rUI_Roule(vRegID, vTableID, vGoldNow));
						}
						else
						{
							GameInfo.UIMgr.CloseUI(eUI.Roule);
						}

					}

					if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 72.0f, 72.0f, 36.0f), "送轉"))
					{
						// The buffer carries one ushort and goes out with main number 7 and sub
						// number 1.
						ByteArrayBuffer vBuffer = new ByteArrayBuffer();
						vBuffer.WriteUShort(42770);
						GameInfo.NetMgr.SendMessage((Byte)7, (Byte)1, vBuffer);
					}

					if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 108.0f, 72.0f, 36.0f), "轉"))
					{
						TUI_Roule vUI = GameInfo.UIMgr.GetUI(eUI.Roule) as TUI_Roule;

						// return ends the whole callback, so on an event where this button was
						// clicked with no Roule UI the remaining buttons are not drawn.
						if (vUI == null)
							return;
						vUI.BaseRoule.SetStartGO();
					}

					if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 144.0f, 72.0f, 36.0f), "停"))
					{
						TUI_Roule vUI = GameInfo.UIMgr.GetUI(eUI.Roule) as TUI_Roule;

						if (vUI == null)
							return;

						vUI.BaseRoule.SetDown();
					}

					if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 180.0f, 72.0f, 36.0f), "中獎"))
					{
						TUI_Roule vUI = GameInfo.UIMgr.GetUI(eUI.Roule) as TUI_Roule;

						if (vUI == null)
							return;

						vUI.BaseRoule.ShowGetPrizePic(1);
					}

					if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 216.0f, 72.0f, 36.0f), "test"))
					{
						String vError01 = String.Format(Const_Common.CHAT_Error02[0], 1);
						String vError02 = Const_Common.CHAT_Error01[0];

					}

				}
				break;
		}
	}

	private void Button_HeroSlot(__DebugWindowInfo info)
	{
	}

	/// <summary>
	/// No side buttons appear until the Gibow UI and its Slot exist.
	/// </summary>
	private void Button_GibowSlot(__DebugWindowInfo info)
	{
		TUI_GibowSlot vUI = GameInfo.UIMgr.GetUI(eUI.GibowSlot) as TUI_GibowSlot;

		if(vUI == null)
        {
			return;
        }

		if(vUI.Slot == null)
        {
			return;
        }

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36.0f, 72.0f, 36.0f), "IsOffLineStage"))
		{
			vUI.Slot.IsOffLineStage = !vUI.Slot.IsOffLineStage;

		}
		// Holds at most 15 characters and writes the shared mItemIDText, which Button_JumboSlot
		// also parses.
		mItemIDText = GUI.TextField(new Rect(info.Rect.x - 72.0f, info.Rect.y + 108.0f, 72.0f, 36.0f), mItemIDText, 15);
		// Ignored while the text is empty. Otherwise the text goes through ToInt and is sent as
		// one int with main number 8, sub number 1.
		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 144.0f, 72.0f, 36.0f), "UseItem") && mItemIDText != "")
		{
			ByteArrayBuffer vBuffer = new ByteArrayBuffer();
			Int32 vItemID = mItemIDText.ToInt();
			vBuffer.WriteInt(vItemID);
			GameInfo.NetMgr.SendMessage((Byte)8, (Byte)1, vBuffer);
		}
	}
	/// <summary>
	/// Offers an offline-stage toggle once the fruit slot UI and its Slot exist.
	/// </summary>
	private void Button_FruitSlot(__DebugWindowInfo info)
	{
        TUI_FruitSlot vUI = GameInfo.UIMgr.GetUI(eUI.FruitSlot) as TUI_FruitSlot;

        if (vUI == null)
        {
            return;
        }

        if (vUI.Slot == null)
        {
            return;
        }

        if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36.0f, 72.0f, 36.0f), "IsOffLineStage"))
        {
            vUI.Slot.IsOffLineStage = !vUI.Slot.IsOffLineStage;

        }
        if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 288.0f, 72.0f, 36.0f), "ScreenShot"))
        {
            String Path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "ScreenShot/";
        }
    }

	private void Button_BlackJack(__DebugWindowInfo info)
	{

	}

	private void Button_Baccarat(__DebugWindowInfo info)
	{
	}

	/// <summary>
	/// Fourteen buttons from y + 36 to y + 504. Each pair steps one timing value by 0.1, or
	/// ShakeSpeed by 0.01, with no bounds, so repeated presses can take a value below zero.
	/// </summary>
	private void Button_SicBo(__DebugWindowInfo info)
	{
		TUI_SicBo vUI = GameInfo.UIMgr.GetUI(eUI.SicBo) as TUI_SicBo;

		if (vUI == null)
		{
			return;
		}

		if (vUI.SB == null)
		{
			return;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36.0f, 72.0f, 36.0f), "Auto"))
		{
            vUI.SB.IsAutoBet = true;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 72.0f, 72.0f, 36.0f), "No Auto"))
		{
            vUI.SB.IsAutoBet = false;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 108.0f, 72.0f, 36.0f), "Chip++"))
		{
            vUI.SB.ChipBackTime += 0.1f;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 144.0f, 72.0f, 36.0f), "Chip--"))
		{
            vUI.SB.ChipBackTime -= 0.1f;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 180.0f, 72.0f, 36.0f), "Shake++"))
		{
            vUI.SB.ShakeSpeed += 0.01f;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 216.0f, 72.0f, 36.0f), "Shake--"))
		{
            vUI.SB.ShakeSpeed -= 0.01f;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 252.0f, 72.0f, 36.0f), "Open++"))
		{
            vUI.SB.OpenDiceTime += 0.1f;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 288.0f, 72.0f, 36.0f), "Open--"))
		{
            vUI.SB.OpenDiceTime -= 0.1f;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 324.0f, 72.0f, 36.0f), "Wait++"))
		{
            vUI.SB.WaitEffectTime += 0.1f;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 360.0f, 72.0f, 36.0f), "Wait--"))
		{
            vUI.SB.WaitEffectTime -= 0.1f;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 396.0f, 72.0f, 36.0f), "Hide++"))
		{
            vUI.SB.DiceHideTime += 0.1f;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 432.0f, 72.0f, 36.0f), "Hide--"))
		{
            vUI.SB.DiceHideTime -= 0.1f;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 468.0f, 72.0f, 36.0f), "Sound++"))
		{
            vUI.SB.DiceSoundTime += 0.1f;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 504.0f, 72.0f, 36.0f), "Sound--"))
		{
            vUI.SB.DiceSoundTime -= 0.1f;
		}
	}

	/// <summary>
	/// Stop saves the current stage into TempStage before forcing Ocean_Stop, and Continue copies
	/// TempStage back, so Continue restores the stage only after a Stop.
	/// </summary>
	private void Button_OceanSlot(__DebugWindowInfo info)
	{
		TUI_OceanSlot vUI = GameInfo.UIMgr.GetUI(eUI.OceanSlot) as TUI_OceanSlot;

		if (vUI == null)
		{
			return;
		}

		if (vUI.Slot == null)
		{
			return;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36.0f, 72.0f, 36.0f), "Stop"))
		{
			vUI.Slot.TempStage = vUI.Slot.Stage;
			vUI.Slot.Stage = Const_Ocean.SlotStage.Ocean_Stop;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 72.0f, 72.0f, 36.0f), "Continue"))
		{
			vUI.Slot.Stage = vUI.Slot.TempStage;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 108.0f, 72.0f, 36.0f), "Fishgirl --"))
		{
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 144.0f, 72.0f, 36.0f), "Fishgirl ++"))
		{
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 180.0f, 72.0f, 36.0f), "Hide"))
		{
			vUI.Slot.mEffectMermaidObj.SetActive(false);
			vUI.Slot.DebugHideBox();
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 216.0f, 72.0f, 36.0f), "IsOffLine"))
		{
			// Turning offline on also sets PlayerHaveChip to 100000; turning it off leaves the
			// chip count unchanged.
			vUI.Slot.IsOffLine = !vUI.Slot.IsOffLine;
			if (vUI.Slot.IsOffLine)
				vUI.Slot.PlayerHaveChip = 100000;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 252.0f, 72.0f, 36.0f), "Chance"))
		{
			vUI.Slot.DebugShowChance();
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 288.0f, 72.0f, 36.0f), "Rush"))
		{
			vUI.Slot.DebugShowRush(true);
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 324.0f, 72.0f, 36.0f), "RushFail"))
		{
			vUI.Slot.DebugShowRush(false);
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 360.0f, 72.0f, 36.0f), "SeaParadice"))
		{
			vUI.Slot.DebugSeaParadice();
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 396.0f, 72.0f, 36.0f), "Water"))
		{
			vUI.Slot.DebugEndJp();
		}
	}

	private void Button_NiuNiu(__DebugWindowInfo info)
	{
		TUI_NiuNiu vUI = GameInfo.UIMgr.GetUI(eUI.NiuNiu) as TUI_NiuNiu;

		if (vUI == null)
		{
			return;
		}

		if (vUI.NiuNiuBase == null)
		{
			return;
		}
	}

	/// <summary>
	/// Only the first numbered button does anything, calling DebugShowCoinEffect; the rest still
	/// take their slots.
	/// </summary>
	private void Button_TsGirlsSlot(__DebugWindowInfo info)
	{
		TUI_TSGirlsSlot vUI = GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot) as TUI_TSGirlsSlot;

		if (vUI == null)
		{
			return;
		}

		if (vUI.Slot == null)
		{
			return;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36.0f, 72.0f, 36.0f), "1"))
		{
			vUI.Slot.DebugShowCoinEffect();
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 72.0f, 72.0f, 36.0f), "2"))
		{
			
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 108.0f, 72.0f, 36.0f), "3"))
		{
			
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 144.0f, 72.0f, 36.0f), "4"))
		{
			
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 180.0f, 72.0f, 36.0f), "5"))
		{
			
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 216.0f, 72.0f, 36.0f), "6"))
		{
			
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 252.0f, 72.0f, 36.0f), "7"))
		{
			
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 288.0f, 72.0f, 36.0f), "8"))
		{
			
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 324.0f, 72.0f, 36.0f), "9"))
		{
			
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 360.0f, 72.0f, 36.0f), "10"))
		{
			
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 396.0f, 72.0f, 36.0f), "11"))
		{
			
		}
	}

	/// <summary>
	/// Start calls FakerStatUp and then FakerStopDown in one press. PrizeKind is held to 1..10 and
	/// the mode to at most 5.
	/// </summary>
	private void Button_FlowerSlot(__DebugWindowInfo info)
	{
		TUI_FlowerSlot vUI = GameInfo.UIMgr.GetUI(eUI.FlowerSlot) as TUI_FlowerSlot;

		if (vUI == null)
		{
			return;
		}

		if (vUI.Slot == null)
		{
			return;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36.0f, 72.0f, 36.0f), "Start"))
		{
			vUI.Slot.FakerStatUp();
			vUI.Slot.FakerStopDown();
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 72.0f, 72.0f, 36.0f), "PrizeKind++"))
		{
			vUI.Slot.mDebugPrizeKind++;
			if (vUI.Slot.mDebugPrizeKind >= 10)
			{
				vUI.Slot.mDebugPrizeKind = 10;
			}
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 108.0f, 72.0f, 36.0f), "PrizeKind--"))
		{
			vUI.Slot.mDebugPrizeKind--;
			if (vUI.Slot.mDebugPrizeKind <= 1 )
			{
				vUI.Slot.mDebugPrizeKind = 1;
			}
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 144.0f, 72.0f, 36.0f), "AUTO"))
		{
			vUI.Slot.IsAuto = !vUI.Slot.IsAuto;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 180.0f, 72.0f, 36.0f), "Mode++"))
		{
			vUI.Slot.mDebugMode++;
			if (vUI.Slot.mDebugMode >= 5)
			{
				vUI.Slot.mDebugMode = 5;
			}
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 216.0f, 72.0f, 36.0f), "Mode--"))
		{
			// At mode 1 the return leaves the callback, so the mode never drops below 1 and the
			// buttons below are skipped for that event.
			if (vUI.Slot.mDebugMode == 1)
				return;

			vUI.Slot.mDebugMode--;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 252.0f, 72.0f, 36.0f), "Shake"))
		{
			vUI.Slot.DoShake(1.0f, 5.0f);
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 288.0f, 72.0f, 36.0f), "Test1"))
		{
			vUI.Slot.Send_SupplyStopdown();
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 324.0f, 72.0f, 36.0f), "Test2"))
		{
			// Sends an empty buffer with main number 24, sub number 5.
			ByteArrayBuffer vSend = new ByteArrayBuffer();
			GameInfo.NetMgr.SendMessage((byte)24, (byte)5, vSend);
		}
	}

	private void Button_Scratch(__DebugWindowInfo info)
    {
		TUI_Scratch vUI = GameInfo.UIMgr.GetUI(eUI.Scratch) as TUI_Scratch;

		if (vUI == null)
		{
			return;
		}

		if (vUI.OUIScratch == null)
		{
			return;
		}
	}

	/// <summary>
	/// Buttons are stacked by vButtonNow, with the nth at y + 36 * n, so Start is at y + 36 and
	/// Index-- at y + 216. The four unlabelled buttons still take slots.
	/// </summary>
	private void Button_TreasureSlot(__DebugWindowInfo info)
	{
		TUI_TreasureSlot vUI = GameInfo.UIMgr.GetUI(eUI.TreasureSlot) as TUI_TreasureSlot;

		if (vUI == null)
		{
			return;
		}

		if (vUI.Slot == null)
		{
			return;
		}

		Byte vButtonNow = 1;


 		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Start"))
		{
			vUI.Slot.FakerStart();
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "GetData"))
		{
			vUI.Slot.FakerGetData();
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Stop"))
		{
			vUI.Slot.FakerStop();
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Jump"))
		{
			vUI.Slot.FakerJumpMode();
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Index++"))
		{
			vUI.Slot.mDebugIndex++;
			// Caps the debug index at 24.
			if (vUI.Slot.mDebugIndex > 24)
			{
				vUI.Slot.mDebugIndex = 24;
			}
		}

		vButtonNow++;


		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Index--"))
		{
			// Checks before decrementing so the index never drops below 0.
			if (vUI.Slot.mDebugIndex - 1 < 0)
				vUI.Slot.mDebugIndex = 0;
			else
				vUI.Slot.mDebugIndex--;
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), ""))
		{
			
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), ""))
		{

		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), ""))
		{

		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), ""))
		{

		}

		vButtonNow++;
	}

	/// <summary>
	/// RankShow, RankHide and SOund look up the Myth UI themselves and stop at a null UI. Single
	/// needs no open UI: it resets all UI, opens MythSlot with trial data and sets LastGame to 117.
	/// </summary>
	private void Button_MythSlot(__DebugWindowInfo info)
    {

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36.0f, 72.0f, 36.0f), "RankShow"))
		{
			TUI_MythSlot vUI = GameInfo.UIMgr.GetUI(eUI.MythSlot) as TUI_MythSlot;

			if (vUI == null)
			{
				return;
			}

			vUI.Slot.RankInfo.ShowRankUI();
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 72.0f, 72.0f, 36.0f), "RankHide"))
		{
			TUI_MythSlot vUI = GameInfo.UIMgr.GetUI(eUI.MythSlot) as TUI_MythSlot;

			if (vUI == null)
			{
				return;
			}

			vUI.Slot.RankInfo.HideRankUI();
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 108.0f, 72.0f, 36.0f), "Single"))
		{
			rUI_SlotData2 vData = new rUI_SlotData2();
			vData.IsActivity = false;
			vData.RegID = 1;
			vData.TableID = 1;
			vData.CoinRate = 0;
			vData.ExchengRate = 1;
			// With ExchengRate 1 this gives 200.
			vData.SmallMoney = 200 * vData.ExchengRate;
			vData.Seat = 1;

			vData.Introduction = vData.Introduction + "試玩帳號將提供免費代幣體驗遊戲";
			GameInfo.UIMgr.ResetALL();
			GameInfo.UIMgr.OpenUI<rUI_SlotData2>(eUI.MythSlot, vData);
			GameInfo.GameMgr.LastGame = 117;
        }
        if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 144.0f, 72.0f, 36.0f), "SOund"))
        {
            TUI_MythSlot vUI = GameInfo.UIMgr.GetUI(eUI.MythSlot) as TUI_MythSlot;

            if (vUI == null)
            {
                return;
            }
            vUI.Slot.mAud_GetMoney.Play();
        }
    }

	/// <summary>
	/// DebugMode is kept within 1..6 and DebugSoundIdx within 1..18. PlayAnimation and DoPlaySound
	/// use the current values, so step them first.
	/// </summary>
	private void Button_SanGoSlot(__DebugWindowInfo info)
    {
		TUI_SanGoSlot vUI = GameInfo.UIMgr.GetUI(eUI.SanGoSlot) as TUI_SanGoSlot;
        Byte vButtonNow = 1;
        if (vUI == null)
        {
			return;
        }

		if (vUI.Slot == null)
        {
			return;
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "PlayAnimation"))
		{
			vUI.Slot.PlayAnimations(vUI.Slot.DebugMode, 10);
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "DebugMode++"))
		{
			vUI.Slot.DebugMode++;
			if (vUI.Slot.DebugMode > 6)
            {
				vUI.Slot.DebugMode = 6;
			}
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "DebugMode--"))
		{
			vUI.Slot.DebugMode--;
			if (vUI.Slot.DebugMode < 1)
            {
				vUI.Slot.DebugMode = 1;
			}
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Lottory"))
		{
			vUI.Slot.TestLottoty();
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "DoPlaySound"))
		{
			vUI.Slot.DoPlaySound(vUI.Slot.DebugSoundIdx);
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Sound++"))
		{
			vUI.Slot.DebugSoundIdx++;
			if (vUI.Slot.DebugSoundIdx > 18)
            {
				vUI.Slot.DebugSoundIdx = 18;
			}			
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Sound--"))
		{
			vUI.Slot.DebugSoundIdx--;
			if (vUI.Slot.DebugSoundIdx < 1)
            {
				vUI.Slot.DebugSoundIdx = 1;
			}
		}
	}

	private void Button_RedDog(__DebugWindowInfo info)
    {

    }

	/// <summary>
	/// PrizeKind stays within 0..6 because the decrement returns at 0, and the mode stays at or
	/// below 5. The last button flips mIsRevesel, which Window_SouthSlot shows as the reel stop
	/// order.
	/// </summary>
	private void Button_SouthSlot(__DebugWindowInfo info)
    {

		TUI_SouthSlot vUI = GameInfo.UIMgr.GetUI(eUI.SouthSlot) as TUI_SouthSlot;

		if (vUI == null)
        {
			return;
        }

		if (vUI.Slot == null)
        {
			return;
        }
		Byte vButtonNow = 1;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Start"))
		{
			vUI.Slot.FakerStatUp();
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Stop"))
		{
			vUI.Slot.FakerStopDown();
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "PrizeKind++"))
		{
			vUI.Slot.mDebugPrizeKind++;
			if (vUI.Slot.mDebugPrizeKind >= 6)
			{
				vUI.Slot.mDebugPrizeKind = 6;
			}
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "PrizeKind--"))
		{
			if(vUI.Slot.mDebugPrizeKind == 0)
            {
				return;
            }

			vUI.Slot.mDebugPrizeKind--;
			
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Mode++"))
		{
			vUI.Slot.mDebugMode++;
			if (vUI.Slot.mDebugMode >= 5)
			{
				vUI.Slot.mDebugMode = 5;
			}
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Mode--"))
		{
			if (vUI.Slot.mDebugMode == 1)
				return;

			vUI.Slot.mDebugMode--;
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "滾輪停順序"))
		{
			vUI.Slot.mIsRevesel = !vUI.Slot.mIsRevesel;

		}
		vButtonNow++;
	}

	/// <summary>
	/// PrizeKind stays within 0..7 and the mode at or below 3. SuperGoGo runs the machine's
	/// coroutine through CoroutineMgr. Fake Show Off sets IsSuperBonus and clears IsShowEffect, and
	/// StopDown clears IsSuperBonus.
	/// </summary>
	private void Button_JokerSlot(__DebugWindowInfo info)
    {
		TUI_JokerSlot vUI = GameInfo.UIMgr.GetUI(eUI.JokerSlot) as TUI_JokerSlot;

		if (vUI == null)
		{
			return;
		}

		if (vUI.Slot == null)
		{
			return;
		}
		Byte vButtonNow = 1;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Start"))
		{
			vUI.Slot.FakerStatUp();
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Stop"))
		{
			vUI.Slot.FakerStopDown();
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "PrizeKind++"))
		{
			vUI.Slot.mDebugPrizeKind++;
			if (vUI.Slot.mDebugPrizeKind >= 7)
			{
				vUI.Slot.mDebugPrizeKind = 7;
			}
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "PrizeKind--"))
		{
			if (vUI.Slot.mDebugPrizeKind == 0)
			{
				return;
			}

			vUI.Slot.mDebugPrizeKind--;

		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Mode++"))
		{
			vUI.Slot.mDebugMode++;
			if (vUI.Slot.mDebugMode >= 3)
			{
				vUI.Slot.mDebugMode = 3;
			}
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Mode--"))
		{
			if (vUI.Slot.mDebugMode == 1)
				return;

			vUI.Slot.mDebugMode--;
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "SuperGoGo"))
		{
			GameInfo.CoroutineMgr.StartCoroutine(vUI.Slot.Machine.SuperGoGoEffect(), null);
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Fake Show Off"))
		{
			vUI.Slot.Machine.IsSuperBonus = true;
			vUI.Slot.Machine.IsShowEffect = false;
		}

		vButtonNow++;
		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "StopDown"))
		{
			vUI.Slot.Machine.IsSuperBonus = false;
		}

	}

	private void Button_HulaSlot(__DebugWindowInfo info)
	{
		Int32 vButtonNow = 1;
		// InGame is drawn before the UI check so a Hula game can be opened from here. It resets
		// all UI and opens HulaSlot with trial data.
		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "InGame"))
		{
			rUI_SlotData vData = new rUI_SlotData();
			vData.IsActivity = false;
			vData.RegID = 1;
			vData.TableID = 1;
			vData.CoinRate = 100;
			vData.ExchengRate = 5;
			vData.SmallMoney = 900;
			vData.Introduction = vData.Introduction + "試玩帳號將提供免費代幣體驗遊戲";
			GameInfo.UIMgr.ResetALL();
			GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.HulaSlot, vData);
		}
		vButtonNow++;

		TUI_HulaSlot vUI = GameInfo.UIMgr.GetUI(eUI.HulaSlot) as TUI_HulaSlot;

		// The remaining buttons act on the slot's mLineNumber Animation and appear only once the
		// slot exists.
		if (vUI == null || vUI.Slot == null) return;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Line1"))
		{
			vUI.Slot.mLineNumber.Play("UI_L_A1");
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Line2"))
		{
			vUI.Slot.mLineNumber.Play("UI_L_A2");
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Line3"))
		{
			vUI.Slot.mLineNumber.Play("UI_L_A3");
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Line4"))
		{
			vUI.Slot.mLineNumber.Play("UI_L_A4");
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Line5"))
		{
			vUI.Slot.mLineNumber.Play("UI_L_A5");
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "LineStop"))
		{
			vUI.Slot.mLineNumber.Stop();
		}
		vButtonNow++;
		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "enabled"))
		{
			vUI.Slot.mLineNumber.enabled = false;
		}
		vButtonNow++;
		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Sample"))
		{
			vUI.Slot.mLineNumber.Sample();
		}
		vButtonNow++;
		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Rewind"))
		{
			// With the component disabled, Rewind then Sample applies the clips' first frame once
			// and Stop ends playback; re-enabling afterwards lets later Play calls run normally.
			vUI.Slot.mLineNumber.enabled = false;

			vUI.Slot.mLineNumber.Rewind();
			vUI.Slot.mLineNumber.Sample();
			vUI.Slot.mLineNumber.Stop();

			vUI.Slot.mLineNumber.enabled = true;


		}
		vButtonNow++;
	}

	/// <summary>
	/// One Start button calling FakerStatUp, shown once the SkySon UI and its Slot exist.
	/// </summary>
	private void Button_SkySonSlot(__DebugWindowInfo info)
	{
		TUI_SkySonSlot vUI = GameInfo.UIMgr.GetUI(eUI.SkySonSlot) as TUI_SkySonSlot;

		if (vUI == null)
		{
			return;
		}

		if (vUI.Slot == null)
		{
			return;
		}

		Byte vButtonNow = 1;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Start"))
		{
			vUI.Slot.FakerStatUp();
		}
	}

	/// <summary>
	/// The first three buttons use fixed offsets 36, 72 and 108, equal to 36 * vButtonNow for 1..3,
	/// so after three increments SetRain++ lands at y + 144. PrizeKind stays within 1..10, and the
	/// rain time steps by 0.1 without bounds.
	/// </summary>
	private void Button_MowCowSlot(__DebugWindowInfo info)
    {
		TUI_MowCowSLot vUI = GameInfo.UIMgr.GetUI(eUI.MowCowSlot) as TUI_MowCowSLot;

		if (vUI == null)
        {
			return;
        }

		if (vUI.Slot == null)
        {
			return;
        }
        Byte vButtonNow = 1;

        if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36.0f, 72.0f, 36.0f), "Start"))
        {
            vUI.Slot.FakerStatUp();
            vUI.Slot.FakerStopDown();
        }

        vButtonNow++;

        if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 72.0f, 72.0f, 36.0f), "PrizeKind++"))
        {
            vUI.Slot.mDebugPrizeKind++;
            if (vUI.Slot.mDebugPrizeKind >= 10)
            {
                vUI.Slot.mDebugPrizeKind = 10;
            }
        }

        vButtonNow++;

        if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 108.0f, 72.0f, 36.0f), "PrizeKind--"))
        {
            vUI.Slot.mDebugPrizeKind--;
            if (vUI.Slot.mDebugPrizeKind <= 1)
            {
                vUI.Slot.mDebugPrizeKind = 1;
            }
        }
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "SetRain++"))
		{
			vUI.Slot.Machine.m_SetRainTime += 0.1f;
		}


		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "SetRain--"))
		{
			vUI.Slot.Machine.m_SetRainTime -= 0.1f;
		}


		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "PortentMeteor"))
		{
			// The coroutine is started through CoroutineMgr, so it runs independently of this GUI
			// call.
			GameInfo.CoroutineMgr.StartCoroutine(vUI.Slot.Machine.PortentMeteor(), null);
		}

		vButtonNow++;
	}

	/// <summary>
	/// Start calls FakerStatUp and FakerStopDown together. PrizeKind stays within 1..10 and the
	/// mode at or below 5. ANIMAT plays the machine animation for the current PrizeKind.
	/// </summary>
	private void Button_Island(__DebugWindowInfo info)
    {
		TUI_IslandSlot vUI = GameInfo.UIMgr.GetUI(eUI.IslandSlot) as TUI_IslandSlot;

		if (vUI == null)
        {
			return;
        }

		if (vUI.Slot == null)
        {
			return;
        }
		Byte vButtonNow = 1;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Start"))
		{
			vUI.Slot.FakerStatUp();
			vUI.Slot.FakerStopDown();
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "PrizeKind++"))
		{
			vUI.Slot.mDebugPrizeKind++;
			if (vUI.Slot.mDebugPrizeKind >= 10)
			{
				vUI.Slot.mDebugPrizeKind = 10;
			}
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "PrizeKind--"))
		{
			vUI.Slot.mDebugPrizeKind--;
			if (vUI.Slot.mDebugPrizeKind <= 1)
			{
				vUI.Slot.mDebugPrizeKind = 1;
			}
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "ANIMAT"))
		{
			vUI.Slot.Machine.PlayAnimation(vUI.Slot.mDebugPrizeKind);
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Mode++"))
		{
			vUI.Slot.mDebugMode++;
			if (vUI.Slot.mDebugMode >= 5)
			{
				vUI.Slot.mDebugMode = 5;
			}
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Mode--"))
		{
			if (vUI.Slot.mDebugMode == 1)
				return;

			vUI.Slot.mDebugMode--;
		}
	}

	/// <summary>
	/// Layout by vButtonNow: InitWheel 1, Speed 2, the shared text field 3, the five save-index
	/// fields 4..8, OVer 9, Anima 10.
	/// </summary>
	private void Button_JumboSlot(__DebugWindowInfo info)
    {
        TUI_JumboWinSlot vUI = GameInfo.UIMgr.GetUI(eUI.JumboWinSlot) as TUI_JumboWinSlot;

        if (vUI == null)
        {
            return;
        }

        if (vUI.Slot == null)
        {
            return;
        }
        Byte vButtonNow = 1;

        if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "InitWheel"))
        {
            // TestCover receives the vSaveIndex array itself, so edits made in the fields below
            // are what the coroutine reads.
            GameInfo.CoroutineMgr.StartCoroutine(vUI.Slot.TestCover(this.vSaveIndex), null);
            
        }
        vButtonNow++;

        if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Speed"))
        {
            // float.Parse throws a FormatException on empty or non-numeric text. A valid number is
            // written as both minimum and current speed of the first five ScrollBar entries.
            for(int i = 0; i < 5; i++)
            {
                vUI.Slot.ScrollBar[i].mMinSpeed = float.Parse(mItemIDText);
                vUI.Slot.ScrollBar[i].Speed = float.Parse(mItemIDText);
            }
        }

        vButtonNow++;
        mItemIDText = GUI.TextField(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), mItemIDText, 15);
        vButtonNow++;

        // One text field per save index, each limited to 15 characters and stacked below the
        // shared field.
        for(int i = 0; i < this.vSaveIndex.Length; i++)
        {
            this.vSaveIndex[i] = GUI.TextField(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), this.vSaveIndex[i], 15);
            vButtonNow++;
        }

        if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "OVer"))
        {
            for (int i = 0; i < 5; i++)
            {
                // Parses the shared text the same way and writes it as OverLevel for the first
                // five reels.
                vUI.Slot.ScrollBar[i].OverLevel = float.Parse(mItemIDText);
            }

        }
        vButtonNow++;

        if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Anima"))
        {
           

        }
        vButtonNow++;


    }
	/// <summary>
	/// Close closes the HorseRace UI; RePlay calls DoRePlay on the open race.
	/// </summary>
	private void Button_HorseRace(__DebugWindowInfo info)
	{
		TUI_HorseRace vUI = GameInfo.UIMgr.GetUI(eUI.HorseRace) as TUI_HorseRace;

		if (vUI == null)
		{
			return;
		}

		if (vUI.HorseRace == null)
		{
			return;
		}

		Byte vButtonNow = 1;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Close"))
		{
			GameInfo.UIMgr.CloseUI(eUI.HorseRace);
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "RePlay"))
		{
			vUI.HorseRace.DoRePlay();
		}
	}

	/// <summary>
	/// + and - step Rcv_Prize through ePrizeKind by enum arithmetic, stopping at Bonus and Win. A
	/// click at either end returns early and skips the Start and NewGame buttons for that event.
	/// </summary>
	private void Button_AskGod(__DebugWindowInfo info)
	{
		TUI_AskGod vUI = GameInfo.UIMgr.GetUI(eUI.AskGod) as TUI_AskGod;

		if (vUI == null)
		{
			return;
		}

		if (vUI.AskGod == null)
		{
			return;
		}

		Byte vButtonNow = 1;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "+"))
        {
			if (vUI.AskGod.Rcv_Prize == ePrizeKind.Bonus)
				return;

			vUI.AskGod.Rcv_Prize = vUI.AskGod.Rcv_Prize + 1;
        }
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "-"))
		{
			if (vUI.AskGod.Rcv_Prize == ePrizeKind.Win)
				return;

			vUI.AskGod.Rcv_Prize = vUI.AskGod.Rcv_Prize - 1;
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Start"))
		{
			vUI.AskGod.DoFakeStart();
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "NewGame"))
		{
			vUI.AskGod.DoFakeNewGame();
		}

	}

	/// <summary>
	/// Ten buttons step Time1 to Time5 up or down by 0.1 each, with no bounds, and
	/// Window_Basketball shows the result.
	/// </summary>
	private void Button_Basketball(__DebugWindowInfo info)
	{
		TUI_Basketball vUI = GameInfo.UIMgr.GetUI(eUI.Basketball) as TUI_Basketball;

		if (vUI == null)
		{
			return;
		}

		if (vUI.Basketball == null)
		{
			return;
		}

		Byte vButtonNow = 1;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Time1+"))
		{
			vUI.Basketball.Time1 = vUI.Basketball.Time1 + 0.1f;
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Time1-"))
		{
			vUI.Basketball.Time1 = vUI.Basketball.Time1 - 0.1f;
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Time2+"))
		{
			vUI.Basketball.Time2 = vUI.Basketball.Time2 + 0.1f;
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Time2-"))
		{
			vUI.Basketball.Time2 = vUI.Basketball.Time2 - 0.1f;
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Time3+"))
		{
			vUI.Basketball.Time3 = vUI.Basketball.Time3 + 0.1f;
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Time3-"))
		{
			vUI.Basketball.Time3 = vUI.Basketball.Time3 - 0.1f;
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Time4+"))
		{
			vUI.Basketball.Time4 = vUI.Basketball.Time4 + 0.1f;
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Time4-"))
		{
			vUI.Basketball.Time4 = vUI.Basketball.Time4 - 0.1f;
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Time5+"))
		{
			vUI.Basketball.Time5 = vUI.Basketball.Time5 + 0.1f;
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Time5-"))
		{
			vUI.Basketball.Time5 = vUI.Basketball.Time5 - 0.1f;
		}
		vButtonNow++;
	}

	/// <summary>
	/// Each button sets Status straight to one eCowCowTableStatus value, in any order the tester
	/// presses them.
	/// </summary>
	private void Button_CowCowTable(__DebugWindowInfo info)
	{
		TUI_CowCowTable vUI = GameInfo.UIMgr.GetUI(eUI.CowCowTable) as TUI_CowCowTable;

		if (vUI == null)
		{
			return;
		}

		if (vUI.CowCowTable == null)
		{
			return;
		}

		Byte vButtonNow = 1;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "NewGame+"))
		{
			vUI.CowCowTable.Status = eCowCowTableStatus.NewGame;
		}
		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Licensing+"))
		{
			vUI.CowCowTable.Status = eCowCowTableStatus.Licensing;
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "BeginBet+"))
		{
			vUI.CowCowTable.Status = eCowCowTableStatus.BeginBet;
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "StopBet+"))
		{
			vUI.CowCowTable.Status = eCowCowTableStatus.StopBet;
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Result+"))
		{
			vUI.CowCowTable.Status = eCowCowTableStatus.Result;
		}

		vButtonNow++;

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36 * vButtonNow, 72.0f, 36.0f), "Banlance+"))
		{
			vUI.CowCowTable.Status = eCowCowTableStatus.Banlance;
		}

		vButtonNow++;

	}

	private void Button_GBCow(__DebugWindowInfo info)
    {
    }

	/// <summary>
	/// The same three controls as the top of Button_Msg, working on the download log and its
	/// counter.
	/// </summary>
	private void Button_UpdateFile(__DebugWindowInfo info)
	{
		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 36.0f, 72.0f, 36.0f), "↑"))
		{
			this.AddLine(ref this.mDownloadMessageLine, this.mDownloadMessage);
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 72.0f, 72.0f, 36.0f), "↓"))
		{
			this.DelLine(ref mDownloadMessageLine);
		}

		if (GUI.Button(new Rect(info.Rect.x - 72.0f, info.Rect.y + 108.0f, 72.0f, 36.0f), "Clear"))
		{
			// This ClearMsg overload gets the counter by value and returns early at zero, so the
			// counter is set to 0 here when the list has ended up empty.
			this.ClearMsg(this.mDownloadMessageLine,this.mDownloadMessage);
			if (this.mDownloadMessage != null && this.mDownloadMessage.Count == 0)
				this.mDownloadMessageLine = 0;
		}
	}


	/// <summary>
	/// Empties the main log and resets the running number, so the next AddMsg starts again at 01.
	/// mMessage must already exist, so AddMsg has to have run at least once.
	/// </summary>
	public void ClearMsg()
	{
		this.mMessage.Clear();
		this.mMessageLine = 0;
	}

	/// <summary>
	/// Overload for other logs: it does nothing when the line count is 0 or the list is null, and
	/// otherwise clears the list. MsgLine is a value copy, so callers reset their own counter.
	/// </summary>
	public void ClearMsg(Int32 MsgLine , List<String> Msg)
	{
		if (MsgLine == 0 || Msg == null)
			return;
		Msg.Clear();
		MsgLine = 0;
	}

	/// <summary>
	/// Pushes a fixed test item into MarqueeMgr.
	/// </summary>
	public void SendMarqMsg()
	{
		rMarqueeItem vMsg = new rMarqueeItem("這是測是訊息!!!這是測是訊息!!!這是測是訊息!!!");
		GameInfo.MarqueeMgr.AddMsg(vMsg);
	}

	/// <summary>
	/// Numbers download lines separately from the main log and strips the marker text. The first
	/// call with "Start Download: a.bundle" stores "01 a.bundle".
	/// </summary>
	private void AddDownloadMsg(String vMsg)
    {
		if (this.mDownloadMessage == null)
        {
			this.mDownloadMessage = new List<string>();
		}

		this.mDownloadMessageLine++;

		this.mDownloadMessage.Add(this.mDownloadMessageLine.ToString("D2") + " " + vMsg.Replace("Start Download: ", ""));
    }

	/// <summary>
	/// Public entry for log lines. Once the list holds more than mMaxSaveLine (50) entries, it is
	/// wiped before adding, so numbers run 01..51 and the 52nd call after a clear starts over at
	/// 01. Numbers are zero-padded to two digits, and 100 or more prints in full.
	/// </summary>
	public void AddMsg(String vMsg)
	{
		if (this.mMessage == null)
			this.mMessage = new List<String>();

		if (this.mMessage.Count > this.mMaxSaveLine)
			this.ClearMsg();

		this.mMessageLine++;

		this.mMessage.Add(this.mMessageLine.ToString("D2") + " " + vMsg);

        // Any line containing the download marker is also copied into the download log through
        // AddDownloadMsg.
        if (vMsg.Contains("Start Download: "))
        {
			AddDownloadMsg(vMsg);
		}
	}

	/// <summary>
	/// Moves the log view's start one line earlier but never below mMaxShowLine, so the start index
	/// mMessageLine - 28 never goes negative.
	/// </summary>
	private void DelLine()
	{
		if (this.mMessageLine > this.mMaxShowLine)
			this.mMessageLine--;
	}
	private void DelLine(ref Int32 MsgLine)
	{
		if (MsgLine > this.mMaxShowLine)
			MsgLine--;
	}

	/// <summary>
	/// Moves the start one line later, up to the entry count, where the view shows the newest 28
	/// lines.
	/// </summary>
	private void AddLine()
	{
		if (this.mMessageLine < this.mMessage.Count)
			this.mMessageLine++;
	}

	/// <summary>
	/// Download-log version, which also does nothing while the counter is 0 or the list is null.
	/// </summary>
	private void AddLine(ref Int32 MsgLine, List<String> mMsg)
	{
		if (MsgLine == 0 || mMsg == null)
			return;
		if (MsgLine < mMsg.Count)
			MsgLine++;
	}
}
