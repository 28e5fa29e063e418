/*
 * Shows the player's previous and new ladder rank from two int arguments; a rank of 0 is displayed
 * as 500+ (last 0, now 320 gives 500+ and 320).
 */
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 天梯晋级
/// </summary>
public class PanelLadderUpgrade : UIPanel
{
    public Text textLast;
    public Text textNow;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        int last = (int)param[0];
        int now = (int)param[1];

        textLast.text = last == 0 ? "500+" : last.ToString();
        textNow.text = now == 0 ? "500+" : now.ToString();
    }
}
