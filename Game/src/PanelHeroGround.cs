/*
 * Shows the player's ground heroes three to a page, with paging buttons, a used/capacity count,
 * and the hand cards and equipment of the selected hero. Every onHeroGroundUpdate from
 * ModelHeroGround, and every OnOpen, runs Refresh, which goes back to the first page and rebuilds
 * the count and the list. RefreshList fills the three slots and selects the first one. OnSelect
 * maps the selected slot back to a hero and fills the two card lists. An optional Action<int>
 * passed to OnOpen turns the slots into a picker: confirming a hero reports its index and closes
 * the panel.
 */
using System;
using Framework;
using Framework.UI;
using Google.Protobuf.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PanelHeroGround : UIPanel
{
    public UISelectorList uiList;                   // 英雄列表
    public Button btnExpand;                        // 扩建
    public Button btnLeft;                          // 左
    public Button btnRight;                         // 右
    public Text textCount;
    public GameObject empty;
    public GameObject cards;
    public UIList handCardList;                     // 手牌
    public UIList equipList;                        // 装备
    
    /// <summary>
    /// Slots per page; RefreshList, OnSelect and GetMaxPage all use it to turn a slot position into
    /// an index in Infos.
    /// </summary>
    private const int PAGE_COUNT = 3;
    private int _curPage;
    /// <summary>
    /// Set from the first OnOpen parameter; when non-null, items get OnConfirmHero and show a
    /// confirm button instead of the retire button.
    /// </summary>
    private Action<int> _callback;

    protected override void Awake()
    {
        base.Awake();

        btnExpand.onClick.AddListener(OnBtnExpandClick);
        btnLeft.onClick.AddListener(OnBtnLeftClick);
        btnRight.onClick.AddListener(OnBtnRightClick);

        uiList.SetSelectAction(OnSelect);
    }

    protected override void AddListeners()
    {
        base.AddListeners();

        ModelHeroGround.inst.onHeroGroundUpdate += Refresh;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();

        ModelHeroGround.inst.onHeroGroundUpdate -= Refresh;
    }

    private void Refresh()
    {
        // Any model update returns to page 0, so the page can't point past the last hero after the
        // list shrinks.
        _curPage = 0;
        RefreshCount();
        RefreshList();
    }

    private void OnBtnExpandClick()
    {
        ModelHeroGround.inst.C2SExpandHeroGround();
    }

    private void OnBtnLeftClick()
    {
        if (_curPage > 0)
        {
            _curPage--;
            RefreshList();
        }
    }

    private void OnBtnRightClick()
    {
        if (_curPage < GetMaxPage())
        {
            _curPage++;
            RefreshList();
        }
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        if (param.Length > 0)
        {
            _callback = (Action<int>) param[0];
        }

        Refresh();
    }

    private void OnSelect(int index)
    {
        RepeatedField<GroundHero> heros = ModelHeroGround.inst.info.Infos;
        // Converts the slot index within the page into an index in Infos: slot 1 on page 2 is 2 *
        // 3 + 1 = 7.
        index = _curPage * PAGE_COUNT + index;
        GroundHero info = null;
        if (index < heros.Count)
        {
            info = heros[index];
        }

        // A slot past the end of the list returns without touching the card lists, so they keep
        // what they showed before.
        if (info == null)
        {
            return;
        }

        handCardList.Refresh(info.HandCards.Count, (i, go) =>
        {
            CardItem item = go.GetComponent<CardItem>();
            CardInfo cardInfo = info.HandCards[i];
            item.Init(cardInfo.CardId, cardInfo.Count, true);
        });

        equipList.Refresh(info.Equips.Count, (i, go) =>
        {
            CardItem item = go.GetComponent<CardItem>();
            CardInfo cardInfo = info.Equips[i];
            item.Init(cardInfo.CardId, cardInfo.Count, true);
        });
    }

    private void RefreshCount()
    {
        HeroGroundInfo groundInfo = ModelHeroGround.inst.info;
        textCount.text = string.Format("{0}/{1}", groundInfo.Infos.Count, ModelHeroGround.inst.GetGroundCount());
    }

    private void OnConfirmHero(int index)
    {
        _callback?.Invoke(index);
        OnClose();
    }

    private void RefreshList()
    {
        RepeatedField<GroundHero> heros = ModelHeroGround.inst.info.Infos;
        uiList.Refresh(PAGE_COUNT, (index, go) =>
        {
            UIHeroGroundItem item = go.GetComponent<UIHeroGroundItem>();
            // Same mapping as OnSelect; the closure rewrites its own index, so item.Init receives
            // the absolute index.
            index = _curPage * PAGE_COUNT + index;
            GroundHero info = null;
            if (index < heros.Count)
            {
                info = heros[index];
            }

            if (_callback != null)
            {
                item.Init(info, index, OnConfirmHero);
            }
            else
            {
                item.Init(info, index, null);
            }
            // Slots without a hero are drawn empty and can't be selected.
            go.GetComponent<UISelectorItem>().SetEnabled(info != null);
        });
        uiList.SelectIndex(0);

        btnLeft.gameObject.SetActive(_curPage > 0);
        btnRight.gameObject.SetActive(_curPage < GetMaxPage());

        empty.SetActive(heros.Count == 0);
        cards.SetActive(heros.Count > 0);
    }

    /// <summary>
    /// Gives the last page index, which is the page count (hero count divided by PAGE_COUNT,
    /// rounded up) minus one. With 7 heroes that is 2 + 1 = 3 pages, so 2. With 6 heroes it is 1.
    /// With 0 heroes it is -1, which keeps the right button hidden.
    /// </summary>
    private int GetMaxPage()
    {
        int count = ModelHeroGround.inst.info.Infos.Count / PAGE_COUNT;
        if (ModelHeroGround.inst.info.Infos.Count % PAGE_COUNT > 0)
        {
            count++;
        }

        return count - 1;
    }
}
