/*
 * Shows the diamond and experience values held in the dungeon model's result on open. Closing the
 * panel switches the game to the main state and passes the dungeon panel type along.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelDungeonBattleResult : UIPanel
{
    public Text textDiamond;
    public Text textExp;

    public override void OnClose()
    {
        base.OnClose();
        GameStateManager.inst.EnterState(GameState.Main, false, typeof(PanelDungeon));
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        textDiamond.text = SingletonTemplate<ModelDungeon>.inst.result.Diamond.ToString();
        textExp.text = SingletonTemplate<ModelDungeon>.inst.result.Exp.ToString();
    }
}
