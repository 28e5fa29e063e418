/*
 * Shows the win or the lose object according to the bool given as the first open parameter.
 * Confirming switches to the main state and passes the ladder panel type.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelLadderBattleResult : UIPanel
{
    public GameObject win;
    public GameObject lose;
    public Button btnConfirm;

    protected override void Awake()
    {
        base.Awake();
        btnConfirm.onClick.AddListener(() => {
            GameStateManager.inst.EnterState(GameState.Main, false, typeof(PanelLadder));
        });
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        var isWin = (bool)param[0];

        win.SetActive(isWin);
        lose.SetActive(!isWin);
    }
}
