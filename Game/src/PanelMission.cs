/*
 * Lists the mission model's missions, with one UIViewMissionItem each, filled when the panel
 * opens. Each item looks up its config by mission id to get the name and the description template.
 * It turns green once the current value reaches the target.
 */
using UnityEngine;
using Framework;
using Framework.UI;
using UnityEngine.UI;
using ProtosGen;

public class PanelMission : UIPanel
{
	public UIList missionList;

	public override void OnOpen(params object[] param)
	{
		base.OnOpen(param);

		missionList.Foreach<UIViewMissionItem>(SingletonTemplate<ModelMission>.inst.data.Missions.Count, (index, item) =>
		{
			item.Init(SingletonTemplate<ModelMission>.inst.data.Missions[index]);
		});
	}
}

public class UIViewMissionItem : MonoBehaviour
{
	public Text textName;
	public Text textGold;
	public Text textDesc;
	public Text textProcess;

	public void Init(Mission mission)
	{
		// Reaching the target exactly counts as done: CurValue 5 with TargetValue 5 shows the
		// finished text and green colours.
		bool isFinish = mission.CurValue >= mission.TargetValue;

		var cfg = MissionConfig.GetItem(mission.Id);
		textName.text = cfg.name;
		textDesc.text = string.Format(cfg.desc, mission.TargetValue);
		textGold.text = mission.Gold.ToString();
		textProcess.text = isFinish ? "已完成" : string.Format("<color=#00ff00>{0}</color>/{1}", mission.CurValue, mission.TargetValue);
		textName.color = isFinish ? Color.green : Color.white;
		textDesc.color = isFinish ? Color.green : Color.white;
		textGold.color = isFinish ? Color.green : Color.white;
		textProcess.color = isFinish ? Color.green : Color.white;
	}
}
