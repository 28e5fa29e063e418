/*
 * Shows a received rune box: param[0] is the box id and param[1] the count. It loads the box's
 * pictureLibao sprite and shows "x" plus the count, and leaves the panel unchanged when no config
 * matches the id.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelRuneBoxGet : UIPanel
{
    public Image icon;
    public Text textCount;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        var boxid = (int)param[0];
        var count = (int)param[1];

        var cfg = PackConfig.GetItem(boxid);
        if (cfg == null)
        {
            return;
        }

        icon.sprite = ResourceManager.inst.LoadAsset<Sprite>(cfg.pictureLibao);
        textCount.text = "x" + count;
    }

}
