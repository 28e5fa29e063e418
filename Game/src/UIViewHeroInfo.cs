/*
 * Displays one hero's card and turns its buttons into ModelPlayer requests: damage or health level
 * upgrades, and equipping or removing rune stones in three color-coded slots. RefreshHeroInfo is
 * the entry point. It stores the hero id and computes the two upgrade flags, and the buttons read
 * both later, so every action targets whichever hero was last refreshed. Each rune slot button
 * builds a filtered list of owned stones and opens PanelRuneStoneEquip with it, handing back
 * OnSelectRuneStone and OnUnequipRuneStone as callbacks. Affordability is decided here from config
 * costs and the player's gold or item count, and an upgrade request is sent only when the matching
 * flag is set.
 */
using System;
using System.Collections.Generic;
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hero card: level-up costs, rune slots and skills; most controls hide while the hero is locked.
/// </summary>
public class UIViewHeroInfo : MonoBehaviour
{
    /// <summary>
    /// Plays the hero config's animation even when the player does not own the hero, so a locked
    /// hero still appears on the card.
    /// </summary>
    public AnimationPlayer heroAnim;
    public AblityItem ablityItem;
    public SkillItem skillItem1;
    public SkillItem skillItem2;
    public Text textDmgLevel;
    public Text textHpLevel;
    
    public Text textDmgDesc;
    public Text textHpDesc;

    public Image iconDmgItem;
    public Image iconHpItem;
    public Text textDmgItemCount;
    public Text textHpItemCount;
    public Button btnDmgUpgrade;
    public Button btnHpUpgrade;
    
    public Button btnDetail;
    public Button btnFigure;
    public Button btnRuneStone0;
    public Button btnRuneStone1;
    public Button btnRuneStone2;

    /// <summary>
    /// Shown exactly when the player lacks the hero, as the inverse of every other control toggled
    /// in RefreshHeroInfo.
    /// </summary>
    public GameObject lockObj;

    //是否能升级
    private bool _canUpgradeDmg;
    /// <summary>
    /// Recomputed together with _canUpgradeDmg only when RefreshHeroInfo reaches an owned hero. The
    /// upgrade handlers re-check ownership first, so a value left from an earlier hero is never
    /// used for a locked one.
    /// </summary>
    private bool _canUpgradeHealth;

    /// <summary>
    /// The id last passed to RefreshHeroInfo, or 0 before any refresh. Every button handler reads
    /// it instead of taking an argument.
    /// </summary>
    private int _selectHeroId;
    private void Awake()
    {
        btnDetail.onClick.AddListener(OnBtnDetailClick);
        btnFigure.onClick.AddListener(OnBtnFigureClick);
        btnRuneStone0.onClick.AddListener(OnBtnRuneStone0Click);
        btnRuneStone1.onClick.AddListener(OnBtnRuneStone1Click);
        btnRuneStone2.onClick.AddListener(OnBtnRuneStone2Click);
        btnDmgUpgrade.onClick.AddListener(OnBtnDmgUpgradeClick);
        btnHpUpgrade.onClick.AddListener(OnBtnHpUpgradeClick);
    }


    /// <summary>
    /// The flag reflects the player's gold or items at the last refresh, not at click time. When it
    /// is set, the request goes out with true, which this view uses for damage. Otherwise only the
    /// shortage message appears.
    /// </summary>
    private void OnBtnDmgUpgradeClick()
    {
        var heroInfo = ModelPlayer.inst.GetHeroInfo(_selectHeroId);
        if(heroInfo==null)
            return;
        if (_canUpgradeDmg)
        {
            ModelPlayer.inst.C2SUpgradeHero(heroInfo.Id, true);
        }
        else
        {
            ModelMessage.inst.ShowTopMessage("升级材料不足");
        }
    }
    /// <summary>
    /// Health counterpart of the damage handler. It sends false to the same upgrade request and is
    /// gated by _canUpgradeHealth.
    /// </summary>
    private void OnBtnHpUpgradeClick()
    {
        var heroInfo = ModelPlayer.inst.GetHeroInfo(_selectHeroId);
        if(heroInfo==null)
            return;
        if (_canUpgradeHealth)
        {
            ModelPlayer.inst.C2SUpgradeHero(heroInfo.Id, false);
        }
        else
        {
            ModelMessage.inst.ShowTopMessage("升级材料不足");
        }
    }

    private void OnBtnDetailClick()
    {
        // Hands the current hero id to the detail panel as its open parameter.
        PanelManager.inst.OpenPanel<PanelHeroDetail>(_selectHeroId);
    }
    
    private void OnBtnFigureClick()
    {
        
    }
    
    /// <summary>
    /// Callback used by PanelRuneStoneEquip when a stone is picked. A null pick leaves the panel
    /// open and sends nothing. A real pick requests the equip by guid and then closes the panel.
    /// </summary>
    private void OnSelectRuneStone(RuneStoneInfo info)
    {
        if(info==null)
            return;
        ModelPlayer.inst.C2SEquipRuneStone(_selectHeroId,info.Guid);
        PanelManager.inst.ClosePanel<PanelRuneStoneEquip>();
    }

    /// <summary>
    /// Uses the same request as equipping, with the equipped stone's guid.
    /// </summary>
    private void OnUnequipRuneStone(RuneStoneInfo info)
    {
        ModelPlayer.inst.C2SEquipRuneStone(_selectHeroId,info.Guid);
    }
    
    /// <summary>
    /// One list is shared by all three slot buttons. It is cleared and refilled before each open,
    /// so the equip panel always receives this same instance, and its contents change on the next
    /// slot click.
    /// </summary>
    private List<RuneStoneInfo> _runeStoneList = new List<RuneStoneInfo>();
    /// <summary>
    /// Slot 0 lists owned stones whose config marks this hero (property "hero"+id equal to 1) and
    /// whose color is 0.
    /// </summary>
    private void OnBtnRuneStone0Click()
    {
        var heroInfo = ModelPlayer.inst.GetHeroInfo(_selectHeroId);
        if(heroInfo==null)
            return;
        _runeStoneList.Clear();
        foreach (var runeStone in ModelPlayer.inst.info.RuneStones)
        {
            var cfg = RuneConfig.GetItem(runeStone.Id);
            // Reflection reads a per-hero column such as hero3; RuneConfig must define that int
            // property for every hero id shown here.
            var val = (int)cfg.GetType().GetProperty("hero"+_selectHeroId).GetGetMethod().Invoke(cfg, null);
            
            if(val==1 && cfg.color==0)
                _runeStoneList.Add(runeStone);
        }
        // Passes the candidate stones, the pick and unequip callbacks, and the slot's current
        // value, which is -1 when the slot is empty.
        PanelManager.inst.OpenPanel<PanelRuneStoneEquip>(_runeStoneList,(Action<RuneStoneInfo>)OnSelectRuneStone,(Action<RuneStoneInfo>)OnUnequipRuneStone,heroInfo.RuneStone0);
    }
    /// <summary>
    /// Slot 1 accepts only color 1 stones usable by this hero.
    /// </summary>
    private void OnBtnRuneStone1Click()
    {
        var heroInfo = ModelPlayer.inst.GetHeroInfo(_selectHeroId);
        if(heroInfo==null)
            return;
        _runeStoneList.Clear();
        foreach (var runeStone in ModelPlayer.inst.info.RuneStones)
        {
            var cfg = RuneConfig.GetItem(runeStone.Id);
            var val = (int)cfg.GetType().GetProperty("hero"+_selectHeroId).GetGetMethod().Invoke(cfg, null);
            
            if(val==1 && cfg.color==1)
                _runeStoneList.Add(runeStone);
        }
        // Same as slot 0 apart from the color filter and the slot value passed on.
        PanelManager.inst.OpenPanel<PanelRuneStoneEquip>(_runeStoneList,(Action<RuneStoneInfo>)OnSelectRuneStone,(Action<RuneStoneInfo>)OnUnequipRuneStone,heroInfo.RuneStone1);
    }
    /// <summary>
    /// Slot 2 accepts only color 2 stones usable by this hero.
    /// </summary>
    private void OnBtnRuneStone2Click()
    {
        var heroInfo = ModelPlayer.inst.GetHeroInfo(_selectHeroId);
        if(heroInfo==null)
            return;
        _runeStoneList.Clear();
        foreach (var runeStone in ModelPlayer.inst.info.RuneStones)
        {
            var cfg = RuneConfig.GetItem(runeStone.Id);
            var val = (int)cfg.GetType().GetProperty("hero"+_selectHeroId).GetGetMethod().Invoke(cfg, null);
            
            if(val==1 && cfg.color==2)
                _runeStoneList.Add(runeStone);
        }
        // Same as slot 0 apart from the color filter and the slot value passed on.
        PanelManager.inst.OpenPanel<PanelRuneStoneEquip>(_runeStoneList,(Action<RuneStoneInfo>)OnSelectRuneStone,(Action<RuneStoneInfo>)OnUnequipRuneStone,heroInfo.RuneStone2);
    }
    
    /// <summary>
    /// Redraws the card for heroId; a hero the player lacks shows the animation and the lock
    /// overlay only.
    /// </summary>
    public void RefreshHeroInfo(int heroId)
    {
        // Stored before any check, so later clicks target this id even when the hero is locked or
        // has no config row.
        _selectHeroId = heroId;
        var cfg = HeroConfig.GetItem(_selectHeroId);
        if (cfg != null)
        {
            heroAnim.Play(cfg.anim);
        }
        var heroInfo = ModelPlayer.inst.GetHeroInfo(_selectHeroId);
        // Each ownership-dependent control is switched separately. A control added to the card
        // must get its own line here to hide while locked.
        ablityItem.gameObject.SetActive(heroInfo != null);
        skillItem1.gameObject.SetActive(heroInfo != null);
        skillItem2.gameObject.SetActive(heroInfo != null);
        textDmgLevel.gameObject.SetActive(heroInfo != null);
        textHpLevel.gameObject.SetActive(heroInfo != null);
        btnRuneStone0.gameObject.SetActive(heroInfo != null);
        btnRuneStone1.gameObject.SetActive(heroInfo != null);
        btnRuneStone2.gameObject.SetActive(heroInfo != null);
        textDmgItemCount.gameObject.SetActive(heroInfo != null);
        textHpItemCount.gameObject.SetActive(heroInfo != null);
        iconDmgItem.gameObject.SetActive(heroInfo != null);
        iconHpItem.gameObject.SetActive(heroInfo != null);
        textDmgDesc.gameObject.SetActive(heroInfo != null);
        textHpDesc.gameObject.SetActive(heroInfo != null);
        lockObj.gameObject.SetActive(heroInfo == null);
        if(heroInfo==null)
            return;
        // Past the guard the hero is owned, and cfg is assumed non-null.
        ablityItem.Init(cfg.abilltyID);
        skillItem1.Init(cfg.skill1ID);
        skillItem2.Init(cfg.skill2ID);
        textDmgLevel.text = "Lv"+heroInfo.DamageLevel;
        textHpLevel.text = "Lv"+heroInfo.HealthLevel;


        // -1 marks an empty slot, which shows the add icon; otherwise the stone's own picture is
        // shown.
        if (heroInfo.RuneStone0 != -1)
        {
            var img = btnRuneStone0.GetComponent<Image>();
            // The slot stores a stone guid. The picture is found by going from guid to owned
            // stone, then to its config Id, then to the config's picture.
            var runeCfg = RuneConfig.GetItem(ModelPlayer.inst.GetRuneStoneInfo(heroInfo.RuneStone0).Id);
            img.sprite = ResourceManager.inst.LoadAsset<Sprite>(runeCfg.picture);
        }
        else
        {
            btnRuneStone0.GetComponent<Image>().sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/Common/common_addsmall.png");
        }

        if (heroInfo.RuneStone1 != -1)
        {
            var img = btnRuneStone1.GetComponent<Image>();
            var runeCfg = RuneConfig.GetItem(ModelPlayer.inst.GetRuneStoneInfo(heroInfo.RuneStone1).Id);
            img.sprite = ResourceManager.inst.LoadAsset<Sprite>(runeCfg.picture);
        }
        else
        {
            btnRuneStone1.GetComponent<Image>().sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/Common/common_addsmall.png");
        }

        if (heroInfo.RuneStone2 != -1)
        {
            var img = btnRuneStone2.GetComponent<Image>();
            var runeCfg = RuneConfig.GetItem(ModelPlayer.inst.GetRuneStoneInfo(heroInfo.RuneStone2).Id);
            img.sprite = ResourceManager.inst.LoadAsset<Sprite>(runeCfg.picture);
        }
        else
        {
            btnRuneStone2.GetComponent<Image>().sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/Common/common_addsmall.png");
        }
        
        textDmgLevel.text = "Lv"+heroInfo.DamageLevel;
        textHpLevel.text = "Lv"+heroInfo.HealthLevel;

        // Upgrade cost is looked up by the current level; with no row for that level the flag is
        // cleared and the cost text is left as before.
        _canUpgradeDmg = false;
        // For example, damage level 5 reads row 5. A missing row leaves _canUpgradeDmg false, so
        // the damage button only shows the shortage message.
        var dmgIncCfg = HeroIncConfig.GetItem(heroInfo.DamageLevel);
        if (dmgIncCfg != null)
        {
            var inc = dmgIncCfg.dmgInc;
            // dmgInc is a fraction, so 0.15 shows as "伤害+15%".
            textDmgDesc.text = $"伤害+{inc*100}%";
            // needtype1 of 1 means the cost is paid in gold; otherwise the hero's own dmgneed item
            // is used.
            if (dmgIncCfg.needtype1 == 1)
            {
                iconDmgItem.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/Coin/101.png");
                // The comparison uses <=, so having exactly the required amount is enough. For
                // example, 100 gold against a cost of 100 gives green and allows the upgrade.
                _canUpgradeDmg = dmgIncCfg.dmgItemneed <= ModelPlayer.inst.info.Gold;
                // Green when affordable, red when not, shown as owned/needed, e.g. 80/100 in red.
                var colorStr = _canUpgradeDmg?"<color=#00ff00>{0}</color>/{1}":"<color=#ff0000>{0}</color>/{1}";
                textDmgItemCount.text = string.Format(colorStr, ModelPlayer.inst.info.Gold,dmgIncCfg.dmgItemneed);
            }
            else
            {
                // The item path takes the cost item id from the hero config, not from the level
                // row. The row supplies only the required amount.
                var itemId = cfg.dmgneed;
                var itemCfg = ItemConfig.GetItem(itemId);
                iconDmgItem.sprite = ResourceManager.inst.LoadAsset<Sprite>(itemCfg.picture);
                // Compared with dmgItemneed in the same way as gold. With 3 items against a need
                // of 5, the text shows 3/5 in red and the flag stays false.
                var count = ModelPlayer.inst.GetItemCount(itemId);
                _canUpgradeDmg = dmgIncCfg.dmgItemneed <= count;
                var colorStr = _canUpgradeDmg?"<color=#00ff00>{0}</color>/{1}":"<color=#ff0000>{0}</color>/{1}";
                textDmgItemCount.text = string.Format(colorStr, count,dmgIncCfg.dmgItemneed);
            }
        }
        // Health follows the same rules, using hpInc, hpItemneed and the hero's hpneed item.
        _canUpgradeHealth = false;
        // The health row is keyed by HealthLevel independently of the damage level, so the two
        // upgrades can sit at different levels with different costs.
        var hpIncCfg = HeroIncConfig.GetItem(heroInfo.HealthLevel);
        if (hpIncCfg != null)
        {
            var inc = hpIncCfg.hpInc;
            textHpDesc.text = $"耐久+{inc*100}%";
            if (hpIncCfg.needtype1 == 1)
            {
                iconHpItem.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/Coin/101.png");
                // Gold is checked separately for each upgrade. Both flags can be true at once even
                // if the player cannot afford both upgrades together.
                _canUpgradeHealth = hpIncCfg.hpItemneed <= ModelPlayer.inst.info.Gold;
                var colorStr = _canUpgradeHealth?"<color=#00ff00>{0}</color>/{1}":"<color=#ff0000>{0}</color>/{1}";
                textHpItemCount.text = string.Format(colorStr, ModelPlayer.inst.info.Gold,hpIncCfg.hpItemneed);
            }
            else
            {
                // Uses the hero config's hpneed item, which may differ from the dmgneed item used
                // for damage.
                var itemId = cfg.hpneed;
                var itemCfg = ItemConfig.GetItem(itemId);
                iconHpItem.sprite = ResourceManager.inst.LoadAsset<Sprite>(itemCfg.picture);
                var count = ModelPlayer.inst.GetItemCount(itemId);
                _canUpgradeHealth = hpIncCfg.hpItemneed <= count;
                var colorStr = _canUpgradeHealth?"<color=#00ff00>{0}</color>/{1}":"<color=#ff0000>{0}</color>/{1}";
                textHpItemCount.text = string.Format(colorStr, count,hpIncCfg.hpItemneed);
            }
        }
    }
}
