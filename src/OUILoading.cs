using UnityEngine;

/// <summary>
/// Spinner that rotates while loading and hides itself otherwise.
/// </summary>
public class OUILoading : MonoBehaviour {
    private bool mIsLoading = true;

    public bool IsLoading {
        get { return mIsLoading; }
        set { SetIsLoading(value); }
    }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (mIsLoading)
            transform.Rotate(Vector3.back * Time.deltaTime * 200f);
    }

    private void SetIsLoading(bool vIsLoading) {
        mIsLoading = vIsLoading;
        // Deactivating stops Update, so the visibility also controls the spin.
        gameObject.SetActive(vIsLoading);
    }
}
