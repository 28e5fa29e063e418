/*
 * Shows the gold cost of the next miner slot, tinted red when the player's gold is short, and
 * closes itself on any miner data update.
 */
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelMinerSlotBuy : UIPanel
{
    public Text textCost;

    public Button btnConfirm;

    protected override void Awake()
    {
        base.Awake();
        btnConfirm.onClick.AddListener(OnBtnConfirmClick);
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        ModelMiner.inst.onDataUpdate += this.OnClose;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        ModelMiner.inst.onDataUpdate -= this.OnClose;
    }

    void OnBtnConfirmClick()
    {
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        // Cost is value3 of config entry 10025 at index SlotCount - 1, so one owned slot reads the
        // first value and SlotCount must be at least 1; a cost equal to gold stays white.
        int cost = ValueConfig.GetItem(10025).value3[ModelMiner.inst.data.SlotCount - 1];
        textCost.text = cost.ToString();
        textCost.color = cost > ModelPlayer.inst.info.Gold ? Color.red : Color.white;
    }
}
