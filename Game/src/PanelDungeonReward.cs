/*
 * Fills the dungeon reward panel on open: daily rows show each daily config's reward as text,
 * monthly rows pass their config to a reward item, and labels show this month's span and the
 * player's rank.
 */
using UnityEngine;
using UnityEngine.UI;
using Framework.UI;
using Framework;
using System;

public class PanelDungeonReward : UIPanel
{
	public Text textRank;
	public Text textTime;
	public UIList dailyList;
	public UIList monthList;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
		
		dailyList.Refresh(DungeondailyConfig.Count, (index, go)=>{
			var cfg = DungeondailyConfig.list[index];
			go.GetComponentInChildren<Text>().text = cfg.reward.ToString();
		});

		monthList.Refresh(DungeonmonthConfig.Count, (index, go)=>{
			var cfg = DungeonmonthConfig.list[index];
			go.GetComponent<UIDungeonRwardItem>().Init(cfg);
		});
		
		var time = SingletonTemplate<ModelSystem>.inst.GetNow();
		var month = time.Month;
		// For month 2 of a leap year this is 29, so the label ends on the 29th.
		var days = DateTime.DaysInMonth( time.Year, month );
		textTime.text = string.Format("{0}月01日00:00-{0}月{1}日23:59", month, days );

		int rank = SingletonTemplate<ModelDungeon>.inst.data.Rank;
		textRank.text = rank == 0 ? "-" : rank.ToString();
    }
}
