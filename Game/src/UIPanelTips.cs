/*
 * Builds tooltip text for skills, items and runes, and holds shared helpers that format card and
 * rune descriptions and read per-hero or per-level columns from config rows. Descriptions are
 * config format strings whose placeholders are filled from numeric arrays, with fractions shown as
 * percentages. Columns such as class2, cost3 or hero12 are reached by reflection on property
 * names, so those config types must expose matching int properties. Each tooltip reads its id from
 * param[1] and closes when the config row is missing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelTipsSkill : PanelTipsBase
{
    public Text textName;
    public Text textCost;
    public Text textCold;
    public Text textDesc;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        var skillId = (int)param[1];
        var cfg = SkillConfig.GetItem(skillId);
        if (cfg == null)
        {
            OnClose();
            return;
        }

        textName.text = cfg.name;
        textCost.text = string.Concat("法力消耗: ", cfg.cost);
        textCold.text = string.Format("冷却时间: {0}回合", cfg.cold);

        // Copies the floats into an object array so each becomes its own format argument; a float
        // array passed directly would count as one argument.
        object[] args = new object[cfg.@var.Length];
        for (int i = 0; i < cfg.@var.Length; i++)
        {
            args[i] = cfg.var[i];
        }

        textDesc.text = string.Format(cfg.desc, args);
    }
}

public static class CardUtil
{
    public static string GetCardDesc(CardConfigItem cfg)
    {
        var args = new List<object>();
        for (int i = 0; i < cfg.@var.Length; i++)
        {
            var item = cfg.var[i];
            // Only values strictly between 0 and 1 become percentages, e.g. 0.5 shows as 50%; 0, 1
            // and larger values stay as plain numbers.
            if (item < 1f && item > 0f)
            {
                args.Add(string.Concat(item * 100, "%"));
            }
            else
            {
                args.Add(item);
            }
        }

        try
        {
            return string.Format(cfg.desc, args.ToArray());
        }
        catch (Exception e)
        {
            Debug.LogError(e);
            return null;
        }
    }

    public static bool CheckCardProfession(int cardId, int heroId)
    {
        var cfg = CardConfig.GetItem(cardId);
        if (cfg == null)
        {
            return false;
        }

        // Reads the property named class plus the hero id, so hero 2 reads class2; a value of 1
        // means the card suits that hero.
        var type = cfg.GetType();
        var profession = type.GetProperty("class" + heroId, BindingFlags.Instance | BindingFlags.Public);
        return (int)profession.GetGetMethod().Invoke(cfg, null) == 1;
    }
}

public static class RuneUtil
{
    public static string GetRuneDesc(RuneConfigItem cfg, int level)
    {
        var args = new List<object>(3);
        var message = cfg.desc;

        // Level is 1-based. A null array, or one shorter than the level, adds no argument, so
        // later values shift down to lower placeholders.
        if (cfg.value0 != null && level <= cfg.value0.Length)
        {
            var item = cfg.value0[level - 1];
            // Unlike cards, here anything below 1, including 0, is shown as a percentage.
            args.Add(item < 1f ? (item * 100f) + "%" : item.ToString());
        }

        if (cfg.value1 != null && level <= cfg.value1.Length)
        {
            var item = cfg.value1[level - 1];
            args.Add(item < 1f ? (item * 100) + "%" : item.ToString());
        }

        if (cfg.value2 != null && level <= cfg.value2.Length)
        {
            var item = cfg.value2[level - 1];
            args.Add(item < 1f ? (item * 100) + "%" : item.ToString());
        }

        return string.Format(message, args.ToArray());
    }

    public static int GetRuneMaxExp(RuneStoneInfo info)
    {
        var runeLevelCfg = RuneLevelConfig.GetItem(RuneConfig.GetItem(info.Id).exp);
        return GetRuneMaxExp(runeLevelCfg, info.Level);
    }

    public static int GetRuneMaxExp(RuneLevelConfigItem expCfg, int level)
    {
        var type = expCfg.GetType();
        // Reads costN for level N, e.g. level 3 reads cost3.
        var cost = type.GetProperty("cost" + level);
        return (int)cost.GetGetMethod().Invoke(expCfg, null);
    }

    public static int GetRuneExp(RuneStoneInfo info)
    {
        var runeLevelCfg = RuneLevelConfig.GetItem(RuneConfig.GetItem(info.Id).exp);
        int exp = 0;
        // Totals the cost of every completed level, then adds composeExp and the current exp. For
        // example, level 3 with cost1 10, cost2 20, composeExp 5 and Exp 7 gives 42.
        for (int i = 1; i < info.Level; i++)
        {
            exp += GetRuneMaxExp(runeLevelCfg, i);
        }

        exp = exp + runeLevelCfg.composeExp + info.Exp;
        return exp;
    }
}

public class PanelTipsItem : PanelTipsBase
{
    public Text textName;
    public Text textDesc;
    public Text textPro;
    public Image imgPro;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        var itemId = (int)param[1];
        var cfg = ItemConfig.GetItem(itemId);
        if (cfg == null)
        {
            OnClose();
            return;
        }

        textName.text = cfg.name;
        textDesc.text = cfg.desc;
        var heroCfg = HeroConfig.GetItem(cfg.heroid);
        imgPro.sprite = ResourceManager.inst.LoadAsset<Sprite>(heroCfg.smallpicture);
    }
}

public class PanelTipsRune : PanelTipsBase
{
    public Text textName;
    public Text textRarity;
    public Text textColor;

    public Text textDesc;
    public UIList proList;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        var id = (int)param[1];
        var level = (int)param[2];
        var cfg = RuneConfig.GetItem(id);
        if (cfg == null)
        {
            OnClose();
            return;
        }

        textName.text = cfg.name;
        // Rarities other than N, R and SR leave the text color as it was.
        switch (cfg.rarity)
        {
            case "N":
                textRarity.color = Color.white;
                break;
            case "R":
                textRarity.color = new Color(0.27f, 0.61f, 1, 1);
                break;
            case "SR":
                textRarity.color = new Color(1, 0.57f, 0, 1);
                break;
        }

        textRarity.text = cfg.rarity;
        // Color values 0 to 3 map to triangle, square, circle and diamond labels; other values
        // leave the text unchanged.
        switch (cfg.color)
        {
            case 0:
                textColor.text = "三角";
                break;
            case 1:
                textColor.text = "方";
                break;
            case 2:
                textColor.text = "圆";
                break;
            case 3:
                textColor.text = "菱形";
                break;
        }

        textDesc.text = RuneUtil.GetRuneDesc(cfg, level);

        var properties = cfg.GetType().GetProperties();
        var heroList = new List<int>();
        foreach (var property in properties)
        {
            // Every public property starting with hero must be an int. Those equal to 1 are
            // collected, and the rest of the name is parsed as the id, e.g. hero12 gives 12. The
            // order follows GetProperties, which .NET does not define.
            if (property.Name.StartsWith("hero") && ((int)property.GetGetMethod().Invoke(cfg, null)) == 1)
            {
                heroList.Add(int.Parse(property.Name.Substring(4)));
            }
        }
        proList.Refresh(heroList.Count, (index, go) =>
        {
            var heroId = heroList[index];
            var img = go.GetComponent<Image>();
            var heroCfg = HeroConfig.GetItem(heroId);
            img.sprite = ResourceManager.inst.LoadAsset<Sprite>(heroCfg.smallpicture);
        });
    }
}
