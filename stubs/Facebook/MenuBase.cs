// Stand-in for the Facebook SDK's example menu (Facebook.Unity.Example.MenuBase) that the payment form derives from.
using UnityEngine;

namespace Facebook.Unity.Example
{
    /// <summary>
    /// OnGUI runs the subclass's GetGui; HandleResult puts a result's error or raw text in
    /// LastResponse and logs it.
    /// </summary>
    public abstract class MenuBase : MonoBehaviour
    {
        protected string LastResponse { get; set; }

        protected abstract void GetGui();

        private void OnGUI()
        {
            GetGui();
        }

        protected void LabelAndTextField(string label, ref string text)
        {
            GUILayout.BeginHorizontal();
            GUILayout.Label(label);
            text = GUILayout.TextField(text);
            GUILayout.EndHorizontal();
        }

        protected bool Button(string label)
        {
            return GUILayout.Button(label);
        }

        protected void HandleResult(IResult result)
        {
            if (result == null)
            {
                LastResponse = "Null response";
            }
            else if (result.Error != null)
            {
                LastResponse = "Error response: " + result.Error;
            }
            else
            {
                LastResponse = "Success response: " + result.RawResult;
            }
            Debug.Log(LastResponse);
        }
    }
}
