/*
 * Shows one dungeon reward in the diamond exchange list and sends the exchange request for its
 * list index when bought. Init looks up the reward's config, picks an icon by rewardtype and shows
 * the config cost; the tips trigger uses the same rewardtype to open and close a matching tips
 * panel. Types 1, 4 and 5 use fixed coin config entries and sprites, while 2 looks up a rune and 3
 * an item by the reward's Value.
 */
using UnityEngine;
using Framework.UI;
using UnityEngine.UI;
using Framework;

public class UIViewDungeonExchangeDiamondItem : MonoBehaviour {

	public Image icon;
	public Text textCost;
	public Button btnBuy;

	private int _index;
	private DungeonRewardConfigItem _rewardCfg;
	private DungeonReward _reward;

	private void Awake() {
		btnBuy.onClick.AddListener(OnBtnBuyClick);

		GetComponent<TipsTrigger>().triggerEvent += (isTrigger)=>{
			// The trigger can fire before Init has run, when no config is set yet.
			if(_rewardCfg == null) return;

			if(_rewardCfg.rewardtype == 1) {
				// A true isTrigger opens the tip anchored to this item; false closes the panel of
				// the same type.
				if(isTrigger) {
					var coin = CoinConfig.GetItem( 101 );
					SingletonTemplate<PanelManager>.inst.OpenPanel<PanelTipsSimple>(transform, coin.name, coin.desc);
				}
				else {
					SingletonTemplate<PanelManager>.inst.ClosePanel<PanelTipsSimple>();
				}
			}
			else if(_rewardCfg.rewardtype == 2) {
				if(isTrigger) {
					SingletonTemplate<PanelManager>.inst.OpenPanel<PanelTipsRune>(transform, _reward.Value, 1);
				}
				else {
					SingletonTemplate<PanelManager>.inst.ClosePanel<PanelTipsRune>();
				}
			}
			else if(_rewardCfg.rewardtype == 3) {
				if(isTrigger) {
					SingletonTemplate<PanelManager>.inst.OpenPanel<PanelTipsItem>(transform, _reward.Value);
				}
				else {
					SingletonTemplate<PanelManager>.inst.ClosePanel<PanelTipsItem>();
				}
			}
			else if(_rewardCfg.rewardtype == 4) {
				if(isTrigger) {
					var coin = CoinConfig.GetItem( 107 );
					SingletonTemplate<PanelManager>.inst.OpenPanel<PanelTipsSimple>(transform, coin.name, coin.desc);
				}
				else {
					SingletonTemplate<PanelManager>.inst.ClosePanel<PanelTipsSimple>();
				}
			}
			else if(_rewardCfg.rewardtype == 5) {
				if(isTrigger) {
					var coin = CoinConfig.GetItem( 108 );
					SingletonTemplate<PanelManager>.inst.OpenPanel<PanelTipsSimple>(transform, coin.name, coin.desc);
				}
				else {
					SingletonTemplate<PanelManager>.inst.ClosePanel<PanelTipsSimple>();
				}

			}
		};
	}

	private void OnBtnBuyClick() {
		// Sends the list position stored by Init, not the reward id.
		SingletonTemplate<ModelDungeon>.inst.C2SExchangeDiamondReward(_index);
	}

	public void Init(DungeonReward reward, int index) {
		_index = index;
		// reward.Id selects the config row; reward.Value then names the rune or item for types 2
		// and 3.
		_rewardCfg = DungeonRewardConfig.GetItem(reward.Id);
		_reward = reward;

		if(_rewardCfg.rewardtype == 1) {
			icon.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>("UI/Sprites/Coin/101.png");
		}
		else if(_rewardCfg.rewardtype == 2) {
			var cfg = RuneConfig.GetItem(reward.Value);
			icon.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>(cfg.picture);
		}
		else if(_rewardCfg.rewardtype == 3) {
			var cfg = ItemConfig.GetItem(reward.Value);
			icon.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>(cfg.picture);
		}
		else if(_rewardCfg.rewardtype == 4) {
			icon.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>("UI/Sprites/Coin/107.png");
		}
		else if(_rewardCfg.rewardtype == 5) {
			icon.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>("UI/Sprites/Coin/108.png");
		}

		// The cost comes from the config for every reward type.
		textCost.text = _rewardCfg.cost.ToString();
	}
}
