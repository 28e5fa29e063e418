/*
 * Shows an owned building's current-level stats, hero slots and idle animation, and sends its
 * buttons to the hero, hero-unlock and upgrade panels. OnOpen stores the building id and draws
 * through Refresh, or closes when the player has no info for that building. The same Refresh runs
 * again on each building update for that id and on each hero update. AddListeners and
 * RemoveListeners key the building subscription on _id, so _id must name this panel's building
 * when they run. A new-hero event opens the new-hero panel from here.
 */
using UnityEngine;
using UnityEngine.UI;
using Framework.UI;
using Framework;
using GameConfig;

public class PanelBuildingInfo : UIPanel 
{
    public Text textTitle;
    public Image heroIcon1;
    public Image heroIcon2;
    public Button btnHero1;
    public Button btnHero2;
    public Button btnUnlockHero;
    public Text textGoldHour;
    public Text textCapacity;
    public Text textDesc1;
    public Text textDesc2;
    public Button btnUpgrade;

    public AnimationPlayer anim;
    private int _id;
    private BuildingConfigItem _cfg;

    

    protected override void Awake()
    {
        base.Awake();
        btnUpgrade.onClick.AddListener(OnBtnUpgradeClick);
        btnUnlockHero.onClick.AddListener(OnBtnUnlockHeroClick);
        btnHero1.onClick.AddListener(OnBtnHero1Click);
        btnHero2.onClick.AddListener(OnBtnHero2Click);
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        ModelPlayer.inst.AddBuildingListener(this._id, Refresh);
        ModelPlayer.inst.onHeroUpdate += OnHeroUpdate;
        ModelPlayer.inst.onNewHero += OnNewHero;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        ModelPlayer.inst.RemoveBuildingListener(this._id, Refresh);
        ModelPlayer.inst.onHeroUpdate -= OnHeroUpdate;
        ModelPlayer.inst.onNewHero -= OnNewHero;
    }

    /// <summary>
    /// Both hero buttons read the config again by _id instead of using a cached item; hero 1 opens
    /// PanelHeroInfo with cfg.hero1, and hero 2 with cfg.hero2.
    /// </summary>
    private void OnBtnHero1Click()
    {
        BuildingConfigItem cfg = BuildingConfig.GetItem(_id);
        PanelManager.inst.OpenPanel<PanelHeroInfo>(cfg.hero1);
    }

    private void OnBtnHero2Click()
    {
        BuildingConfigItem cfg = BuildingConfig.GetItem(_id);
        PanelManager.inst.OpenPanel<PanelHeroInfo>(cfg.hero2);
    }

    private void OnBtnUpgradeClick()
    {
        PanelManager.inst.OpenPanel<PanelBuildingUpgrade>(_id);
    }

    private void OnBtnUnlockHeroClick()
    {
        PanelManager.inst.OpenPanel<PanelHeroUnlock>(_id, 1);
    }

    private void OnNewHero(int heroId)
    {
        PanelManager.inst.OpenPanel<PanelNewHero>(heroId);
    }

    /// <summary>
    /// The heroId argument is not used. Any hero change fetches this building again and either
    /// redraws it or closes the panel when the building info is gone.
    /// </summary>
    private void OnHeroUpdate(int heroId)
    {
        BuildingInfo info = ModelPlayer.inst.GetBuildingInfo(_id);
        if (info == null)
        {
            OnClose();
        }
        else
        {
            Refresh(info);
        }
    }

    public override void OnOpen(params object[] param)
    {
        // The id is stored before base.OnOpen is called, so _id already names the new building by
        // then.
        this._id = (int)param[0];
        base.OnOpen(param);
        BuildingInfo info =  ModelPlayer.inst.GetBuildingInfo(_id);
        if (info == null)
        {
            OnClose();
        }
        else
        {
            Refresh(info);
        }
    }

    /// <summary>
    /// Level starts at 1 while the config arrays start at 0, so each per-level value is read at
    /// Level-1; at Level 3, goldGain[2] and goldWarehouse[2] are shown.
    /// </summary>
    private void Refresh(BuildingInfo info)
    {
        BuildingConfigItem cfg = BuildingConfig.GetItem(info.Id);
        textTitle.text = cfg.name;
        textGoldHour.text = cfg.goldGain[info.Level-1] + "/小时";
        textCapacity.text = cfg.goldWarehouse[info.Level - 1].ToString();
        float v = cfg.var[info.Level - 1];
        // The first level's value decides whether to print a percentage, not the current level's
        // value: with var = [0.1, 0.15], Level 2 shows "15%", while with var = [2, 3] it shows the
        // raw 3.
        if (cfg.var[0] < 1)
        {
            textDesc1.text = string.Format(cfg.upEffect, (v*100)+"%");
        }
        else
        {
            textDesc1.text = string.Format(cfg.upEffect,  v);
        }

        // For each level, var2 holds an index into upEffect2 that starts at 1, and 0 means no
        // second line; var2 = [0, 2] at Level 2 shows upEffect2[1]. An empty var2 or a 0 leaves
        // desc2 null, which clears the text.
        string desc2 = null;
        if (cfg.var2.Length > 0)
        {
            int v2 = cfg.var2[info.Level-1];
            if (v2 > 0)
            {
                desc2 = cfg.upEffect2[v2-1];
            }
        }
        textDesc2.text = desc2;

        HeroConfigItem heroCfg = HeroConfig.GetItem(cfg.hero1);
        heroIcon1.sprite = ResourceManager.inst.LoadAsset<Sprite>(heroCfg.smallpicture);

        // A hero2 of 0 means the building has only one hero slot, so the second icon and its
        // unlock button are both hidden. Otherwise the icon shows when that hero is unlocked, and
        // the unlock button shows when it is not.
        if (cfg.hero2 == 0)
        {
            heroIcon2.gameObject.SetActive(false);
            btnUnlockHero.gameObject.SetActive(false);
        }
        else if (ModelPlayer.inst.IsHeroUnlock(cfg.hero2))
        {
            heroCfg = HeroConfig.GetItem(cfg.hero2);
            heroIcon2.sprite = ResourceManager.inst.LoadAsset<Sprite>(heroCfg.smallpicture);
            heroIcon2.gameObject.SetActive(true);
            btnUnlockHero.gameObject.SetActive(false);
        }
        else
        {
            heroIcon2.gameObject.SetActive(false);
            btnUnlockHero.gameObject.SetActive(true);
        }

        // The animation starts only when it is not already playing, so repeated refreshes do not
        // restart it. After it starts, its anchors are centred and its size is reset to native.
        if (anim.isPlaying == false)
        {
            anim.Play(cfg.anim);
            RectTransform rTran = anim.anim.transform as RectTransform;
            rTran.anchorMax = Vector2.one * 0.5f;
            rTran.anchorMin = Vector2.one * 0.5f;
            anim.SetNativeSize();
        }
       
        // The upgrade button stays visible while buffCost has an entry for the current level: with
        // 4 costs, Levels 1 to 4 show it and Level 5 hides it.
        btnUpgrade.gameObject.SetActive(info.Level <= cfg.buffCost.Length);
    }
}
