/*
 * Runs the monster collection page. It is a paged list of six monsters, and a toggle switches
 * between all monsters and bosses only. Clicking a monster fills the detail area with its
 * animation, marks, skill, stats and starting deck. For monsters that are not unlocked, the stats
 * show "?", the deck is hidden and the animation is tinted black. Open must run before the page
 * buttons, the toggle or a click are used, because it builds _monsterList and _bossList. The
 * chosen monster is kept by id, so its highlight follows it across pages and across filter
 * changes.
 */
using Framework;
using Framework.UI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIViewCollectionMonster : MonoBehaviour
{
    private const int MONSTER_PAGE_COUNT = 6;

    public UISelectorList monsterList;
    public Text textMonsterPage;
    public Button btnMonsterPageLeft;
    public Button btnMonsterPageRight;

    public AnimationPlayer anim;
    public SkillItem skillItem;
    public UIList tokenList;
    public Text textHp;
    public Text textMp;
    public Text textDeal;
    public UIList cardList;
    public CustomHorizontalLayoutGroup layoutGroup;
    public Material blackMat;
    public Toggle toggle;
    public Text textDiscover;

    private int _curMonsterPage;
    private int _curSelectMonster;
    private List<MonsterConfigItem> _monsterList;
    private List<MonsterConfigItem> _bossList;

    public void Open()
    {
        _curMonsterPage = 0;
        _monsterList = MonsterConfig.list;
        _bossList = new List<MonsterConfigItem>();
        foreach(var monster in _monsterList)
        {
            if(monster.isBoss == 1)
            {
                _bossList.Add(monster);
            }
        }
        RefreshMonster(_monsterList);
        // The percentage is truncated and counts against every monster, not only bosses: 37 found
        // out of 120 gives 30.83, shown as "30%".
        textDiscover.text = (int)((float)SingletonTemplate<ModelCollection>.inst.data.MonsterIds.Count / (float)_monsterList.Count * 100) + "%";
    }

    private void Awake()
    {
        btnMonsterPageLeft.onClick.AddListener(OnBtnMonsterPageLeftClick);
        btnMonsterPageRight.onClick.AddListener(OnBtnMonsterPageRightClick);
        monsterList.SetSelectAction(OnMonsterClick);
        toggle.onValueChanged.AddListener(OnToggle);
    }

    void OnToggle(bool isOn)
    {
        // Switching the filter goes back to the first page, because the old page may not exist in
        // the other list.
        _curMonsterPage = 0;
        RefreshMonster(isOn ? _bossList : _monsterList);
    }

    void OnBtnMonsterPageLeftClick()
    {
        if(_curMonsterPage > 0)
        {
            _curMonsterPage--;
            RefreshMonster(toggle.isOn ? _bossList : _monsterList);
        }
    }

    void OnBtnMonsterPageRightClick()
    {
        var list = toggle.isOn ? _bossList : _monsterList;
        // The page count is a ceiling division: 13 monsters give (13 + 5) / 6 = 3 pages, so paging
        // stops at index 2.
        if(_curMonsterPage < (list.Count + MONSTER_PAGE_COUNT - 1)/MONSTER_PAGE_COUNT - 1)
        {
            _curMonsterPage++;
            RefreshMonster(list);
        }
    }

    void RefreshMonster(List<MonsterConfigItem> list)
    {
        gameObject.SetActive(true);
        // The items on a page are the smaller of six and the monsters left; for 13 monsters, page
        // 2 holds 1.
        monsterList.Foreach<UIViewCollectionMonsterItem>(System.Math.Min(MONSTER_PAGE_COUNT, list.Count - _curMonsterPage * MONSTER_PAGE_COUNT), (index, item) =>
        {
            var realIndex = _curMonsterPage * MONSTER_PAGE_COUNT + index;
            var cfg = list[realIndex];
            item.Init(cfg, SingletonTemplate<ModelCollection>.inst.IsMonsterUnlock(cfg.id));
            // The highlight is matched by monster id rather than slot, so a slot showing a
            // different monster after a page change is cleared.
            if (_curSelectMonster == cfg.id)
            {
                item.GetComponent<UISelectorItem>().SetSelectState(true);
            }
            else
            {
                item.GetComponent<UISelectorItem>().SetSelectState(false);
            }
        });
        textMonsterPage.text = string.Format("{0}/{1}", _curMonsterPage + 1, (list.Count + MONSTER_PAGE_COUNT - 1)/MONSTER_PAGE_COUNT);
    }

    void OnMonsterClick(int index)
    {
        // Turns the slot index back into a list position, using the same list the toggle picked in
        // RefreshMonster.
        var realIndex = _curMonsterPage * MONSTER_PAGE_COUNT + index;
        var list = toggle.isOn ? _bossList : _monsterList;
        var cfg = list[realIndex];
        var isUnlock = SingletonTemplate<ModelCollection>.inst.IsMonsterUnlock(cfg.id);

        anim.Play(cfg.anim);
        tokenList.Foreach<ViewBattleToken>(cfg.mark.Length, (i, item) =>
        {
            item.Init(cfg.mark[i], 0, null);
        });
        if(cfg.skillid > 0)
        {
            skillItem.Init(cfg.skillid);
        }
        // The skill item is shown only when skillid is positive.
        skillItem.gameObject.SetActive(cfg.skillid > 0);
        textHp.text = isUnlock ? cfg.baseHP.ToString() : "?";
        textMp.text = isUnlock ? cfg.mana.ToString() : "?";
        textDeal.text = isUnlock ? cfg.cardDraw.ToString() : "?";

        if (isUnlock)
        {
            var cardCfg = DeckConfig.GetItem(cfg.startcard);
            // cardId and amount are parallel arrays, so amount[i] is the count drawn for
            // cardId[i].
            cardList.Foreach<CardItem>(cardCfg.cardId.Length, (i, item) =>
            {
                item.Init(cardCfg.cardId[i], cardCfg.amount[i], true);
            });
            // The layout is rebuilt after the cards are filled so it fits the new card count.
            layoutGroup.SetLayoutHorizontal(false);
            anim.SetColor(Color.white);
        }
        else
        {
            cardList.HideAll();
            anim.SetColor(Color.black);
        }

        // This id is what RefreshMonster compares against to keep the highlight.
        _curSelectMonster = cfg.id;
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
