/*
 * Tooltip for an adventure monster. It reads the monster id, the player's current equip level and
 * a boss flag from param[1] to param[3], then shows the monster's level, difficulty and gold and
 * exp drops.
 */
using Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelTipsAdventureMonster : PanelTipsBase
{
    public Text textName;
    public Text textDesc;
    public Text textLevel;
    public Text textDifficulty;
    public Text textCoin;
    public Text textExp;
    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        var monsterId = (int)param[1];
        var curEquipLevel = (int)param[2];
        var isBoss = (bool)param[3];
        var cfg = MonsterConfig.GetItem(monsterId);
        if (cfg == null)
        {
            OnClose();
            return;
        }

        textName.text = cfg.name;
        textDesc.text = cfg.desc;
        textLevel.text = "Lv"+cfg.LEVEL;
        // Difficulty compares the equip level with the monster level: equal shows green, higher
        // shows white (easy), lower shows red (hard). For example, equip level 5 against a level-7
        // monster shows hard in red.
        if (curEquipLevel == cfg.LEVEL)
        {
            textDifficulty.text = "旗鼓相当的";
            textDifficulty.color = Color.green;
        }
        else if (curEquipLevel > cfg.LEVEL)
        {
            textDifficulty.text = "简单的";
            textDifficulty.color = Color.white;
        }
        else
        {
            textDifficulty.text = "困难的";
            textDifficulty.color = Color.red;
        }

        var dropCfg = GetDrop(monsterId, isBoss);
        // If no drop entry matches, the coin and exp texts keep whatever they showed before.
        if (dropCfg != null)
        {
            textCoin.text = $"x{dropCfg.gold}";
            textExp.text = $"x{dropCfg.exp}";
        }

    }

    private DropConfigItem GetDrop(int monsterId,bool isBoss)
    {
        var monsterCfg = MonsterConfig.GetItem(monsterId);
        foreach (var drop in DropConfig.list)
        {
            // Returns the first drop entry whose level equals the monster's level and whose isBoss
            // value (1 means boss) matches the flag.
            if (drop.level == monsterCfg.LEVEL && (drop.isBoss==1) == isBoss)
            {
                return drop;
            }
        }

        return null;
    }
    
}
