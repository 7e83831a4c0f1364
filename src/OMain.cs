using UnityEngine;

/// <summary>
/// The start script of the scene: makes the main and box cameras, creates TGameMgr for the
/// Traditional Chinese client, runs its Init as a coroutine, and passes the frames and the
/// application pause on to it.
/// </summary>
public class OMain : MonoBehaviour
{
    private TGameMgr mGameMgr;

    void Awake()
    {
        Camera rMainCamera = CreateCamera("MainCamera", 0f);
        Camera rBoxCamera = CreateCamera("BoxCamera", 10f);

        mGameMgr = new TGameMgr(this, eLang.TW);
        // Used until UI_Root loads Item_Root, which brings the cameras the screens hang on.
        mGameMgr.MainCamera = rMainCamera;
        mGameMgr.BoxCamera = rBoxCamera;
    }

    void Start()
    {
        StartCoroutine(mGameMgr.Init());
    }

    void Update()
    {
        if (GameInfo.GameMgr != null)
            GameInfo.GameMgr.Update(Time.deltaTime);
    }

    // The debug overlay draws with IMGUI, which only runs inside OnGUI.
    void OnGUI()
    {
        if (GameInfo.DebugMgr != null)
            GameInfo.DebugMgr.OnGUI();
    }

    void OnApplicationPause(bool vIsPause)
    {
        if (GameInfo.GameMgr != null)
            GameInfo.GameMgr.OnApplicationPause(vIsPause);
    }

    private Camera CreateCamera(string vName, float vDepth)
    {
        GameObject rObject = new GameObject(vName);
        rObject.transform.parent = transform;
        Camera rCamera = rObject.AddComponent<Camera>();
        rCamera.depth = vDepth;
        return rCamera;
    }
}
