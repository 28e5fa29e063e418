/*
 * Fills a leaderboard from an S2CRequestRank message, with one row per Top10 entry plus the
 * player's own rank and score.
 */
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelRank : UIPanel
{
    public UIList rankList;
    public Text textSelfRank;
    public Text textSelfScore;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        S2CRequestRank msg = (S2CRequestRank)param[0];

        rankList.Refresh(msg.Top10.Count, (index, go) =>
        {
            // Row templates need children named Text_Name and Text_Score.
            Text textName = go.transform.Find("Text_Name").GetComponent<Text>();
            Text textScore = go.transform.Find("Text_Score").GetComponent<Text>();

            RankData data = msg.Top10[index];
            textName.text = data.Name;
            textScore.text = data.Score.ToString();
        });

        // Without a Self entry, the rank shows - and the score 0.
        textSelfRank.text = msg.Self == null ? "-" : msg.Self.Rank.ToString();
        textSelfScore.text = msg.Self == null ? "0" : msg.Self.Score.ToString();
    }
}
