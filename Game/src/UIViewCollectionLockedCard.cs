/*
 * Shows the card unlock entries as a paged grid of 18, with an optional filter to one hero's cards
 * that is picked from a search list. While _curSelectHeroIndex is -1, the whole
 * CardlockConfig.list is shown. For a chosen hero, GetCardList keeps only the cards that pass
 * CardUtil.CheckCardProfession and caches that list per hero index in _cardMap. Picking the same
 * hero a second time clears the filter. The view subscribes to ModelCollection unlock updates in
 * Awake and unsubscribes in OnDestroy; RefreshCard both redraws the grid and activates the view.
 */
using Framework;
using Framework.UI;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIViewCollectionLockedCard : MonoBehaviour
{
    private const int CARD_PAGE_COUNT = 18;

    public UIList cardList;
    public UISelectorList searchList;
    public Toggle toggleSearch;
    public Text textPage;
    public Button btnLeft;
    public Button btnRight;
    private int _curPage;
    private List<CardlockConfigItem> _curList;

    private void Awake()
    {
        btnLeft.onClick.AddListener(OnBtnLeftClick);
        btnRight.onClick.AddListener(OnBtnRightClick);
        toggleSearch.onValueChanged.AddListener(OnToggleSearch);
        searchList.SetSelectAction(OnSelectHero);
        SingletonTemplate<ModelCollection>.inst.onUnlockCardUpdate += RefreshCard;
        _curList = GetCardList();
        RefreshSearch();
    }

    /// <summary>
    /// Maps a hero id to its position in HeroConfig.list; if no hero matches, the previous index is
    /// kept. The page is not reset here.
    /// </summary>
    public void SetHeroIndex(int heroId)
    {
        for(int i = 0; i < HeroConfig.list.Count; ++i)
        {
            if(HeroConfig.list[i].id == heroId)
            {
                _curSelectHeroIndex = i;
                break;
            }
        }
        _curList = GetCardList();
    }

    /// <summary>
    /// Each hero index gets its filtered list built once, and later lookups reuse that list.
    /// </summary>
    private Dictionary<int, List<CardlockConfigItem>> _cardMap = new Dictionary<int, List<CardlockConfigItem>>();
    private int _curSelectHeroIndex = -1;

    private List<CardlockConfigItem> GetCardList()
    {
        if (_curSelectHeroIndex == -1)
        {
            return CardlockConfig.list;
        }
        if(!_cardMap.TryGetValue(_curSelectHeroIndex, out var list))
        {
            list = new List<CardlockConfigItem>();
            var heroId = HeroConfig.list[_curSelectHeroIndex].id;
            foreach (var cardLock in CardlockConfig.list)
            {
                if (CardUtil.CheckCardProfession(cardLock.cardId, heroId))
                {
                    list.Add(cardLock);
                }
            }
            _cardMap.Add(_curSelectHeroIndex, list);
        }
        return list;
    }

    private void OnSelectHero(int index)
    {
        if (_curSelectHeroIndex == index)
        {
            // Selecting the hero that is already selected turns the filter off.
            _curSelectHeroIndex = -1;
        }
        else
        {
            _curSelectHeroIndex = index;
        }
        _curPage = 0;
        _curList = GetCardList();
        RefreshCard();
    }

    void OnDestroy()
    {
        SingletonTemplate<ModelCollection>.inst.onUnlockCardUpdate -= RefreshCard;
    }

    void OnToggleSearch(bool isOn)
    {
        searchList.gameObject.SetActive(isOn);
    }

    void OnBtnLeftClick()
    {
        if (_curPage > 0)
        {
            _curPage--;
            RefreshCard();
        }
    }

    void OnBtnRightClick()
    {
        // The page count is a ceiling division: 37 cards give (37 + 17) / 18 = 3 pages, so the
        // last page index is 2.
        if (_curPage < (_curList.Count + CARD_PAGE_COUNT - 1) / CARD_PAGE_COUNT - 1)
        {
            _curPage++;
            RefreshCard();
        }
    }

    public void Open()
    {
        _curPage = 0;
        RefreshCard();
    }

    void RefreshSearch()
    {
        searchList.Refresh(HeroConfig.Count, (index, go)=>
        {
            go.GetComponentInChildren<Text>().text = HeroConfig.list[index].name;
        });
    }

    void RefreshCard()
    {
        gameObject.SetActive(true);
        // The items on the current page are the smaller of 18 and the cards left: with 37 cards,
        // page 2 holds 37 - 36 = 1 item.
        cardList.Foreach<UIViewCollectionLockedCardItem>(Math.Min(CARD_PAGE_COUNT, _curList.Count - _curPage * CARD_PAGE_COUNT), (index, item) =>
        {
            var realIndex = _curPage * CARD_PAGE_COUNT + index;
            var cfg = _curList[realIndex];
            item.Init(cfg);
        });
        // Shows a one-based page over the total pages, for example "1/3"; an empty list gives
        // "1/0".
        textPage.text = string.Format("{0}/{1}", _curPage + 1, (_curList.Count + CARD_PAGE_COUNT - 1)/CARD_PAGE_COUNT);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
