/*
 * Fills one battle-test row with a card's id, its config name and a count.
 */
using UnityEngine;
using UnityEngine.UI;

public class ViewBattleTestCardItem : MonoBehaviour
{
    public Text textId;
    public Text textName;
    public Text textCount;
    public void Init(int cardId, int count)
    {
        var cardConfig = CardConfig.GetItem(cardId);
        textId.text = cardId.ToString();
        textName.text = cardConfig.name;
        textCount.text = count.ToString();
    }
}
