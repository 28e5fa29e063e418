/*
 * Shows one collection slot: an unlocked card that opens its tips when clicked, or a lock marker
 * in its place.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIViewCollectionCardItem : MonoBehaviour
{
    public CardItem item;
    public GameObject lockObj;

    public void Init(int cardId, bool isUnlock)
    {
        item.gameObject.SetActive(isUnlock);
        // Tips come only through OnPointerClick, and only unlocked cards get that handler.
        item.isClickShowTips = false;
        lockObj.SetActive(!isUnlock);
        if (isUnlock)
        {
            item.Init(cardId, 1, true);
            item.onClick = OnPointerClick;
        }
    }

    public void OnPointerClick(int cardId)
    {
        item.ShowCardTips(null);
    }
}
