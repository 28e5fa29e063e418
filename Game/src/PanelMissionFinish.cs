/*
 * Shows a finished mission: the completing hero's animation and name, plus mission name,
 * description and gold, from the Mission in the first argument and the hero id in the second.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;
using ProtosGen;

public class PanelMissionFinish : UIPanel
{
    public AnimationPlayer anim;
    public Text textHeroName;
    public Text textMissionName;
    public Text textDesc;
    public Text textGold;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        Mission data = param[0] as Mission;
        HeroConfigItem heroCfg = HeroConfig.GetItem((int)param[1]);
        MissionConfigItem cfg = MissionConfig.GetItem(data.Id);

        anim.Play(heroCfg.anim);
        textHeroName.text = $"由<color=#00ff00>{heroCfg.name}</color>完成";
        textMissionName.text = cfg.name;
        // The config description is a format string whose {0} receives TargetValue.
        textDesc.text = string.Format(cfg.desc, data.TargetValue);
        textGold.text = data.Gold.ToString();
    }
}
