using UnityEngine;
using UnityEngine.UI;

namespace Framework.UI
{
    /// <summary>
    /// On the root of each UISelectorList item: clicking trigger selects the item, and
    /// selectedObj shows while it is selected.
    /// </summary>
    public class UISelectorItem : MonoBehaviour
    {
        public Button trigger;
        public GameObject selectedObj;

        internal bool isEnabled = true;

        private void Awake()
        {
            trigger.onClick.AddListener(() => transform.parent.GetComponent<UISelectorList>().Select(gameObject));
        }

        /// <summary>
        /// A disabled item cannot be selected.
        /// </summary>
        public void SetEnabled(bool enabled)
        {
            isEnabled = enabled;
        }

        public void SetSelectState(bool selected)
        {
            selectedObj.SetActive(selected);
        }
    }
}
