/*
 * Shows the daily and monthly ladder reward tables from config, the player's current ladder rank,
 * and a time span covering the current month.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelLadderReward : UIPanel
{
    public UIList dailyList;
    public UIList totalList;
    public Text textRank;
    public Text textTime;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        dailyList.Refresh(PvpdailyConfig.Count, (index, go) => {
            var coin = go.GetComponentInChildren<Text>();
            var cfg = PvpdailyConfig.list[index];

            coin.text = cfg.reward.ToString();
        });

        totalList.Refresh(PvpmonthConfig.Count, (index, go) => {
            var cfg = PvpmonthConfig.list[index];
            var exp = go.transform.Find("Text_Exp").GetComponent<Text>();
            var employeeCoin = go.transform.Find("Text_Employee_Coin").GetComponent<Text>();
            var diamond = go.transform.Find("Text_Diamond").GetComponent<Text>();

            // Each month row holds three reward values, shown in order as exp, employee coin and
            // diamond.
            exp.text = cfg.reward[0].ToString();
            employeeCoin.text = cfg.reward[1].ToString();
            diamond.text = cfg.reward[2].ToString();
        });

        var rank = SingletonTemplate<ModelLadder>.inst.data.Rank;
        textRank.text = rank == 0 ? "500+" : rank.ToString();

        var now = SingletonTemplate<ModelSystem>.inst.GetNow();
        var month = now.Month;
        // This is the last day of the current month, so for month 4 the span ends on day 30; the
        // span always starts on the 1st at 00:00.
        var day = System.DateTime.DaysInMonth(now.Year, month);
        textTime.text = string.Format("{0}月01日00:00-{0}月{1}日23:59", month, day);
    }
}
