using UnityEngine;

/// <summary>
/// Labelled input field; needs Title and Input children, since the properties use the components
/// found in Awake without checks.
/// </summary>
public class OUIText : MonoBehaviour
{
    private UILabel mUILabel;
    private UIInput mUIInput;

    public string Title
    {
        get { return mUILabel.text; }
        set { mUILabel.text = value; }
    }

    public string Text
    {
        get { return mUIInput.value; }
        set { mUIInput.value = value; }
    }

    // Use this for initialization
    private void Awake()
    {
        mUILabel = transform.Find("Title").GetComponent<UILabel>();
        mUIInput = transform.Find("Input").GetComponent<UIInput>();
    }

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
