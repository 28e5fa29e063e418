/*
 * Shows one deck entry as a CardItem with its count and tips on click, and passes the CardInfo
 * stored by Init to the delete callback when the delete button is clicked; before Init the
 * callback is null and a click does nothing.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CardDeleteItem : MonoBehaviour
{
    public CardItem cardItem;
    public Button btnDelete;

    private CardInfo _cardInfo;
    private System.Action<CardInfo> _onDelete;

    private void Awake()
    {
        btnDelete.onClick.AddListener(delegate ()
        {
            _onDelete?.Invoke(_cardInfo);
        });
    }

    public void Init(CardInfo cardInfo, System.Action<CardInfo> onDelete)
    {
        _cardInfo = cardInfo;
        _onDelete = onDelete;
        cardItem.Init(cardInfo.CardId, cardInfo.Count, true);
        cardItem.isClickShowTips = true;
    }

}
