/*
 * Fills battle tooltips for a monster and for a hero from a BattlePlayer passed in the open
 * parameters. Each panel looks up static config by the player's id and closes itself at once when
 * a lookup fails, so no stale text is left showing. The monster panel rates difficulty against a
 * level supplied by the caller. The hero panel takes its bonus percentages from the local player's
 * upgrade levels.
 */
using DG.Tweening;
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelTipsBattleMonster : PanelTipsBase
{
    public Text textName;
    public Text textDesc;
    public Text textDmg;
    public Text textHp;
    public Text textLevel;
    public Text textDifficulty;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        // Expects param[0] to be the BattlePlayer and param[1] an int level; other types throw on
        // the casts.
        var monster = (BattlePlayer)param[0];
        var level = (int)param[1];

        var cfg = MonsterConfig.GetItem(monster.MonsterId);
        if (cfg == null)
        {
            OnClose();
            return;
        }

        textName.text = cfg.name;
        textDesc.text = cfg.desc;
        textLevel.text = "Lv" + cfg.LEVEL;

        // A caller level above the monster's gives the easy label and a lower one gives the hard
        // label; equal levels mean evenly matched.
        if (level == cfg.LEVEL)
        {
            textDifficulty.text = "旗鼓相当的";
        }
        else if (level > cfg.LEVEL)
        {
            textDifficulty.text = "简单的";
        }
        else
        {
            textDifficulty.text = "困难的";
        }

        // Fractions are truncated to whole percents, e.g. a DmgAdd of 0.255 shows as 25%.
        textDmg.text = string.Format("伤害:+{0}%", (int)(monster.DmgAdd * 100f));
        textHp.text = string.Format("生命:+{0}%", (int)(monster.HpAdd * 100f));
    }
}

public class PanelTipsBattleHero : PanelTipsBase
{
    public Text textName;
    public Text textDesc;
    public Text textDmg;
    public Text textHp;
    public Text textLevel;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        var hero = (BattlePlayer)param[0];

        var cfg = HeroConfig.GetItem(hero.HeroId);
        if (cfg == null)
        {
            OnClose();
            return;
        }

        // Bonuses come from the player's saved hero progress, so a hero the player does not own
        // closes the tooltip.
        var heroInfo = ModelPlayer.inst.GetHeroInfo(hero.HeroId);
        if (heroInfo == null)
        {
            OnClose();
            return;
        }

        textName.text = cfg.name;
        textDesc.text = cfg.desc;

        // DamageLevel keys the HeroIncConfig row; a missing row shows +0% instead of closing.
        var dmgLevelCfg = HeroIncConfig.GetItem(heroInfo.DamageLevel);
        if (dmgLevelCfg != null)
        {
            textDmg.text = string.Format("伤害:+{0}%", (int)(dmgLevelCfg.dmgInc * 100f));
        }
        else
        {
            textDmg.text = string.Format("伤害:+{0}%", 0);
        }

        var hpLevelCfg = HeroIncConfig.GetItem(heroInfo.HealthLevel);
        if (hpLevelCfg != null)
        {
            textHp.text = string.Format("耐久:+{0}%", (int)(hpLevelCfg.hpInc * 100f));
        }
        else
        {
            textHp.text = string.Format("耐久:+{0}%", 0);
        }
    }
}
