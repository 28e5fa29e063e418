/*
 * Token tip. It fills the config's description format with its values, shows one of two labels by
 * isFeature, and closes itself as soon as the press that opened it ends.
 */
using System.Collections.Generic;
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelTipsToken : PanelTipsBase
{
    public Text textName;

    public Text textDesc;
    
    public Text textToken;
    
    /// <summary>
    /// Reused across opens and cleared first, so values from a previous token never leak into the
    /// format.
    /// </summary>
    private List<object> _cacheParamList = new List<object>();
    
    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        var cfg = TokenConfig.GetItem((int) param[1]);

        textName.text = cfg.name;

        _cacheParamList.Clear();
        foreach (var val in cfg.Var)
        {
            // Values below 1 become percent strings and others pass through unchanged: 0.25 gives
            // "25%" and 3 stays 3.
            if (val < 1f)
            {
                _cacheParamList.Add(val * 100f + "%");
            }
            else
            {
                _cacheParamList.Add(val);
            }
        }
        textDesc.text = string.Format(cfg.desc, _cacheParamList.ToArray());

        textToken.text = cfg.isFeature == 1 ? "特性" : "标记";
    }

    private void Update()
    {
        // Checked every frame. On mobile the tip closes when no touches remain; elsewhere it
        // closes once the left mouse button is up.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.Android)
        {
            if (Input.touchCount == 0)
            {
                OnClose();
            }
        }
        else
        {
            if (!Input.GetMouseButton(0))
            {
                OnClose();
            }
        }
    }
}
