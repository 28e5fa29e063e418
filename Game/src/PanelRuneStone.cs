/*
 * Rune stone inventory screen: it lists the player's rune stones, always with equipped ones first,
 * then sorted by level or by preciousness, and optionally filtered by hero. It also shows the
 * details and experience of the selected stone. RuneList receives RefreshInfo as its selection
 * callback and OnUpgrade as its upgrade callback. The upgrade panel gets RefreshAddExp to preview
 * experience and OnRequestCompound to send the compound for _curInfo. _sort_type, _sort_big and
 * _curSelectHeroIndex are read by Sort and updateRuneList, so each change to them is followed by a
 * list rebuild.
 */
using Framework;
using Framework.UI;
using Google.Protobuf.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelRuneStone : UIPanel
{
    public Text textName;
    public Text textQua;
    public Image icon;
    public Text textLevel;
    public Image imgExp;
    public Image imgExpAdd;
    public Text textExp;
    public Text textDescCur;
    public Text textDescNext;
    public Text textNextLevel;

    public Button btnCompoundOnekey;
    public Button btnUpgrade;

    public RuneList runeList;
    public UISelectorList tagList;
    public Image imgArrow0;
    public Image imgArrow1;

    public UISelectorList heroList;
    public Text txtHeroSelect;
    public GameObject groupHero;

    /// <summary>
    /// Upgrade callback from the rune list. It ignores its argument and opens the upgrade panel for
    /// _curInfo with the same two callbacks as OnBtnUpgrade, but it leaves the upgrade button and
    /// tags visible.
    /// </summary>
    void OnUpgrade(RuneStoneInfo info)
    {
        PanelManager.inst.OpenPanel<PanelRuneStoneUpgrade>(new System.Action<List<RuneStoneInfo>>(RefreshAddExp), new System.Action<List<RuneStoneInfo>>(OnRequestCompound), _curInfo);
    }

    /// <summary>
    /// Sends the stones chosen in the upgrade panel as material for the selected stone's Guid. It
    /// does nothing while no stone is selected.
    /// </summary>
    void OnRequestCompound(List<RuneStoneInfo> list)
    {
        if (_curInfo != null)
        {
            ModelPlayer.inst.C2SRuneStoneCompound(list, _curInfo.Guid);
        }
    }

    /// <summary>
    /// -1 means no tag is applied yet, so the next OnTagClick counts as a new tag. OnClose resets
    /// it to -1.
    /// </summary>
    private int _sort_type = -1;
    /// <summary>
    /// True means higher values come first for the tag's primary key.
    /// </summary>
    private bool _sort_big;
    private RuneStoneInfo _curInfo;
    /// <summary>
    /// Index into HeroConfig.list, or -1 for no hero filter.
    /// </summary>
    private int _curSelectHeroIndex = -1;

    protected override void Awake()
    {
        base.Awake();

        btnCompoundOnekey.onClick.AddListener(ModelPlayer.inst.C2SRuneCompoundOnekey);

        tagList.SetSelectAction(OnTagClick);
        heroList.SetSelectAction(OnSelectHero);
        // Hero entries are built once from HeroConfig here, not on each open.
        RefreshHeroList();
    }

    protected override void AddListeners()
    {
        base.AddListeners();

        ModelPlayer.inst.onRuneStoneCompound += OnRuneStoneCompound;
        ModelPlayer.inst.onRuneStonesUpdate += OnRuneStonesUpdate;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();

        ModelPlayer.inst.onRuneStoneCompound -= OnRuneStoneCompound;
        ModelPlayer.inst.onRuneStonesUpdate -= OnRuneStonesUpdate;
    }

    /// <summary>
    /// A general update clears the selection first. OnTagClick with the unchanged tag then rebuilds
    /// with Guid -1, because _curInfo is already null, and with stayPage true. RefreshAddExp(null)
    /// then clears the preview bar.
    /// </summary>
    private void OnRuneStonesUpdate()
    {
        RefreshInfo(null);
        OnTagClick(_sort_type);
        RefreshAddExp(null);
    }

    /// <summary>
    /// The selection is kept here. Because the tag is unchanged, OnTagClick passes _curInfo.Guid
    /// and stayPage true to the rebuild.
    /// </summary>
    private void OnRuneStoneCompound()
    {
        RefreshInfo(_curInfo);
        OnTagClick(_sort_type);
        RefreshAddExp(null);
    }

    public void OnBtnUpgrade()
    {
        if (_curInfo == null)
        {
            return;
        }

        // Tags and the upgrade button stay hidden while the upgrade panel is open. A later
        // RefreshAddExp(null) shows them again.
        btnUpgrade.gameObject.SetActive(false);
        tagList.gameObject.SetActive(false);

        PanelManager.inst.OpenPanel<PanelRuneStoneUpgrade>(new System.Action<List<RuneStoneInfo>>(RefreshAddExp), new System.Action<List<RuneStoneInfo>>(OnRequestCompound), _curInfo);
    }

    public override void OnClose()
    {
        base.OnClose();
        // The upgrade panel is closed along with this one. Resetting _sort_type makes the next
        // open's SelectIndex(0) count as a new tag, which resets the direction and the hero
        // filter.
        PanelManager.inst.ClosePanel<PanelRuneStoneUpgrade>();
        _sort_type = -1;
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        // The selection is cleared before tag 0 is selected, which goes through OnTagClick to
        // build the list.
        RefreshInfo(null);

        tagList.SelectIndex(0);
    }

    /// <summary>
    /// Previews experience after consuming the listed stones. A stone with the same rune Id as
    /// _curInfo adds its full experience, and any other adds 70% rounded down. For example, with
    /// current Exp 40, a same-Id stone worth 100 and another worth 50 give 40 + 100 + 35 = 175. A
    /// null list adds nothing and also restores the tag list and upgrade button.
    /// </summary>
    void RefreshAddExp(List<RuneStoneInfo> list)
    {
        if (list == null)
        {
            tagList.gameObject.SetActive(true);
            btnUpgrade.gameObject.SetActive(_curInfo != null);
        }

        if (_curInfo == null)
        {
            imgExpAdd.fillAmount = 0;
            return;
        }

        int expAdd = 0;
        if (list != null)
        {
            foreach (var info in list)
            {
                var exp = RuneUtil.GetRuneExp(info);
                if (info.Id == _curInfo.Id)
                {
                    expAdd += exp;
                }
                else
                {
                    expAdd += Mathf.FloorToInt(exp * 0.7f);
                }
            }
        }

        // Max comes from RuneUtil for the stone. Image clamps fillAmount to the range 0 to 1, so a
        // preview beyond max shows a full bar while the text still shows the larger number.
        int max = RuneUtil.GetRuneMaxExp(_curInfo);
        int newExp = expAdd + _curInfo.Exp;
        textExp.text = string.Format("{0}/{1}", newExp, max);
        imgExpAdd.fillAmount = (float)newExp / max;
    }

    /// <summary>
    /// Shows or hides every detail widget together depending on whether info is null, then fills
    /// them from RuneConfig and RuneLevelConfig. _curInfo is set before RefreshAddExp so that the
    /// preview is computed for the new stone.
    /// </summary>
    void RefreshInfo(RuneStoneInfo info)
    {
        btnUpgrade.gameObject.SetActive(info != null);
        textName.gameObject.SetActive(info != null);
        textQua.gameObject.SetActive(info != null);
        icon.gameObject.SetActive(info != null);
        textLevel.gameObject.SetActive(info != null);
        imgExp.gameObject.SetActive(info != null);
        textDescCur.gameObject.SetActive(info != null);
        textDescNext.gameObject.SetActive(info != null);
        textNextLevel.gameObject.SetActive(info != null);
        imgExpAdd.gameObject.SetActive(info != null);

        _curInfo = info;

        if (info != null)
        {
            RefreshAddExp(null);
            var rune_cfg = RuneConfig.GetItem(info.Id);
            if (rune_cfg == null)
            {
                return;
            }

            // The level config is looked up by the rune config's exp value, not by the stone's
            // level. The level is passed separately to get the per-level max.
            var levelcfg = RuneLevelConfig.GetItem(rune_cfg.exp);
            textName.text = rune_cfg.name;
            textQua.text = rune_cfg.rarity;
            icon.sprite = ResourceManager.inst.LoadAsset<Sprite>(rune_cfg.picture);
            textLevel.text = string.Format("Lv{0}/{1}", info.Level, levelcfg.maxLevel);
            int max = RuneUtil.GetRuneMaxExp(levelcfg, info.Level);
            imgExp.fillAmount = (float)info.Exp / max;
            textExp.text = string.Format("{0}/{1}", info.Exp, max);
            textDescCur.text = RuneUtil.GetRuneDesc(rune_cfg, info.Level);
            textNextLevel.text = string.Format("Lv{0}效果", info.Level + 1);
            textDescNext.text = RuneUtil.GetRuneDesc(rune_cfg, info.Level + 1);
        }
    }

    /// <summary>
    /// Comparison for List.Sort. Any stone with EquipCount above 0 comes before unequipped ones,
    /// whatever the direction. Tag 0 orders by level in the _sort_big direction, then by higher
    /// precious, then by ascending config id. Every other tag, including 2, orders by precious in
    /// the _sort_big direction, then by higher level, then by id. For example, on tag 0 with
    /// _sort_big true, levels 5 and 3 put the level-5 stone first.
    /// </summary>
    int Sort(RuneStoneInfo lhs, RuneStoneInfo rhs)
    {
        if (lhs.EquipCount > 0 && rhs.EquipCount == 0)
        {
            return -1;
        }
        if (rhs.EquipCount > 0 && lhs.EquipCount == 0)
        {
            return 1;
        }
        var lhsCfg = RuneConfig.GetItem(lhs.Id);
        var rhsCfg = RuneConfig.GetItem(rhs.Id);
        switch (_sort_type)
        {
            case 0:
                {
                    if (lhs.Level < rhs.Level)
                    {
                        return _sort_big ? 1 : -1;
                    }
                    else if (lhs.Level > rhs.Level)
                    {
                        return _sort_big ? -1 : 1;
                    }
                    else
                    {
                        if (lhsCfg.precious < rhsCfg.precious)
                        {
                            return 1;
                        }
                        if (lhsCfg.precious > rhsCfg.precious)
                        {
                            return -1;
                        }
                        return lhsCfg.id.CompareTo(rhsCfg.id);
                    }
                }
            default:
                {
                    if (lhsCfg.precious < rhsCfg.precious)
                    {
                        return _sort_big ? 1 : -1;
                    }
                    else if (lhsCfg.precious > rhsCfg.precious)
                    {
                        return _sort_big ? -1 : 1;
                    }
                    else
                    {
                        if (lhs.Level < rhs.Level)
                        {
                            return 1;
                        }
                        if (lhs.Level > rhs.Level)
                        {
                            return -1;
                        }
                        return lhsCfg.id.CompareTo(rhsCfg.id);
                    }
                }
        }
    }

    /// <summary>
    /// A new tag resets the direction to descending, rotates both arrows 180 degrees, clears the
    /// selection, and either opens the hero picker for tag 2 or clears the hero filter. Clicking
    /// the current tag again only rebuilds, keeping the page and the selected stone's Guid.
    /// </summary>
    void OnTagClick(int index)
    {
        bool sametag = _sort_type == index;
        if (!sametag)
        {
            _sort_type = index;
            _sort_big = true;
            imgArrow0.gameObject.transform.localEulerAngles = _sort_big ? new Vector3(0, 0, 180) : Vector3.zero;
            imgArrow1.gameObject.transform.localEulerAngles = _sort_big ? new Vector3(0, 0, 180) : Vector3.zero;
            RefreshInfo(null);
            switch (index)
            {
                case 2:
                    groupHero.SetActive(true);
                    break;
                default:
                    OnSelectHero(-1);
                    break;
            }
        }

        updateRuneList(sametag && _curInfo != null ? _curInfo.Guid : -1, sametag);
    }

    /// <summary>
    /// -1 shows the default label instead of a hero name.
    /// </summary>
    void RefreshTagHeroName()
    {
        if (_curSelectHeroIndex == -1)
        {
            txtHeroSelect.text = "职业";
            return;
        }
        txtHeroSelect.text = HeroConfig.list[_curSelectHeroIndex].name;
    }

    /// <summary>
    /// Flips the direction of the active tag. Only the arrow matching index 0 or 1 rotates, and the
    /// rebuild passes no Guid.
    /// </summary>
    public void OnSelecterClick(int index)
    {
        _sort_big = !_sort_big;
        if (index == 0)
        {
            imgArrow0.gameObject.transform.localEulerAngles = _sort_big ? new Vector3(0, 0, 180) : Vector3.zero;
        }
        else if (index == 1)
        {
            imgArrow1.gameObject.transform.localEulerAngles = _sort_big ? new Vector3(0, 0, 180) : Vector3.zero;
        }
        updateRuneList();
    }

    void RefreshHeroList()
    {
        // Each hero entry sets every Text beneath it to the hero's name.
        heroList.Refresh(HeroConfig.Count, (index, go) =>
        {
            var txts = go.GetComponentsInChildren<Text>();
            foreach (var txt in txts)
            {
                txt.text = HeroConfig.list[index].name;
            }
        });
    }

    public void OnHeroTagSelectClick()
    {
        groupHero.SetActive(!groupHero.activeSelf);
    }

    /// <summary>
    /// Choosing the already selected hero again turns the filter off, and passing -1 always clears
    /// it. The picker then closes and the list is rebuilt.
    /// </summary>
    void OnSelectHero(int index)
    {
        if (_curSelectHeroIndex == index)
        {
            _curSelectHeroIndex = -1;
        }
        else
        {
            _curSelectHeroIndex = index;
        }
        if (_curSelectHeroIndex == -1)
        {
            heroList.UnselectAll();
        }
        groupHero.SetActive(false);
        RefreshTagHeroName();
        updateRuneList();
    }

    /// <summary>
    /// Copies ModelPlayer.inst.info.RuneStones, filtered by hero when one is chosen, then sorts the
    /// copy with Sort. It hands the result to runeList with RefreshInfo and OnUpgrade, passing Guid
    /// and stayPage through.
    /// </summary>
    void updateRuneList(int Guid = -1, bool stayPage = false)
    {
        List<RuneStoneInfo> list = new List<RuneStoneInfo>();
        if (_curSelectHeroIndex == -1)
        {
            list.AddRange(ModelPlayer.inst.info.RuneStones);
        }
        else
        {
            List<RuneStoneInfo> tmp_list = new List<RuneStoneInfo>();
            foreach (var info in ModelPlayer.inst.info.RuneStones)
            {
                var cfg = RuneConfig.GetItem(info.Id);
                // Uses reflection to read the int property named "hero" plus the hero id on the
                // rune config, and keeps stones where it is 1 and color is 0. RuneConfig therefore
                // needs such a property for every hero in HeroConfig.
                if ((int)cfg.GetType().GetProperty("hero" + HeroConfig.list[_curSelectHeroIndex].id).GetGetMethod().Invoke(cfg, null) == 1 && cfg.color == 0)
                {
                    tmp_list.Add(info);
                }
            }
            list.AddRange(tmp_list);
        }
        list.Sort(Sort);
        runeList.Init(list, RefreshInfo, OnUpgrade, Guid, stayPage);
    }

}
