/*
 * Displays one ladder shop reward and sends its exchange request. Init must run before use: it
 * stores the LadderReward, looks up its PvprewardConfig entry, and fills count, cost, the repeat
 * marker and an icon chosen by rewardtype. The hover tip set up in Awake reads the same stored
 * config and reward, so it does nothing until Init has run, and the button sends the stored
 * reward's Id.
 */
using UnityEngine;
using UnityEngine.UI;
using Framework;
using Framework.UI;

/// <summary>
/// Ladder shop slot; the reward id keys both PvprewardConfig and the exchange request.
/// </summary>
public class UIVIewLadderExchangeItem : MonoBehaviour
{
    public Image icon;
    public GameObject imageRepeated;
    public Text textCount, textCost;
    public Button btnExchange;

    /// <summary>
    /// _reward and _rewardCfg stay null until Init; the tip handler checks only _rewardCfg.
    /// </summary>
    LadderReward _reward;
    PvprewardConfigItem _rewardCfg;

    private void Awake()
    {
        btnExchange.onClick.AddListener(OnBtnExchangeClick);
        // Tips depend on rewardtype; types without a matching branch show no tip, and nothing
        // shows before Init.
        this.gameObject.GetOrAddComponent<TipsTrigger>().triggerEvent += isTrigger => {
            if(_rewardCfg == null) {
                return;
            }
            if(_rewardCfg.rewardtype == 1) {   //冒险币
                // isTrigger true opens the tip at this item's transform, and false closes the same
                // panel type, so each branch opens and closes a matching pair.
                if(isTrigger) {
                    var coinCfg = CoinConfig.GetItem(101);
                    // Coin ids 101, 107, 108 and 105 pick the CoinConfig entry whose name and
                    // description the tip shows.
                    PanelManager.inst.OpenPanel<PanelTipsSimple>(transform, coinCfg.name, coinCfg.desc);
                }
                else
                    PanelManager.inst.ClosePanel<PanelTipsSimple>();
            } else if(_rewardCfg.rewardtype == 2) {   //符文
                // For runes the tip gets the reward Value, the key Init uses for RuneConfig, plus
                // a fixed 1.
                if(isTrigger)
                    PanelManager.inst.OpenPanel<PanelTipsRune>(transform, _reward.Value, 1);
                else
                    PanelManager.inst.ClosePanel<PanelTipsRune>();
            } else if(_rewardCfg.rewardtype == 3) {   //道具
                // Items pass reward Value, the same key Init uses for ItemConfig.
                if(isTrigger)
                    PanelManager.inst.OpenPanel<PanelTipsItem>(transform, _reward.Value);
                else
                    PanelManager.inst.ClosePanel<PanelTipsItem>();
            } else if(_rewardCfg.rewardtype == 4) {   //宝石
                if(isTrigger) {
                    var coinCfg = CoinConfig.GetItem(107);
                    PanelManager.inst.OpenPanel<PanelTipsSimple>(transform, coinCfg.name, coinCfg.desc);
                }
                else
                    PanelManager.inst.ClosePanel<PanelTipsSimple>();
            } else if(_rewardCfg.rewardtype == 5) {
                if(isTrigger) {
                    var coinCfg = CoinConfig.GetItem(108);
                    PanelManager.inst.OpenPanel<PanelTipsSimple>(transform, coinCfg.name, coinCfg.desc);
                }
                else
                    PanelManager.inst.ClosePanel<PanelTipsSimple>();
            } else if(_rewardCfg.rewardtype == 6) {
                if(isTrigger) {
                    var coinCfg = CoinConfig.GetItem(105);
                    PanelManager.inst.OpenPanel<PanelTipsSimple>(transform, coinCfg.name, coinCfg.desc);
                }
                else
                    PanelManager.inst.ClosePanel<PanelTipsSimple>();
            } else if(_rewardCfg.rewardtype == 7) {
                // Type 7 has no config lookup; its tip text is fixed.
                if(isTrigger)
                    PanelManager.inst.OpenPanel<PanelTipsSimple>(transform, "物品", "随机物品");
                else
                    PanelManager.inst.ClosePanel<PanelTipsSimple>();
            }
        };
    }

    private void OnBtnExchangeClick() {
        // Sends only the reward id; cost and repeat checks are left to the response.
        ModelLadder.inst.C2SLadderExchange(_reward.Id);
    }

    public void Init(LadderReward reward)
    {
        _reward = reward;
        // Value matters only for types 2 and 3, where it keys RuneConfig or ItemConfig.
        _rewardCfg = PvprewardConfig.GetItem(reward.Id);
        // canrepeat of 1 shows the repeatable marker.
        imageRepeated.SetActive(_rewardCfg.canrepeat == 1);
        // Count and cost come from config, not from the reward message.
        textCount.text = _rewardCfg.amount.ToString();
        textCost.text = _rewardCfg.cost.ToString();

        // Icon choice mirrors the tip branches: types 1, 4, 5 and 6 load fixed coin sprites named
        // like the CoinConfig ids their tips use, 2 and 3 load the configured picture, and 7 a
        // fixed placeholder; any other type keeps the previous sprite, since the slot is reused.
        if(_rewardCfg.rewardtype == 1) {   //冒险币
            icon.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/Coin/101.png");
        } else if(_rewardCfg.rewardtype == 2) {   //符文
            var cfg = RuneConfig.GetItem(reward.Value);
            icon.sprite = ResourceManager.inst.LoadAsset<Sprite>(cfg.picture);
        } else if(_rewardCfg.rewardtype == 3) {   //道具
            var cfg = ItemConfig.GetItem(reward.Value);
            icon.sprite = ResourceManager.inst.LoadAsset<Sprite>(cfg.picture);
        } else if(_rewardCfg.rewardtype == 4) {   //宝石
            icon.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/Coin/107.png");
        } else if(_rewardCfg.rewardtype == 5) {
            icon.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/Coin/108.png");
        } else if(_rewardCfg.rewardtype == 6) {     //英雄币
            icon.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/Coin/105.png");
        } else if(_rewardCfg.rewardtype == 7) {     //物品
            icon.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/Common/wenhao.png");
        }
    }
}
