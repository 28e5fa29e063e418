/*
 * Tip showing the single string passed as param[1].
 */
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelTipsString : PanelTipsBase
{
    public Text textConent;
    
    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        textConent.text = (string) param[1];
    }
}
