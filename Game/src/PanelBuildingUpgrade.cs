/*
 * Previews a building's next upgrade, showing each stat as a current => next pair, and sends the
 * upgrade request when confirmed. OnOpen closes the panel at once when the player has no info for
 * the building.
 */
using UnityEngine;
using UnityEngine.UI;
using Framework.UI;
using Framework;
using GameConfig;

public class PanelBuildingUpgrade : UIPanel 
{
    public Text textGold;
    public Text textDesc1;
    public Text textDesc2;
    public Text textCost;
    public Button btnUpgrade;

    private int _id;

    protected override void AddListeners()
    {
        base.AddListeners();
        btnUpgrade.onClick.AddListener(OnBtnUpgradeClick);
    }

    private void OnBtnUpgradeClick()
    {
        // The request is sent and the panel closes without any cost check here.
        ModelPlayer.inst.C2SUpgradeBuilding(this._id);
        OnClose();
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        this._id = (int)param[0];
        BuildingInfo info = ModelPlayer.inst.GetBuildingInfo(_id);
        if (info == null)
        {
            OnClose();
            return;
        }
        BuildingConfigItem cfg = BuildingConfig.GetItem(_id);
        // Each line needs an entry for the next level: goldGain = [100, 150, 200] at Level 2 shows
        // 100 => 150, and at Level 3 this line is skipped.
        if (info.Level < cfg.goldGain.Length)
        {
            textGold.text = string.Format("每小时金币产出:<color=#ff0000>{0}</color>=><color=#00ff00>{1}</color>", cfg.goldGain[info.Level - 1], cfg.goldGain[info.Level]);
        }
        if (info.Level < cfg.var.Length)
        {
            float cur = cfg.var[info.Level - 1];
            float next = cfg.var[info.Level];
            string var = null;
            // Values under 1 are scaled by 100 and shown with %, so 0.1 => 0.15 appears as 10% =>
            // 15%.
            if (cur < 1)
            {
                cur = cur * 100;
                next = next * 100;
                var = string.Format("<color=#ff0000>{0}%</color>=><color=#00ff00>{1}%</color>", cur, next);
            }
            else
            {
                var = string.Format("<color=#ff0000>{0}</color>=><color=#00ff00>{1}</color>", cur, next);
            }
            textDesc1.text = string.Format(cfg.upEffect, var);
        }
        string desc2 = null;
        if (info.Level < cfg.var2.Length)
        {
            // var2 is read at index Level, which is the next level's entry, and used as an index
            // into upEffect2 that starts at 1.
            int v2 = cfg.var2[info.Level];
            if (v2 > 0)
            {
                desc2 = cfg.upEffect2[v2-1];
            }
        }
        textDesc2.text = desc2;
        // The cost shown is the buffCost entry for the current level.
        textCost.text = cfg.buffCost[info.Level -1].ToString();
    }
}
