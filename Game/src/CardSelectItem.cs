using System;
using UnityEngine;

/// <summary>
/// One card offered to pick in battle; clicking the card picks it.
/// </summary>
public class CardSelectItem : MonoBehaviour
{
    public CardItem cardItem;

    public void Init(int cardId, Action<int> onSelect)
    {
        cardItem.Init(cardId, 1, false);
        cardItem.onClick = onSelect;
    }
}
