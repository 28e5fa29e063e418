/*
 * Shows the adventure defeat panel. Opening it plays a loss sound keyed by the current hero's id.
 * Confirming reports the failure to the adventure model, then returns to the main state.
 */
using UnityEngine;
using Framework.UI;
using UnityEngine.UI;
using Framework;

public class PanelAdventureFail : UIPanel
{
	public Button btnSure;

	protected override void Awake()
	{
		base.Awake();

		btnSure.onClick.AddListener(OnBtnSureClick);
	}

	public override void OnOpen(params object[] param)
	{
		base.OnOpen(param);

		SingletonBehaviour<AudioManager>.inst.Play("JobLost_" + SingletonTemplate<ModelAdventure>.inst.adventureInfo.HeroInfo.HeroId);
	}

	// 确认战败
	private void OnBtnSureClick()
	{
		SingletonTemplate<ModelAdventure>.inst.OnAdventureFailed();
		GameStateManager.inst.EnterState(GameState.Main);
	}
}
