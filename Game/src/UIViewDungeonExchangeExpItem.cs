/*
 * Shows one dungeon reward in the exp exchange list and requests the exchange by list index on
 * buy; with a card item assigned, Id is a card priced by its dungeonPrice, otherwise Value is
 * shown as the cost.
 */
using UnityEngine;
using UnityEngine.UI;
using Framework;
using Framework.UI;

public class UIViewDungeonExchangeExpItem : MonoBehaviour
{

	public CardItem cardItem;
	public Button btnBuy;
	public Text textCost;

	private int _index;

	private void Awake() {
		btnBuy.onClick.AddListener(OnBtnBuyClick);
	}

	private void OnBtnBuyClick() {
		SingletonTemplate<ModelDungeon>.inst.C2SExchangeExpReward(_index);
	}

	public void Init(DungeonReward reward, int index) {
		_index = index;
		if(cardItem != null) {
			cardItem.Init(reward.Id, 1, true);
			var cfg = CardConfig.GetItem(reward.Id);
			textCost.text = cfg.dungeonPrice.ToString();
		}
		else {
			textCost.text = reward.Value.ToString();
		}
	}
}
