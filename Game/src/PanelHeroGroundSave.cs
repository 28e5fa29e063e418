/*
 * Popup for the model's currently selected ground hero. It shows that hero's animation, HP, MP and
 * choupai value, then sends ModelHeroGround the player's choice to save or give up. A save is only
 * sent while a ground slot is free; otherwise the expand panel opens and this popup stays up.
 */
using Framework;
using Framework.UI;
using Google.Protobuf.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 伙伴不足保存弹框
/// </summary>
public class PanelHeroGroundSave : UIPanel
{
    public Button btnSave;
    public Button btnGiveUp;
    public AnimationPlayer anim;
    public Text textHp;
    public Text textMp;
    public Text textDeal;

    protected override void Awake()
    {
        base.Awake();

        btnSave.onClick.AddListener(OnBtnSaveClick);
        btnGiveUp.onClick.AddListener(OnBtnGiveUpClick);
    }

    private void OnBtnSaveClick()
    {
        // The ground is full once the hero count reaches GetGroundCount, and the player must
        // expand it before saving.
        if (ModelHeroGround.inst.info.Infos.Count >= ModelHeroGround.inst.GetGroundCount())
        {
            PanelManager.inst.OpenPanel<PanelHeroGroundExpand>();
            return;
        }
        
        ModelHeroGround.inst.C2SSaveGroundHero(true);
        OnClose();
    }

    private void OnBtnGiveUpClick()
    {
        ModelHeroGround.inst.C2SSaveGroundHero(false);
        OnClose();
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        GroundHero info = ModelHeroGround.inst.info.SelectHero;
        if (info == null)
        {
            return;
        }

        HeroConfigItem heroCfg = HeroConfig.GetItem(info.HeroId);
        anim.Play(heroCfg.anim);
        textHp.text = info.Hp.ToString();
        textMp.text = info.Mp.ToString();

        HerogrowConfigItem growItem = HerogrowConfig.GetItem(info.HeroId);
        // choupai is indexed by level minus one, so level 1 reads element 0.
        textDeal.text = growItem.choupai[info.Level - 1].ToString();
    }
}
