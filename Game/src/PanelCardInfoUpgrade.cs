/*
 * Shows a card next to its upgraded form along with the upgrade price, and passes the card id to a
 * callback supplied by the caller when the upgrade is confirmed. OnOpen reads the card id, price
 * and affordability flag from positions 1 to 3, and an optional Action<int> from position 4;
 * position 0 is not read here. The panel closes itself when the card or its upgrade config is
 * missing, or when the card has no upgrade.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Framework.UI;
using Framework;
using GameConfig;

public class PanelCardInfoUpgrade : UIPanel 
{
    public  Image background;
    public  RawImage icon;
    public  Image imgCost;
    public  Text textCost;
    public  Text textName;
    public  Text textDesc;
    public  Image backgroundUpgrade;
    public  RawImage iconUpgrade;
    public  Image imgCostUpgrade;
    public  Text textCostUpgrade;
    public  Text textNameUpgrade;
    public  Text textDescUpgrade;
    public  Text textCostMoney;
    private int _cardId;
    private Action<int> _onUpgradeClick;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        int cardId = (int)param[1];
        this._cardId = cardId;
        int price = (int)param[2];
        bool canUpgrade = (bool)param[3];
        if (param.Length > 4)
        {
            this._onUpgradeClick = (Action<int>)param[4];
        }
        CardConfigItem cfg = CardConfig.GetItem(cardId);
        if (cfg == null || cfg.upgrade == 0)
        {
            OnClose();
            return;
        }
        CardTypeConfigItem cardTypeCfg = CardTypeConfig.GetItem(cfg.type);
        background.sprite = ResourceManager.inst.LoadAsset<Sprite>(cardTypeCfg.picture);
        icon.texture = ResourceManager.inst.LoadAsset<Texture>(cfg.picture);
        textCost.text = cfg.cost.ToString();
        textName.text = cfg.name;

        // The card's var values become the format arguments of its desc, so var = [3, 2] with
        // "Deal {0} damage {1} times" gives "Deal 3 damage 2 times".
        object[] descArgs = new object[cfg.var.Length];
        for (int i = 0; i < cfg.var.Length; i++)
        {
            descArgs[i] = cfg.var[i];
        }
        textDesc.text = string.Format(cfg.desc, descArgs);
        // The upgraded card is looked up after the base card is drawn, so a missing upgrade config
        // closes the panel with the left side already filled.
        CardConfigItem upgradeCfg = CardConfig.GetItem(cfg.upgrade);
        if (upgradeCfg == null)
        {
            OnClose();
            return;
        }
        CardTypeConfigItem upgradeCardTypeCfg = CardTypeConfig.GetItem(upgradeCfg.type);
        backgroundUpgrade.sprite = ResourceManager.inst.LoadAsset<Sprite>(upgradeCardTypeCfg.picture);
        iconUpgrade.texture = ResourceManager.inst.LoadAsset<Texture>(upgradeCfg.picture);
        textCostUpgrade.text = upgradeCfg.cost.ToString();
        textNameUpgrade.text = upgradeCfg.name;
        descArgs = new object[upgradeCfg.var.Length];
        for (int i = 0; i < upgradeCfg.var.Length; i++)
        {
            descArgs[i] = upgradeCfg.var[i];
        }
        textDescUpgrade.text = string.Format(upgradeCfg.desc, descArgs);

        // The price is shown red when canUpgrade is false.
        textCostMoney.text = price.ToString();
        textCostMoney.color = canUpgrade ? Color.white : Color.red;
    }

    /// <summary>
    /// The callback gets the card id whatever canUpgrade was, because this method makes no check of
    /// its own; with no callback passed, a click only closes the panel.
    /// </summary>
    public void OnUpgradeClick()
    {
        this._onUpgradeClick?.Invoke(this._cardId);
        OnClose();
    }
}
