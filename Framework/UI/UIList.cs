using System;
using System.Collections.Generic;
using UnityEngine;

namespace Framework.UI
{
    /// <summary>
    /// A list whose items are this object's children. Refresh shows the first count children,
    /// cloning the first child when more are needed, and hides the rest. Items are reused across
    /// refreshes; nothing is set up in Awake, so it works before its own Awake.
    /// </summary>
    public class UIList : MonoBehaviour
    {
        public void Refresh(int count, Action<int, GameObject> callback = null)
        {
            for (int i = transform.childCount; i < count; i++)
                Instantiate(transform.GetChild(0).gameObject, transform, false);
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.SetActive(i < count);
            if (callback != null)
            {
                for (int i = 0; i < count; i++)
                    callback(i, transform.GetChild(i).gameObject);
            }
        }

        public void Foreach<T>(int count, Action<int, T> callback) where T : Component
        {
            Refresh(count, (index, go) => callback(index, go.GetComponent<T>()));
        }

        public void HideAll()
        {
            Refresh(0);
        }

        /// <summary>
        /// The shown items, in order.
        /// </summary>
        public List<GameObject> GetItems()
        {
            var items = new List<GameObject>();
            for (int i = 0; i < transform.childCount; i++)
            {
                var go = transform.GetChild(i).gameObject;
                if (go.activeSelf)
                    items.Add(go);
            }
            return items;
        }
    }
}
