/*
 * Shows either a daily or a monthly dungeon reward, chosen by the runtime type of the first open
 * parameter, and switches the daily and month sections to match. Each branch rewires the confirm
 * button to send its own receive request and close the panel, and fills the reward list with that
 * reward's entries.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelDungeonRewardReceive : UIPanel
{
    public GameObject daily;
    public GameObject month;
    public Text textRank;
    public UIList list;
    public Button btnConfirm;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        // A parameter of any other type refreshes nothing, so the panel keeps whatever it showed
        // when last filled.
        if (param[0] is DungeonDailyReward) {
            RefreshDaily(param[0] as DungeonDailyReward);
        } else if (param[0] is DungeonMonthReward) {
            RefreshMonth(param[0] as DungeonMonthReward);
        }
    }

    void RefreshDaily(DungeonDailyReward reward) 
    {
        // The confirm button is shared by both reward kinds, so earlier handlers are cleared
        // before the daily one is added.
        btnConfirm.onClick.RemoveAllListeners();
        btnConfirm.onClick.AddListener(()=> {
            SingletonTemplate<ModelDungeon>.inst.C2SReceiveDungeonDaily();
            OnClose();
        });

        textRank.text = reward.Rank.ToString();
        list.Refresh(1, (index, go)=> {
            var icon = go.GetComponentInChildren<Image>();
            var count = go.GetComponentInChildren<Text>();

            icon.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>("UI/Sprites/Dilao/jy.png");
            count.text = reward.Exp.ToString();
        });

        daily.SetActive(true);
        month.SetActive(false);
    }

    void RefreshMonth(DungeonMonthReward reward)
    {
        btnConfirm.onClick.RemoveAllListeners();
        btnConfirm.onClick.AddListener(() => {
            SingletonTemplate<ModelDungeon>.inst.C2SReceiveDungeonMonth();
            OnClose();
        });

        textRank.text = reward.Rank.ToString();
        // There are three fixed slots: index 0 shows DungeonDiamond, index 1 shows Diamond, and
        // index 2 shows the box item's picture from PackConfig with a count of 1.
        list.Refresh(3, (index, go) => {
            var icon = go.GetComponentInChildren<Image>();
            var count = go.GetComponentInChildren<Text>();

            if (index == 0)
            {
                icon.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>("UI/Sprites/Dilao/dilaozuanshi.png");
                count.text = reward.DungeonDiamond.ToString();
            }
            else if(index == 1)
            {
                icon.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>("UI/Sprites/Coin/102.png");
                count.text = reward.Diamond.ToString();
            }
            else if(index == 2)
            {
                var cfg = PackConfig.GetItem(reward.Box);
                icon.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>(cfg.picture);
                count.text = "1";
            }
        });

        daily.SetActive(false);
        month.SetActive(true);
    }
}
