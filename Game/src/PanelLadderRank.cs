/*
 * Lists the ladder rank players from the S2CLadderRank message in the first open parameter, then
 * shows the player's own rank from the ladder model.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelLadderRank : UIPanel
{
    public UIList rankList;
    public Text textRank;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        var msg = (S2CLadderRank)param[0];
        rankList.Refresh(msg.Players.Count, (index, go) => { 
        
            var name = go.GetComponent<Text>();
            var player = msg.Players[index];

            // Robot entries take their display name from PvprobotConfig by RobotId instead of from
            // the message.
            if (player.IsRobot)
            {
                var cfg = PvprobotConfig.GetItem(player.RobotId);
                name.text = cfg.name;
            }
            else
            {
                name.text = player.Name;
            }
        });

        var rank = SingletonTemplate<ModelLadder>.inst.data.Rank;
        // A stored rank of 0 is shown as 500+ instead of a number.
        textRank.text = rank == 0 ? "500+" : rank.ToString();
    }
}
