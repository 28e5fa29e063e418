/*
 * Drives the ladder screen from ModelLadder data. OnOpen and every onLadderUpdate event redraw the
 * enemy list, rank, coin count and reward buttons, while the hero block is drawn on open and after
 * a hero is picked, and the days-left label is drawn on open only. Buttons either open other
 * panels or send requests through ModelLadder, and an onLadderRank event opens the rank panel with
 * its message. The hero picked in PanelHeroGround is kept as an index, and each enemy row calls
 * back into Challenge with its own row index so both indexes go out in one request.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Framework.UI;

using UObject = UnityEngine.Object;

public class PanelLadder : UIPanel
{    
    public UISelectorList enemyList;
    public AnimationPlayer anim;
    public Text textHp, textMp, textDeal;
    public Button btnSelectHero;
    public Image imgSelectHero;
    public Text textRank, textCoin;
    public Text textTime;
    public Button btnRefresh;
    public Button btnDetail;
    public Button btnRank;
    public Button btnExchange;
    public Button btnReward;

    public Button btnDailyReward;
    public Button btnMonthReward;
    public Material grayMat;

    /// <summary>
    /// Index into ModelHeroGround's hero list; it stays 0 until a hero is picked, so a challenge
    /// before any pick sends 0.
    /// </summary>
    int _currentHeroIndex = 0;

    protected override void Awake()
    {
        base.Awake();   
        btnSelectHero.onClick.AddListener(OnBtnSelectHeroClick);
        btnRefresh.onClick.AddListener(OnBtnRefreshClick);
        btnRank.onClick.AddListener(OnBtnRankClick);
        btnReward.onClick.AddListener(OnBtnRewardClick);
        btnExchange.onClick.AddListener(OnBtnExchangeClick);
        btnDailyReward.onClick.AddListener(OnBtnDailyRewardClick);
        btnMonthReward.onClick.AddListener(OnBtnMonthRewardClick);
    }



    /// <summary>
    /// Each handler added here is removed in RemoveListeners; without that the singleton model
    /// would keep invoking this panel's handlers.
    /// </summary>
    protected override void AddListeners()
    {
        base.AddListeners();
        ModelLadder.inst.onLadderUpdate += OnDataRefresh;
        ModelLadder.inst.onLadderRank += OnLadderRank;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        ModelLadder.inst.onLadderUpdate -= OnDataRefresh;
        ModelLadder.inst.onLadderRank -= OnLadderRank;
    }

    private void OnBtnDailyRewardClick() {
        // Passes the model's daily reward object to the receive panel; RefreshButton disables this
        // button while it is null.
        PanelManager.inst.OpenPanel<PanelLadderRewardReceive>(ModelLadder.inst.data.DailyReward);
    }

    private void OnBtnMonthRewardClick() {
        PanelManager.inst.OpenPanel<PanelLadderRewardReceive>(ModelLadder.inst.data.MonthReward);
    }

    private void OnBtnExchangeClick() {
        PanelManager.inst.OpenPanel<PanelLadderExchange>();
    }

    private void OnBtnRewardClick() {
        PanelManager.inst.OpenPanel<PanelLadderReward>();
    }



    private void OnLadderRank(S2CLadderRank msg)
    {
        PanelManager.inst.OpenPanel<PanelLadderRank>(msg);
    }

    private void OnBtnRankClick()
    {
        ModelLadder.inst.C2SLadderRank();
    }

    private void OnBtnRefreshClick()
    {
        ModelLadder.inst.C2SLadderRefreshEnemy();
    }

    private void OnBtnSelectHeroClick()
    {
        // The hero picker gets OnSelectHero as its callback and reports the chosen position in the
        // hero list.
        PanelManager.inst.OpenPanel<PanelHeroGround>(new Action<int>(OnSelectHero));
    }   


    /// <summary>
    /// index must be valid for ModelHeroGround.inst.info.Infos; it is stored for Challenge and the
    /// hero's stats are shown.
    /// </summary>
    private void OnSelectHero(int index) {
        var hero = ModelHeroGround.inst.info.Infos[index];
        //记录当前选中
        _currentHeroIndex = index;
        RefreshHero(hero);
    }
    
    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);     
        OnDataRefresh();
        // Called without a hero, so the stat block starts hidden with the placeholder image, while
        // _currentHeroIndex keeps its previous value.
        RefreshHero();        
        RefreshTime();
        // -1 marks no pending rank change. The upgrade panel opens only when the current Rank
        // number is below lastRank, e.g. lastRank 120 and Rank 80 open it with (120, 80) and reset
        // the marker; otherwise lastRank is left as is.
        if(ModelLadder.inst.lastRank != -1) {
            if(ModelLadder.inst.lastRank > ModelLadder.inst.data.Rank) { //排名变化了
                PanelManager.inst.OpenPanel<PanelLadderUpgrade>(ModelLadder.inst.lastRank, ModelLadder.inst.data.Rank);
                ModelLadder.inst.lastRank = -1;
            }
        }
        ModelLadder.inst.C2SRequestLadderRank();
    }


    private void OnDataRefresh()
    {
        RefreshEnemyList();
        RefreshRank();
        RefreshCoin();
        RefreshButton();
    }

    /// <summary>
    /// Each reward button is grayed with grayMat and made non-interactable while its reward is
    /// null, and restored with no material otherwise, so both follow every data refresh.
    /// </summary>
    private void RefreshButton() {
        var data = ModelLadder.inst.data;
        var dImage = btnDailyReward.GetComponent<Image>();
        if(data.DailyReward == null) {
            dImage.material = grayMat;
            btnDailyReward.interactable = false;
        } else {
            dImage.material = null;
            btnDailyReward.interactable = true;
        }

        var mImage = btnMonthReward.GetComponent<Image>();
        if(data.MonthReward == null) {
            mImage.material = grayMat;
            btnMonthReward.interactable = false;
        } else {
            mImage.material = null;
            btnMonthReward.interactable = true;
        }
    }

    void RefreshTime() {
        var now = ModelSystem.inst.GetNow();
        var month = now.Month;
        var days = DateTime.DaysInMonth(now.Year, month);
        textTime.text = string.Format("{0}月01日00:00-{0}月{1}日23:59", month, days);
        // The label ends up holding only the days left after today, e.g. the 12th of a 30-day
        // month shows 18 and the last day shows 0.
        textTime.text = (days - now.Day).ToString();
    }

    void RefreshCoin() {
        textCoin.text = ModelLadder.inst.data.Coin.ToString();
    }

    void RefreshRank()
    {
        var rank = ModelLadder.inst.data.Rank;
        // Rank 0 is shown as 500+, any other value as the number itself.
        textRank.text = rank != 0 ? rank.ToString() : "500+";
    }


    /// <summary>
    /// A null hero hides the animation and stat texts and shows imgSelectHero instead.
    /// </summary>
    void RefreshHero(GroundHero hero = null)
    {
        //基础信息
        anim.gameObject.SetActive(hero != null);
        textHp.gameObject.SetActive(hero != null);
        textMp.gameObject.SetActive(hero != null);
        textDeal.gameObject.SetActive(hero != null);
        imgSelectHero.enabled = (hero == null);
        if(hero != null) {            
            var heroCfg = HeroConfig.GetItem(hero.HeroId);
            var heroGrowCfg = HerogrowConfig.GetItem(hero.HeroId);
            anim.Play(heroCfg.anim);
            textHp.text = hero.Hp.ToString();
            textMp.text = hero.Mp.ToString();
            // choupai is indexed by level minus one, so level 1 reads entry 0; Level must be at
            // least 1 and within the table.
            textDeal.text = heroGrowCfg.choupai[hero.Level-1].ToString();
        }
    }

    void RefreshEnemyList()
    {
        var enemies = ModelLadder.inst.data.Players;
        // Rows are matched to Players by index, and each row gets its index plus Challenge as its
        // callback.
        enemyList.Refresh(enemies.Count, (index, go) => {
            var item = go.GetComponent<UIViewLadderHeroInfo>();
            item.Init(enemies[index], index, Challenge);
        });
    }

    void Challenge(int index)
    {
        // Sends the selected hero's index and the enemy's position in Players.
        ModelLadder.inst.C2SChallengeLadder(_currentHeroIndex, index);
    } 
    
}
