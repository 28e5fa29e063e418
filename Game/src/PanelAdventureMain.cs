using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The adventure board: hero, coin, score and the cells of the run. Clicking a cell selects it and
/// shows its options; ACardConfig.typewindows 1, 2 and 3 also open the card choice, delete and
/// upgrade windows for it, and 0 acts through the options alone.
/// </summary>
public class PanelAdventureMain : UIPanel
{
    public RawImage imgBackground;
    public Image iconHero;
    public Text textHeroName;
    public Text textLevel;
    public Text textHp;
    public Text textMp;
    public Text textExp;
    public Text textCoin;
    public Text textScore;
    public TipsTrigger scoreTrigger;
    public Text textFloor;
    public Text textCard;

    public UIList cellList;
    public UIList previewList;
    public GameObject cellDetail;
    public Text textCellName;
    public Text textCellDesc;
    public UIList optionList;

    public Button btnAbility;
    public AblityItem ablityItem;
    public Text textAbilityCold;
    public Button btnBag;
    public Button btnSetting;

    public CoinAnim coinAnim;
    public GameObject levelUpEffect;
    public GameObject addHpEffect;

    private int _selectGuid;
    private List<int> _newGuids = new List<int>();

    protected override void Awake()
    {
        base.Awake();
        btnAbility.onClick.AddListener(OnBtnAbilityClick);
        btnBag.onClick.AddListener(OnBtnBagClick);
        btnSetting.onClick.AddListener(OnBtnSettingClick);
        scoreTrigger.triggerEvent += (isOn) =>
        {
            if (isOn)
                PanelManager.inst.OpenPanel<PanelTipsScore>(scoreTrigger.transform as RectTransform);
            else
                PanelManager.inst.ClosePanel<PanelTipsScore>();
        };
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        ModelAdventure.inst.onUpdateInfo += Refresh;
        ModelAdventure.inst.onAdventureFailed += OnAdventureFailed;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        ModelAdventure.inst.onUpdateInfo -= Refresh;
        ModelAdventure.inst.onAdventureFailed -= OnAdventureFailed;
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        Refresh();

        AdvanAreaConfigItem areaConfigItem = AdvanAreaConfig.GetItem(ModelAdventure.inst.adventureInfo.Id);
        if (areaConfigItem == null)
        {
            return;
        }
        // Each floor has its own background: the first floor pictureBackground, then Back2 and Back3.
        string[] backs = { areaConfigItem.pictureBackground, areaConfigItem.Back2, areaConfigItem.Back3 };
        imgBackground.texture = ResourceManager.inst.LoadAsset<Texture>(backs[Mathf.Clamp(ModelAdventure.inst.adventureInfo.CurFloor - 1, 0, 2)]);
        AudioManager.inst.PlayBGM(areaConfigItem.sound);
    }

    private void Refresh()
    {
        ModelAdventure model = ModelAdventure.inst;
        // The won battle cell is looked up before the queues are drained, while it still holds
        // its slot.
        int coinSlot = model.cellCacheList.FindIndex(c => c.Guid == model.coinAnimCellGuid);
        DrainCells();
        RefreshHero();
        RefreshCells();
        RefreshDetail();

        if (coinSlot >= 0 && coinSlot < cellList.transform.childCount)
        {
            // The coins fly from the won cell's slot to the coin counter.
            coinAnim.transform.position = cellList.transform.GetChild(coinSlot).position;
            coinAnim.Play();
            AudioManager.inst.Play("getjinbi");
        }
        model.coinAnimCellGuid = -1;

        // The level up effect wins over the heal effect; both flags are spent here.
        if (model.isLevelUp)
            StartCoroutine(ShowEffect(levelUpEffect));
        else if (model.isAddHp)
            StartCoroutine(ShowEffect(addHpEffect));
        model.isLevelUp = false;
        model.isAddHp = false;

        // Each level up leaves a choice. The first one still pending opens whenever neither the
        // award nor the offering draw shows, so two level ups at once, or a choice left before a
        // battle or a pause, are offered in turn.
        var choices = model.adventureInfo.UpgradeChoice;
        if (choices.Count > 0 && PanelManager.inst.GetPanel<PanelUpgradeAward>() == null && PanelManager.inst.GetPanel<PanelOffering>() == null)
        {
            PanelManager.inst.OpenPanel<PanelUpgradeAward>(choices[0]);
        }
    }

    /// <summary>
    /// Keeps cellCacheList as the board's slots: a new cell takes the first slot freed by a removed
    /// one, so the other cells stay where they are, and a cell removed and added again in one update
    /// takes its own slot back. Cells are taken from the current info, so one added and removed
    /// again while the board was closed is skipped.
    /// </summary>
    private void DrainCells()
    {
        ModelAdventure model = ModelAdventure.inst;
        List<int> freeSlots = new List<int>();
        while (model.removeCellQueue.Count > 0)
        {
            int guid = model.removeCellQueue.Dequeue().Guid;
            int index = model.cellCacheList.FindIndex(c => c.Guid == guid);
            if (index >= 0)
                freeSlots.Add(index);
        }
        freeSlots.Sort();
        while (model.addCellQueue.Count > 0)
        {
            CellInfo cell = GetCellInfo(model.addCellQueue.Dequeue().Guid);
            if (cell == null)
                continue;
            int own = model.cellCacheList.FindIndex(c => c.Guid == cell.Guid);
            if (own >= 0 && !freeSlots.Remove(own))
                continue;
            _newGuids.Add(cell.Guid);
            if (own >= 0)
            {
                model.cellCacheList[own] = cell;
            }
            else if (freeSlots.Count > 0)
            {
                model.cellCacheList[freeSlots[0]] = cell;
                freeSlots.RemoveAt(0);
            }
            else
            {
                model.cellCacheList.Add(cell);
            }
        }
        for (int i = freeSlots.Count - 1; i >= 0; i--)
            model.cellCacheList.RemoveAt(freeSlots[i]);
    }

    private void RefreshHero()
    {
        AdventureInfo info = ModelAdventure.inst.adventureInfo;
        HeroInfo hero = info.HeroInfo;
        HeroConfigItem heroCfg = HeroConfig.GetItem(hero.HeroId);
        iconHero.sprite = ResourceManager.inst.LoadAsset<Sprite>(heroCfg.smallpicture);
        textHeroName.text = heroCfg.name;
        textLevel.text = "Lv" + hero.Level;
        textHp.text = string.Format("{0}/{1}", hero.Hp, hero.HpMax);
        textMp.text = string.Format("{0}/{1}", hero.Mp, hero.MpMax);
        textExp.text = string.Format("{0}/{1}", hero.Exp, hero.ExpMax);
        textCoin.text = info.Coin.ToString();
        textScore.text = info.Score.ToString();
        textFloor.text = string.Format("第{0}层", info.CurFloor);
        textCard.text = ModelAdventure.inst.GetCardCount().ToString();

        // Heroes without an ability have no button; a cooling ability shows the turns left.
        AbilityInfo ability = info.AbilityInfo;
        btnAbility.gameObject.SetActive(ability != null && ability.AblilityId > 0);
        if (ability != null && ability.AblilityId > 0)
        {
            ablityItem.Init(ability.AblilityId);
            textAbilityCold.text = ability.ColdDown.ToString();
            textAbilityCold.gameObject.SetActive(ability.ColdDown > 0);
        }

        previewList.Refresh(info.PreviewCells.Count, (index, go) =>
        {
            ACardConfigItem cfg = ACardConfig.GetItem(info.PreviewCells[index].CellId);
            go.GetComponent<RawImage>().texture = ResourceManager.inst.LoadAsset<Texture>(cfg.bigpicture);
            go.transform.Find("Text_Name").GetComponent<Text>().text = cfg.name;
        });
    }

    private void RefreshCells()
    {
        List<CellInfo> cells = ModelAdventure.inst.cellCacheList;
        int heroLevel = ModelAdventure.inst.adventureInfo.HeroInfo.Level;
        cellList.Refresh(cells.Count, (index, go) =>
        {
            CellInfo cell = cells[index];
            ACardConfigItem cfg = ACardConfig.GetItem(cell.CellId);
            MonsterConfigItem monsterCfg = cell.MonsterId > 0 ? MonsterConfig.GetItem(cell.MonsterId) : null;
            go.transform.Find("Image_Icon").GetComponent<RawImage>().texture = ResourceManager.inst.LoadAsset<Texture>(cfg.bigpicture);
            go.transform.Find("Text_Name").GetComponent<Text>().text = monsterCfg != null ? monsterCfg.name : cfg.name;
            go.transform.Find("Boss").gameObject.SetActive(cell.IsBoss);
            go.transform.Find("Select").gameObject.SetActive(cell.Guid == _selectGuid);
            var textPrice = go.transform.Find("Text_Price").GetComponent<Text>();
            textPrice.text = cell.Price.ToString();
            textPrice.gameObject.SetActive(cell.Price > 0);

            // Pressing a monster cell shows the monster against the hero's level.
            var trigger = go.GetComponent<TipsTrigger>();
            trigger.ClearEvent();
            if (monsterCfg != null)
            {
                trigger.triggerEvent += (isOn) =>
                {
                    if (isOn)
                        PanelManager.inst.OpenPanel<PanelTipsAdventureMonster>(go.transform, cell.MonsterId, heroLevel, cell.IsBoss);
                    else
                        PanelManager.inst.ClosePanel<PanelTipsAdventureMonster>();
                };
            }
            // Items are reused, so the old listener is cleared first.
            var button = go.GetComponent<Button>();
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() => OnCellClick(cell.Guid));

            if (_newGuids.Contains(cell.Guid))
            {
                go.transform.localScale = Vector3.zero;
                go.transform.DOScale(Vector3.one, 0.3f);
            }
        });
        _newGuids.Clear();
    }

    private void RefreshDetail()
    {
        CellInfo cell = GetCellInfo(_selectGuid);
        cellDetail.SetActive(cell != null);
        if (cell == null)
        {
            return;
        }
        ACardConfigItem cfg = ACardConfig.GetItem(cell.CellId);
        textCellName.text = cfg.name;
        textCellDesc.text = cfg.desc;
        // The option index, not the OptionsConfig id, is what the server is sent.
        optionList.Refresh(cfg.options.Length, (index, go) =>
        {
            go.transform.Find("Text_Name").GetComponent<Text>().text = OptionsConfig.GetItem(cfg.options[index]).name1;
            var button = go.GetComponent<Button>();
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() => ModelAdventure.inst.C2SDoOption(cell.Guid, index));
        });
    }

    private void OnCellClick(int guid)
    {
        _selectGuid = guid;
        RefreshCells();
        RefreshDetail();

        CellInfo cell = GetCellInfo(guid);
        switch (ACardConfig.GetItem(cell.CellId).typewindows)
        {
            case 1:
                PanelManager.inst.OpenPanel<PanelCardChoice>(guid);
                break;
            case 2:
                PanelManager.inst.OpenPanel<PanelCardDelete>(guid);
                break;
            case 3:
                PanelManager.inst.OpenPanel<PanelCardUpgrade>(guid);
                break;
        }
    }

    private CellInfo GetCellInfo(int guid)
    {
        foreach (var cellInfo in ModelAdventure.inst.adventureInfo.CellInfos)
        {
            if (cellInfo.Guid == guid)
            {
                return cellInfo;
            }
        }
        return null;
    }

    private IEnumerator ShowEffect(GameObject effect)
    {
        effect.SetActive(true);
        yield return new WaitForSeconds(1f);
        effect.SetActive(false);
    }

    private void OnBtnAbilityClick()
    {
        if (ModelAdventure.inst.adventureInfo.AbilityInfo.ColdDown > 0)
        {
            ModelMessage.inst.ShowTopMessage("技能冷却中");
            return;
        }
        ModelAdventure.inst.C2SUseAbility();
    }

    private void OnBtnBagClick()
    {
        PanelManager.inst.OpenPanel<PanelCardBag>();
    }

    private void OnBtnSettingClick()
    {
        PanelManager.inst.OpenPanel<PanelGameSetting>(PanelGameSetting.SettingType.Adventure);
    }

    /// <summary>
    /// A failure outside battle (giving up, or a cell that kills the hero); the model still holds
    /// the run while this runs, which PanelAdventureFail reads.
    /// </summary>
    private void OnAdventureFailed()
    {
        PanelManager.inst.OpenPanel<PanelAdventureFail>();
    }
}
