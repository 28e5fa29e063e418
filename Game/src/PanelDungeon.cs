/*
 * Drives the dungeon screen: a grid of levels six to a page, the challenge counter, the chosen
 * hero's stats, the dungeon currencies and rank, and the days left in the season. Each button
 * either opens a sub-panel or sends a request through ModelDungeon. The panel redraws itself when
 * it opens and whenever ModelDungeon raises onDataUpdate; RefreshAll then also clears the page,
 * hero and level choices. The challenge request uses the hero index and level held in fields, and
 * these are set only by the hero picker callback and by the level list's select action. A rank
 * reply comes back through onRank and opens the rank panel. Both model events are subscribed in
 * AddListeners and removed in RemoveListeners.
 */
using Framework;
using Framework.UI;
using Protocol.ProtobufEnum;
using System;
using UnityEngine;
using UnityEngine.UI;

public class PanelDungeon : UIPanel
{
    public UISelectorList levelList;
    public Text textChallengeTimes;
    public Button btnAddChallengeTimes;
    public Button btnChallenge;
    public Button btnLeft;
    public Button btnRight;

    public AnimationPlayer anim;
    public Text textHp;
    public Text textMp;
    public Text textDeal;
    public Button btnSelectHero;

    public Text textTotalDiamond;
    public Text textRank;
    public Button btnReward;
    public Button btnDailyRank;
    public Button btnTotalReward;
    public Button btnExchange;
    public Button btnRank;
    public Text textExp;
    public Text textCurrentDiamond;
    public Material grayMat;
    public Button btnBag;
    public Text textBagCount;
    public Text textTime;
    public TipsTrigger ruleTips;

    /// <summary>
    /// Zero-based page of the level grid; each page holds six levels.
    /// </summary>
    private int _curLevelPage;
    /// <summary>
    /// Position in ModelHeroGround info.Infos of the chosen hero, or -1 when none is chosen.
    /// </summary>
    private int _currentHeroIndex;
    /// <summary>
    /// One-based level picked in the grid, or -1 when none is picked.
    /// </summary>
    private int _currentLevel;

    protected override void Awake()
    {
        base.Awake();
        btnReward.onClick.AddListener(OnBtnRewardClick);
        btnLeft.onClick.AddListener(OnBtnLeftClick);
        btnRight.onClick.AddListener(OnBtnRightClick);
        btnSelectHero.onClick.AddListener(OnBtnSelectHeroClick);
        btnChallenge.onClick.AddListener(OnBtnChallengeClick);
        btnExchange.onClick.AddListener(OnBtnExchangeClick);
        btnRank.onClick.AddListener(OnBtnRankClick);
        btnDailyRank.onClick.AddListener(OnBtnDailyRankClick);
        btnTotalReward.onClick.AddListener(OnBtnMonthRewardClick);
        btnBag.onClick.AddListener(OnBtnBagClick);
        btnAddChallengeTimes.onClick.AddListener(OnBtnAddChallengeTimesClick);
        // The rules tip panel opens anchored at ruleTips while the trigger reports true and closes
        // when it reports false.
        ruleTips.triggerEvent += isTrigger =>
        {
            if (isTrigger)
            {
                SingletonTemplate<PanelManager>.inst.OpenPanel<PanelTipsDungeonRule>(ruleTips.transform);
            }
            else
            {
                SingletonTemplate<PanelManager>.inst.ClosePanel<PanelTipsDungeonRule>();
            }
        };
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        SingletonTemplate<ModelDungeon>.inst.onDataUpdate += RefreshAll;
        SingletonTemplate<ModelDungeon>.inst.onRank += OnDungeonRank;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        SingletonTemplate<ModelDungeon>.inst.onDataUpdate -= RefreshAll;
        SingletonTemplate<ModelDungeon>.inst.onRank -= OnDungeonRank;
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        RefreshAll();
    }

    void RefreshAll()
    {
        // Every data update comes through here, so the player's page, hero and level choices are
        // cleared; RefreshHero with no argument then hides the hero stats and shows the select
        // button again.
        _curLevelPage = 0;
        _currentHeroIndex = -1;
        _currentLevel = -1;
        RefreshLevelList();
        RefreshRight();
        RefreshChallengeTimes();
        RefreshHero();
        RefreshTime();
    }

    void OnBtnAddChallengeTimesClick()
    {
        var data = SingletonTemplate<ModelDungeon>.inst.data;
        // Purchases are capped at two on the client: at two or more a top message is shown and the
        // purchase panel does not open.
        if(data.BuyChallengeTimes >= 2)
        {
            SingletonTemplate<ModelMessage>.inst.ShowTopMessage("今天购买次数已达到上限");
            return;
        }
        SingletonTemplate<PanelManager>.inst.OpenPanel<PanelDungeonBuyChallengeTimes>();
    }

    void OnBtnBagClick()
    {
        SingletonTemplate<PanelManager>.inst.OpenPanel<PanelDungeonBag>();
    }

    void OnBtnMonthRewardClick()
    {
        // Passes the month reward object; RefreshRight disables this button while that object is
        // null.
        SingletonTemplate<PanelManager>.inst.OpenPanel<PanelDungeonRewardReceive>(SingletonTemplate<ModelDungeon>.inst.data.MonthReward);
    }

    void OnBtnDailyRankClick()
    {
        SingletonTemplate<PanelManager>.inst.OpenPanel<PanelDungeonRewardReceive>(SingletonTemplate<ModelDungeon>.inst.data.DailyReward);
    }

    void OnDungeonRank(S2CDungeonRank msg)
    {
        SingletonTemplate<PanelManager>.inst.OpenPanel<PanelDungeonRank>(msg);
    }

    void OnBtnRankClick()
    {
        // Only sends the request; the rank panel opens later in OnDungeonRank when the reply
        // arrives.
        SingletonTemplate<ModelDungeon>.inst.C2SDungeonRank();
    }

    void OnBtnExchangeClick()
    {
        SingletonTemplate<PanelManager>.inst.OpenPanel<PanelDungeonExchange>();
    }

    void OnBtnChallengeClick()
    {
        // Sends the stored hero index and level, which are both -1 if nothing was chosen since the
        // last RefreshAll.
        SingletonTemplate<ModelDungeon>.inst.C2SBeginDungeonBattle(_currentHeroIndex, _currentLevel);
    }

    void OnBtnLeftClick()
    {
        // There is no bound check here; RefreshLevelList hides btnLeft on page 0, so the page
        // cannot go below zero.
        _curLevelPage--;
        RefreshLevelList();
    }

    void OnBtnRightClick()
    {
        // The upper bound is kept the same way, by hiding btnRight once the page reaches
        // GetMaxPage.
        _curLevelPage++;
        RefreshLevelList();
    }

    void OnBtnSelectHeroClick()
    {
        // The hero picker gets OnSelectHero as a callback and calls it with the position of the
        // chosen hero.
        SingletonTemplate<PanelManager>.inst.OpenPanel<PanelHeroGround>(new Action<int>(OnSelectHero));
    }

    void OnSelectHero(int index)
    {
        // The position in Infos is what gets stored and later sent as the hero index for the
        // challenge.
        var hero = SingletonTemplate<ModelHeroGround>.inst.info.Infos[index];
        _currentHeroIndex = index;
        RefreshHero(hero);
    }

    void RefreshHero(GroundHero hero = null)
    {
        // With no hero, the stats are hidden and the select button is shown; once a hero is chosen
        // the select button is hidden until the next RefreshAll.
        anim.gameObject.SetActive(hero != null);
        textHp.gameObject.SetActive(hero != null);
        textMp.gameObject.SetActive(hero != null);
        textDeal.gameObject.SetActive(hero != null);
        btnSelectHero.gameObject.SetActive(hero == null);

        if(hero != null)
        {
            var heroCfg = HeroConfig.GetItem(hero.HeroId);
            var growCfg = HerogrowConfig.GetItem(hero.HeroId);
            anim.Play(heroCfg.anim);
            textHp.text = hero.Hp.ToString();
            textMp.text = hero.Mp.ToString();
            // choupai is indexed by level minus one, so a level 1 hero reads element 0.
            textDeal.text = growCfg.choupai[hero.Level - 1].ToString();
        }
    }

    void RefreshRight()
    {
        var data = SingletonTemplate<ModelDungeon>.inst.data;
        textTotalDiamond.text = data.TotalDiamond.ToString();
        textExp.text = data.DungeonExp.ToString();
        textCurrentDiamond.text = data.DungeonDiamond.ToString();
        // A rank of 0 is shown as "-".
        textRank.text = data.Rank == 0 ? "-" : data.Rank.ToString();
        // The bag count is shown in parentheses, for example "(3)".
        textBagCount.text = string.Format("({0})", data.BagCards.Count);

        var dailyImg = btnDailyRank.GetComponent<Image>();
        // A null daily reward grays the button with grayMat and makes it non-interactable;
        // otherwise the default material is restored.
        if(data.DailyReward == null)
        {
            dailyImg.material = grayMat;
            btnDailyRank.interactable = false;
        }
        else
        {
            dailyImg.material = null;
            btnDailyRank.interactable = true;
        }

        var monthImg = btnTotalReward.GetComponent<Image>();
        if(data.MonthReward == null)
        {
            monthImg.material = grayMat;
            btnTotalReward.interactable = false;
        }
        else
        {
            monthImg.material = null;
            btnTotalReward.interactable = true;
        }
    }

    void RefreshTime()
    {
        // The season ends with the calendar month: on the 10th of a 31-day month this shows 21,
        // and on the last day it shows 0.
        var now = SingletonTemplate<ModelSystem>.inst.GetNow();
        var days = DateTime.DaysInMonth(now.Year, now.Month);
        textTime.text = string.Format("赛季还有<color=#0000ff>{0}</color>天结束", days - now.Day);
    }

    void RefreshChallengeTimes()
    {
        var data = SingletonTemplate<ModelDungeon>.inst.data;
        textChallengeTimes.text = string.Format("{0}/{1}", data.CurChallengeTimes, data.MaxChallengeTimes);
    }

    void RefreshLevelList()
    {
        var model = SingletonTemplate<ModelDungeon>.inst;
        var monsterIds = model.data.MonsterIds;
        // Each page fills six items, and item i on page p shows level i + 6p + 1; for example page
        // 2, item 3 is level 16. monsterIds is indexed by level minus one, so it must hold an
        // entry for every level shown.
        levelList.Refresh(6, (index, go) =>
        {
            int level = index + _curLevelPage * 6 + 1;
            go.GetComponent<UIDungeonLevelItem>().Init(level, monsterIds[level - 1], model.IsPass(level), model.CanChallenge(level));
        });
        levelList.SetSelectAction(index =>
        {
            // Uses the same page-to-level formula as the item fill, so the picked level matches
            // the item that was clicked.
            _currentLevel = _curLevelPage * 6 + 1 + index;
        });
        btnLeft.gameObject.SetActive(_curLevelPage > 0);
        // Because of integer division, a CurrentLevel of 12 or of 13 both give a max page of 2,
        // which allows pages 0 to 2.
        btnRight.gameObject.SetActive(_curLevelPage < GetMaxPage());
    }

    void OnBtnRewardClick()
    {
        SingletonTemplate<PanelManager>.inst.OpenPanel<PanelDungeonReward>();
    }

    int GetMaxPage()
    {
        return SingletonTemplate<ModelDungeon>.inst.data.CurrentLevel / 6;
    }
}
