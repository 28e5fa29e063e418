/*
 * Shows a hero's animation, description and starting deck for the hero id given on open, plus
 * stats at a level the player steps between 1 and 10. Each level change calls Refresh, which reads
 * level-based values from the hero growth config and ValueConfig.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelHeroDetail : UIPanel
{
    public UIList cardList;
    public AnimationPlayer anim;
    public Text textHp;
    public Text textMp;
    public Text textDeal;
    public Text textLevel;
    public Button btnAddLevel;
    public Button btnSubLevel;
    public Button btnUnlock;
    public Text textDesc;
    int _level;
    int _heroId;

    protected override void Awake()
    {
        base.Awake();
        btnAddLevel.onClick.AddListener(OnBtnLevelAddClick);
        btnSubLevel.onClick.AddListener(OnBtnLevelSubClick);
        btnUnlock.onClick.AddListener(OnBtnUnlockClick);
    }

    private void OnBtnUnlockClick()
    {
        SingletonTemplate<PanelManager>.inst.OpenPanel<PanelCollection>(2, _heroId);
    }

    private void OnBtnLevelAddClick()
    {
        if (_level < 10)
        {
            _level++;
            Refresh();
        }
    }

    private void OnBtnLevelSubClick()
    {
        if (_level > 1)
        {
            _level--;
            Refresh();
        }
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        _heroId = (int)param[0];

        HeroConfigItem cHero = HeroConfig.GetItem(_heroId);

        _level = 1;
        anim.Play(cHero.anim);
        Refresh();
        textDesc.text = cHero.desc;

        DeckConfigItem deckCfg = DeckConfig.GetItem(cHero.startcard);

        // Builds one card item per deck entry, pairing cardId and amount by the same index.
        cardList.Refresh(deckCfg.cardId.Length, (index, go)=> {
            go.GetComponent<CardItem>().Init(deckCfg.cardId[index], deckCfg.amount[index], true);
        });
    }

    private void Refresh()
    {
        var cfg = HerogrowConfig.GetItem(_heroId);
        
        // Hp is the value of item 10000 plus the value of item 10021 once for each level above 1;
        // at level 3 it is the first value plus twice the second.
        textHp.text = (ValueConfig.GetItem(10000).value + ValueConfig.GetItem(10021).value * (_level - 1)).ToString();
        // The arrays are indexed by level minus one, so level 1 reads element 0 and level 10 reads
        // element 9.
        textMp.text = cfg.mp[_level - 1].ToString();
        textLevel.text = "Lv" + _level;
        textDeal.text = cfg.choupai[_level - 1].ToString();
    }
}
