/*
 * Confirms unlocking a locked collection card for diamonds. OnOpen draws the card and its cost
 * from the CardlockConfigItem passed first, and the button sends the unlock request.
 */
using UnityEngine;
using UnityEngine.UI;
using Framework.UI;
using Framework;
using GameConfig;

public class PanelCardUnlock : UIPanel 
{
    public  CardItem item;
    public  Text textCost;
    public  Button btnUnlcok;
    private CardlockConfigItem _cfg;

    protected override void Awake()
    {
        base.Awake();
        btnUnlcok.onClick.AddListener(OnBtnUnlockClick);
    }

    private void OnBtnUnlockClick()
    {
        // The cost colour reflects the diamonds held when the panel opened; this click checks
        // again against the current balance.
        if (_cfg.unlockneed > ModelPlayer.inst.info.Diamond)
        {
            ModelMessage.inst.ShowTopMessage("血钻不足!");
        }
        else
        {
            // The panel closes and plays its sound right after sending, without waiting for a
            // reply.
            ModelCollection.inst.C2SCollectionUnlockCard(this._cfg.id);
            OnClose();
            AudioManager.inst.Play("hero_unlock");
        }
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        _cfg = param[0] as CardlockConfigItem;
        item.Init(_cfg.cardId, 1, true);
        item.isClickShowTips = false;
        textCost.text = _cfg.unlockneed.ToString();
        if (_cfg.unlockneed > ModelPlayer.inst.info.Diamond)
        {
            textCost.color = Color.red;
        }
        else
        {
            textCost.color = Color.white;
        }
    }
}
