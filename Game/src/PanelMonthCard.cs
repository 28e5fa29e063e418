/*
 * Shows month-card offers, each a UIViewMonthCardItem configured by its id. Each item refreshes
 * itself on Start. The panel also refreshes all of them when ModelPlayer raises onMonthCardUpdate
 * while its listeners are registered. An item without an owned card shows the price and an open
 * button that starts a purchase. An owned card shows the days remaining and a receive button,
 * greyed and disabled when it can't be received.
 */
using DG.Tweening;
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelMonthCard : UIPanel
{
    public UIViewMonthCardItem[] items;

    protected override void AddListeners()
    {
        base.AddListeners();

        SingletonTemplate<ModelPlayer>.inst.onMonthCardUpdate += RefreshItems;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();

        SingletonTemplate<ModelPlayer>.inst.onMonthCardUpdate -= RefreshItems;
    }

    private void RefreshItems()
    {
        foreach(var i in items)
        {
            i.Refresh();
        }
    }
}

public class UIViewMonthCardItem : MonoBehaviour
{
    public int id;
    public Text textTime;
    public Text textDiamond;
    public Text textDiamond2;
    public Text textPrice;
    public GameObject unlockHero;
    public Button btnReceive;
    public Button btnOpen;
    public Material grayMat;

    private void Awake()
    {
        btnReceive.onClick.AddListener(OnBtnReceiveClick);
        btnOpen.onClick.AddListener(OnBtnOpenClick);
    }

    private void Start()
    {
        Refresh();
    }

    public void Refresh()
    {
        var mc = SingletonTemplate<ModelPlayer>.inst.GetMonthCard(id);
        var cfg = YuekaConfig.GetItem(id);

        if(unlockHero != null)
        {
            // The unlock-hero marker shows only while the player lacks the hero this config
            // unlocks, and the field may be left unassigned.
            unlockHero.gameObject.SetActive(SingletonTemplate<ModelPlayer>.inst.GetHeroInfo(cfg.unlockhero) == null);
        }
        btnOpen.gameObject.SetActive(mc == null);
        textTime.transform.parent.gameObject.SetActive(mc != null);
        textPrice.transform.parent.gameObject.SetActive(mc == null);

        textDiamond.text = cfg.dailyget.ToString();
        textDiamond2.text = cfg.getxuezuan.ToString();
        if (mc != null)
        {
            btnReceive.gameObject.SetActive(true);
            bool canReceive = SingletonTemplate<ModelPlayer>.inst.CanReceiveMonthCard(mc);
            // A null material puts back the Image's default look, and grayMat is applied only when
            // receiving isn't allowed.
            btnReceive.GetComponent<Image>().material = canReceive ? null : grayMat;
            btnReceive.interactable = canReceive;
            var date1 = SingletonTemplate<ModelSystem>.inst.GetDate(mc.Time);
            var date2 = SingletonTemplate<ModelSystem>.inst.GetNow();
            // Days takes only the whole-day part of the difference, so an expiry 3 days 20 hours
            // ahead shows 3天.
            textTime.text = string.Format("{0}天", (date1 - date2).Days);
        }
        else
        {
            textPrice.text = string.Format("{0}￥", cfg.price);
        }
    }

    private void OnBtnReceiveClick()
    {
        // 领取月卡奖励
        SingletonTemplate<ModelPlayer>.inst.C2SReceiveMonthCard(id);
    }

    private void OnBtnOpenClick()
    {
        var cfg = YuekaConfig.GetItem(id);
        if (cfg != null)
        {
            QuickPay.inst.BuyMonthCard(cfg);
        }
    }
}
