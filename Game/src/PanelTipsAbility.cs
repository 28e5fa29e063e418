/*
 * Tooltip for an ability, whose id is in param[1]. An id with no config closes the tooltip;
 * otherwise the tooltip fills in the name, cooldown and description.
 */
using Framework.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelTipsAbility :PanelTipsBase
{
    public Text textName;
    public Text textCooldown;
    public Text textDesc;
    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        var abilityId = (int)param[1];
        var cfg = AbilityConfig.GetItem(abilityId);
        if (cfg == null)
        {
            OnClose();
            return;
        }
        textName.text = cfg.name;
        textCooldown.text = "冷却时间: " + cfg.cold;
        textDesc.text = cfg.desc;
    }
}
