/*
 * Shows a locked building's first-level stats and unlock conditions, and sends the unlock request
 * for it. OnOpen reads every value from the building config at index 0. It picks which unlock
 * buttons are active from the config and the adventure progress. Each button checks the matching
 * currency before it sends the same unlock request. When a building update for this id arrives,
 * the panel closes itself and opens the building info panel in its place.
 */
using UnityEngine;
using UnityEngine.UI;
using Framework.UI;
using Framework;
using GameConfig;

public class PanelBuildingUnlock : UIPanel 
{
    public  Image heroIcon;
    public  Text textTitle;
    public  Text textGoldHour;
    public  Text textCapacity;
    public  Text textDesc1;
    public  Text textDesc2;
    public  Text textCondition;
    public  Text textAdvanceDiamond;
    public  Text textGrayGold;
    public  Text textUnlockGold;
    public  Text textUnlockDiamond;
    public  Button btnHeroIcon;
    public  Button btnAdvance;
    public  Button btnGrayUnlock;
    public  Button btnUnlockGold;
    public  Button btnUnlockDiamond;
    public  AnimationPlayer buildingAnim;
    private BuildingConfigItem _cfg;
    private int _id;

    protected override void Awake()
    {
        base.Awake();
        btnUnlockGold.onClick.AddListener(OnBtnUnlockGold);
        btnAdvance.onClick.AddListener(OnBtnAdvance);
        btnUnlockDiamond.onClick.AddListener(OnBtnUnlockDiamond);
        btnHeroIcon.onClick.AddListener(OnBtnHeroIconClick);
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        // The subscription is keyed on _id, which OnOpen sets before base.OnOpen, so the listener
        // follows the building being shown.
        ModelPlayer.inst.AddBuildingListener(this._id, OnBuildingInfo);
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        ModelPlayer.inst.RemoveBuildingListener(this._id, OnBuildingInfo);
    }

    /// <summary>
    /// A building update for this id is treated as the unlock having gone through, so this panel is
    /// replaced by the info panel for info.Id.
    /// </summary>
    private void OnBuildingInfo(BuildingInfo info)
    {
        OnClose();
        PanelManager.inst.OpenPanel<PanelBuildingInfo>(info.Id);
    }

    public override void OnOpen(params object[] param)
    {
        this._id = (int)param[0];
        base.OnOpen(param);
        _cfg = BuildingConfig.GetItem(_id);

        textTitle.text = _cfg.name;
        textGoldHour.text = _cfg.goldGain[0]+"/小时";
        textCapacity.text = "容量:  "+ _cfg.goldWarehouse[0];
        float v = _cfg.var[0];
        // Values below 1 are shown as percentages: 0.25 becomes "25%", while 3 is passed to the
        // format string as 3.
        if (v < 1)
        {
            textDesc1.text = string.Format(_cfg.upEffect, (v * 100) + "%");
        }
        else
        {
            textDesc1.text = string.Format(_cfg.upEffect, v);
        }

        // Only the first second-effect line is shown here; an empty upEffect2 clears the text.
        if (_cfg.upEffect2.Length > 0)
        {
            textDesc2.text = _cfg.upEffect2[0];
        }
        else
        {
            textDesc2.text = "";
        }

        // A positive unlockLevel ties the unlock to an adventure area looked up by the same id.
        // Once that area is unlocked, only the gold button shows, priced at opencost. Before that,
        // the advance button, priced at xuezuanLiji, and the grey gold button show instead.
        if (_cfg.unlockLevel > 0)
        {
            AdvanAreaConfigItem areaCfg = AdvanAreaConfig.GetItem(_id);
            bool isUnlock = ModelAdventure.inst.IsUnLock(_id);
            // The state is wrapped in green or red rich-text colour tags, depending on isUnlock.
            string state = isUnlock ? "<color=#00ff00>已达成</color>" : "<color=#ff0000>未达成</color>";
            textCondition.text = $"在自由冒险中通过({areaCfg.name})可解锁({state})";
            if (isUnlock)
            {
                btnAdvance.gameObject.SetActive(false);
                btnGrayUnlock.gameObject.SetActive(false);
                btnUnlockGold.gameObject.SetActive(true);
                btnUnlockDiamond.gameObject.SetActive(false);
                textUnlockGold.text = _cfg.opencost.ToString();
            }
            else
            {
                btnAdvance.gameObject.SetActive(true);
                btnGrayUnlock.gameObject.SetActive(true);
                btnUnlockGold.gameObject.SetActive(false);
                btnUnlockDiamond.gameObject.SetActive(false);
                textGrayGold.text = _cfg.opencost.ToString();
                textAdvanceDiamond.text = _cfg.xuezuanLiji.ToString();
            }
        }

        // This block runs after the adventure branch, so xuezuanOpen == 1 overrides that branch's
        // condition text and buttons and leaves only the diamond button, priced at opencost. When
        // unlockLevel is 0 and xuezuanOpen is not 1, neither block changes the buttons.
        if (_cfg.xuezuanOpen == 1)
        {
            textCondition.text = "本建筑仅可使用血钻解锁";
            btnAdvance.gameObject.SetActive(false);
            btnGrayUnlock.gameObject.SetActive(false);
            btnUnlockGold.gameObject.SetActive(false);
            btnUnlockDiamond.gameObject.SetActive(true);
            textUnlockDiamond.text = _cfg.opencost.ToString();
        }
        HeroConfigItem heroCfg = HeroConfig.GetItem(_cfg.hero1);
        heroIcon.sprite = ResourceManager.inst.LoadAsset<Sprite>(heroCfg.smallpicture);

        buildingAnim.Play(_cfg.anim);
        RectTransform rTran = buildingAnim.anim.transform as RectTransform;
        rTran.anchorMax = Vector2.one * 0.5f;
        rTran.anchorMin = Vector2.one * 0.5f;
        buildingAnim.SetNativeSize();
    }

    private void OnBtnHeroIconClick()
    {
        // Opens the hero unlock panel for this building with the extra arguments 0 and true.
        PanelManager.inst.OpenPanel<PanelHeroUnlock>(_cfg.id, 0, true);
    }

    private void OnBtnUnlockGold()
    {
        // The gold unlock compares opencost with the player's gold; when there is too little, it
        // only shows a top message and sends nothing.
        if (BuildingConfig.GetItem(this._id).opencost > ModelPlayer.inst.info.Gold)
        {
            ModelMessage.inst.ShowTopMessage("金币不足");
            return;
        }
        ModelPlayer.inst.C2SUnlockBuilding(this._id);
    }

    /// <summary>
    /// The advance button is priced in diamonds by xuezuanLiji but sends the same unlock request as
    /// the gold and diamond buttons; the request carries only the building id.
    /// </summary>
    private void OnBtnAdvance()
    {
        if (BuildingConfig.GetItem(this._id).xuezuanLiji > ModelPlayer.inst.info.Diamond)
        {
            ModelMessage.inst.ShowTopMessage("血钻不足");
            return;
        }
        ModelPlayer.inst.C2SUnlockBuilding(this._id);
    }

    private void OnBtnUnlockDiamond()
    {
        // The diamond-only unlock compares opencost with the player's diamonds rather than gold.
        if (BuildingConfig.GetItem(this._id).opencost > ModelPlayer.inst.info.Diamond)
        {
            ModelMessage.inst.ShowTopMessage("血钻不足");
            return;
        }
        ModelPlayer.inst.C2SUnlockBuilding(this._id);
    }
}
