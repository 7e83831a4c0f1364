/*
 * Shows a pet model loaded from an asset bundle under a "Pos" child, with an OUILoading spinner
 * that marks a load in progress. LoadModel by head ID looks up the model name in Data_LuckEffect.
 * The private overload ignores requests while a load runs and clears the model for an empty name.
 * Otherwise it starts ILoadModel, which loads the bundle and hands the object to SetModel.
 * SetModel replaces any earlier model and stops the spinner. Update also moves and turns this
 * object with the arrow keys and W.
 */
using UnityEngine;
using System.Collections;

public class OUILuckPet : MonoBehaviour {

    private GameObject mModel;
    private GameObject mPos;
    private OUILoading mLoading;
    public float moveSpeed = 10;
    public float turnSpeed = 50;
    private TCoroutine mCoroutineModel;

    public bool IsLoading { get { return mLoading.IsLoading; } }

    void Awake() {
        Transform vPos = transform.Find("Pos");
        if (vPos != null)
            mPos = vPos.gameObject;

        Transform vLoading = transform.Find("Loading");
        // The spinner starts off, and turning it off also deactivates its GameObject.
        if (vLoading != null) {
            mLoading = vLoading.GetComponent<OUILoading>();
            if (mLoading == null) {
                mLoading = vLoading.gameObject.AddComponent<OUILoading>();
                mLoading.IsLoading = false;
            }
            else
                mLoading.IsLoading = false;
        }
    }

	// Update is called once per frame
	void Update () {
        UpdateMove();
    }

    /// <summary>
    /// Up and Down move along local forward at moveSpeed units per second, and Left and Right turn
    /// about the up axis at turnSpeed degrees per second. W moves along local right. At moveSpeed
    /// 10 and a 0.02 second frame, each step is 0.2 units.
    /// </summary>
    private void UpdateMove() {
        if (Input.GetKey(KeyCode.UpArrow))
            transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
        if (Input.GetKey(KeyCode.DownArrow))
            transform.Translate(-Vector3.forward * moveSpeed * Time.deltaTime);
        if (Input.GetKey(KeyCode.LeftArrow))
            transform.Rotate(Vector3.up, -turnSpeed * Time.deltaTime);
        if (Input.GetKey(KeyCode.RightArrow))
            transform.Rotate(Vector3.up, turnSpeed * Time.deltaTime);
        if (Input.GetKey(KeyCode.W))
            transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
    }

    /// <summary>
    /// Stopping the coroutine keeps a load that is still running from calling SetModel after this
    /// object is gone.
    /// </summary>
    void OnDestroy() {
        if (mCoroutineModel != null)
            mCoroutineModel.Stop();
    }

    private void SetModel(GameObject vModel) {
        if (mModel != null) {
            Destroy(mModel);
            mModel = null;
        }
        mModel = vModel;

        // Assigning transform.parent keeps the world pose, so the model's own local position and
        // rotation are saved first and restored under Pos.
        Vector3 vPPos = mModel.transform.localPosition;
        Vector3 vPRotation = mModel.transform.localEulerAngles;
        mModel.transform.parent = mPos.transform;
        mModel.transform.localPosition = vPPos;
        mModel.transform.localEulerAngles = vPRotation;
        if (mLoading != null)
            mLoading.IsLoading = false;
    }

    public void Reset() {
        if (mModel != null) {
            Destroy(mModel);
            mModel = null;
        }
        if (mLoading != null)
            mLoading.IsLoading = false;
    }

    public void LoadModel(int vHeadID) {
        rLuckEffect vLuckEffect = GameInfo.DataMgr.Data_LuckEffect.GetDataByKey(vHeadID);
        LoadModel(vLuckEffect.Model, new EVT_SetModel(SetModel));
    }

    public void LoadModel(string vName) {
        LoadModel(vName, new EVT_SetModel(SetModel));
    }

    private void LoadModel(string vName, EVT_SetModel vCallback) {
        // A request made while a load runs is dropped, not queued.
        if (mLoading.IsLoading)
            return;
        // An empty string, "None" or null removes the current model and stops the spinner.
        if (vName == "" || vName == "None" || vName == null) {
            mLoading.IsLoading = false;
            if (mModel != null) {
                Destroy(mModel);
                mModel = null;
            }
            return;
        }
        // When this object is inactive no load starts and the current model stays.
        if (gameObject.activeSelf)
            GameInfo.CoroutineMgr.StartCoroutine(out mCoroutineModel, ILoadModel(vName, vCallback));
    }

    private IEnumerator ILoadModel(string vName, EVT_SetModel vCallback) {
        TResObject vObject = new TResObject();
        // The spinner goes on before loading, which makes later LoadModel calls return early until
        // it is turned off.
        mLoading.IsLoading = true;
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Pets/";
        IEnumerator vEnumerator = GameInfo.DataMgr.LoadBundle(vPath, vName, vObject, false, true);
        // Steps the LoadBundle enumerator manually and yields each value it produces; a null
        // enumerator skips loading and leaves vObject empty.
        while (vEnumerator != null && vEnumerator.MoveNext()) {
            yield return vEnumerator.Current;
        }
        GameObject vModel = vObject.Obj as GameObject;
        if (vModel != null)
            if (vCallback != null)
                vCallback(vModel);
        // On failure the spinner is stopped here; on success SetModel stops it.
        if (vModel == null)
            mLoading.IsLoading = false;
        vObject.Dispose();
        // Unused assets are unloaded after the loaded object has been passed on and vObject
        // disposed.
        Resources.UnloadUnusedAssets();
    }
}
