/*
 * Tip showing an adventure area's name, level amount and lifeRate text, looked up from the area
 * config id passed as param[1].
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelTipsAdventure : PanelTipsBase
{
    public Text textName;

    public Text textDepth;
    
    public Text textCorrupt;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        var cfg = AdvanAreaConfig.GetItem((int) param[1]);
        textName.text = cfg.name;
        textDepth.text = cfg.levelAmount.ToString();
        textCorrupt.text = cfg.lifeRate;
    }

}
