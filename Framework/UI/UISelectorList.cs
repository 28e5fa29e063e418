using System;
using UnityEngine;

namespace Framework.UI
{
    /// <summary>
    /// A UIList whose items (each with a UISelectorItem) select one at a time, by click or by
    /// SelectIndex; selecting calls the select action with the item's index.
    /// </summary>
    public class UISelectorList : UIList
    {
        private Action<int> _onSelect;

        public void SetSelectAction(Action<int> onSelect)
        {
            _onSelect = onSelect;
        }

        /// <summary>
        /// Selects the shown item at index and calls the select action; false (and no call) when
        /// index is out of range or the item is disabled.
        /// </summary>
        public bool SelectIndex(int index)
        {
            var items = GetItems();
            if (index < 0 || index >= items.Count || !items[index].GetComponent<UISelectorItem>().isEnabled)
                return false;
            for (int i = 0; i < items.Count; i++)
                items[i].GetComponent<UISelectorItem>().SetSelectState(i == index);
            if (_onSelect != null)
                _onSelect(index);
            return true;
        }

        public void UnselectAll()
        {
            foreach (var item in GetItems())
                item.GetComponent<UISelectorItem>().SetSelectState(false);
        }

        internal void Select(GameObject item)
        {
            SelectIndex(GetItems().IndexOf(item));
        }
    }
}
