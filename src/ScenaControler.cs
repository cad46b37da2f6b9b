using UnityEngine;

namespace Amnesia
{
    /// <summary>
    /// The component on "Canvas".
    /// </summary>
    public class ScenaControler : MonoBehaviour
    {
        /// <summary>
        /// Only "On" shows the avatar editor button; any other value hides it.
        /// </summary>
        public void ShowEditorButton(string isOn)
        {
            transform.Find("Panel/ButtonEditor").gameObject.SetActive(isOn == "On");
        }
    }
}
