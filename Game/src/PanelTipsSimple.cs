/*
 * Tip showing a title from param[1] and a description from param[2]. Both texts are set before
 * base.OnOpen runs.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;


public class PanelTipsSimple : PanelTipsBase
{
    public Text textName;

    public Text textDesc;
    
    public override void OnOpen(params object[] param)
    {
        textName.text = (string)param[1];
        textDesc.text = (string)param[2];

        base.OnOpen(param);
    }
}
