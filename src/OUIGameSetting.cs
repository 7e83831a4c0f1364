/*
 * Drives the game settings panel. Awake looks up the Setting UI, binds click handlers for the
 * music, sound, money and activity switches and the Facebook button, and seeds the two volume
 * sliders from the audio manager. Init then paints each switch from the flags in GameMgr.Setting.
 * Each switch handler flips the matching flag on GameMgr and repaints its sprite. Update copies
 * both slider values back to the audio manager every frame, so volume follows a slider while it is
 * being dragged.
 */
using UnityEngine;

using LanmeLor;



public class OUIGameSetting : MonoBehaviour {
    /// <summary>
    /// Setting UI fetched from the UI manager in Awake; every FindChild path below is resolved
    /// against it, so it must exist before this component wakes.
    /// </summary>
    private TUI_Setting mUI;

    /// <summary>
    /// Sound-effect volume slider; Update writes its value to AudioMgr.AudioVolum.
    /// </summary>
    private UISlider mAudioSlider;
    private UISlider mMusicSlider;
    // Use this for initialization
    void Awake () {
        
        // The cast assumes the manager returns a TUI_Setting for eUI.Setting; another type would
        // throw an InvalidCastException here.
        mUI = (TUI_Setting)GameInfo.UIMgr.GetUI(eUI.Setting);

        // Each OnUIClick pairs a hierarchy path with a handler taking the clicked object; renaming
        // a node in the prefab silently breaks the matching binding.
        mUI.OnUIClick("Panel_Setting/Panel_GameSetting/Container/Music/Button_Music", Button_Music);
        mUI.OnUIClick("Panel_Setting/Panel_GameSetting/Container/Sound/Button_Sound", Button_Sound);
        mUI.OnUIClick("Panel_Setting/Panel_GameSetting/Container/Money/Button_Money", Button_Money);
        mUI.OnUIClick("Panel_Setting/Panel_GameSetting/Container/Activity/Button_Activity", Button_Activity);
        mUI.OnUIClick("Panel_Setting/Panel_GameSetting/Container/Button_Facebook", Button_Facebook);


        // Sliders start at the manager's current volumes so that the first Update writes back the
        // same values instead of resetting the volume.
        mAudioSlider = mUI.FindChild("Panel_Setting/Panel_GameSetting/Container/AudioControl").GetComponent<UISlider>();
        mAudioSlider.value = (float)GameInfo.AudioMgr.AudioVolum;
        mMusicSlider = mUI.FindChild("Panel_Setting/Panel_GameSetting/Container/MusicControl").GetComponent<UISlider>();
        mMusicSlider.value = (float)GameInfo.AudioMgr.MusicVolum;

        // Runs after the handlers are bound so the switches show the stored state as soon as the
        // panel appears.
        Init();
    }
    /// <summary>
    /// Paints each of the four switch backgrounds as switch_open when its GameMgr.Setting flag is
    /// true and switch_close otherwise; it only changes sprites, never the flags.
    /// </summary>
    void Init()
    {
        UISprite tMusic = mUI.FindChild("Panel_Setting/Panel_GameSetting/Container/Music/Button_Music/Background").GetComponent<UISprite>();
        UISprite tSound = mUI.FindChild("Panel_Setting/Panel_GameSetting/Container/Sound/Button_Sound/Background").GetComponent<UISprite>();
        UISprite tMoney = mUI.FindChild("Panel_Setting/Panel_GameSetting/Container/Money/Button_Money/Background").GetComponent<UISprite>();
        UISprite tActivity = mUI.FindChild("Panel_Setting/Panel_GameSetting/Container/Activity/Button_Activity/Background").GetComponent<UISprite>();

        if (GameInfo.GameMgr.Setting.IsMusic)
        {            
            tMusic.spriteName = "switch_open";
        }
        else
        {
            tMusic.spriteName = "switch_close";
        }

        if (GameInfo.GameMgr.Setting.IsSound)
        {
            tSound.spriteName = "switch_open";
        }
        else
        {
            tSound.spriteName = "switch_close";
        }

        if (GameInfo.GameMgr.Setting.IsMoney)
        {
            tMoney.spriteName = "switch_open";
        }
        else
        {
            tMoney.spriteName = "switch_close";
        }

        if (GameInfo.GameMgr.Setting.IsActivity)
        {
            tActivity.spriteName = "switch_open";
        }
        else
        {
            tActivity.spriteName = "switch_close";
        }
    }
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Runs every frame with no change check, so the audio manager always carries the slider
        // positions, including while they are mid-drag.
        GameInfo.AudioMgr.AudioVolum = mAudioSlider.value;
        GameInfo.AudioMgr.MusicVolum = mMusicSlider.value;
    }
    void Button_Logout(object vObject)
    {
        GameInfo.GameMgr.Logout(null);
    }
    //音樂
    void Button_Music(object vObject)
    {
        UISprite tMusic = mUI.FindChild("Panel_Setting/Panel_GameSetting/Container/Music/Button_Music/Background").GetComponent<UISprite>();

        // The toggle reads and writes GameMgr.IsMusic, while Init reads GameMgr.Setting.IsMusic;
        // the sprite always follows the flag as it was just written.
        if (GameInfo.GameMgr.IsMusic)
        {
            tMusic.spriteName = "switch_close";
            GameInfo.GameMgr.IsMusic = false;
        }
        else
        {
            tMusic.spriteName = "switch_open";
            GameInfo.GameMgr.IsMusic = true;
        }
    }
    //音效
    void Button_Sound(object vObject)
    {
        UISprite tSound = mUI.FindChild("Panel_Setting/Panel_GameSetting/Container/Sound/Button_Sound/Background").GetComponent<UISprite>();

        // Same pattern as Button_Music: close the sprite and clear IsSound when it was on,
        // otherwise open it and set it.
        if (GameInfo.GameMgr.IsSound)
        {
            tSound.spriteName = "switch_close";
            GameInfo.GameMgr.IsSound = false;
        }
        else
        {
            tSound.spriteName = "switch_open";
            GameInfo.GameMgr.IsSound = true;
        }
    }

    //金錢
    void Button_Money(object vObject)
    {
        UISprite tMoney = mUI.FindChild("Panel_Setting/Panel_GameSetting/Container/Money/Button_Money/Background").GetComponent<UISprite>();

        // Flips GameMgr.IsMoney and shows the matching open or closed sprite.
        if (GameInfo.GameMgr.IsMoney)
        {           
            tMoney.spriteName = "switch_close";
            GameInfo.GameMgr.IsMoney = false;
        }
        else
        {
            tMoney.spriteName = "switch_open";
            GameInfo.GameMgr.IsMoney = true;
        }
    }

    //活動
    void Button_Activity(object vObject)
    {
        UISprite tActivity = mUI.FindChild("Panel_Setting/Panel_GameSetting/Container/Activity/Button_Activity/Background").GetComponent<UISprite>();

        // Flips GameMgr.IsActivity and shows the matching open or closed sprite.
        if (GameInfo.GameMgr.IsActivity)
        {            
            tActivity.spriteName = "switch_close";
            GameInfo.GameMgr.IsActivity = false;
        }
        else
        {
            tActivity.spriteName = "switch_open";
            GameInfo.GameMgr.IsActivity = true;
        }
    }
    //facebook
    void Button_Facebook(object vObject)
    {
        // Hands a fixed page address to Tools.openWeb; nothing on the panel changes.
        Tools.openWeb("https://link.example/fanpage");
    }

    //商城
    void Button_Stored(object vObject)
    {
        // Opens the shop through GameMgr.
        GameInfo.GameMgr.OpenShop();
    }

    //序號
    void Button_Serial(object vObject)
    {
        // Opens the serial-code page through Const_Common.
        Const_Common.OpenSerialWeb();
    }

}
