/*
 * Shows the adventure victory. param[0] is the final score, appended to the score label. param[1]
 * must be an IList<ItemInfo>, with one UIViewItem filled per entry. Confirming returns to the main
 * state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Framework.UI;
using UnityEngine.UI;

public class PanelAdventureVictory : UIPanel
{
	public Text textScore;
	public Button btnSure;
	public UIList list;

	protected override void Awake()
	{
		base.Awake();

		btnSure.onClick.AddListener(OnBtnSureClick);
	}

	public override void OnOpen(params object[] param)
	{
		base.OnOpen(param);

		textScore.text = "过关最终积分:" + param[0];
		IList<ItemInfo> items = param[1] as IList<ItemInfo>;
		list.Foreach<UIViewItem>(items.Count, (index, item) =>
		{
			item.Init(items[index]);
		});
	}

	// 确认战斗胜利
	private void OnBtnSureClick()
	{
		GameStateManager.inst.EnterState(GameState.Main);
	}
}
