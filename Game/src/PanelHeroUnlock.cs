/*
 * Shows a hero's animation, name, description, ability and two skills, and when opened for a
 * building it offers to unlock that hero for gold or diamonds. In building mode the panel stores
 * the building config, which supplies the hero id, the cost and which unlock button appears. The
 * click handlers check the player's balance against that cost before requesting the unlock and
 * closing. If funds are short, a top message is shown and the panel stays open.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelHeroUnlock : UIPanel
{
    public AnimationPlayer anim;
    public Button btnGoldUnlock;
    public Button btnDiamondUnlock;
    public Text textGold;
    public Text textDiamond;
    public Text textName;
    public Text textDesc;
    public AblityItem ablityItem;
    public SkillItem skill1;
    public SkillItem skill2;

    BuildingConfigItem _buildingCfg;

    protected override void Awake()
    {
        base.Awake();
        btnGoldUnlock.onClick.AddListener(OnBtnGoldUnlockClick);
        btnDiamondUnlock.onClick.AddListener(OnBtnDiamondUnlockClick);
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        // Two ways to open: one param is a hero id shown alone, without unlock buttons; otherwise a
        // building id, a hero slot index and an optional show-only flag.
        if (param.Length == 1)
        {
            int heroId = (int)param[0];
            btnGoldUnlock.gameObject.SetActive(false);
            btnDiamondUnlock.gameObject.SetActive(false);
            RefreshHero(heroId);
        }
        else
        {
            int buildingId = (int)param[0];
            int index = (int)param[1];
            bool onlyShow = false;
            if (param.Length > 2)
                onlyShow = (bool)param[2];
            _buildingCfg = BuildingConfig.GetItem(buildingId);
            
            if (onlyShow)
            {
                btnGoldUnlock.gameObject.SetActive(false);
                btnDiamondUnlock.gameObject.SetActive(false);
            }
            else
            {
                // heroXuezuan picks the currency: 0 shows only the gold button, 1 shows only the
                // diamond button, and any other value shows neither.
                btnGoldUnlock.gameObject.SetActive(_buildingCfg.heroXuezuan == 0);
                btnDiamondUnlock.gameObject.SetActive(_buildingCfg.heroXuezuan == 1);
            }

            // Slot index 0 shows hero1; any other index shows hero2.
            var heroId = index == 0 ? _buildingCfg.hero1 : _buildingCfg.hero2;
            RefreshHero(heroId);
            // Both cost texts show the same herocost; what differs is which button is visible.
            textGold.text = _buildingCfg.herocost.ToString();
            textDiamond.text = _buildingCfg.herocost.ToString();
        }
        // This sound plays on every open, in both modes.
        SingletonBehaviour<AudioManager>.inst.Play("hero_unlock");
    }

    private void RefreshHero(int heroId)
    {
        var heroCfg = HeroConfig.GetItem(heroId);

        anim.Play(heroCfg.anim);
        textName.text = heroCfg.name;
        textDesc.text = heroCfg.desc;
        ablityItem.Init(heroCfg.abilltyID);
        skill1.Init(heroCfg.skill1ID);
        skill2.Init(heroCfg.skill2ID);
    }

    void OnBtnGoldUnlockClick()
    {
        // The gold and diamond unlocks both compare against herocost and send the same
        // C2SUnlockHero with the building id. They differ only in which balance is checked and
        // which message is shown on failure.
        if (SingletonTemplate<ModelPlayer>.inst.info.Gold >= _buildingCfg.herocost)
        {
            SingletonBehaviour<AudioManager>.inst.Play("gold");
            SingletonTemplate<ModelPlayer>.inst.C2SUnlockHero(_buildingCfg.id);
            OnClose();
        }
        else
        {
            SingletonTemplate<ModelMessage>.inst.ShowTopMessage("金币不足");
        }
    }

    void OnBtnDiamondUnlockClick()
    {
        if (SingletonTemplate<ModelPlayer>.inst.info.Diamond >= _buildingCfg.herocost)
        {
            SingletonBehaviour<AudioManager>.inst.Play("gold");
            SingletonTemplate<ModelPlayer>.inst.C2SUnlockHero(_buildingCfg.id);
            OnClose();
        }
        else
        {
            SingletonTemplate<ModelMessage>.inst.ShowTopMessage("血钻不足");
        }
    }
}
