/*
 * Shows a ladder reward for claiming. OnOpen picks the daily or monthly layout from the runtime
 * type of the first argument. It fills the shared rank text and reward list, then rewires the
 * confirm button so one press sends the matching claim request and closes the panel. The daily and
 * monthly roots are toggled so only one layout shows.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 天梯奖励
/// </summary>
public class PanelLadderRewardReceive : UIPanel
{
    public GameObject daily;
    public GameObject month;

    public Text textRank;
    public UIList list;

    public Button btnConfirm;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        // Only the first argument is checked; an argument of any other type leaves the panel as it
        // was last filled.
        if (param[0] is LadderDailyReward)
        {
            RefreshDaily(param[0] as LadderDailyReward);
        }
        else if (param[0] is LadderMonthReward)
        {
            RefreshMonth(param[0] as LadderMonthReward);
        }
    }

    private void RefreshDaily(LadderDailyReward reward)
    {
        // Clearing first matters because the panel can be reopened; without it each open would add
        // another listener, and one press would send several claims.
        btnConfirm.onClick.RemoveAllListeners();
        btnConfirm.onClick.AddListener(() =>
        {
            ModelLadder.inst.C2SReceiveLadderDaily();
            OnClose();
        });

        textRank.text = reward.Rank.ToString();
        // A single entry pairs the fixed sprite with the coin amount.
        list.Refresh(1, (index, go) =>
        {
            Image img = go.GetComponentInChildren<Image>();
            Text text = go.GetComponentInChildren<Text>();

            img.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>("UI/Sprites/Tianti/tiantiHZ.png");
            text.text = reward.Coin.ToString();
        });

        daily.SetActive(true);
        month.SetActive(false);
    }

    private void RefreshMonth(LadderMonthReward reward)
    {
        btnConfirm.onClick.RemoveAllListeners();
        btnConfirm.onClick.AddListener(() =>
        {
            ModelLadder.inst.C2SReceiveLadderMonth();
            OnClose();
        });

        textRank.text = reward.Rank.ToString();
        var cfg = PvpmonthConfig.GetItem(reward.Id);
        // Three entries, each index i showing cfg.reward[i] with its own sprite, so the configured
        // reward array needs at least three values.
        list.Refresh(3, (index, go) =>
        {
            Image img = go.GetComponentInChildren<Image>();
            Text text = go.GetComponentInChildren<Text>();
            text.text = cfg.reward[index].ToString();
            if (index == 0)
            {
                img.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>("UI/Sprites/Tianti/tiantiHZ.png");
            }
            else if (index == 1)
            {
                img.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>("UI/Sprites/Coin/108.png");
            }
            else if (index == 2)
            {
                img.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>("UI/Sprites/Coin/102.png");
            }
        });

        daily.SetActive(false);
        month.SetActive(true);
    }
}
