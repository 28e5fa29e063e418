/*
 * Shop panel with one buy entry per hero config, a daily and a resume gift button, and a button
 * that opens the exchange panel. Buttons send ModelShop requests. ModelShop's onDataUpdate then
 * runs Refresh, which re-inits each UIViewShopItem. Refresh also grays out and disables every
 * purchase ModelShop reports as unavailable. TipsTrigger events open PanelTipsSimple with a title
 * and description when a trigger starts and close it when it ends.
 */
using System;
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelShop : UIPanel
{
    public UISelectorList shopList;
    public Button btnDaily;
    
    public Button btnResume;
    
    public Image imgDaily;
    
    public Image imgResume;

    /// <summary>
    /// Assigned to the image of an unavailable purchase. Setting null restores the default
    /// material.
    /// </summary>
    public Material grayMat;

    public Button btnExchange;

    public TipsTrigger gift1Trigger;

    public TipsTrigger gift2Trigger;
    
    protected override void Awake()
    {
        base.Awake();
        btnDaily.onClick.AddListener(OnBtnDailyClick);
        btnResume.onClick.AddListener(OnBtnResumeClick);
        btnExchange.onClick.AddListener(OnBtnExchangeClick);

        // true opens the tip anchored at the trigger's transform, with title and description at
        // param[1] and param[2] where PanelTipsSimple reads them. false closes it.
        gift1Trigger.triggerEvent += isTrigger =>
        {
            if (isTrigger)
            {
                PanelManager.inst.OpenPanel<PanelTipsSimple>(gift1Trigger.transform, "幸运的快速成长军需", "立刻获得100个随机精通道具，1000金币和一个佣兵代币。小概率获赠80血钻");
            }
            else
            {
                PanelManager.inst.ClosePanel<PanelTipsSimple>();
            }
        };
        
        gift2Trigger.triggerEvent += isTrigger =>
        {
            if (isTrigger)
            {
                PanelManager.inst.OpenPanel<PanelTipsSimple>(gift2Trigger.transform, "复活礼包", "立刻获得10个复活药水，每天只能购买一次");
            }
            else
            {
                PanelManager.inst.ClosePanel<PanelTipsSimple>();
            }
        };
        
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        ModelShop.inst.onDataUpdate += Refresh;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        ModelShop.inst.onDataUpdate -= Refresh;
    }

    private void OnBtnDailyClick()
    {
        ModelShop.inst.C2SBuyShopDaily();
    }

    private void OnBtnResumeClick()
    {
        ModelShop.inst.C2SBuyShopResume();
    }

    private void OnBtnExchangeClick()
    {
        PanelManager.inst.OpenPanel<PanelExchange>();
    }
    
    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        Refresh();
    }

    private void Refresh()
    {
        // Entry index maps directly to the HeroConfig.list index, so the entry count follows the
        // hero config count.
        shopList.Foreach<UIViewShopItem>(HeroConfig.Count, (index, item) =>
        {
            item.Init(HeroConfig.list[index].id);
        });

        // Availability drives both the gray material and whether the button can be pressed.
        if (ModelShop.inst.CanBuyDaily())
        {
            imgDaily.material = null;
            btnDaily.interactable = true;
        }
        else
        {
            imgDaily.material = grayMat;
            btnDaily.interactable = false;
        }

        if (ModelShop.inst.CanBuyResume())
        {
            imgResume.material = null;
            btnResume.interactable = true;
        }
        else
        {
            imgResume.material = grayMat;
            btnResume.interactable = false;
        }
    }
}


/// <summary>
/// One per-hero shop entry. Init sets _heroId, which both the buy click and the tip read, so Init
/// must run before either can fire meaningfully.
/// </summary>
public class UIViewShopItem : MonoBehaviour
{
    public Button btnBuy;
    public Image imgBtn;

    public Material grayMat;
    
    public TipsTrigger tipsTrigger;
    
    private int _heroId;
    
    private void Awake()
    {
        btnBuy.onClick.AddListener(() =>
        {
            ModelShop.inst.C2SBuyShopItem(_heroId);
        });
        
        tipsTrigger.triggerEvent += isTrigger =>
        {
            if (isTrigger)
            {
                // The tip title is built from the hero's configured name.
                var heroCfg = HeroConfig.GetItem(_heroId);
                string title = $"{heroCfg.name}的军需品";
                PanelManager.inst.OpenPanel<PanelTipsSimple>(transform, title, "立刻获得9个随机的牧师精通道具。每天限购一次");
            }
            else
            {
                PanelManager.inst.ClosePanel<PanelTipsSimple>();
            }
        };
    }
    
    public void Init(int heroId)
    {
        _heroId = heroId;
        // The same check sets the gray material and interactable together, so look and state stay
        // in step.
        var can = ModelShop.inst.CanBuyHeroItem(_heroId);
        imgBtn.material = can ? null : grayMat;
        btnBuy.interactable = can;
    }
}
