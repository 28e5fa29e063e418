using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// One player's pool of card views, cloned from prefab (a ViewEnemyHandCard on the enemy side).
/// Pooled views wait inactive under the pool.
/// </summary>
public class BattleCardPool : MonoBehaviour
{
    public ViewHandCard prefab;

    private Stack<ViewHandCard> _items = new Stack<ViewHandCard>();

    /// <summary>
    /// Without a parent the view stays under the pool until the caller moves it.
    /// </summary>
    public ViewHandCard GetItem(Transform parent = null)
    {
        ViewHandCard item = _items.Count > 0 ? _items.Pop() : Instantiate(prefab, transform, false);
        item.transform.SetParent(parent != null ? parent : transform, false);
        item.gameObject.SetActive(true);
        return item;
    }

    /// <summary>
    /// With reset the view gets back the prefab's layout and alpha, which drags, flips and fades
    /// change.
    /// </summary>
    public void RecycleItem(ViewHandCard item, bool reset)
    {
        item.transform.DOKill();
        item.gameObject.SetActive(false);
        item.transform.SetParent(transform, false);
        if (reset)
        {
            var rect = item.transform as RectTransform;
            var prefabRect = prefab.transform as RectTransform;
            rect.pivot = prefabRect.pivot;
            rect.anchorMin = prefabRect.anchorMin;
            rect.anchorMax = prefabRect.anchorMax;
            rect.localRotation = prefabRect.localRotation;
            rect.localScale = prefabRect.localScale;
            item.GetComponent<CanvasGroup>().alpha = 1f;
        }
        _items.Push(item);
    }
}
