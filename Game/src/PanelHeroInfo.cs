/*
 * Lists every hero in HeroConfig and, for the selected one, shows its animation, ability, skills,
 * employee, three rune stone slots and the cost of the damage and health upgrades. The selection
 * lives in _selectHeroId: OnOpen can preset it and OnHeroSelect changes it. RefreshHeroInfo
 * redraws from ModelPlayer's hero record and also computes _canUpgradeDmg and _canUpgradeHealth,
 * which the upgrade buttons read later. The buttons only send requests through ModelPlayer; the
 * panel redraws when onHeroUpdate fires, running RefreshList and then RefreshHeroInfo. An optional
 * Action<int> from OnOpen shows the go button and receives the selected hero id.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Framework;
using Framework.UI;
using Google.Protobuf.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PanelHeroInfo : UIPanel
{
    public UIList heroList;                             // 英雄列表
    public AnimationPlayer heroAnim;                    // 人物形象
    public AblityItem ablityItem;                       // 特性
    public SkillItem skillItem1;                        // 技能1
    public SkillItem skillItem2;                        // 技能2
    public Button btnEmployeeAdd;                       // 雇员加号
    public Button btnEmployee;                          // 雇员
    public Image iconEmployee;                          // 雇员icon
    public Text textName;                               // 英雄名称
    public Text textDmgLevel;                           // 伤害等级
    public Text textHpLevel;                            // 生命等级
    public Text textDmgDesc;                            // 伤害
    public Text textHpDesc;                             // 生命
    public Image iconDmgItem;                           // 伤害物品
    public UIViewItem dmgItem;                          // 伤害物品
    public Image iconHpItem;                            // 生命物品
    public UIViewItem hpItem;                           // 生命物品
    public Text textDmgItemCount;                       // 伤害物品数量
    public Text textHpItemCount;                        // 生命物品数量
    public Button btnDmgUpgrade;                        // 伤害升级
    public Button btnHpUpgrade;                         // 生命升级
    public Button btnDetail;                            // 详情
    public Button btnFigure;                            // 立绘
    public Button btnGo;                                // 出征
    public Button btnRuneStone0;                        // 符文1
    public Button btnRuneStone1;                        // 符文2
    public Button btnRuneStone2;                        // 符文3
    public GameObject dmgRedPoint;                          // 伤害升级红点
    public GameObject hpRedPoint;                           // 生命升级红点

    /// <summary>
    /// 0 means no hero was passed in; RefreshList then switches on the toggle of every item.
    /// </summary>
    private int _selectHeroId;
    /// <summary>
    /// Reused buffer of candidate rune stones. The same list instance is handed to
    /// PanelRuneStoneEquip and is cleared and refilled on every click on an empty slot.
    /// </summary>
    private List<RuneStoneInfo> _runeStoneList = new List<RuneStoneInfo>();
    /// <summary>
    /// Cached by RefreshHeroInfo from the current cost and stock; stays false when HeroIncConfig
    /// has no row for the level.
    /// </summary>
    private bool _canUpgradeDmg;
    private bool _canUpgradeHealth;
    /// <summary>
    /// Second OnOpen parameter; the go button calls it, and whether it is set decides if btnGo is
    /// shown.
    /// </summary>
    private System.Action<int> _callback;

    protected override void Awake()
    {
        base.Awake();

        btnEmployeeAdd.onClick.AddListener(OnBtnEmployeeAddClick);
        btnEmployee.onClick.AddListener(OnBtnEmployeeClick);
        btnDetail.onClick.AddListener(OnBtnDetailClick);
        btnFigure.onClick.AddListener(OnBtnFigureClick);
        btnGo.onClick.AddListener(OnBtnGoClick);
        btnRuneStone0.onClick.AddListener(OnBtnRuneStone0Click);
        btnRuneStone1.onClick.AddListener(OnBtnRuneStone1Click);
        btnRuneStone2.onClick.AddListener(OnBtnRuneStone2Click);
        btnDmgUpgrade.onClick.AddListener(OnBtnDmgUpgradeClick);
        btnHpUpgrade.onClick.AddListener(OnBtnHpUpgradeClick);
    }

    private void OnBtnDmgUpgradeClick()
    {
        // The hero must have a PlayerHero record; otherwise the click does nothing.
        PlayerHero heroInfo = ModelPlayer.inst.GetHeroInfo(_selectHeroId);
        if (heroInfo == null)
        {
            return;
        }

        // The flag reflects stock as of the last RefreshHeroInfo. The damage handler passes true
        // as the second argument and the health handler passes false.
        if(_canUpgradeDmg)
        {
            SingletonBehaviour<AudioManager>.inst.Play("gold");
            ModelPlayer.inst.C2SUpgradeHero(heroInfo.Id, true);
        }
        else
        {
            ModelMessage.inst.ShowTopMessage("升级材料不足");
        }
    }

    private void OnBtnHpUpgradeClick()
    {
        // Same flow as the damage upgrade, but it uses _canUpgradeHealth and sends false.
        PlayerHero heroInfo = ModelPlayer.inst.GetHeroInfo(_selectHeroId);
        if (heroInfo == null)
        {
            return;
        }

        if(_canUpgradeHealth)
        {
            SingletonBehaviour<AudioManager>.inst.Play("gold");
            ModelPlayer.inst.C2SUpgradeHero(heroInfo.Id, false);
        }
        else
        {
            ModelMessage.inst.ShowTopMessage("升级材料不足");
        }
    }

    

    private void OnBtnEmployeeAddClick()
    {
        // The employee panel reports the chosen id back through OnSelectEmployee.
        PanelManager.inst.OpenPanel<PanelEmployee>((Action<int>)OnSelectEmployee);
    }

    private void OnBtnEmployeeClick()
    {
        // Sends 0 as the employee id, which is the value RefreshHeroInfo treats as having no
        // employee.
        ModelPlayer.inst.C2SEquipEmployee(_selectHeroId, 0);
    }

    private void OnSelectEmployee(int id)
    {
        ModelPlayer.inst.C2SEquipEmployee(_selectHeroId, id);
    }

    /// <summary>
    /// Callback from PanelRuneStoneEquip. A null choice is ignored; otherwise the equip request is
    /// sent and the picker closes.
    /// </summary>
    private void OnSelectRuneStone(RuneStoneInfo info)
    {
        if (info == null)
        {
            return;
        }

        ModelPlayer.inst.C2SEquipRuneStone(_selectHeroId, info.Guid);
        PanelManager.inst.ClosePanel<PanelRuneStoneEquip>();
    }

    /// <summary>
    /// Sends the same request as a selection, but leaves the picker open.
    /// </summary>
    private void OnUnequipRuneStone(RuneStoneInfo info)
    {
        ModelPlayer.inst.C2SEquipRuneStone(_selectHeroId, info.Guid);
    }

    /// <summary>
    /// Slot 0: if a rune stone is already in it, the click sends an equip request with that stone's
    /// guid. An empty slot opens the picker with the matching stones.
    /// </summary>
    private void OnBtnRuneStone0Click()
    {
        PlayerHero heroInfo = ModelPlayer.inst.GetHeroInfo(_selectHeroId);
        if (heroInfo == null)
        {
            return;
        }

        RuneStoneInfo runeStoneInfo = ModelPlayer.inst.GetRuneStoneInfo(heroInfo.RuneStone0);
        if (runeStoneInfo != null)
        {
            ModelPlayer.inst.C2SEquipRuneStone(_selectHeroId, heroInfo.RuneStone0);
        }
        else
        {
            _runeStoneList.Clear();
            foreach (RuneStoneInfo info in ModelPlayer.inst.info.RuneStones)
            {
                RuneConfigItem item = RuneConfig.GetItem(info.Id);
                // Reads the int property named "hero" followed by the selected hero id on the rune
                // config row. RuneConfigItem therefore needs such a property for each hero id
                // shown here, and only rows whose value is 1 are offered.
                int heroUnLock = (int)item.GetType().GetProperty("hero" + _selectHeroId).GetGetMethod().Invoke(item, null);
                // Slot 0 accepts only color 0; slots 1 and 2 filter on color 1 and color 2.
                if (heroUnLock == 1 && item.color == 0)
                {
                    _runeStoneList.Add(info);
                }
            }

            // Passes the candidate list, both callbacks and the slot's current guid to the picker.
            PanelManager.inst.OpenPanel<PanelRuneStoneEquip>(_runeStoneList, (Action<RuneStoneInfo>)OnSelectRuneStone, (Action<RuneStoneInfo>)OnUnequipRuneStone, heroInfo.RuneStone0);
        }
    }

    /// <summary>
    /// Same as slot 0, but uses RuneStone1 and color 1.
    /// </summary>
    private void OnBtnRuneStone1Click()
    {
        PlayerHero heroInfo = ModelPlayer.inst.GetHeroInfo(_selectHeroId);
        if (heroInfo == null)
        {
            return;
        }

        _runeStoneList.Clear();
        RuneStoneInfo runeStoneInfo = ModelPlayer.inst.GetRuneStoneInfo(heroInfo.RuneStone1);
        if (runeStoneInfo != null)
        {
            ModelPlayer.inst.C2SEquipRuneStone(_selectHeroId, heroInfo.RuneStone1);
        }
        else
        {
            _runeStoneList.Clear();
            foreach (RuneStoneInfo info in ModelPlayer.inst.info.RuneStones)
            {
                RuneConfigItem item = RuneConfig.GetItem(info.Id);
                int heroUnLock = (int)item.GetType().GetProperty("hero" + _selectHeroId).GetGetMethod().Invoke(item, null);
                if (heroUnLock == 1 && item.color == 1)
                {
                    _runeStoneList.Add(info);
                }
            }

            PanelManager.inst.OpenPanel<PanelRuneStoneEquip>(_runeStoneList, (Action<RuneStoneInfo>)OnSelectRuneStone, (Action<RuneStoneInfo>)OnUnequipRuneStone, heroInfo.RuneStone1);
        }
    }

    /// <summary>
    /// Same as slot 0, but uses RuneStone2 and color 2.
    /// </summary>
    private void OnBtnRuneStone2Click()
    {
        PlayerHero heroInfo = ModelPlayer.inst.GetHeroInfo(_selectHeroId);
        if (heroInfo == null)
        {
            return;
        }

        _runeStoneList.Clear();
        RuneStoneInfo runeStoneInfo = ModelPlayer.inst.GetRuneStoneInfo(heroInfo.RuneStone2);
        if (runeStoneInfo != null)
        {
            ModelPlayer.inst.C2SEquipRuneStone(_selectHeroId, heroInfo.RuneStone2);
        }
        else
        {
            _runeStoneList.Clear();
            foreach (RuneStoneInfo info in ModelPlayer.inst.info.RuneStones)
            {
                RuneConfigItem item = RuneConfig.GetItem(info.Id);
                int heroUnLock = (int)item.GetType().GetProperty("hero" + _selectHeroId).GetGetMethod().Invoke(item, null);
                if (heroUnLock == 1 && item.color == 2)
                {
                    _runeStoneList.Add(info);
                }
            }

            PanelManager.inst.OpenPanel<PanelRuneStoneEquip>(_runeStoneList, (Action<RuneStoneInfo>)OnSelectRuneStone, (Action<RuneStoneInfo>)OnUnequipRuneStone, heroInfo.RuneStone2);
        }
    }

    private void OnBtnDetailClick()
    {
        PanelManager.inst.OpenPanel<PanelHeroDetail>(_selectHeroId);
    }

    private void OnBtnFigureClick()
    {
        
    }

    private void OnBtnGoClick()
    {
        // Reports the selected hero id to whoever opened the panel; nothing happens if no callback
        // was given.
        _callback?.Invoke(_selectHeroId);
    }
    
    protected override void AddListeners()
    {
        base.AddListeners();

        ModelPlayer.inst.onHeroUpdate += OnHeroUpdate;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();

        ModelPlayer.inst.onHeroUpdate -= OnHeroUpdate;
    }

    /// <summary>
    /// The updated hero id is not used; the whole list and the current hero are redrawn.
    /// </summary>
    private void OnHeroUpdate(int heroId)
    {
        RefreshList();
        RefreshHeroInfo();
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        // param[0] presets the selected hero; without it, the previous _selectHeroId is kept.
        if (param.Length > 0)
        {
            _selectHeroId = (int) param[0];
        }

        if (param.Length > 1)
        {
            _callback = (Action<int>) param[1];
        }

        // Go is shown only when a callback exists; RefreshHeroInfo can still hide it for a hero
        // without a player record.
        btnGo.gameObject.SetActive(_callback != null);
        
        // Only the list is rebuilt here; the detail area is drawn by RefreshHeroInfo, which this
        // method doesn't call.
        RefreshList();
    }

    private void RefreshList()
    {
        // One item per HeroConfig entry, in list order, each given OnHeroSelect as its callback.
        heroList.Refresh(HeroConfig.Count, (index, go) =>
        {
            UIHeroInfoItem item = go.GetComponent<UIHeroInfoItem>();
            int heroId = HeroConfig.list[index].id;
            item.Init(heroId, OnHeroSelect);
            // Switches on the toggle of the matching hero, or of every item when no hero was
            // preset.
            if (_selectHeroId == 0 || heroId == _selectHeroId)
            {
                item.toggle.isOn = true;
            }
        });
    }
    
    private void OnHeroSelect(int heroId)
    {
        _selectHeroId = heroId;
        RefreshHeroInfo();
    }

    /// <summary>
    /// Redraws the detail area for _selectHeroId and recomputes both upgrade flags.
    /// </summary>
    private void RefreshHeroInfo()
    {
        // An unknown id hides go and leaves the rest of the panel unchanged.
        HeroConfigItem config = HeroConfig.GetItem(_selectHeroId);
        if (config == null)
        {
            btnGo.gameObject.SetActive(false);
            return;
        }

        textName.text = config.name;
        
        // A hero without a player record shows only its name: go is hidden, and every other widget
        // keeps the previous hero's content and flags.
        PlayerHero heroInfo = ModelPlayer.inst.GetHeroInfo(_selectHeroId);
        if (heroInfo == null)
        {
            btnGo.gameObject.SetActive(false);
            return;
        }

        btnGo.gameObject.SetActive(_callback != null);
        heroAnim.Play(config.anim);

        ablityItem.Init(config.abilltyID);
        skillItem1.Init(config.skill1ID);
        skillItem2.Init(config.skill2ID);

        // Exactly one of the two employee buttons is visible: the add button when Employee is 0,
        // and the employee icon otherwise.
        btnEmployee.gameObject.SetActive(heroInfo.Employee != 0);
        btnEmployeeAdd.gameObject.SetActive(heroInfo.Employee == 0);
        if (heroInfo.Employee != 0)
        {
            Image image = btnEmployee.GetComponent<Image>();
            MercenaryConfigItem mercenaryItem = MercenaryConfig.GetItem(heroInfo.Employee);
            if (mercenaryItem != null)
            {
                // If MercenaryConfig has no row for the employee, the button keeps its previous
                // sprite.
                image.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>(mercenaryItem.picture);
            }
        }

        // 等级
        textDmgLevel.text = "Lv" + heroInfo.DamageLevel;
        textHpLevel.text = "Lv" + heroInfo.HealthLevel;

        // 符文石
        TipsTrigger tipsTrigger0 = btnRuneStone0.gameObject.GetOrAddComponent<TipsTrigger>();
        // Handlers are cleared on every redraw, so repeated refreshes don't stack tooltip handlers
        // and an empty slot ends up with none.
        tipsTrigger0.ClearEvent();
        TipsTrigger tipsTrigger1 = btnRuneStone1.gameObject.GetOrAddComponent<TipsTrigger>();
        tipsTrigger1.ClearEvent();
        TipsTrigger tipsTrigger2 = btnRuneStone2.gameObject.GetOrAddComponent<TipsTrigger>();
        tipsTrigger2.ClearEvent();

        RuneStoneInfo rune0 = ModelPlayer.inst.GetRuneStoneInfo(heroInfo.RuneStone0);
        if (rune0 != null)
        {
            Image image = btnRuneStone0.GetComponent<Image>();
            RuneConfigItem item = RuneConfig.GetItem(rune0.Id);
            image.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>(item.picture);
            // Called with true, the trigger opens the rune tooltip anchored to this button with
            // the stone's id and level; called with false, it closes it. The lambda captures rune0
            // as read in this refresh.
            tipsTrigger0.triggerEvent += (isTrigger =>
            {
                if (isTrigger)
                {
                    PanelManager.inst.OpenPanel<PanelTipsRune>((RectTransform)btnRuneStone0.transform, rune0.Id, rune0.Level);
                }
                else
                {
                    PanelManager.inst.ClosePanel<PanelTipsRune>();
                }
            });
        }
        else
        {
            Image image = btnRuneStone0.GetComponent<Image>();
            // An empty slot shows the common add icon and gets no tooltip.
            image.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset< Sprite >("UI/Sprites/Common/common_addsmall.png");
        }

        RuneStoneInfo rune1 = ModelPlayer.inst.GetRuneStoneInfo(heroInfo.RuneStone1);
        if (rune1 != null)
        {
            Image image = btnRuneStone1.GetComponent<Image>();
            RuneConfigItem item = RuneConfig.GetItem(rune1.Id);
            image.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>(item.picture);
            tipsTrigger1.triggerEvent += (isTrigger =>
            {
                if (isTrigger)
                {
                    PanelManager.inst.OpenPanel<PanelTipsRune>((RectTransform)btnRuneStone1.transform, rune1.Id, rune1.Level);
                }
                else
                {
                    PanelManager.inst.ClosePanel<PanelTipsRune>();
                }
            });
        }
        else
        {
            Image image = btnRuneStone1.GetComponent<Image>();
            image.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset< Sprite >("UI/Sprites/Common/common_addsmall.png");
        }

        RuneStoneInfo rune2 = ModelPlayer.inst.GetRuneStoneInfo(heroInfo.RuneStone2);
        if (rune2 != null)
        {
            Image image = btnRuneStone2.GetComponent<Image>();
            RuneConfigItem item = RuneConfig.GetItem(rune2.Id);
            image.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>(item.picture);
            tipsTrigger2.triggerEvent += (isTrigger =>
            {
                if (isTrigger)
                {
                    PanelManager.inst.OpenPanel<PanelTipsRune>((RectTransform)btnRuneStone2.transform, rune2.Id, rune2.Level);
                }
                else
                {
                    PanelManager.inst.ClosePanel<PanelTipsRune>();
                }
            });
        }
        else
        {
            Image image = btnRuneStone2.GetComponent<Image>();
            image.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset< Sprite >("UI/Sprites/Common/common_addsmall.png");
        }

        textDmgLevel.text = "Lv" + heroInfo.DamageLevel;
        textHpLevel.text = "Lv" + heroInfo.HealthLevel;

        // Reset first, so a missing row for this level leaves damage upgrading disabled.
        _canUpgradeDmg = false;
        HeroIncConfigItem dmgIncItem = HeroIncConfig.GetItem(heroInfo.DamageLevel);
        if (dmgIncItem != null)
        {
            float inc = dmgIncItem.dmgInc;
            // The increment is a fraction, so a dmgInc of 0.15 shows as 15%.
            textDmgDesc.text = string.Format("伤害+{0}%", inc * 100);

            // When needtype1 is 1, the cost is compared with Gold and the coin sprite is shown;
            // dmgItem is not re-initialised in this branch.
            if (dmgIncItem.needtype1 == 1)
            {
                iconDmgItem.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>("UI/Sprites/Coin/101.png");
                _canUpgradeDmg = dmgIncItem.dmgItemneed <= ModelPlayer.inst.info.Gold;
                // The count is green when affordable and red otherwise. With 320 gold and a
                // dmgItemneed of 500, it shows a red 320 followed by /500, and the red point stays
                // off.
                string desc = _canUpgradeDmg ? "<color=#00ff00>{0}</color>/{1}" : "<color=#ff0000>{0}</color>/{1}";
                textDmgItemCount.text = string.Format(desc, ModelPlayer.inst.info.Gold, dmgIncItem.dmgItemneed);
                dmgRedPoint.SetActive(ModelPlayer.inst.info.Gold >= dmgIncItem.dmgItemneed);
            }
            else
            {
                // Any other needtype1 uses the hero's dmgneed item: it is shown through dmgItem as
                // item type 1, and its count comes from GetItemCount.
                int id = config.dmgneed;
                ItemInfo info = new ItemInfo();
                info.ItemId = id;
                info.ItemType = 1;
                dmgItem.Init(info);

                int haveCount = ModelPlayer.inst.GetItemCount(id);
                _canUpgradeDmg = dmgIncItem.dmgItemneed <= haveCount;
                string desc = _canUpgradeDmg ? "<color=#00ff00>{0}</color>/{1}" : "<color=#ff0000>{0}</color>/{1}";
                textDmgItemCount.text = string.Format(desc, haveCount, dmgIncItem.dmgItemneed);
                dmgRedPoint.SetActive(haveCount >= dmgIncItem.dmgItemneed);
            }
        }

        _canUpgradeHealth = false;
        HeroIncConfigItem hpIncItem = HeroIncConfig.GetItem(heroInfo.HealthLevel);
        // With no HeroIncConfig row for this level the cost fields keep their previous values and
        // _canUpgradeHealth stays false.
        if (hpIncItem != null)
        {
            float inc = hpIncItem.hpInc;
            textHpDesc.text = string.Format("耐久+{0}%", inc * 100);

            // Health follows the damage rules: gold when needtype1 is 1, otherwise the hero's
            // hpneed item.
            if (hpIncItem.needtype1 == 1)
            {
                iconHpItem.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>("UI/Sprites/Coin/101.png");
                _canUpgradeHealth = hpIncItem.hpItemneed <= ModelPlayer.inst.info.Gold;
                string desc = _canUpgradeHealth ? "<color=#00ff00>{0}</color>/{1}" : "<color=#ff0000>{0}</color>/{1}";
                textHpItemCount.text = string.Format(desc, ModelPlayer.inst.info.Gold, hpIncItem.hpItemneed);
                hpRedPoint.SetActive(ModelPlayer.inst.info.Gold >= hpIncItem.hpItemneed);
            }
            else
            {
                int id = config.hpneed;
                ItemInfo info = new ItemInfo();
                info.ItemId = id;
                info.ItemType = 1;
                hpItem.Init(info);

                // With 4 owned and an hpItemneed of 4, the <= check gives true and the red point
                // turns on.
                int haveCount = ModelPlayer.inst.GetItemCount(id);
                _canUpgradeHealth = hpIncItem.hpItemneed <= haveCount;
                string desc = _canUpgradeHealth ? "<color=#00ff00>{0}</color>/{1}" : "<color=#ff0000>{0}</color>/{1}";
                textHpItemCount.text = string.Format(desc, haveCount, hpIncItem.hpItemneed);
                hpRedPoint.SetActive(haveCount >= hpIncItem.hpItemneed);
            }
        }
    }
}
