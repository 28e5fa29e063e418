/*
 * Runs the exchange panel, which has two tabs. Tab 0 shows the exp reward list and tab 1 the
 * diamond rewards, and both dungeon currency balances are shown above them. Opening the panel
 * refreshes the balances and selects tab 0, which reaches OnSelectTag and builds the exp page. A
 * ModelDungeon data update refreshes only the balances, not the reward lists.
 */
using Framework;
using Framework.UI;
using Protocol.ProtobufEnum;
using UnityEngine;
using UnityEngine.UI;

public class PanelDungeonExchange : UIPanel
{
    public Text textExp;
    public Text textDiamond;
    public UISelectorList tagList;
    public UIList expList;
    public GameObject diamondList;
    public UIViewDungeonExchangeExpItem expItem;

    public GameObject expPage;
    public GameObject diamondPage;

    protected override void Awake()
    {
        base.Awake();

        tagList.SetSelectAction(OnSelectTag);
    }

    private void OnSelectTag(int index)
    {
        // Any index other than 0 is treated as the diamond tab.
        expPage.SetActive(index == 0);
        diamondPage.SetActive(index == 1);

        if(index == 0)
        {
            RefreshExp();
        }
        else
        {
            RefreshDiamond();
        }
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        SingletonTemplate<ModelDungeon>.inst.onDataUpdate += RefreshCoin;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        SingletonTemplate<ModelDungeon>.inst.onDataUpdate -= RefreshCoin;
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        RefreshCoin();
        tagList.SelectIndex(0);
    }

    void RefreshCoin()
    {
        textExp.text = SingletonTemplate<ModelDungeon>.inst.data.DungeonExp.ToString();
        textDiamond.text = SingletonTemplate<ModelDungeon>.inst.data.DungeonDiamond.ToString();
    }

    void RefreshExp()
    {
        var expItemData = SingletonTemplate<ModelDungeon>.inst.data.ExpRewards;
        // The first four ExpRewards go into the list and the fifth goes into the separate expItem,
        // so ExpRewards must hold at least five entries.
        expList.Refresh(4, (index, go) =>
        {
            go.GetComponent<UIViewDungeonExchangeExpItem>().Init(expItemData[index], index);
        });
        expItem.Init(expItemData[4], 4);
    }

    void RefreshDiamond()
    {
        var diamondData = SingletonTemplate<ModelDungeon>.inst.data.DiamondRewards;
        var diamondItems = diamondList.GetComponentsInChildren<UIViewDungeonExchangeDiamondItem>();
        // Looping over the data count requires diamondList to have at least as many
        // UIViewDungeonExchangeDiamondItem children as there are DiamondRewards.
        for(int i = 0; i < diamondData.Count; ++i)
        {
            diamondItems[i].Init(diamondData[i], i);
        }
    }
}
