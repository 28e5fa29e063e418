/*
 * Pages through every CardConfig entry, 18 per page, marking each card as unlocked or locked by
 * whether ModelCollection has it.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIViewCollectionCard : MonoBehaviour
{
    /// <summary>
    /// Cards shown per page. Every item shown on a page reads a config entry.
    /// </summary>
    private const int CARD_PAGE_COUNT = 18;
    public UIList cardList;
    public Text textPage;
    public Button btnLeft;
    public Button btnRight;
    /// <summary>
    /// Zero-based page index; Open resets it to 0.
    /// </summary>
    private int _curPage;

    private void Awake()
    {
        btnLeft.onClick.AddListener(OnBtnLeftClick);
        btnRight.onClick.AddListener(OnBtnRightClick);
    }

    void OnBtnLeftClick()
    {
        // Stops at page 0.
        if (_curPage > 0)
        {
            _curPage--;
            RefreshCard();
        }
    }

    void OnBtnRightClick()
    {
        // The page count is CardConfig.Count / 18 rounded up. For example, 40 cards gives 3
        // pages, indexes 0 to 2.
        if (_curPage < (CardConfig.Count + CARD_PAGE_COUNT - 1) / CARD_PAGE_COUNT - 1)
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

    void RefreshCard()
    {
        // Showing the view here means any refresh, paging included, makes it visible.
        gameObject.SetActive(true);
        // The last page draws only what remains: with 40 cards, page 2 draws Min(18, 40 - 36) = 4
        // items.
        cardList.Foreach<UIViewCollectionCardItem>(System.Math.Min(CARD_PAGE_COUNT, CardConfig.Count - _curPage * CARD_PAGE_COUNT), delegate (int index, UIViewCollectionCardItem item)
        {
            // Maps the slot on the page to its place in CardConfig.list; page 1, slot 5 is entry
            // 23.
            var curIndex = _curPage * CARD_PAGE_COUNT + index;
            var config = CardConfig.list[curIndex];
            item.Init(config.id, SingletonTemplate<ModelCollection>.inst.IsCardExist(config.id));
        });

        // The displayed page is one-based, as in 3/3 for the last of three pages.
        textPage.text = string.Format("{0}/{1}", _curPage + 1, (CardConfig.Count + CARD_PAGE_COUNT - 1) / CARD_PAGE_COUNT);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
