/*
 * Fills the rank list from the S2CDungeonRank message passed as the first open parameter, one row
 * per entry with name and diamond count, then shows the player's own rank from the dungeon model.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelDungeonRank : UIPanel
{
    public UIList playerList;
    public Text selfRank;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        var msg = (S2CDungeonRank)param[0];

        playerList.Refresh(msg.Ranks.Count, (index, go) =>
        {
            var name = go.transform.Find("Text_Name").GetComponent<Text>();
            var count = go.transform.Find("Text_Count").GetComponent<Text>();

            name.text = msg.Ranks[index].Name;
            count.text = msg.Ranks[index].Diamond.ToString();
        });

        var rank = SingletonTemplate<ModelDungeon>.inst.data.Rank;
        // A stored rank of 0 is shown as a dash instead of a number.
        selfRank.text = rank == 0 ? "-" : rank.ToString();
    }
}
